/*
 * Declares the typed rows of a game's data tables: skill effects, special items, quest request and
 * completion conditions, quest accept actions, questions, miscellaneous settings, awards, item
 * functions and item use conditions. Each struct pairs a selector field, marked by a FieldDef
 * whose last two flags are true, with a few generic parameter fields (p1…, param1…, n1…). Each
 * public static int in a struct is one selector value, and its KeyDef attributes say which
 * parameter field means what for that value, giving a label and a type name such as "Item", "Map"
 * or "short". One row's parameters are therefore read through the KeyDefs of whichever static
 * value its selector holds. The two classes of const ints carry EditorEnum labels and supply the
 * value list for a type name used by a KeyDef.
 */
using System;
using System.Xml.Serialization;
using System.Reflection.Emit;
using ICSharpCode.SharpZipLib.Zip;

//////////  技能定义文件  //////////

public struct SkillEffectConfig
{
    /// <summary>
    /// The four damage types share the same p2 and p3 meanings (attribute coefficient, extra
    /// attribute damage), and only p1's label changes. Their values run Thunder 2, Fire 3, Wind 4,
    /// Multi 5, which is not the order they are declared in.
    /// </summary>
    [KeyDef("p3", "附加属性伤害", "int")]
    [KeyDef("p2", "属性系数", "int")]
    [KeyDef("p1", "风伤害", "int")]
    public static int WindDamage = 4;
  
    [KeyDef("p3", "附加属性伤害", "int")]
    [KeyDef("p2", "属性系数", "int")]
    [KeyDef("p1", "火伤害", "int")]
    public static int FireDamage = 3;

    [KeyDef("p3", "附加属性伤害", "int")]
    [KeyDef("p2", "属性系数", "int")]
    [KeyDef("p1", "雷伤害", "int")]
    public static int ThunderDamage = 2;


    [KeyDef("p3", "附加属性伤害", "int")]
    [KeyDef("p2", "属性系数", "int")]
    [KeyDef("p1", "全系伤害", "int")]
    public static int MultiDamage = 5;

    /// <summary>
    /// AddBuff (8) and AddBuff2Self (9) use the same layout: p1 points at a buff, p2 is its level
    /// and p3 is a chance in ten-thousandths. For example, p3 = 2500 reads as 25%.
    /// </summary>
    [KeyDef("p3", "机率(万分比)", "int")]
    [KeyDef("p2", "BUFF等级", "int")]
    [KeyDef("p1", "BUFFID", "Buff")]
    public static int AddBuff = 8;

    [KeyDef("p3", "机率(万分比)", "int")]
    [KeyDef("p2", "BUFF等级", "int")]
    [KeyDef("p1", "BUFFID", "Buff")]
    public static int AddBuff2Self = 9;


    /// <summary>
    /// The selector's FieldDef names "DirectEffectType" as its value type. The parameter fields
    /// below carry only a label and a width.
    /// </summary>
    [FieldDef("效果类型", 80, "DirectEffectType", true, true)]
    public int effect;

    [FieldDef("参数一", 60)]
    public int p1;
    [FieldDef("参数二", 60)]
    public int p2;
    [FieldDef("参数三", 60)]
    public int p3;
}



/////////  特殊道具定义  //////////

public struct QuestItemConfigEx
{
    /// <summary>
    /// The selector is a short while the ICF values are ints, and all seven parameters are strings.
    /// Values that a KeyDef types as short or as a reference (map, item) are therefore held as
    /// text.
    /// </summary>
    [FieldDef("功能", 120, "ItemConfigExFunType", true, true)]
    public short FunId;

    [FieldDef("参数", 80, "string", false)]
    public string param1;
    [FieldDef("参数", 80, "string", false)]
    public string param2;
    [FieldDef("参数", 80, "string", false)]
    public string param3;
    [FieldDef("参数", 80, "string", false)]
    public string param4;
    [FieldDef("参数", 80, "string", false)]
    public string param5;
    [FieldDef("参数", 80, "string", false)]
    public string param6;
    [FieldDef("参数", 80, "string", false)]
    public string param7;

    /// <summary>
    /// The treasure-map type uses every parameter: a map, an X/Y point and radius, an item, and a
    /// player level range whose labels mark both ends as included.
    /// </summary>
    [KeyDef("param1", "地图", "Map")]
    [KeyDef("param2", "X", "short")]
    [KeyDef("param3", "Y", "short")]
    [KeyDef("param4", "半径", "short")]
    [KeyDef("param5", "道具", "Item")]
    [KeyDef("param6", "最小等级（包括）", "short")]
    [KeyDef("param7", "最大等级（包括）", "short")]
    public static int ICF_Treasury = 1;//藏宝图

    /// <summary>
    /// The random item bag uses only param1 (the item) and param2 (the count). param3 to param7
    /// carry no meaning for this type.
    /// </summary>
    [KeyDef("param1", "道具", "Item")]
    [KeyDef("param2", "个数", "short")]
    public static int ICF_RandomItem = 2;//随机道具包
}


