/// <summary>
/// Activity ids (rows of the activity table, also the activity types of the enter counts) of the
/// activities the activity opener and the main-screen icons name.
/// </summary>
public static class ActivityDefine
{
    public const int Activity_WorldBoss = 7;
    public const int Activity_Warlords = 8;
    public const int Activity_Box = 14;
    public const int Activity_SystemHook = 15;
    public const int Activity_GroupDungeon = 16;
    public const int Activity_BloodyBattle = 17;
    public const int Activity_BorrowArrow = 18;
    public const int Activity_GuildTerritory = 19;
    public const int Activity_DailyCopy = 20;
    public const int Activity_BreakEgg = 21;
    public const int Activity_ContributionCopy = 22;
    public const int Activity_SkillCopy = 23;
    public const int Activity_ExpCopy = 24;
    public const int Activity_EquipCopy = 25;
    public const int Activity_WarlordGroup = 26;
    public const int Activity_Feedback = 27;
    public const int Activity_LuckyPackage = 28;
    public const int Activity_OnlineGift = 29;
    /// <summary>The time-limited ingot spending rebate (EnumActivityId.ACTIVITY_ID_TLPAYAMOUNT).</summary>
    public const int Activity_FeedbackIngot = 30;
    /// <summary>The time-limited VIP level-up award (ACTIVITY_CMD.ACTIVITY_VIP_REBATE).</summary>
    public const int Activity_VipUpTLAward = 33;
}

/// <summary>The activity enter counts the online gift window watches.</summary>
public enum ActiveLeftType
{
    ALT_ONLINE_GIFT = ActivityDefine.Activity_OnlineGift,
}

/// <summary>The state of a reward tier paid for by charging or spending.</summary>
public enum ChargeAwardStatus
{
    NOT_CHARGE_ENOUGH,
    CAN_RECEIVE,
    RECEIVED,
}

/// <summary>The state of a reward that needs a permission (e.g. a VIP level).</summary>
public enum AwardStatus
{
    PREMISSION_NOT_OK,
    CAN_RECEIVE,
    RECEIVED,
}
