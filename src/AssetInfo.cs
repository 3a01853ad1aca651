/*
 * Turns an asset record into one semicolon-separated line of five fields, and parses such a line
 * back in the same field order.
 */
using System;

public class AssetInfo
{
    public AssetInfo() { }

    public String name { get; set; }
    public int type { get; set; }
    public String source { get; set; }
    public int revision { get; set; }
    public int size { get; set; }

    public override string ToString()
    {
        return String.Format("{0};{1};{2};{3};{4}", name, type, source, revision, size);
    }

    public void FromString(string str)
    {
        // Example: "a.tex;10;src;3;512" gives name a.tex, type 10, source src, revision 3 and size
        // 512. Fields past the fifth are ignored, and a non-numeric number field makes int.Parse
        // throw.
        string[] a_value = str.Split(';');
        if (a_value.Length < 5)
        {
            throw new Exception(String.Format("Parse AssetInfo error: {0}", str));
        }

        name = a_value[0]; 
        type = int.Parse(a_value[1]); 
        source = a_value[2];
        revision = int.Parse(a_value[3]); 
        size = int.Parse(a_value[4]);
    }
}
