using System;
using System.Collections.Generic;

/// <summary>The king defence fight: the king's hit points and the enemy waves.</summary>
public class KingDefenceData
{
    public int mKingMaxHp;
    public float mKingHp;
    public int mEnemyCount;
    public int mWaveCount;
}

/// <summary>One of the three best groups of a territory fight.</summary>
public class TerritoryGroupRanInfo
{
    public int Rank;
    public string GroupName = string.Empty;
    public int Score;
}

/// <summary>A player of the imperial contest: a ranking row, a champion or a place of the fixtures.</summary>
public class ContestPlayerData
{
    public int player_sn;
    public string player_name = string.Empty;
    public int player_lv;
    /// <summary>RoleOccupation.</summary>
    public int player_occ;
    /// <summary>The camp (see CampType).</summary>
    public int player_camp;
    public string group_name = string.Empty;
    public int rank;
    public int score;
    public int medal;
    /// <summary>The knockout round reached (0 the sixteen, 4 the champion); -1 for an empty place.</summary>
    public int round = -1;
}

/// <summary>The player's best run of riding alone (one mode) or of the ares tower.</summary>
public class RidingAloneChallengeData
{
    public int finish_level;
    /// <summary>Seconds.</summary>
    public int use_time;
    /// <summary>0 when not ranked.</summary>
    public int rank;
}

/// <summary>One row of the riding alone or ares tower ranking.</summary>
public class RidingAloneRankInfo
{
    public int sn;
    public string name = string.Empty;
    public int level;
    public int fight_value;
    public int finish_level;
    public int use_time;

    /// <summary>Reads a Proto.RidingRankInfo.</summary>
    public static RidingAloneRankInfo Read(IntPtr ptr)
    {
        RidingAloneRankInfo info = new RidingAloneRankInfo();
        info.sn = Proto.RidingRankInfo.get_sn(ptr);
        info.name = Proto.RidingRankInfo.get_name(ptr);
        info.level = Proto.RidingRankInfo.get_level(ptr);
        info.fight_value = Proto.RidingRankInfo.get_fight_value(ptr);
        info.finish_level = Proto.RidingRankInfo.get_finish_level(ptr);
        info.use_time = Proto.RidingRankInfo.get_use_time(ptr);
        return info;
    }
}

/// <summary>One row of the warlords ranking.</summary>
public class WarlordRankData
{
    public int Sn;
    public int Rank;
    public string Name = string.Empty;
    public int Score;
    public int Camp;
    /// <summary>The longest run of kills.</summary>
    public int EvenCut;
    /// <summary>The map fought on.</summary>
    public int Field;
}

/// <summary>The group's idol: its level and experience.</summary>
public class GroupFeteData
{
    public int ikonLevel;
    public int ikonExp;
}

/// <summary>One offering to the group's idol: when, by whom, which action.</summary>
public class GroupFeteHistory
{
    public int time;
    public string name = string.Empty;
    public int actIndex;
}

/// <summary>An item won in a dungeon.</summary>
public class DungeonItemAward
{
    public int itemId;
    public int itemCount;
}
