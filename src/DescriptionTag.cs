/*
 * Finds [description title="..."]...[/description] blocks in text, splits one block into its
 * quoted title and trimmed body, and logs both through Print.
 */
using System;
using System.Text.RegularExpressions;

class DescriptionTag
{
    public string title;
    public string content;

    public static string[] ParseDescription(string s)
    {
        // Lazy quantifiers stop each match at the first closing tag, so adjacent blocks give
        // separate entries; text with no block gives an empty array.
        MatchCollection matchCollection = Regex.Matches(s, "\\[description\\s+title=[\\s\\S]+?\\][\\s\\S]*?\\[/description\\]", RegexOptions.Multiline);
        int index = 0;
        string[] result = new string[matchCollection.Count];
        foreach (Match match in matchCollection)
        {
            result[index++] = match.Value;
        }
        return result;
    }

    public void ParseTag(string s)
    {
        // Adding 7 skips the six characters of title= and the opening quote. The title runs to the
        // next quote, and the content runs from the first ] to the first [/.
        int index1 = s.IndexOf("title=") + 7;
        int index2 = s.IndexOf("\"", index1);
        title = s.Substring(index1, index2 - index1);
        int index3 = s.IndexOf("]") + 1;
        int indedx4 = s.IndexOf("[/");
        content = s.Substring(index3, indedx4 - index3);
        content = content.Trim();
    }

    public void Print()
    {
        LOG.Trace("title=" + title);
        LOG.Trace("content=" + content);
    }
}
