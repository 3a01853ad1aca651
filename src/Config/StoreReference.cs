/// <summary>
/// One goods entry of the in-game store. The server sends the store list, so the fields are set
/// from its message rather than from a table.
/// </summary>
public class StoreReference : PropDefine
{
    public int ID;
    public string Name;
    public int Item;
    public int Count;
    public bool Hot;
    public int Vip;
    public bool Mystery;
    public int MainType;
    public int SubType;
    public int CostType;
    public int Price;
    public int DiscountPrice;
    public string Comment;
    public int Sort;
    public int limited_count;
    public int current_count;
    public uint begin_tick;
    public uint end_tick;

    /// <summary>
    /// 0 when the goods have no per-player limit.
    /// </summary>
    public int PersonalLimitedCount;

    public StoreReference()
    {
        PersonalLimitedCount = 0;
    }
}
