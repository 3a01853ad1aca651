/*
 * Copies ranking rows out of native protocol messages. Each class's static ReadRankInfo takes a
 * pointer to one Proto row, calls every getter once in field order, and stores the values in a new
 * managed object. Callers then read plain fields instead of the pointer.
 */
using System;

/// <summary>
/// One row of the group ranking (a Proto.GroupRankInfo read into the client).
/// </summary>
public class GroupRankInfo
{
    public int sn;
    /// <summary>
    /// Starts as an empty string rather than null, and ReadRankInfo overwrites it with whatever
    /// get_name returns.
    /// </summary>
    public string name = string.Empty;
    public int level;
    public string leader_name = string.Empty;
    public int member_count;
    public int fight_value;
    public int camp;

    /// <summary>
    /// ptr must point at a Proto.GroupRankInfo; nothing here checks it before the getters read from
    /// it.
    /// </summary>
    public static GroupRankInfo ReadRankInfo(IntPtr ptr)
    {
        GroupRankInfo info = new GroupRankInfo();
        info.sn = Proto.GroupRankInfo.get_sn(ptr);
        info.name = Proto.GroupRankInfo.get_name(ptr);
        info.level = Proto.GroupRankInfo.get_level(ptr);
        info.leader_name = Proto.GroupRankInfo.get_leader_name(ptr);
        info.member_count = Proto.GroupRankInfo.get_member_count(ptr);
        // The proto getter is get_fightvalue, while this class's field is fight_value;
        // PlayerRankInfo keeps the name fightvalue.
        info.fight_value = Proto.GroupRankInfo.get_fightvalue(ptr);
        info.camp = Proto.GroupRankInfo.get_camp(ptr);
        return info;
    }
}

/// <summary>
/// One row of a player ranking (a Proto.PlayerRankInfo read into the client).
/// </summary>
public class PlayerRankInfo
{
    public int sn;
    public string name = string.Empty;
    public int occupation;
    public int camp;
    public string groupname = string.Empty;
    public int level;
    /// <summary>
    /// The only long field; every other numeric field is an int.
    /// </summary>
    public long money;
    public int fightvalue;

    /// <summary>
    /// ptr must point at a Proto.PlayerRankInfo, read the same way as the group row above.
    /// </summary>
    public static PlayerRankInfo ReadRankInfo(IntPtr ptr)
    {
        PlayerRankInfo info = new PlayerRankInfo();
        info.sn = Proto.PlayerRankInfo.get_sn(ptr);
        info.name = Proto.PlayerRankInfo.get_name(ptr);
        info.occupation = Proto.PlayerRankInfo.get_occupation(ptr);
        info.camp = Proto.PlayerRankInfo.get_camp(ptr);
        info.groupname = Proto.PlayerRankInfo.get_groupname(ptr);
        info.level = Proto.PlayerRankInfo.get_level(ptr);
        info.money = Proto.PlayerRankInfo.get_money(ptr);
        info.fightvalue = Proto.PlayerRankInfo.get_fightvalue(ptr);
        return info;
    }
}
