/// <summary>
/// Reads wing configuration for callers. It returns item, luck and probability settings for
/// advancing and money, luck and probability settings for stars from Global.config.wing_config. It
/// also builds stat blocks for advance and star levels from misc references 18 and 19. Level
/// lookups return false or null when the level is outside the table, and ref outputs are changed
/// only when true is returned.
/// </summary>
public class MiscWing
{
    /// <summary>
    /// 获得进阶配置
    /// </summary>
    /// <param name="level"></param>
    /// <param name="item_id"></param>
    /// <param name="item_count"></param>
    /// <param name="maxLuckyValue"></param>
    /// <returns></returns>
    public static bool GetAdvanceConfig(int level, ref int item_id, ref int item_count, ref int maxLuckyValue, ref int probability)
    {
        // Fails when the wing config or its advance table is missing, before the level is checked.
        if (Global.config.wing_config == null || Global.config.wing_config.advanceConfig == null)
        {
            return false;
        }

        if (level < 0 || level >= Global.config.wing_config.advanceConfig.Length)
        {
            return false;
        }

        item_id = Global.config.wing_config.advanceConfig[level].itemId;
        item_count = Global.config.wing_config.advanceConfig[level].itemCount;
        maxLuckyValue = Global.config.wing_config.advanceConfig[level].lukcyMax;
        probability = Global.config.wing_config.advanceConfig[level].probability;
        return true;
    }

    /// <summary>
    /// 获得天星配置
    /// </summary>
    /// <param name="level"></param>
    /// <param name="money"></param>
    /// <param name="maxLuckyValue"></param>
    /// <returns></returns>
    public static bool GetStarConfig(int level, ref int money, ref int maxLuckyValue, ref int probability)
    {
        // The same checks are made against the star table.
        if (Global.config.wing_config == null || Global.config.wing_config.starConfig == null)
        {
            return false;
        }

        if (level < 0 || level >= Global.config.wing_config.starConfig.Length)
        {
            return false;
        }
        money = Global.config.wing_config.starConfig[level].money;
        maxLuckyValue = Global.config.wing_config.starConfig[level].luckyMax;
        probability = Global.config.wing_config.starConfig[level].probability;
        return true;
    }

    /// <summary>
    /// Row advanceLevel of misc reference 18 maps p1..p13 onto the stat fields in order. p12 and
    /// p13 are text, and int.Parse throws FormatException on non-numeric values.
    /// </summary>
    public static RolePropertyConfig GetWingAdvanceProperty(int advanceLevel)
    {
        MiscReference mr = Global.misc_mgr.GetMiscReference(18);
        if (advanceLevel < 0 || advanceLevel >= mr.misc_conf.Length)
        {
            return null;
        }

        MiscConfig mc = mr.misc_conf[advanceLevel];
        RolePropertyConfig railtt = new RolePropertyConfig();
        railtt.max_hp = mc.p1;
        railtt.atk = mc.p2;
        railtt.def = mc.p3;
        railtt.hit = mc.p4;
        railtt.dodge = mc.p5;
        railtt.crit = mc.p6;
        railtt.crit_avoid = mc.p7;
        railtt.wind_atk = mc.p8;
        railtt.thunder_atk = mc.p9;
        railtt.fire_atk = mc.p10;
        railtt.wind_def = mc.p11;
        railtt.thunder_def += int.Parse(mc.p12);
        railtt.fire_def = int.Parse(mc.p13);

        return railtt;
    }

    public static RolePropertyConfig GetWingStarProperty(int starLevel)
    {
        // Works like GetWingAdvanceProperty, but uses misc reference 19 indexed by star level.
        MiscReference mr = Global.misc_mgr.GetMiscReference(19);
        if (starLevel < 0 || starLevel >= mr.misc_conf.Length)
        {
            return null;
        }

        MiscConfig mc = mr.misc_conf[starLevel];
        RolePropertyConfig railtt = new RolePropertyConfig();
        railtt.max_hp = mc.p1;
        railtt.atk = mc.p2;
        railtt.def = mc.p3;
        railtt.hit = mc.p4;
        railtt.dodge = mc.p5;
        railtt.crit = mc.p6;
        railtt.crit_avoid = mc.p7;
        railtt.wind_atk = mc.p8;
        railtt.thunder_atk = mc.p9;
        railtt.fire_atk = mc.p10;
        railtt.wind_def = mc.p11;
        railtt.thunder_def += int.Parse(mc.p12);
        railtt.fire_def = int.Parse(mc.p13);

        return railtt;
    }
}
