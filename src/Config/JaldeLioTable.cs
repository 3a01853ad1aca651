namespace JaldeLio.Table
{
    /// <summary>
    /// The quest windows name the entries of an item list (global ItemList) by this type.
    /// </summary>
    static class ItemList
    {
        public struct Entry
        {
            public int ItemId;
            public int Count;

            public static implicit operator Entry(global::ItemList.Entry e)
            {
                Entry ret;
                ret.ItemId = e.ItemId;
                ret.Count = e.Count;
                return ret;
            }
        }
    }
}
