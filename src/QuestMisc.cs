/*
 * Holds shared key strings used by the counted conditions, and turns a money amount into text
 * split into units of 10000, 100 and 1.
 */
using System;
using System.Text;

class QuestMisc
{
    // 下面常量都是从各种计数条件中抽出来的字符，在代码中散写几乎无法检查，所以必须得放在这里
    public static readonly string STR_VALUE = "value";
    public static readonly string STR_X = "X";
    public static readonly string STR_Y = "y";
    public static readonly string STR_Z = "Z";
    public static readonly string STR_RADIUS = "radius";
    public static readonly string STR_TYPEID = "typeid";
    public static readonly string STR_REQUEST = "request";
    public static readonly string STR_ALREADY = "already";
    public static readonly string STR_ID = "id";
    public static readonly string STR_MAPID = "map_id";

    /// <summary>
    /// Splits by 10000 and then by 100, so 12345 gives 1, 23 and 45.
    /// </summary>
    public static void SplitMoney(int money, out int gold, out int silver, out int copper)
    {
        gold = Math.DivRem(money, 10000, out silver);
        silver = Math.DivRem(silver, 100, out copper);
    }

    public static string MoneyToStr(int money)
    {
        int gold;
        int silver;
        int copper;
        SplitMoney(money, out gold, out silver, out copper);
        StringBuilder sb = new StringBuilder(128);
        // Zero parts are left out, so 10005 shows as 1金5钱. If no part is positive, as with zero or
        // negative money, the fixed empty-value text is returned.
        if (gold > 0)
        {
            sb.Append(gold.ToString());
            sb.Append('金');
        }

        if (silver > 0)
        {
            sb.Append(silver.ToString());
            sb.Append('银');
        }

        if (copper > 0)
        {
            sb.Append(copper.ToString());
            sb.Append('钱');
        }
        if (sb.Length == 0)
            return "(无)";
        return sb.ToString();
    }
}