//////////任务条件ID定义/////////  
// 任务条件
// FunId 参考后面的常量定义
// QuestRequestConditionType

public struct QuestRequestConditionCfg
{
    /// <summary>
    /// Only value 2 (a required earlier quest in param1) is labelled in this struct. For it, param2
    /// to param5 have no KeyDef.
    /// </summary>
    [KeyDef("param1", "前置任务", "Quest")]
    public static int BeforeQuest = 2;

    [FieldDef("功能", 120, "QuestRequestConditionType", true, true)]
    public short FunId;

    [FieldDef("参数", 80, "string", false)]
    public string param1;
    [FieldDef("参数", 80, "string", false)]
    public string param2;
    [FieldDef("参数", 80, "string", false)]
    public string param3;
    [FieldDef("参数", 80, "string", false)]
    public string param4;
    [FieldDef("参数", 80, "string", false)]
    public string param5;
}



///////// 任务接受的动作 /////////
// 任务接受的动作

public struct QuestAcceptAction : IComparable<QuestAcceptAction>
{
    /// <summary>
    /// For BuffId (1), n1 is the buff and n2 its level. Neither declared action type labels n4 or
    /// s1.
    /// </summary>
    [KeyDef("n1", "BUFF", "Buff")]
    [KeyDef("n2", "等级", "int")]
    public static int BuffId = 1;  //任务授受时给buf，需要配置Buff id和Buff等级

    /// <summary>
    /// Teleport (2) takes a map in n1 and an int X/Y in n2/n3. CompareTo below tests for the
    /// literal 2, so it relies on this value staying 2.
    /// </summary>
    [KeyDef("n1", "地图", "Map")]
    [KeyDef("n2", "X", "int")]
    [KeyDef("n3", "Y", "int")]
    public static int Teleport = 2; //任务授受时传送

    /// <summary>
    /// This FieldDef sets its two flags by name, enable and key, where the other selectors in this
    /// file pass them by position.
    /// </summary>
    [FieldDef("功能", 120, "QuestAcceptActionType", enable = true, key = true)]
    public int ActionType;

    [FieldDef("n1", 80, "int", false)]
    public int n1;
    [FieldDef("n2", 80, "int", false)]
    public int n2;
    [FieldDef("n3", 80, "int", false)]
    public int n3;
    [FieldDef("n4", 80, "int", false)]
    public int n4;
    [FieldDef("s1", 80, "string", false)]
    public string s1;
    /// <summary>
    /// Orders accept actions so that every Teleport (type 2) comes after all other types; for
    /// example, a sort puts a buff before a teleport. Two actions of the same type compare equal,
    /// whatever their n/s fields.
    /// </summary>
    public int CompareTo(QuestAcceptAction other)
    {
        if (ActionType == other.ActionType) return 0; // 相等
        // This is checked before the subtraction, so that type 2 is forced to the end instead of
        // falling between 1 and 3.
        if (ActionType == 2) return 1;  // 大于
        if (other.ActionType == 2) return -1; //小于
        // Neither side is 2 here, so the sign of the difference gives ascending type order. For
        // example, 1 vs 3 gives -2, so type 1 sorts first.
        return ActionType - other.ActionType;
    }
}


/////////   任务条件定义   ////////  
// 任务条件
// FunId 参考后面的常量定义
// QuestConditionType

public struct QuestConditionCfg
{
    /// <summary>
    /// Selector for a quest's completion condition. As in the other string-parameter rows, numbers
    /// such as counts and coordinates are written into param1… as text.
    /// </summary>
    [FieldDef("功能", 120, "QuestConditionType", true, true)]
    public short FunId;

    [FieldDef("参数", 80, "string", false)]
    public string param1;
    [FieldDef("参数", 80, "string", false)]
    public string param2;
    [FieldDef("参数", 80, "string", false)]
    public string param3;
    [FieldDef("参数", 80, "string", false)]
    public string param4;
    [FieldDef("参数", 80, "string", false)]
    public string param5;

    /// <summary>
    /// The values are not contiguous: 1–6, 8, 9 and 11 are plain conditions, and 101–103 are the
    /// group marked QE. Value 7, 10 and any value above 11 below 101 are not declared.
    /// </summary>
    [KeyDef("param1", "最小等级", "short")]
    [KeyDef("param2", "最大等级", "short")]
    [KeyDef("param3", "杀怪个数", "short")]
    public static int QCT_KillMonsterLvlRange = 1;

    [KeyDef("param1", "道具", "Item")]
    [KeyDef("param2", "个数", "short")]
    public static int QCT_RandomUseItem = 2;

    /// <summary>
    /// The AI condition takes an AI reference, a count, a description and a timing unit given as a
    /// string.
    /// </summary>
    [KeyDef("param1", "AI", "AI")]
    [KeyDef("param2", "个数", "short")]
    [KeyDef("param3", "描述", "string")]
    [KeyDef("param4", "计时单位", "string")]
    public static int QCT_AI = 3;

