// Ids and codes that key into the config tables: activity ids are rows of the activity table
// (ActivityReference.ID, also the activity type of MainPlayer's entry counts).

public enum ACTIVE_DUNGEON
{
    ARENS_TOWER = 12,
}

public enum ACTIVITYID
{
    CONTEST = 11,
}

/// <summary>
/// Activities counted by level-gated daily entries.
/// </summary>
public enum LevelEActivityType
{
    LEAT_MONEYTREE = 13,
}

public enum EnumActivityId
{
    ACTIVITY_ID_TLPAYAMOUNT = 30,
}

public enum ACTIVITY_CMD
{
    ACTIVITY_VIP_REBATE = 33,
}

namespace Global_Define
{
    /// <summary>
    /// Activity ids of the activity table.
    /// </summary>
    public enum ACTIVITY_TYPE
    {
        WORLD_BOSS = 7,
        WARLORD_FIGHT = 8,
        GROUP_PRAY = 9,
        QUESTION = 10,
    }

    /// <summary>
    /// The two camps of the warlords fight (ActivityData.WarlordCamp).
    /// </summary>
    public enum CAMP
    {
        CAMP_DONGZHUO = 1,
        CAMP_ZHUHOU = 2,
    }
}

/// <summary>
/// SkillReference.TriggerType: active or passive skill.
/// </summary>
public enum EAbility
{
    active = ActionTypes.ACTIVE,
    passive = ActionTypes.PASSIVITY,
}

/// <summary>
/// Global.edition_type.
/// </summary>
public enum EDITION_TYPE
{
    E_ET_COMMON = EditionType.COMMON,
    E_ET_CN = EditionType.CHINA,
}

/// <summary>
/// StoreReference.CostType: the currency goods are paid in.
/// </summary>
public enum CostType
{
    CT_MONEY = CurrencyType.MONEY,
    CT_IB = CurrencyType.AMOUNT,
    CT_HONOR = CurrencyType.HONOUR,
}
