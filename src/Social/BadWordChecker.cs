using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The words the chat masks (res/TXT/BadWord.txt, one a line, loaded at start-up): Match finds
/// one in a text, Replace masks each with stars. Letters compare without case.
/// </summary>
public class BadWordChecker
{
    public const char MASK = '*';

    // Longest first, so a longer word is masked whole before a word inside it.
    readonly List<string> words_ = new List<string>();

    public int Count
    {
        get { return words_.Count; }
    }

    /// <summary>Takes the words of text, one a line (blank lines skipped), in place of the ones held.</summary>
    public void Load(string text)
    {
        words_.Clear();
        if (string.IsNullOrEmpty(text))
            return;
        HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (string line in text.Split('\n'))
        {
            string w = line.Trim('\r', ' ', '\t', '\uFEFF');
            if (w.Length > 0 && seen.Add(w))
                words_.Add(w);
        }
        words_.Sort(delegate (string a, string b) { return b.Length.CompareTo(a.Length); });
    }

    /// <summary>Whether text holds a bad word.</summary>
    public bool Match(string text)
    {
        if (string.IsNullOrEmpty(text))
            return false;
        foreach (string w in words_)
        {
            if (text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
        }
        return false;
    }

    /// <summary>text with each bad word in it replaced by as many stars as it has letters.</summary>
    public string Replace(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        StringBuilder sb = new StringBuilder(text);
        string current = text;
        foreach (string w in words_)
        {
            int at = current.IndexOf(w, StringComparison.OrdinalIgnoreCase);
            while (at >= 0)
            {
                for (int i = 0; i < w.Length; ++i)
                    sb[at + i] = MASK;
                current = sb.ToString();
                at = current.IndexOf(w, at + w.Length, StringComparison.OrdinalIgnoreCase);
            }
        }
        return sb.ToString();
    }
}
