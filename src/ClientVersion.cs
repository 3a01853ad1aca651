/*
 * Holds a dotted version string and a list of serialized asset lines, and converts the version
 * into one integer for comparison.
 */
using System;
using System.Collections.Generic;

public class ClientVersion
{
    public String version;

    public List<String> assetlist;

    public ClientVersion()
    {
        assetlist = new List<String>();
    }
    public void From(List<AssetInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            assetlist.Add(list[i].ToString());
        }
    }

    /// <summary>
    /// Packs the parts as major*10000+minor*100+revision, so "1.2.3" gives 10203; an invalid
    /// version gives 0, and a part above 99 spills into the next field.
    /// </summary>
    public int ToValue()
    {
        sbyte major, minor, revision;
        if(GetSectionValue(out major, out minor, out revision))
        {
            return major * 10000 + minor * 100 + revision;
        }
        return 0;
    }

    public bool GetSectionValue(out sbyte major, out sbyte minor, out sbyte revision)
    {
        // Needs exactly three parts, each within sbyte range (-128 to 127) after trimming, or all
        // outputs become 0 and the result is false; version must not be null.
        string[] section = version.Split('.');

        if (section.Length == 3
            && sbyte.TryParse(section[0].Trim(), out major)
            && sbyte.TryParse(section[1].Trim(), out minor)
            && sbyte.TryParse(section[2].Trim(), out revision))
        {
            return true;
        }
        major = minor = revision = 0;
        return false;
    }
}
