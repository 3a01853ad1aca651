/*
 * ItemList sums quantities per item id, merging repeated adds into one entry. QuestAwardList keeps
 * one ItemList per quest and creates it on the first accepted add. Both enumerate in the
 * underlying dictionary's order.
 */
using System.Collections.Generic;
using System.Collections;

class ItemList : IEnumerable, IEnumerable<ItemList.Entry>
{
    public struct Entry
    {
        public readonly int Count;
        public readonly int ItemId;
        public Entry(int id, int count)
        {
            ItemId = id;
            Count = count;
        }
    }

    private readonly Dictionary<int, int> dict_;

    public ItemList() { dict_ = new Dictionary<int, int>(); }
    public ItemList(int capacity) { dict_ = new Dictionary<int, int>(capacity); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    public int Count { get { return dict_.Count; } }
    public IEnumerator<ItemList.Entry> GetEnumerator()
    {
        foreach (KeyValuePair<int, int> kvp in dict_)
        {
            // Entries are built fresh per step, so changing the list mid-enumeration throws, as
            // the dictionary's own enumerator does.
            yield return new ItemList.Entry(kvp.Key, kvp.Value);
        }
    }

    public void Add(int itemId, int count)
    {
        // Non-positive ids or counts are ignored silently; Add(5, 2) then Add(5, 3) leaves one
        // entry with count 5.
        if (itemId > 0 && count > 0)
        {
            int c;
            if (!dict_.TryGetValue(itemId, out c))
            {
                dict_.Add(itemId, count);
            }
            else
            {
                dict_[itemId] = c + count;
            }
        }
    }

    public void Clear()
    {
        dict_.Clear();
    }
}

class QuestAwardList : IEnumerable, IEnumerable<KeyValuePair<int, ItemList>>
{
    private readonly Dictionary<int, ItemList> dict_ = new Dictionary<int, ItemList>();

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    public int HowManyQuest { get { return dict_.Count; } }
    public IEnumerator<KeyValuePair<int, ItemList>> GetEnumerator()
    {
        return dict_.GetEnumerator();
    }

    public void Add(int questId, int itemId, int count)
    {
        // Because the check comes before the lookup, a quest gets no empty list when all its items
        // are rejected; questId itself is not checked.
        if (itemId > 0 && count > 0)
        {
            ItemList list;
            if (!dict_.TryGetValue(questId, out list))
            {
                list = new ItemList();
                dict_.Add(questId, list);
            }

            list.Add(itemId, count);
        }
    }
}
