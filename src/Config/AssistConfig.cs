using System;
using System.Collections.Generic;

/// <summary>
/// One entry of the little assistant: a row of the misc table's LITTLE_ASSISTANT entry (p1
/// category, p2 assist type, p3 level, p4/p5 to p10/p11 output item and stars, p12 name, p13
/// summary).
/// </summary>
public class AssistConfig
{
    public class Output
    {
        public int ItemId;
        public int stars;
    }

    public int Categroy;
    public int AType;
    public int Level;
    public string Name;
    public string Comment;
    public List<Output> outputs = new List<Output>();

    public AssistConfig(MiscConfig c)
    {
        Categroy = c.p1;
        AType = c.p2;
        Level = c.p3;
        AddOutput(c.p4, c.p5);
        AddOutput(c.p6, c.p7);
        AddOutput(c.p8, c.p9);
        AddOutput(c.p10, c.p11);
        Name = c.p12 ?? string.Empty;
        Comment = c.p13 ?? string.Empty;
    }

    void AddOutput(int item_id, int stars)
    {
        if (item_id == 0)
            return;
        Output o = new Output();
        o.ItemId = item_id;
        o.stars = stars;
        outputs.Add(o);
    }
}

/// <summary>
/// The little assistant's entries, read from the loaded misc table.
/// </summary>
public static class AssistConfigManager
{
    static List<AssistConfig> Configs()
    {
        List<AssistConfig> list = new List<AssistConfig>();
        MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.LITTLE_ASSISTANT);
        if (mr != null && mr.misc_conf != null)
        {
            foreach (MiscConfig c in mr.misc_conf)
                list.Add(new AssistConfig(c));
        }
        return list;
    }

    /// <summary>
    /// Each category that has entries, once, in ascending order.
    /// </summary>
    public static void ForEachType(Action<int> action)
    {
        SortedSet<int> categories = new SortedSet<int>();
        foreach (AssistConfig c in Configs())
            categories.Add(c.Categroy);
        foreach (int category in categories)
            action(category);
    }

    /// <summary>
    /// The entries of one category, in table order.
    /// </summary>
    public static void ForEachCategroy(int categroy, Action<AssistConfig> action)
    {
        foreach (AssistConfig c in Configs())
        {
            if (c.Categroy == categroy)
                action(c);
        }
    }
}
