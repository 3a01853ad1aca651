/// <summary>
/// VIP privileges. The numbers per VIP level are the rows of the misc table's VIP entry
/// (MiscConfType.VIP): p1 level, p2 growth value needed, p4 extra riding-alone entries, p5 sweep
/// cost rate, p7 extra money tree shakes, p10 gold store price rate (rates in 1/10000).
/// </summary>
public partial class VipConfig
{
    const int FULL_RATE = 10000;

    static bool GetRow(int level, out MiscConfig row)
    {
        row = default(MiscConfig);
        MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.VIP);
        if (mr == null || mr.misc_conf == null)
            return false;
        foreach (MiscConfig c in mr.misc_conf)
        {
            if (c.p1 == level)
            {
                row = c;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The growth value a level needs; 0 for a level the table lacks.
    /// </summary>
    public int GetNeedValue(int level)
    {
        MiscConfig row;
        return GetRow(level, out row) ? row.p2 : 0;
    }

    /// <summary>
    /// The highest VIP level in the table; 0 without rows.
    /// </summary>
    public int MaxLevel
    {
        get
        {
            int max = 0;
            MiscReference mr = Global.misc_mgr.GetMiscReference(MiscConfType.VIP);
            if (mr != null && mr.misc_conf != null)
            {
                foreach (MiscConfig c in mr.misc_conf)
                {
                    if (c.p1 > max)
                        max = c.p1;
                }
            }
            return max;
        }
    }

    public int GetRideAloneExtEnter(int level)
    {
        MiscConfig row;
        return GetRow(level, out row) ? row.p4 : 0;
    }

    public int GetMoneyTreeExtTimes(int level)
    {
        MiscConfig row;
        return GetRow(level, out row) ? row.p7 : 0;
    }

    /// <summary>
    /// Price rate of gold goods; full price (10000) when the level has none set.
    /// </summary>
    public int GetIBAmountSale(int level)
    {
        MiscConfig row;
        return GetRow(level, out row) && row.p10 > 0 ? row.p10 : FULL_RATE;
    }

    /// <summary>
    /// Rate of the sweep cost; full cost (10000) when the level has none set.
    /// </summary>
    public int GetWipeDiscount(int level)
    {
        MiscConfig row;
        return GetRow(level, out row) && row.p5 > 0 ? row.p5 : FULL_RATE;
    }
}
