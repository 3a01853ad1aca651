/*
 * Attribute that tags a constant field with an editor label, an optional id and an optional
 * display string. The three shorter constructors all pass their values to the full one, using -1
 * for a missing id and an empty string for a missing display.
 */
using System;

/// <summary>
/// The attribute can only be placed on fields, and only once per field, because AllowMultiple is
/// left at its default of false.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class EditorEnumAttribute : Attribute
{
    private int id;
    private string name;
    private string display;

    public EditorEnumAttribute(string name)
        : this(-1, name, string.Empty)
    {
    }

    public EditorEnumAttribute(int id, string name)
        : this(id, name, string.Empty)
    {
    }   

    public EditorEnumAttribute(string name, string display)
        : this(-1, name, display)
    {
    }

    public EditorEnumAttribute(int id, string name, string display)
    {
        this.id = id;
        this.name = name;
        this.display = display;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            this.name = value;
        }
    }

    /// <summary>
    /// Comment reads the same field as Name, so setting Name changes both.
    /// </summary>
    public string Comment
    {
        get
        {
            return this.name;
        }
    }

    public string Display
    {
        get
        {
            return this.display;
        }
    }

    public int ID
    {
        get
        {
            return this.id;
        }
    }
}
