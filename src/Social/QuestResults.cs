using System;

/// <summary>
/// The server's answer to a quest accept request (C2SQuest param), with the prompt shown for it.
/// </summary>
public enum AcceptQuestResult
{
    [Describe("接受任务成功")]
    Ok = 0,
    [Describe("现在不能接受任务")]
    CanNotNow = 1,
    [Describe("等级不足，不能接受任务")]
    NoLevel = 2,
    [Describe("任务已经接受")]
    QuestAlreadyAccepted = 3,
    [Describe("任务列表已满")]
    QuestListFull = 4,
    [Describe("NPC不存在")]
    NpcNotExists = 5,
    [Describe("不能在此NPC处接受任务")]
    NpcIsNotStartNpc = 6,
    [Describe("不满足接受任务的条件")]
    ConditionNotMet = 7,
}

/// <summary>
/// The answer to a quest submit request (from the server, or found by the client before sending).
/// </summary>
public enum SubmitQuestResult
{
    [Describe("任务完成")]
    Ok = 0,
    [Describe("任务已经失败")]
    QuestAlreayFail = 1,
    [Describe("现在不能提交任务")]
    CanNotNow = 2,
    [Describe("等级不足，不能提交任务")]
    NoLevel = 3,
    [Describe("金钱已达上限")]
    MoneyOverflow = 4,
    [Describe("背包已满")]
    BagFull = 5,
    [Describe("任务尚未完成")]
    QuestNotComplete = 6,
    [Describe("NPC不存在")]
    NpcNotExists = 7,
    [Describe("不能在此NPC处提交任务")]
    NpcIsNotEndNpc = 8,
    [Describe("任务尚未接受")]
    QuestNotAccept = 9,
}

/// <summary>
/// The answer to a quest cancel request.
/// </summary>
public enum CancelQuestResult
{
    [Describe("任务已放弃")]
    NoError = 0,
    [Describe("现在不能放弃任务")]
    CanNotNow = 1,
    [Describe("此任务不能放弃")]
    CanNotCancel = 2,
    [Describe("任务尚未接受")]
    QuestNotAccept = 3,
}

/// <summary>
/// Why the server failed a quest (C2SQuest param1 of a failed notice).
/// </summary>
public enum QuestFailReason
{
    Unknown = 0,
    Timeout = 1,
    PlayerDead = 2,
}

/// <summary>
/// The guide flags (one bit each in MainPlayer's guide flags, kept by the server): each marks a
/// guide step the player has seen, so the main screen shows it once. Each is the step's number in
/// GuideActionType, the same number NoviceGuideUI runs as its current action.
/// </summary>
public static class GuideFlag
{
    public const int USE_TOUCH = GuideActionType.FirstUesTouch;
    /// <summary>The first dungeon's story dialogue, set by DialogueUI when the story is over.</summary>
    public const int FIRST_ENTER_DUNGEON = GuideActionType.FirstDialogue;
    public const int AUTO_FIGHT = GuideActionType.FirstAutoFight;
    public const int EQUIP = GuideActionType.FirstEquip;
    public const int EQUIP_XIANGQIAN = GuideActionType.FirstStars;
    public const int ERSKY = GuideActionType.FirstERSkyBook;
    public const int EQUIP_STRENGTHEN = GuideActionType.FirstEquipStrengthen;
    public const int EQUIP_RANDOMP = GuideActionType.FirstEquipRandomP;
    public const int SKILL = GuideActionType.FirstSkill;
    public const int EQUIP_FORGE = GuideActionType.FirstEquipForge;
    public const int EQUIP_COMBINE = GuideActionType.FirstEquipConbine;
    public const int SOUL = GuideActionType.FirstSoul;
    public const int SOUL_UP_STEP = GuideActionType.FirstSoulUp;
    public const int SOULDEPLOY = GuideActionType.FirstSoulDeploy;
    public const int TREASURE = GuideActionType.FirstTreasury;
    public const int SOUL_TEMPLE = GuideActionType.FirstSoulTemple;
    public const int WING = GuideActionType.FirstWing;
    /// <summary>The first HP bottle: from then on dungeons show the add-HP button and auto-fight.</summary>
    public const int ONE_MAP_ADD_MP = GuideActionType.FirstBlood;
}
