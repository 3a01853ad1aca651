/*
 * Caches attributes read by reflection from a type's public fields. Each generic instantiation
 * fills its dictionary once, in its static constructor, and later Get and SetName calls work on
 * those cached objects, so a rename persists for later callers. ObjCounter keeps one count per T
 * and logs only in editor builds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

static class EnumDescribe<T>
{
    private static readonly Dictionary<T, DescribeAttribute> dict_;

    static EnumDescribe()
    {
        dict_ = new Dictionary<T, DescribeAttribute>();
        FieldInfo[] fields = typeof(T).GetFields();

        foreach (var field in fields)
        {
            object[] attrs = field.GetCustomAttributes(typeof(DescribeAttribute), true);
            if (attrs.Length > 0)
            {
                DescribeAttribute attr = attrs[0] as DescribeAttribute;
                if (attr != null)
                {
                    // Static fields ignore the argument. Enum aliases with equal values share a
                    // key, so they keep the last field's attribute.
                    T obj = (T)field.GetValue(typeof(T));
                    dict_[obj] = attr;
                }
            }
        }
    }

    public static DescribeAttribute Get(T t)
    {
        DescribeAttribute attr;
        if (dict_.TryGetValue(t, out attr))
        {
            return attr;
        }

        // attr 为空时用这个做成临时的attr
        return new DescribeAttribute(t.ToString());
    }

    /// <summary>
    /// The temporary attribute Get builds for an unlisted value is not cached, so renaming such a
    /// value does nothing.
    /// </summary>
    public static void SetName(T t, string name)
    {
        DescribeAttribute attr;
        if (dict_.TryGetValue(t, out attr))
        {
            attr.Name = name;
        }
    }

    public static void Foo() { }
}

static class EditorEnumDescribe<T>
{
    private static readonly Dictionary<int, EditorEnumAttribute> dict_;

    static EditorEnumDescribe()
    {
        dict_ = new Dictionary<int, EditorEnumAttribute>();
        Type type = typeof(EditorEnumAttribute);
        FieldInfo[] fields = typeof(T).GetFields();
        foreach (FieldInfo fi in fields)
        {
            // Only int and short fields are read, as static values, and they are widened to int
            // for the key; fields of other types are skipped.
            if (fi.FieldType == typeof(int) || fi.FieldType == typeof(short))
            {
                int v = Convert.ToInt32(fi.GetValue(null));
                EditorEnumAttribute attr = Attribute.GetCustomAttribute(fi, typeof(EditorEnumAttribute)) as EditorEnumAttribute;
                if (attr != null)
                {
                    dict_[v] = attr;
                }
            }
        }
    }

    public static EditorEnumAttribute Get(int v)
    {
        EditorEnumAttribute attr;
        if (dict_.TryGetValue(v, out attr))
        {
            return attr;
        }
        // Unknown values give null here but an empty string from GetName.
        return null;
    }

    public static string GetName(int v)
    {
        EditorEnumAttribute attr;
        if (dict_.TryGetValue(v, out attr))
        {
            return attr.Name;
        }

        return string.Empty;
    }

    public static void SetName(int v, string name)
    {
        EditorEnumAttribute attr;
        if (dict_.TryGetValue(v, out attr))
        {
            attr.Name = name;
        }
    }
}

static class ObjCounter<T>
{
    private static int count_;

    /// <summary>
    /// Calls are dropped at compile time unless UNITY_EDITOR is defined where they are made.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void Increment(object obj)
    {
        // Interlocked gives each caller a distinct count; only counts up to 5 are logged.
        int c = System.Threading.Interlocked.Increment(ref count_);
        if (c <= 5)
        {
            LOG.Debug("\tCreate {0}: count = {1}", obj.GetType(), c);
        }
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void Decrement(object obj)
    {
        int c = System.Threading.Interlocked.Decrement(ref count_);
        if (c <= 5)
        {
            LOG.Debug("\tDestroy {0}: count = {1}", obj.GetType(), c);
        }
    }
}