    [KeyDef("param1", "地图", "Map")]
    [KeyDef("param2", "次数", "short")]
    [KeyDef("param3", "描述", "string")]
    public static int QCT_DUNGEON = 6;

    [KeyDef("param1", "地图", "Map")]
    [KeyDef("param2", "X", "short")]
    [KeyDef("param3", "Y", "short")]
    public static int QCT_QE_Teleport = 101;

    /// <summary>
    /// TeleportBind (103) has no KeyDef, so no parameter field is labelled for it.
    /// </summary>
    public static int QCT_QE_TeleportBind = 103;

    /// <summary>
    /// SelfEmail (102) sends an item and count in the first two params, with a mail title and body
    /// in param3 and param4.
    /// </summary>
    [KeyDef("param1", "道具", "Item")]
    [KeyDef("param2", "个数", "short")]
    [KeyDef("param3", "邮件标题", "string")]
    [KeyDef("param4", "邮件内容", "string")]
    public static int QCT_QE_SelfEmail = 102;

    /// <summary>
    /// The type name "QuestConditionAction" matches the class below. param1 therefore holds one of
    /// its CQA values, for example 4 for equipment level-up, stored as a string, and param2 holds
    /// the required count.
    /// </summary>
    [KeyDef("param1", "动作", "QuestConditionAction")]
    [KeyDef("param2", "次数", "short")]
    public static int QCT_ACTION = 4;

    /// <summary>
    /// Only param1 is used, holding the address to open as a string.
    /// </summary>
    [KeyDef("param1", "网址", "string")]
    public static int QCT_OPEN_URL = 5;

    /// <summary>
    /// ACTDUNGEON (8) and JOINACTIVITY (9) share a layout: an activity type and a count.
    /// </summary>
    [KeyDef("param1", "活动类型", "ActivityType")]
    [KeyDef("param2", "次数", "short")]
    public static int QCT_ACTDUNGEON = 8;

    [KeyDef("param1", "活动类型", "ActivityType")]
    [KeyDef("param2", "次数", "short")]
    public static int QCT_JOINACTIVITY = 9;

    /// <summary>
    /// KILL_PLAYER takes a camp type in param1 and a kill count in param2.
    /// </summary>
    [KeyDef("param1", "阵营", "CampType")]
    [KeyDef("param2", "个数", "short")]
    public static int QCT_KILL_PLAYER = 11;
}


/////////   任务条件动作列表   ////////  
// 任务条件
// 根据FunId 来确定那些字段有意义
// 涉及到多处代码修改，请不要随意修改此常量定义
public class QuestConditionAction
{
    /// <summary>
    /// The values run without gaps from 1 to 12. Each EditorEnum label is the display name of its
    /// action.
    /// </summary>
    [EditorEnum("占星")]
    public const int CQA_STAR = 1;

    [EditorEnum("战神殿祭魂")]
    public const int CQA_SOUL = 2;

    [EditorEnum("在线抽奖")]
    public const int CQA_ONLINE_LOTTERY = 3;

    [EditorEnum("装备升级")]
    public const int CQA_EQUIP_LEVELUP = 4;

    [EditorEnum("仓库存取")]
    public const int CQA_OPEN_STORE_HOUSE = 5;

    [EditorEnum("摇钱树")]
    public const int CQA_MONEY_TREE = 6;

    [EditorEnum("天书领悟")]
    public const int CQA_SKYBOOK = 7;

    [EditorEnum("装备锻造")]
    public const int CQA_EQUIP_QUALITY = 8;

    [EditorEnum("装备进阶")]
    public const int CQA_EQUIP_JINJIE = 9;

    [EditorEnum("装备洗练")]
    public const int CQA_EQUIP_RANDOM = 10;

    [EditorEnum("战魂升级")]
    public const int CQA_SOUL_LEVELUP = 11;

    [EditorEnum("战魂炼阵")]
    public const int CQA_SOUL_DEPLOYSPIRIT = 12;
}

/////////问题定义/////////  
// 问题
public struct AskConfig
{
    /// <summary>
    /// Normal (0) uses the fields as named: a question, five answer texts and correct as the
    /// answer. The attribute order here does not follow the field order.
    /// </summary>
    [KeyDef("ask", "问题", "string")]
    [KeyDef("answer5", "回答五", "string")]
    [KeyDef("answer1", "回答一", "string")]
    [KeyDef("answer4", "回答四", "string")]
    [KeyDef("answer3", "回答三", "string")]
    [KeyDef("answer2", "回答二", "string")]
    [KeyDef("correct", "答案", "int")]
    public static int Normal = 0x0;

