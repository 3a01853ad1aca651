/*
 * Codes select which kind of miscellaneous configuration a record holds, from equipment costs and
 * VIP data to reward baselines for many activities. DEFAULR = 0 is labelled as an invalid
 * configuration, and no value is 1, so real codes run 2 to 22.
 */
using System;

public class MiscConfType
{
    [EditorEnumAttribute("无效配置配置")]
    public const Int32 DEFAULR = 0;

    [EditorEnumAttribute("随机等级提升概率")]
    public const Int32 EQUIP_RANDOM_LEVELUP_PER = 2;

    [EditorEnumAttribute("洗点配置")]
    public const Int32 SKILL_REPOINT = 3;

    [EditorEnumAttribute("强化消耗元宝配置")]
    public const Int32 EQUIP_ENCHANCE_AMOUNT_COST = 4;

    [EditorEnumAttribute("小助手")]
    public const Int32 LITTLE_ASSISTANT = 5;

    [EditorEnumAttribute("vip数据")]
    public const Int32 VIP = 6;

    [EditorEnumAttribute("装备强化消耗")]
    public const Int32 EQUIP_ENCHANCE_COST = 7;

    /// <summary>
    /// Codes 8, 10, 11, 13, 17, 21 and 22 are labelled as baseline (基准) rewards. They cover the
    /// quiz, boat arrows, provender escort, guild territory, imperial contest, and country-war rank
    /// and office.
    /// </summary>
    [EditorEnumAttribute("答题等级基准奖励")]
    public const Int32 QUESTION_AWARD = 8;

    [EditorEnumAttribute("等级奖励礼包")]
    public const Int32 LEVEL_GIFTBAG = 9;

    [EditorEnumAttribute("草船借箭基准奖励")]
    public const Int32 BOAT_ARROW = 10;

    [EditorEnumAttribute("押运粮草基准奖励")]
    public const Int32 PROVENDER = 11;

    [EditorEnumAttribute("帮会神树奖励配置")]
    public const Int32 GROUP_TREE = 12;

    [EditorEnumAttribute("帮会领地战基准奖励")]
    public const Int32 GROUP_TERRITORY = 13;

    /// <summary>
    /// Mount and wing advancement properties are 14 and 18, mount equipment parameters are 15, and
    /// wing star properties are 19.
    /// </summary>
    [EditorEnumAttribute("坐骑进阶属性")]
    public const Int32 HORSE_ADVANCE_PROPERTY = 14;

    [EditorEnumAttribute("坐骑装备升级参数")]
    public const Int32 HORSE_EQUIP_PARAM = 15;

    [EditorEnumAttribute("群雄逐鹿参与奖")]
    public const Int32 WARLORDS_FINAL_AWARD = 16;

    [EditorEnumAttribute("御前比武基准奖励")]
    public const Int32 IMPERIAL_CONTEST_AWARD = 17;

    [EditorEnumAttribute("翅膀进阶属性")]
    public const Int32 WING_ADVANCE_PROPERTY = 18;

    [EditorEnumAttribute("翅膀星级属性")]
    public const Int32 WING_STAR_PROPERTY = 19;

    [EditorEnumAttribute("魂石强化消耗")]
    public const Int32 SOULSTONE_UPGRADE_COST = 20;

    [EditorEnumAttribute("国战排名基准奖励")]
    public const Int32 Country_War_Rank_AWARD = 21;

    [EditorEnumAttribute("国战官职基准奖励")]
    public const Int32 Country_War_OP_AWARD = 22;
}
