using System;

/// <summary>
/// Describes one field of a struct-list config for the table editor: caption, column width and
/// editor value type. enable marks a field the editor shows as its own column; key marks the field
/// whose value (a function or condition code) picks which KeyDef meanings the other fields take.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class FieldDefAttribute : Attribute
{
    public string caption;
    public int width;
    public string type;
    public bool enable;
    public bool key;

    public FieldDefAttribute(string caption, int width) : this(caption, width, string.Empty, true, false) { }

    public FieldDefAttribute(string caption, int width, string type) : this(caption, width, type, true, false) { }

    public FieldDefAttribute(string caption, int width, string type, bool enable) : this(caption, width, type, enable, false) { }

    public FieldDefAttribute(string caption, int width, string type, bool enable, bool key)
    {
        this.caption = caption;
        this.width = width;
        this.type = type;
        this.enable = enable;
        this.key = key;
    }
}

/// <summary>
/// On a function or condition code: names the field that the code gives a meaning to, that
/// meaning, and the field's value type, e.g. [KeyDef("p1", "等级", "int")].
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class KeyDefAttribute : Attribute
{
    public string field;
    public string caption;
    public string type;

    public KeyDefAttribute(string field, string caption, string type)
    {
        this.field = field;
        this.caption = caption;
        this.type = type;
    }
}