    /// <summary>
    /// QSet (1) reuses the same fields for a question set: ask holds the type, correct the number
    /// of questions, answer1 the countdown and answer2 the count for VIP players. answer3 to
    /// answer5 are not labelled for it.
    /// </summary>
    [KeyDef("ask", "类型", "string")]
    [KeyDef("correct", "答题个数", "string")]
    [KeyDef("answer1", "倒计时", "string")]
    [KeyDef("answer2", "VIP答题个数", "string")]
    public static int QSet = 1;

    /// <summary>
    /// A short selector with "AskFunType" as its value type. Here correct is the one int among the
    /// parameters, and the rest are strings.
    /// </summary>
    [FieldDef("功能", 120, "AskFunType", true, true)]
    public short FunId;

    [FieldDef("问题", 80, "string", false)]
    public string ask;
    [FieldDef("答案", 80, "int", false)]
    public int correct;
    [FieldDef("参数", 80, "string", false)]
    public string answer1;
    [FieldDef("参数", 80, "string", false)]
    public string answer2;
    [FieldDef("参数", 80, "string", false)]
    public string answer3;
    [FieldDef("参数", 80, "string", false)]
    public string answer4;
    [FieldDef("参数", 80, "string", false)]
    public string answer5;
}
/////////其他配置定义/////////  
// 其他配置项
public struct MiscConfig
{
    /// <summary>
    /// The five labels split one roll over outcomes from three levels up through no change down to
    /// one level lost.
    /// </summary>
    [KeyDef("p1", "加3级成功概率", "int")]
    [KeyDef("p2", "加2级成功概率", "int")]
    [KeyDef("p3", "加1级成功概率", "int")]
    [KeyDef("p4", "不加成功概率", "int")]
    [KeyDef("p5", "降一级成功概率", "int")]
    public static int EQUIP_RANDOM_LEVELUP_PER = 0x2;

    [KeyDef("p1", "需要物品ID", "Item")]
    [KeyDef("p2", "物品数量", "int")]
    public static int SKILL_REPOINT = 0x3;

    [KeyDef("p1", "消耗的元宝数", "int")]
    public static int EQUIP_ENCHANCE_AMOUNT_COST = 0x4;

    /// <summary>
    /// VIP rows give one VIP level per row in p1 with its growth threshold and perks in p2–p11. p12
    /// is not labelled, and the privilege text sits in the string field p13.
    /// </summary>
    [KeyDef("p1", "vip等级", "int")]
    [KeyDef("p2", "需要成长值", "int")]
    [KeyDef("p3", "竞技场次数", "int")]
    [KeyDef("p4", "千里走单骑次数", "int")]
    [KeyDef("p5", "扫荡打折", "int")]
    [KeyDef("p6", "军令每天额外购买次数", "int")]
    [KeyDef("p7", "摇钱树额外次数", "int")]
    [KeyDef("p8", "神兵淬炼CD递减", "int")]
    [KeyDef("p9", "神兵加速消耗递减", "int")]
    [KeyDef("p10", "商城元宝打折", "int")]
    [KeyDef("p11", "扫荡立即结束", "int")]
    [KeyDef("p13", "特权说明", "string")]
    public static int VIP = 0x6;

    /// <summary>
    /// After the category, type and level in p1–p3, the four outputs come as pairs of an item
    /// followed by its star count: p4/p5, p6/p7, p8/p9, p10/p11. The name and summary go in the
    /// string fields p12/p13.
    /// </summary>
    [KeyDef("p1", "助手分类", "AssistCategory")]
    [KeyDef("p2", "助手类型", "AssistType")]
    [KeyDef("p3", "等级", "int")]
    [KeyDef("p4", "产出1", "Item")]
    [KeyDef("p5", "星数", "int")]
    [KeyDef("p6", "产出2", "Item")]
    [KeyDef("p7", "星数", "int")]
    [KeyDef("p8", "产出3", "Item")]
    [KeyDef("p9", "星数", "int")]
    [KeyDef("p10", "产出4", "Item")]
    [KeyDef("p11", "星数", "int")]
    [KeyDef("p12", "名称", "string")]
    [KeyDef("p13", "摘要", "string")]
    public static int LITTLE_ASSISTANT = 0x5;

    /// <summary>
    /// Each row gives the cost of one enhancement level: copper, gold, an item and a count. p6/p7
    /// hold the chances of gaining one or two points.
    /// </summary>
    [KeyDef("p1", "装备强化等级等级", "int")]
    [KeyDef("p2", "消耗铜钱", "int")]
    [KeyDef("p3", "消耗元宝", "int")]
    [KeyDef("p4", "消耗物品ID", "int")]
    [KeyDef("p5", "消耗物品数量", "int")]
    [KeyDef("p6", "1点成功概率", "int")]
    [KeyDef("p7", "2点成功概率", "int")]
    public static int EQUIP_ENCHANCE_COST = 0x7;

