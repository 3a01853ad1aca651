/*
 * Two classes of Int32 constants enumerate assistant goal categories and the game activities an
 * assistant entry can point to. Each constant is tagged with an EditorEnumAttribute that holds a
 * Chinese label. AssistCategory groups goals by what the player wants to gain. AssistType lists
 * single features such as dungeons, arenas, equipment upgrades and timed events. Neither class has
 * methods or instance state.
 */
using System;

public class AssistCategory
{
    [EditorEnumAttribute("我要经验")]
    public const Int32 LEVELUP = 0;
    [EditorEnumAttribute("我要铜钱")]
    public const Int32 MONEY = 1;
    [EditorEnumAttribute("我要荣誉")]
    public const Int32 HONOUR = 2;
    [EditorEnumAttribute("我要变强")]
    public const Int32 STRONGER = 3;
    [EditorEnumAttribute("我要材料")]
    public const Int32 MATERIL = 4;
    [EditorEnumAttribute("我要声望")]
    public const Int32 REPUTATION = 5;
}

/// <summary>
/// Activity identifiers run without gaps from None = 0 to GodWeaponStonLevelUp = 33, giving 34
/// values in all, each with a Chinese display label.
/// </summary>
public class AssistType
{
    /// <summary>
    /// None = 0, labelled 无 (none), is the value for no linked activity.
    /// </summary>
    [EditorEnumAttribute("无")]
    public const Int32 None = 0;
    [EditorEnumAttribute("剧情副本")]
    public const Int32 StroyDungeon = 1;
    [EditorEnumAttribute("精英副本")]
    public const Int32 EliteDungeon = 2;
    [EditorEnumAttribute("千线走单骑")]
    public const Int32 RidingAlone = 3;
    [EditorEnumAttribute("守卫汉帝")]
    public const Int32 KingDefence = 4;
    [EditorEnumAttribute("世界BOSS")]
    public const Int32 WorldBoss = 5;
    [EditorEnumAttribute("竞技场")]
    public const Int32 OfflineArena = 6;
    [EditorEnumAttribute("离线竞技场")]
    public const Int32 OnlineArena = 7;
    [EditorEnumAttribute("离线经验")]
    public const Int32 OfflineExp = 8;
    [EditorEnumAttribute("装备强化")]
    public const Int32 EquipEnhance = 9;
    [EditorEnumAttribute("装备锻造")]
    public const Int32 EquipQuality = 10;
    [EditorEnumAttribute("装备洗炼")]
    public const Int32 EquipRefine = 11;
    [EditorEnumAttribute("战魂培养")]
    public const Int32 SoulTrain = 12;
    [EditorEnumAttribute("占星")]
    public const Int32 Star = 13;
    [EditorEnumAttribute("技能升级")]
    public const Int32 SkillLevelUp = 14;
    [EditorEnumAttribute("迷宫寻宝")]
    public const Int32 Maze = 15;
    [EditorEnumAttribute("试炼之地")]
    public const Int32 Hang = 16;
    [EditorEnumAttribute("答题")]
    public const Int32 Question = 17;
    [EditorEnumAttribute("血战长坂坡")]
    public const Int32 BloodyBattle = 18;
    [EditorEnumAttribute("草船借箭")]
    public const Int32 BoatArrow = 19;
    [EditorEnumAttribute("Boss选择")]
    public const Int32 BossSelect = 20;
    [EditorEnumAttribute("皇榜任务")]
    public const Int32 EmperorTask = 21;
    [EditorEnumAttribute("皇宫夺宝")]
    public const Int32 PalaceTreasure = 22;
    [EditorEnumAttribute("群雄逐鹿")]
    public const Int32 Warlords = 23;
    [EditorEnumAttribute("装备进阶")]
    public const Int32 EquipConvert = 24;
    [EditorEnumAttribute("押运粮草")]
    public const Int32 Provender = 25;
    [EditorEnumAttribute("天书")]
    public const Int32 SkyBook = 26;
    [EditorEnumAttribute("战神塔")]
    public const Int32 MarsTower = 27;
    [EditorEnumAttribute("御前比武")]
    public const Int32 ImperialContest = 28;
    [EditorEnumAttribute("坐骑培养")]
    public const Int32 Horse = 29;
    [EditorEnumAttribute("羽翼培养")]
    public const Int32 Wing = 30;
    [EditorEnumAttribute("御剑池")]
    public const Int32 SwordPool = 31;
    [EditorEnumAttribute("神兵淬炼")]
    public const Int32 GodWeapon = 32;
    /// <summary>
    /// The last value, 33, is labelled 魂石升级 (soul stone level-up).
    /// </summary>
    [EditorEnumAttribute("魂石升级")]
    public const Int32 GodWeaponStonLevelUp = 33;

}
