/*
 * Holds announcement and download URL tables keyed by account type name, and looks up the entry
 * for the current GamePL.AccountType.
 */
using System.Collections.Generic;

public class DynamicUrl
{
    public DynamicUrl() { }

    public Dictionary<string, string> announce { get; set; }
    public Dictionary<string, string> download { get; set; }

    /// <summary>
    /// Returns null when the table is missing or has no key equal to the account type's ToString().
    /// </summary>
    public string GetAnnounceUrl()
    {
        string url;
        if (announce != null && announce.TryGetValue(GamePL.AccountType.ToString(), out url))
        {
            return url;
        }
        return null;
    }

    public string GetDownloadUrl()
    {
        string url;
        if (download != null && download.TryGetValue(GamePL.AccountType.ToString(), out url))
        {
            return url;
        }
        return null;
    }
}
