/// <summary>
/// Turns mount configuration into values for callers: stat blocks for advance levels and equipment
/// enhancement, avatar entries, and cost, luck and display settings for training, advancing and
/// equipping. Stat rows come from misc references 14 and 15 through Global.misc_mgr, indexed by
/// level, and the rest comes from Global.config. Lookups return null or false when an index falls
/// outside its table. When false is returned, ref outputs keep the values the caller passed in.
/// </summary>
public class MiscHorse
{
    /// <summary>
    /// Row advanceLevel of misc reference 14 maps p1..p13 onto the stat fields in order. p12 and
    /// p13 are text, and int.Parse throws FormatException if they are not whole numbers.
    /// </summary>
    public static HorseProperty GetAdvanceProperty(int advanceLevel)
    {
        MiscReference mr = Global.misc_mgr.GetMiscReference(14);
        if (advanceLevel < 0 || advanceLevel >= mr.misc_conf.Length)
        {
            return null;
        }

        MiscConfig mc = mr.misc_conf[advanceLevel];
        return new HorseProperty
        {
            max_hp = mc.p1,
            atk = mc.p2,
            def = mc.p3,
            hit = mc.p4,
            dodge = mc.p5,
            crit = mc.p6,
            crit_avoid = mc.p7,
            wind_atk = mc.p8,
            thunder_atk = mc.p9,
            fire_atk = mc.p10,
            wind_def = mc.p11,
            thunder_def = int.Parse(mc.p12),
            fire_def = int.Parse(mc.p13),
        };

    }

    /// <summary>
    /// Each stat is the equipment kind's base value times the multiplier in the same column of misc
    /// reference 15, row enchenceLevel. For example, a base atk of 50 with p2 = 3 gives atk 150.
    /// Null comes back if either the kind or the level is out of range.
    /// </summary>
    public static HorseProperty GetEquipEnchanceProperty(int equipkind, int enchenceLevel)
    {
        if (equipkind < 0 || equipkind >= Global.config.horse_equips.equips.Length)
        {
            return null;
        }

        HorseProperty r = new HorseProperty();

        HorseProperty hequip = Global.config.horse_equips.equips[equipkind];
        MiscReference mr = Global.misc_mgr.GetMiscReference(15);
        if (enchenceLevel < 0 || enchenceLevel >= mr.misc_conf.Length)
        {
            return null;
        }

        MiscConfig mc = mr.misc_conf[enchenceLevel];
        r.max_hp += hequip.max_hp * mc.p1;
        r.atk += hequip.atk * mc.p2;
        r.def += hequip.def * mc.p3;
        r.hit += hequip.hit * mc.p4;
        r.dodge += hequip.dodge * mc.p5;
        r.crit += hequip.crit * mc.p6;
        r.crit_avoid += hequip.crit_avoid * mc.p7;
        r.wind_atk += hequip.wind_atk * mc.p8;
        r.thunder_atk += hequip.thunder_atk * mc.p9;
        r.fire_atk += hequip.fire_atk * mc.p10;
        r.wind_def += hequip.wind_def * mc.p11;

        r.thunder_def += hequip.thunder_def * int.Parse(mc.p12);
        r.fire_def += hequip.fire_def * int.Parse(mc.p13);

        return r;
    }


    /// <summary>
    /// The avatar id is used directly as the index into horse_avatar.horses.
    /// </summary>
    public static HorseAvatarConf GetAvatar(int avatarId)
    {
        if (avatarId < 0 || avatarId >= Global.config.horse_avatar.horses.Length)
        {
            return null;
        }

        return Global.config.horse_avatar.horses[avatarId];
    }

