/// <summary>Item ids the main screen knows by name.</summary>
public static class Helper
{
    /// <summary>The treasure bag (百宝袋) of the item table, whose first pick-up starts its guide.</summary>
    public const int TREASURY_REFID = 3001;
}

/// <summary>The result of a duel (Proto.PVP result), for the main player.</summary>
public enum PVPResult
{
    win = 0,
    fail = 1,
    draw = 2,
}

/// <summary>Values shared with the server.</summary>
public static class Common
{
    /// <summary>No object (no NPC sn in quest events).</summary>
    public const int INVALID_SN = -1;
}

/// <summary>The gates of a dungeon map (its MapReference map positions).</summary>
public static class DungeonGate
{
    public enum GateType
    {
        /// <summary>The entrance the quest tracker walks to.</summary>
        Default = 0,
    }
}

/// <summary>The kinds of monster of the role table (RoleReference.monster_type).</summary>
public static class MonsterType
{
    public const int ELITE = 1;
    public const int BOSS = 2;

    public static bool IsBoss(int type)
    {
        return type == BOSS;
    }

    public static bool IsElite(int type)
    {
        return type == ELITE;
    }
}

/// <summary>The animation state a role's animator is in.</summary>
public enum RoleAniState
{
    Stand,
    Move,
    Motion,
    Dead,
    RidePetStand,
    RidePetMove,
}

namespace Quest
{
    /// <summary>Where a quest (or one of its conditions) stands for the player.</summary>
    public enum Status
    {
        /// <summary>Not (yet) completed.</summary>
        Unknown = 0,
        Completed = 1,
    }
}

namespace Quest.PromptIcon
{
    /// <summary>The kind of a prompt icon shown over an NPC for its quests.</summary>
    enum Kind
    {
        None = 0,
        /// <summary>A quest can be accepted here.</summary>
        CanAccept = 1,
        /// <summary>An accepted quest is not finished yet.</summary>
        Unfinished = 2,
        /// <summary>A finished quest can be submitted here.</summary>
        CanSubmit = 3,
    }
}