    /// <summary>
    /// The reward is keyed by the player level in p1, with base experience and copper for that
    /// level.
    /// </summary>
    [KeyDef("p1", "答题玩家等级", "int")]
    [KeyDef("p2", "等级基准经验", "int")]
    [KeyDef("p3", "等级基准铜钱", "int")]
    public static int QUESTION_AWARD = 0x8;


    /// <summary>
    /// For the player level in p1, six gifts follow as item/count pairs in p2/p3 through p12/p13.
    /// </summary>
    [KeyDef("p1", "玩家等级", "int")]
    [KeyDef("p2", "道具id1", "Item")]
    [KeyDef("p3", "数量", "int")]
    [KeyDef("p4", "道具id2", "Item")]
    [KeyDef("p5", "数量", "int")]
    [KeyDef("p6", "道具id3", "Item")]
    [KeyDef("p7", "数量", "int")]
    [KeyDef("p8", "道具id4", "Item")]
    [KeyDef("p9", "数量", "int")]
    [KeyDef("p10", "道具id5", "Item")]
    [KeyDef("p11", "数量", "int")]
    [KeyDef("p12", "道具id6", "Item")]
    [KeyDef("p13", "数量", "int")]
    public static int LEVEL_GIFTBAG = 0x9;


    /// <summary>
    /// BOAT_ARROW lists copper before experience, unlike QUESTION_AWARD above.
    /// </summary>
    [KeyDef("p1", "借箭玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    public static int BOAT_ARROW = 0xA;

    [KeyDef("p1", "粮草玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    public static int PROVENDER = 0xB;

    //共享一颗花圃
    [KeyDef("p1", "pl等级,策划勿改", "int")]
    [KeyDef("p2", "神树等级,策划勿改", "int")]
    [KeyDef("p3", "荣誉奖励", "int")]
    [KeyDef("p4", "经验奖励", "int")]
    [KeyDef("p5", "铜钱奖励", "int")]
    [KeyDef("p6", "物品奖励ID", "int")]
    [KeyDef("p7", "物品奖励数量", "int")]
    public static int GROUP_TREE = 0xC;

    //帮会领地战
    [KeyDef("p1", "帮会领地战玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    [KeyDef("p5", "物品奖励ID", "int")]
    [KeyDef("p6", "物品奖励数量", "int")]
    [KeyDef("p7", "物品奖励ID", "int")]
    [KeyDef("p8", "物品奖励数量", "int")]
    [KeyDef("p9", "物品奖励ID", "int")]
    [KeyDef("p10", "物品奖励数量", "int")]
    [KeyDef("p11", "物品奖励ID", "int")]
    [KeyDef("p12", "物品奖励数量", "int")]

    public static int GROUP_TERRITORY = 0xD;

    /// <summary>
    /// The thirteen stat slots keep a fixed order: HP cap, attack, defence, hit, dodge, crit, crit
    /// resist, then wind/water/fire attack and wind/water/fire defence. The equip-parameter and
    /// wing tables below use the same order.
    /// </summary>
    [KeyDef("p1", "生命值上限", "int")]
    [KeyDef("p2", "攻击", "int")]
    [KeyDef("p3", "防御", "int")]
    [KeyDef("p4", "命中值", "int")]
    [KeyDef("p5", "闪避值", "int")]
    [KeyDef("p6", "暴击值", "int")]
    [KeyDef("p7", "免暴值", "int")]
    [KeyDef("p8", "风系攻击", "int")]
    [KeyDef("p9", "水系攻击", "int")]
    [KeyDef("p10", "火系攻击", "int")]
    [KeyDef("p11", "风系防御", "int")]
    [KeyDef("p12", "水系防御", "int")]
    [KeyDef("p13", "火系防御", "int")]
    public static int HORSE_ADVANCE_PROPERTY = 0xE;

    /// <summary>
    /// Same slot order as the advance table above, but each slot holds a parameter for that stat,
    /// not the stat itself.
    /// </summary>
    [KeyDef("p1", "生命值上限参数", "int")]
    [KeyDef("p2", "攻击参数", "int")]
    [KeyDef("p3", "防御参数", "int")]
    [KeyDef("p4", "命中值参数", "int")]
    [KeyDef("p5", "闪避值参数", "int")]
    [KeyDef("p6", "暴击值参数", "int")]
    [KeyDef("p7", "免暴值参数", "int")]
    [KeyDef("p8", "风系攻击参数", "int")]
    [KeyDef("p9", "水系攻击参数", "int")]
    [KeyDef("p10", "火系攻击参数", "int")]
    [KeyDef("p11", "风系防御参数", "int")]
    [KeyDef("p12", "水系防御参数", "int")]
    [KeyDef("p13", "火系防御参数", "int")]
    public static int HORSE_EQUIP_PARAM = 0xF;

    /// <summary>
    /// From here on the selector values are written in decimal, continuing from 0xF (15) with 16.
    /// </summary>
    [KeyDef("p1", "群雄逐鹿玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    [KeyDef("p5", "物品奖励ID", "int")]
    [KeyDef("p6", "物品奖励数量", "int")]
    [KeyDef("p7", "物品奖励ID", "int")]
    [KeyDef("p8", "物品奖励数量", "int")]
    [KeyDef("p9", "物品奖励ID", "int")]
    [KeyDef("p10", "物品奖励数量", "int")]
    public static int WARLORDS_FINAL_AWARD = 16;

    /// <summary>
    /// IMPERIAL_CONTEST_AWARD is keyed by player level, with base copper, experience and honour.
    /// </summary>
    [KeyDef("p1", "御前比武玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    public static int IMPERIAL_CONTEST_AWARD = 17;

    //天翼
    [KeyDef("p1", "生命值上限", "int")]
    [KeyDef("p2", "攻击", "int")]
    [KeyDef("p3", "防御", "int")]
    [KeyDef("p4", "命中值", "int")]
    [KeyDef("p5", "闪避值", "int")]
    [KeyDef("p6", "暴击值", "int")]
    [KeyDef("p7", "免暴值", "int")]
    [KeyDef("p8", "风系攻击", "int")]
    [KeyDef("p9", "水系攻击", "int")]
    [KeyDef("p10", "火系攻击", "int")]
    [KeyDef("p11", "风系防御", "int")]
    [KeyDef("p12", "水系防御", "int")]
    [KeyDef("p13", "火系防御", "int")]
    public static int WING_ADVANCE_PROPERTY = 18;

    /// <summary>
    /// The star-property table for wings matches the wing advance table slot for slot.
    /// </summary>
    [KeyDef("p1", "生命值上限", "int")]
    [KeyDef("p2", "攻击", "int")]
    [KeyDef("p3", "防御", "int")]
    [KeyDef("p4", "命中值", "int")]
    [KeyDef("p5", "闪避值", "int")]
    [KeyDef("p6", "暴击值", "int")]
    [KeyDef("p7", "免暴值", "int")]
    [KeyDef("p8", "风系攻击", "int")]
    [KeyDef("p9", "水系攻击", "int")]
    [KeyDef("p10", "火系攻击", "int")]
    [KeyDef("p11", "风系防御", "int")]
    [KeyDef("p12", "水系防御", "int")]
    [KeyDef("p13", "火系防御", "int")]
    public static int WING_STAR_PROPERTY = 19;

    /// <summary>
    /// p2–p5 give the cost to raise a soul stone to the level in p1. p6–p13 give what is returned:
    /// copper, gold and up to three item/count pairs.
    /// </summary>
    [KeyDef("p1", "魂石等级", "int")]
    [KeyDef("p2", "消耗铜钱", "int")]
    [KeyDef("p3", "消耗元宝", "int")]
    [KeyDef("p4", "消耗物品ID", "int")]
    [KeyDef("p5", "消耗物品数量", "int")]
    [KeyDef("p6", "返还消耗铜钱", "int")]
    [KeyDef("p7", "返还消耗元宝", "int")]
    [KeyDef("p8", "返还消耗物品ID", "int")]
    [KeyDef("p9", "返还消耗物品数量", "int")]
    [KeyDef("p10", "返还消耗物品ID", "int")]
    [KeyDef("p11", "返还消耗物品数量", "int")]
    [KeyDef("p12", "返还消耗物品ID", "int")]
    [KeyDef("p13", "返还消耗物品数量", "int")]
    public static int SOULSTONE_UPGRADE_COST = 20;

    /// <summary>
    /// The two country war awards (21 and 22) use identical layouts: a level plus base copper,
    /// experience, honour and reputation.
    /// </summary>
    [KeyDef("p1", "国战玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    [KeyDef("p5", "等级基准声望", "int")]
    public static int Country_War_Rank_AWARD = 21;

    /// <summary>
    /// Same layout as the rank award above, with its own selector value 22.
    /// </summary>
    [KeyDef("p1", "国战玩家等级", "int")]
    [KeyDef("p2", "等级基准铜钱", "int")]
    [KeyDef("p3", "等级基准经验", "int")]
    [KeyDef("p4", "等级基准荣誉", "int")]
    [KeyDef("p5", "等级基准声望", "int")]
    public static int Country_War_OP_AWARD = 22;

    /// <summary>
    /// The FieldDef names "MiscConfType" as the value type. The row's meaning comes entirely from
    /// which static value matches this short.
    /// </summary>
    [FieldDef("对话功能", 100, "MiscConfType", true, true)]
    public short MiscID;

    [FieldDef("参数", 60, "int", false)]
    public int p1;
    [FieldDef("参数", 60, "int", false)]
    public int p2;
    [FieldDef("参数", 60, "int", false)]
    public int p3;
    [FieldDef("参数", 60, "int", false)]
    public int p4;
    [FieldDef("参数", 60, "int", false)]
    public int p5;
    [FieldDef("参数", 60, "int", false)]
    public int p6;
    [FieldDef("参数", 60, "int", false)]
    public int p7;
    [FieldDef("参数", 60, "int", false)]
    public int p8;
    [FieldDef("参数", 60, "int", false)]
    public int p9;
    [FieldDef("参数", 60, "int", false)]
    public int p10;
    [FieldDef("参数", 60, "int", false)]
    public int p11;
    /// <summary>
    /// Only p12 and p13 are strings and twice as wide (120). They are the slots that the VIP and
    /// assistant types use for text.
    /// </summary>
    [FieldDef("参数", 120, "string", false)]
    public string p12;
    [FieldDef("参数", 120, "string", false)]
    public string p13;
}

/////////任务授受方式定义/////////  
// 任务授受方式

public class QuestGroupAccess
{
    /// <summary>
    /// Only one access mode, 0 for everyone, is declared.
    /// </summary>
    [EditorEnum("所有人")]
    public const int All = 0;
}

#region 奖励相关定义

//奖励配置定义
public struct AwardCfg
{
    /// <summary>
    /// Selector values: 1 gives an item and count, 2 starts a quest, 3 adds one item to a random
    /// pick with its count, and 4 sets in p1 how many are picked at random.
    /// </summary>
    [KeyDef("p1", "道具", "Item")]
    [KeyDef("p2", "数量", "int")]
    public static int AddItem = 1;

    [KeyDef("p1", "任务", "Quest")]
    public static int AutoTask = 2;

    [KeyDef("p2", "数量", "int")]
    [KeyDef("p1", "道具(随机)", "Item")]
    public static int AddItemOr = 3;

    [KeyDef("p1", "随机个数", "int")]
    public static int AddItemOrSetting = 4;

    [FieldDef("奖励功能ID", 100, "AwardFunType",true, true)]
    public short FuncID;

    /// <summary>
    /// Min and Max are labelled as the lower and upper bounds of the condition the award depends
    /// on.
    /// </summary>
    [FieldDef("条件最小值", 100)]
    public int Min;
    [FieldDef("条件最大值", 100)]
    public int Max;
    [FieldDef("参数1", 100)]
    public int p1;
    [FieldDef("参数2", 100)]
    public int p2;
}

#endregion 奖励相关定义

#region 道具相关定义

/// <summary>
/// Describes what using an item does. The rate field sits beside the function and p1–p5.
/// EnterDungeon, AddItem and SummonMonster mark rarity with a bool in p5, skipping any slots
/// between.
/// </summary>
public struct FunItemConf
{
    /// <summary>
    /// Value 0 means no function, and its p1 is labelled as meaningless.
    /// </summary>
    [KeyDef("p1", "无意义参数", "int")]
    public static int None = 0;

    //01.
    [KeyDef("p1", "HP", "short")]
    public static int HP = 1;
    //03.
    [KeyDef("p1", "BuffID", "Buff")]
    [KeyDef("p2", "等级", "short")]
    public static int AddBuff = 3;
    //04.
    [KeyDef("p1", "目标地图", "Map")]
    [KeyDef("p2", "X", "short")]
    [KeyDef("p3", "Y", "short")]
    public static int Teleport = 4;
    //05
    [KeyDef("p1", "目标地图", "Map")]
    [KeyDef("p2", "X", "short")]
    [KeyDef("p3", "Y", "short")]
    public static int ReturnPos = 5;
    //06
    [KeyDef("p1", "道具ID", "Item")]
    [KeyDef("p2", "道具数量", "short")]
    public static int OpenBag = 6;
    //07.
    [KeyDef("p1", "道具", "Item")]
    [KeyDef("p2", "数量", "int")]
    public static int RemoveItem = 7;
    //08.
    [KeyDef("p1", "参数(等级，修正概率)", "short")]
    public static int EquipItem = 8;
    //09
    [KeyDef("p1", "增加背包格子数", "short")]
    public static int BagExtendItem = 9;
    //10.
    [KeyDef("p1", "增加仓库格子数", "short")]
    public static int StoreExtendItem = 10;
    //12
    [KeyDef("p1", "附带技能", "Skill")]
    public static int AttachedSkill = 12;
    //13
    [KeyDef("p1", "是否清怒气", "short")]
    [KeyDef("p2", "扣除耐久修正", "short")]
    [KeyDef("p3", "回HP/MP百分比", "short")]
    public static int ReliveItem = 13;
    //15. 
    [KeyDef("p1", "情节ID", "short")]
    public static int Performance = 15;
    //16
    [KeyDef("p1", "状态ID", "short")]
    [KeyDef("p2", "值", "short")]
    public static int MapState = 16;
    //17
    [KeyDef("p1", "特效ID", "int")]
    [KeyDef("p2", "参数1", "int")]
    [KeyDef("p3", "参数2", "int")]
    public static int SpecialEffects = 17;
    //任务 
    [KeyDef("p1", "任务", "Quest")]
    public static int OneQuest = 18;
    //调用脚本
    [KeyDef("p1", "调用脚本", "GenericScript")]
    [KeyDef("p2", "全服消息道具ID", "short")]
    [KeyDef("p3", "全服消息道具ID", "short")]
    [KeyDef("p4", "全服消息道具ID", "short")]
    public static int OneScript = 19;
    //减少恶名值
    [KeyDef("p1", "减少恶名值", "short")]
    public static int DecKillPoint = 20;
    /// <summary>
    /// Value 21 adds the amount in p1 to the VIP growth value.
    /// </summary>
    [KeyDef("p1", "成长值", "short")]
    public static int Vip = 21;
    //元宝
    [KeyDef("p1", "元宝", "short")]
    public static int SpecialItem = 22;
    //战魂
    [KeyDef("p1", "战魂", "Soul")]
    public static int AddSoul = 23;
    //进入副本
    [KeyDef("p1", "副本ID", "short")]
    [KeyDef("p5", "是否稀有", "bool")]
    public static int EnterDungeon = 24;

    //召唤地图物件
    [KeyDef("p1", "ID", "short")]
    [KeyDef("p2", "数量", "short")]
    [KeyDef("p3", "持续时间", "short")]
    public static int SummonMapObject = 25;

    /// <summary>
    /// AddItem (26) uses p1/p2 for the item and count and p5 for rarity, leaving p3 and p4
    /// unlabelled.
    /// </summary>
    [KeyDef("p1", "道具ID", "short")]
    [KeyDef("p2", "道具数量", "short")]
    [KeyDef("p5", "是否稀有", "bool")]
    public static int AddItem = 26;

    //增加军令
    [KeyDef("p1", "增加军令个数", "short")]
    public static int AddMilitary = 27;

    //增加技能点
    [KeyDef("p1", "增加技能点个数", "short")]
    public static int AddSkillPoint = 28;


    //增加血瓶
    [KeyDef("p1", "增加血瓶个数", "short")]
    public static int AddHPBottle = 29;


    /// <summary>
    /// SummonMonster is 14, declared after 29, which fills the gap between 13 and 15. Values 2 and
    /// 11 are not declared in this struct.
    /// </summary>
    [KeyDef("p1", "怪物ID", "Role")]
    [KeyDef("p2", "怪物AI", "AI")]
    [KeyDef("p3", "怪物阵营", "CampType")]
    [KeyDef("p4", "存在时间", "int")]
    [KeyDef("p5", "是否稀有", "bool")]
    public static int SummonMonster = 14;



    /// <summary>
    /// The FieldDef names "ItemFunType" as the value type. rate and p1–p5 below are all ints.
    /// </summary>
    [FieldDef("道具功能", 100, "ItemFunType", true, true)]
    public short FuncID;

    [FieldDef("几率", 70)]
    public int rate;
    [FieldDef("参数1", 70)]
    public int p1;
    [FieldDef("参数2", 70)]
    public int p2;
    [FieldDef("参数3", 70)]
    public int p3;
    [FieldDef("参数4", 70)]
    public int p4;
    [FieldDef("参数5", 70)]
    public int p5;
}

/////////道具使用条件定义/////////  
// 道具使用条件
public struct ItemUseConditionConfig
{
    /// <summary>
    /// AREA requires the user to be within the radius in p4 of the point p2/p3 on the map in p1.
    /// </summary>
    [KeyDef("p1", "地图", "Map")]
    [KeyDef("p2", "X", "short")]
    [KeyDef("p3", "Y", "short")]
    [KeyDef("p4", "半径", "short")]
    public static int AREA = 1;
    [KeyDef("p1", "需要空格数量", "short")]
    public static int BAG_HAS_SPACE = 2;
    [KeyDef("p1", "地图类型", "MapType")]
    public static int MAP_TYPE = 3;
    [KeyDef("p1", "经验", "int")]
    public static int NEED_EXP = 4;
    [KeyDef("p1", "道具", "Item")]
    [KeyDef("p2", "数量", "int")]
    public static int NEED_ITEM = 5;
    /// <summary>
    /// HOLE_POSITION marks slots 1–4 as bools, which are held in the int fields p1–p4.
    /// </summary>
    [KeyDef("p1", "槽位1", "bool")]
    [KeyDef("p2", "槽位2", "bool")]
    [KeyDef("p3", "槽位3", "bool")]
    [KeyDef("p4", "槽位4", "bool")]
    public static int HOLE_POSITION = 6;

    /// <summary>
    /// The selector names "ItemUseCondition" as the value type. Each row is one condition, and
    /// p1–p4 are read by its KeyDefs above.
    /// </summary>
    [FieldDef("条件", 100, "ItemUseCondition", true, true)]
    public short cond;

    [FieldDef("参数1", 100)]
    public int p1;
    [FieldDef("参数2", 100)]
    public int p2;
    [FieldDef("参数3", 100)]
    public int p3;
    [FieldDef("参数4", 100)]
    public int p4;
}


#endregion 道具相关定义
