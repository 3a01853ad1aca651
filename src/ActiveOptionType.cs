/// <summary>
/// Integer codes for kinds of player activity, each paired through EditorEnumAttribute with the
/// label an editor shows for it. Values run from 0 to 21 with no constant using 12, and MAX_OPTION
/// is one past the highest value.
/// </summary>
public class ActiveOptionType
{
    /// <summary>
    /// This label holds a {0} composite-format slot, so it reads correctly only after a value is
    /// put into it, for example with string.Format.
    /// </summary>
    [EditorEnumAttribute("消耗{0}元宝")]
    public const int USE_CHARGE_MONEY = 0;		// 消耗{0}元宝
    [EditorEnumAttribute("强化装备")]
    public const int EQUIP_ENCHANCE = 1;		// 强化装备
    [EditorEnumAttribute("强化战魂")]
    public const int SOUL_ENCHANCE = 2;			// 强化战魂
	[EditorEnumAttribute("强化占星")]
    public const int STAR_SOUL = 3;				// 强化占星
	[EditorEnumAttribute("杀死其他阵营玩家")]
    public const int KILL_PLAYER = 4;			// 杀死其他阵营玩家
	[EditorEnumAttribute("完成剧情副本")]
    public const int STORY_DUNGEON_COMPLETE = 5;// 完成剧情副本
	[EditorEnumAttribute("通关群英会")]
    public const int DUNGEON_COMPLETE = 6;		// 通关群英会
    [EditorEnumAttribute("世界频道发言")]
	public const int WORLD_SPEAK = 7;			// 世界频道发言
    [EditorEnumAttribute("消耗{0}游戏币")]
	public const int USE_MONEY = 8;				// 消耗游戏币
    [EditorEnumAttribute("使用血瓶")]
    public const int USE_BLOOD = 9; 			// 使用血瓶
     [EditorEnumAttribute("千里走单骑")]
    public const int RIDE_ALONE = 10;			// 千里走单骑挑战
	[EditorEnumAttribute("战神塔")]
    public const int MARSTOWER = 11;			// 战神塔
    [EditorEnumAttribute("竞技场")]
    public const int OFFLINE_ARENA = 13;				// 竞技场
    [EditorEnumAttribute("蛮族入侵")]
    public const int WORLD_BOSS = 14;			// 蛮族入侵
    [EditorEnumAttribute("羽翼强化")]
    public const int WING_ENCHANCE = 15;        // 羽翼强化
    [EditorEnumAttribute("神兵淬炼")]
    public const int GODWEAPON_ENCHANCE = 16;   //  神兵淬炼
    [EditorEnumAttribute("御前比武")]
    public const int IMPERIAL_CONTEST = 17;   // 御前比武
    [EditorEnumAttribute("祭剑池")]
    public const int SWORD_POOL = 18;   // 祭剑池
    [EditorEnumAttribute("草船借箭")]
    public const int BOAT_ARROW = 19;   // 草船借箭
    [EditorEnumAttribute("皇榜任务")]
    public const int EMPEROR_TASK = 20; //皇榜任务
    [EditorEnumAttribute("群雄逐鹿")]
    public const int WARLORDS = 21; // 群雄逐鹿
   
    /// <summary>
    /// MAX_OPTION has no attribute, so it carries no editor label; 22 entries cover every option
    /// value from 0 to 21, including the unused 12.
    /// </summary>
    public const int MAX_OPTION = 22;
    
}
