// Replaces NGUI 2.x ByteReader: reads a text line by line.
public class ByteReader
{
    readonly string mText;
    int mOffset = 0;

    public ByteReader(string text)
    {
        mText = text ?? "";
    }

    /// <summary>The next line without its line break, or null at the end of the text.</summary>
    public string ReadLine()
    {
        if (mOffset >= mText.Length) return null;
        int end = mText.IndexOf('\n', mOffset);
        string line;
        if (end < 0)
        {
            line = mText.Substring(mOffset);
            mOffset = mText.Length;
        }
        else
        {
            line = mText.Substring(mOffset, end - mOffset);
            mOffset = end + 1;
        }
        if (line.EndsWith("\r")) line = line.Substring(0, line.Length - 1);
        return line;
    }
}
