using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

/// <summary>
/// A struct-list cell of a config table holds the XML that XmlSerializer writes for an array of
/// the named struct type, e.g. for "DropTableConfig[]":
/// &lt;ArrayOfDropTableConfig&gt;&lt;DropTableConfig&gt;&lt;item_ref&gt;1001&lt;/item_ref&gt;...&lt;/DropTableConfig&gt;&lt;/ArrayOfDropTableConfig&gt;
/// An empty cell is no list (null).
/// </summary>
public static class StructListToXML
{
    private static readonly Dictionary<Type, XmlSerializer> serializers_ = new Dictionary<Type, XmlSerializer>();

    /// <summary>
    /// Finds the array type by its C# name ("MiscConfig[]"): first as a type name of this
    /// assembly, then by the element's short name in any namespace of it. Null when unknown.
    /// </summary>
    public static Type GetStructListType(string type_name)
    {
        Type type = Type.GetType(type_name);
        if (type != null)
            return type;
        string element = type_name.EndsWith("[]") ? type_name.Substring(0, type_name.Length - 2) : type_name;
        foreach (Type t in typeof(StructListToXML).Assembly.GetTypes())
        {
            if (t.Name == element)
                return type_name.EndsWith("[]") ? t.MakeArrayType() : t;
        }
        return null;
    }

    public static Array XMLToArray(string xml, Type array_type)
    {
        if (string.IsNullOrEmpty(xml) || xml.Trim().Length == 0)
            return null;
        if (array_type == null)
            throw new ArgumentNullException("array_type");
        XmlSerializer serializer;
        lock (serializers_)
        {
            if (!serializers_.TryGetValue(array_type, out serializer))
            {
                serializer = new XmlSerializer(array_type);
                serializers_.Add(array_type, serializer);
            }
        }
        using (StringReader reader = new StringReader(xml))
        {
            return (Array)serializer.Deserialize(reader);
        }
    }
}