    /// <summary>
    /// 坐骑训练配置
    /// </summary>
    /// <param name="playerLevel"></param>
    /// <param name="item_id"></param>
    /// <param name="item_count"></param>
    /// <param name="trainAmount"></param>
    /// <param name="trainMaxTimes"></param>
    /// <param name="freeTrainMaxTimes"></param>
    /// <returns></returns>
    public static bool GetHorseTrainConfig(int playerLevel, ref int item_id, ref int item_count, ref int trainAmount, ref int trainMaxTimes, ref int freeTrainMaxTimes)
    {
        if (Global.config.horse_cost == null)
        {
            return false;
        }

        item_id = Global.config.horse_cost.horse_train_cost_itemid;
        item_count = Global.config.horse_cost.horse_train_cost_itemcount;
        trainAmount = Global.config.horse_cost.horse_train_amount;
        trainMaxTimes = Global.config.horse_cost.horse_train_times;
        // Item, amount and total training times are the same at every level. Only the free
        // training count is looked up per player level, using playerLevel as the array index.
        freeTrainMaxTimes = (Global.config.horse_cost.horse_free_train_times)[playerLevel];

        return true;
    }
    /// <summary>
    /// Fills in the batch-training amount and count, plus the shared maximum training times that
    /// GetHorseTrainConfig also reports.
    /// </summary>
    public static bool GetManyHorseTrainConfig(ref int trainAmount, ref int trainTimes,ref int trainMaxTimes)
    {
        if (Global.config.horse_cost == null)
        {
            return false;
        }
        trainAmount = Global.config.horse_cost.many_horse_train_amount;
        trainTimes = Global.config.horse_cost.many_horse_train_times;
        trainMaxTimes = Global.config.horse_cost.horse_train_times;
        return true;
    }
    /// <summary>
    /// 坐骑进阶配置
    /// </summary>
    /// <param name="advanceLevel"></param>
    /// <param name="costItemId"></param>
    /// <param name="costItemCount"></param>
    /// <param name="basePer"></param>
    /// <returns></returns>
    public static bool GetHorseAdvanceConfig(int advanceLevel, ref int costItemId, ref int costItemCount, ref int basePer)
    {
        // The level is checked against the item-id and item-count arrays before all three outputs
        // are read at that index.
        if (Global.config.horse_cost == null || advanceLevel >= Global.config.horse_cost.horse_advance_itemid.Length || advanceLevel >= Global.config.horse_cost.horse_advance_itemcount.Length)
        {
            return false;
        }
        costItemId = Global.config.horse_cost.horse_advance_itemid[advanceLevel];
        costItemCount = Global.config.horse_cost.horse_advance_itemcount[advanceLevel];
        basePer = Global.config.horse_cost.horse_advance_base_per[advanceLevel];
        return true;
    }

    /// <summary>
    /// 坐骑进阶最大幸运值
    /// </summary>
    /// <param name="advanceLevel"></param>
    /// <returns></returns>
    public static int GetHorseAdvanceMaxLuckyValue(int advanceLevel)
    {
        // When there is no cost config or the level is past the table, 10000 is returned as the
        // maximum luck value.
        if (Global.config.horse_cost == null || advanceLevel >= Global.config.horse_cost.horse_advance_add_lucky_value_max.Length)
        {
            return 10000;
        }

        return Global.config.horse_cost.horse_advance_add_lucky_value_max[advanceLevel];
    }
    /// <summary>
    /// 坐骑装备进阶配置
    /// </summary>
    /// <param name="equipLevel"></param>
    /// <param name="costItemId"></param>
    /// <param name="costItemCount"></param>
    /// <param name="costMoney"></param>
    /// <param name="basePer"></param>
    /// <returns></returns>
    public static bool GetHorseEquipConfig(int equipLevel, ref int costItemId, ref int costItemCount, ref int costMoney, ref int basePer)
    {
        // The level must fit in the item-count, item-id and money arrays before the four per-level
        // values are read.
        if (Global.config.horse_cost == null || equipLevel >= Global.config.horse_cost.horse_equip_itemcount.Length || equipLevel >= Global.config.horse_cost.horse_equip_itemid.Length || equipLevel >= Global.config.horse_cost.horse_equip_money.Length)
        {
            return false;
        }

        costItemId = Global.config.horse_cost.horse_equip_itemid[equipLevel];
        costItemCount = Global.config.horse_cost.horse_equip_itemcount[equipLevel];
        costMoney = Global.config.horse_cost.horse_equip_money[equipLevel];
        basePer = Global.config.horse_cost.horse_equip_base_per[equipLevel];
        return true;
    }
    /// <summary>
    /// 坐骑装备显示配置
    /// </summary>
    /// <param name="equipIndex"></param>
    /// <param name="equipLevel"></param>
    /// <param name="equipName"></param>
    /// <param name="equipIcon"></param>
    /// <param name="equipEffect"></param>
    /// <returns></returns>
    public static bool GetHorseEquipShowConfig(int equipIndex, int equipLevel, ref string equipName, ref string equipIcon, ref string equipEffect)
    {
        if (Global.config.horse_equip_show == null)
        {
            return false;
        }
        HorseEquipShow[] showList = null;
        // Equipment slots 0 to 3 select equip1 to equip4, and any other slot returns false.
        switch (equipIndex)
        {
            case 0:
                showList = Global.config.horse_equip_show.equip1;
                break;
            case 1:
                showList = Global.config.horse_equip_show.equip2;
                break;
            case 2:
                showList = Global.config.horse_equip_show.equip3;
                break;
            case 3:
                showList = Global.config.horse_equip_show.equip4;
                break;
            default:
                return false;
        }

        // The first band whose min and max level include equipLevel wins, so with bands 1–10 and
        // 11–20 a level of 15 takes the second band. If no band matches, the result is false and
        // the strings are left unchanged.
        for (int i = 0; i < showList.Length; i++)
        {
            if (equipLevel <= showList[i].equip_max_level && equipLevel >= showList[i].equip_min_level)
            {
                equipName = showList[i].equip_name;
                equipIcon = showList[i].equip_icon;
                equipEffect = showList[i].equip_icon_effect;
                return true;
            }
        }

        return false;
    }
}
