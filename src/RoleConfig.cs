/// <summary>
/// Numeric ids for role properties, with PropertyDeflect giving the element codes and their editor
/// labels. Ids start at 1 and are not contiguous: 10, 35 and 36 are not used. The elemental attack
/// and defence ids follow the same wind, fire, thunder order as PropertyDeflect. MAX_PROPERTY
/// equals the highest id rather than one past it.
/// </summary>
public class PropertyType
{
    public const int APPRID = 1;
    public const int LEVEL = 2;
    public const int EXP = 3;
    public const int MONEY = 4;
    public const int CAMP = 5;
    public const int MOVEDATA = 6;
    public const int SKILLPOINT = 7;
    public const int STATE = 8;
    public const int MUTEX_STATE = 9;
    /// <summary>
    /// EXP_CHANGE follows MUTEX_STATE (9) directly at 11, so no property uses 10.
    /// </summary>
    public const int EXP_CHANGE = 11;
    public const int HP = 12;
    public const int MAX_HP = 13;
    public const int HP_RET = 14;

    public const int NORMAL_ATK = 15;
    public const int NORMAL_DEF = 16;
    public const int WALK_SPEED = 17;
    public const int ATK_SPEED = 18;
    public const int HIT_VALUE = 19;
    public const int DODGE_VALUE = 20;
    public const int CRIT_VALUE = 21;
    public const int CRIT_AVOID_VALUE = 22;
    public const int CRIT_MULTI = 23;

    /// <summary>
    /// The offset from WIND_ATK follows the PropertyDeflect order (WIND 1, FIRE 2, THUNDER 3): for
    /// example WIND_ATK + FIRE - 1 = 25 = FIRE_ATK, and WIND_DEF + THUNDER - 1 = 29 = THUNDER_DEF.
    /// </summary>
    public const int WIND_ATK = 24;
    public const int FIRE_ATK = 25;
    public const int THUNDER_ATK = 26;
    public const int WIND_DEF = 27;
    public const int FIRE_DEF = 28;
    public const int THUNDER_DEF = 29;

    public const int FIGHT_VALUE = 30;
    public const int HP_BOTTLE = 31;
    public const int HONOUR_POINT = 32;
    public const int TITLE = 33;

    //vip
    public const int VIP_LEVEL = 34;
    /// <summary>
    /// VIP_VALUE jumps from VIP_LEVEL (34) to 37, so no property uses 35 or 36.
    /// </summary>
    public const int VIP_VALUE = 37;
    public const int VIP_GIFT_CNT = 38;
    public const int IS_VIPEXPIRED = 39;
    public const int REPUTATION = 40;
    public const int OFFICIALPOSITION = 41;
    public const int MILITARY_ORDERS = 42;
    public const int MILITARY_ORDERS_BUY_COUNT = 43;
    public const int SkillPOINTAPPEND = 44;
    public const int CUR_EMPEROR_LEVEL_ = 45;
    public const int CUR_EMPEROR_TIMES = 46;
    public const int CUR_EMPEROR_QUEST_ID = 47;
    public const int CUR_REFRESH_EMPEROR_QUEST_TIMES = 48;
    public const int OFFLINEARENA_REWORD_COUNT = 49; //竞技场可领奖次数
    public const int TEMP_CAMP = 50;
    public const int ACCUMULATE_PAY = 51;           //累计充值
    public const int ACCUMULATE_COST = 52;          //累计消费
    public const int TL_ACCUMULATE_PAY = 53;        //天龙活动累计充值
    public const int HORSE_APPRID = 54;             //坐骑当前外观ID
    public const int DEATH_COUNT = 55;              //死亡次数
    public const int KILL_COMBO = 56;               //杀人连击数
    public const int FIRST_SOUL_TEMPLE = 57;        //魂神殿首次联系常胜，0表示未开启，1表示已首次联系
    public const int MONTH_CARD = 58;               //月卡
    public const int LEVEL_FUND = 59;               //冲级基金
    public const int LIMITED_PAY = 60;              //限定充值
    public const int WING_APPRID = 61;              // 羽翼当前外观ID
    public const int WING_EQUIPED = 62;             // 当前装备的羽翼ID
    public const int GODWEAPON_APPRID = 63;          //神兵
    public const int VERTIGO_DEF = 64;			// 眩晕抗性
    public const int PALSY_DEF = 65;			// 麻痹抗性
    public const int WRAP_DEF = 66;				// 缠绕抗性
    public const int COUNTRY_WAR_AWARD_TIME = 67; // 领取国战开启奖时间

    public const int MAX_SINGLE_PAY = 68;       //单笔充值最大额度
    public const int KING_ATTIRED = 69; //灭王神装的外观ID
    /// <summary>
    /// MAX_PROPERTY equals the highest id, KING_ATTIRED (69), not one past it, so a table indexed
    /// directly by property id needs MAX_PROPERTY + 1 slots.
    /// </summary>
    public const int MAX_PROPERTY = 69;
}

/// <summary>
/// NONE (0) means no element, and 1–3 are the three elements used by the attack and defence
/// properties.
/// </summary>
public class PropertyDeflect
{
    [EditorEnumAttribute("无")]
    public const int NONE = 0;
    [EditorEnumAttribute("风")]
    public const int WIND = 1;
    [EditorEnumAttribute("火")]
    public const int FIRE = 2;
    [EditorEnumAttribute("雷")]
    public const int THUNDER = 3;
}
