/*
 * Maps asset file extensions to integer type codes. Each constant carries an AssetDesc attribute
 * with a label and an extension list. The static constructor reads these attributes by reflection
 * into a lookup table. GetType then looks up the text after a file name's last dot in that table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class AssetType
{
    [AssetDesc("无", "")]
    public const int NONE = 0;
    [AssetDesc("技能动作", "action")]
    public const int ACTION = 1;
    [AssetDesc("特效", "go")]
    public const int GO = 2;
    [AssetDesc("角色模型", "role")]
    public const int ROLE = 3;
    [AssetDesc("部件", "item")]
    public const int ITEM = 4;
    [AssetDesc("动作", "animation")]
    public const int ANIMATION = 5;
    [AssetDesc("骨骼", "bone")]
    public const int BONE = 6;
    [AssetDesc("蒙皮", "m2b")]
    public const int M2B = 7;
    [AssetDesc("网格", "mesh")]
    public const int MESH = 8;
    [AssetDesc("模型", "module")]
    public const int MODULE = 9;
    [AssetDesc("贴图", "tex")]
    public const int TEX = 10;
    [AssetDesc("文本", "txt")]
    public const int TEXT = 11;

    /// <summary>
    /// Filled once by the static constructor; keys use the default string comparer, so the match is
    /// case-sensitive.
    /// </summary>
    static Dictionary<string, int> ext2type;

    static AssetType()
    {
        ext2type = new Dictionary<string, int>();
        FieldInfo[] fields = typeof(AssetType).GetFields();
        foreach (FieldInfo fi in fields)
        {
            AssetDescAttribute attribute = Attribute.GetCustomAttribute(fi, typeof(AssetDescAttribute)) as AssetDescAttribute;
            if (attribute != null)
            {
                int type = (int)fi.GetValue(null);
                // One Ext can list several extensions separated by ';'; Dictionary.Add throws if
                // two constants share an extension, which makes the type initializer fail.
                string[] exts = attribute.Ext.Split(';');
                for (int i = 0; i < exts.Length; i++)
                {
                    ext2type.Add(exts[i], type);
                }
            }
        }
    }

    public static int GetType(string assetname)
    {
        // Example: "hero.role" has its last dot at index 4, so ext is "role" and the result is
        // ROLE (3); "a.b.tex" uses only "tex"; a name with no dot or an unlisted extension gives
        // NONE.
        int idx = assetname.LastIndexOf('.');

        if (idx == -1) 
        {
            return AssetType.NONE;
        }

        string ext = assetname.Substring(idx + 1);
        int type;

        if (ext2type.TryGetValue(ext, out type))
        {
            return type;
        }
        else
        {
            return AssetType.NONE;
        }
    }
}

[AttributeUsage(AttributeTargets.Field)]
public class AssetDescAttribute : Attribute
{
    /// <summary>
    /// Lable is kept as given and plays no part in the lookup; Ext holds one or more extensions
    /// joined by ';'.
    /// </summary>
    public AssetDescAttribute(string lable, string ext)
    {
        Lable = lable;
        Ext = ext;
    }

    public string Lable
    {
        get;
        private set;
    }

    public string Ext
    {
        get;
        private set;
    }
}
