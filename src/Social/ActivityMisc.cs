using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Activity types of the enter counts that the pay windows read.</summary>
public static class ActiveType
{
    /// <summary>The first-pay gift (taken once: its count is 1 after).</summary>
    public const int ActiveType_FirstPayAward = 34;
}

/// <summary>Activities named by the online award handlers.</summary>
public static class Activity
{
    public enum TYPE
    {
        ONLINE_AWARD = ActivityDefine.Activity_OnlineGift,
    }
}

/// <summary>Activity ids the group windows register their openers under.</summary>
public static class ActivityType
{
    public const int GROUP_GOD_FETE = 35;
}

/// <summary>
/// The activity table's categories (ActivityReference.Category), as the activity list sorts them:
/// activities that mainly give experience, materials or honour.
/// </summary>
public static class ActivityCategory
{
    public const int EXP = 1;
    public const int MATERIAL = 2;
    public const int HONOR = 3;

    public static bool IsExp(int category) { return category == EXP; }
    public static bool IsMaterial(int category) { return category == MATERIAL; }
    public static bool IsHonor(int category) { return category == HONOR; }
}

/// <summary>The two sides of the warlords fight, as the player's temporary camp names them.</summary>
public static class Country
{
    /// <summary>Dong Zhuo's side.</summary>
    public const int DongHan = (int)Global_Define.CAMP.CAMP_DONGZHUO;
}

/// <summary>The king's special powers, each opening its dialog.</summary>
public enum KingSpecialEnum
{
    SendGift,
    PublishTask,
    KingApprid,
    BorderAlert,
    ForbidSpeak,
}

/// <summary>The offline arena, opened from the main screen after entering its map.</summary>
public static class OfflineArena
{
    /// <summary>Asks the server for the arena's state; its answer opens the arena window.</summary>
    public static void OnHandleOfflineArena()
    {
        if (MainPlayer.Instance != null)
            MainPlayer.Instance.RequestOfflineInfo();
    }
}

/// <summary>A friend row of the team invite list: the friend it stands for.</summary>
public class InvitiFrientInfo : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;

    ClientRelationMem friend_;

    public ClientRelationMem FriendInfo
    {
        get { return friend_; }
        set
        {
            friend_ = value;
            if (value == null)
                return;
            if (NameLabel != null)
                NameLabel.text = value.YourName;
            if (LevelLabel != null)
                LevelLabel.text = "Lv" + value.YourLevel;
        }
    }
}

/// <summary>
/// The elite dungeon's team rooms: the rooms open on a map and the members of the player's room,
/// as the server lists them.
/// </summary>
public static class EliteDungeonData
{
    /// <summary>A room: its index on the map and its leader.</summary>
    public class STeamData
    {
        public int index;
        public int leaderSn;
        public string leaderName = string.Empty;
        public int leaderLevel;
        public int memberCount;
    }

    /// <summary>A member of the player's room.</summary>
    public class SMemberData
    {
        public int sn;
        public string name = string.Empty;
        public int level;
        public int occupation;
        public int fightValue;
        public bool isLeader;
    }

    public static List<STeamData> s_teamList = new List<STeamData>();
    public static List<SMemberData> s_memberList = new List<SMemberData>();

    /// <summary>The rooms of a map arrived (the map).</summary>
    public static event Action<int> OnRoomList;
    /// <summary>The members of the player's room arrived (the map).</summary>
    public static event Action<int> OnMemberList;
    /// <summary>A member left the player's room (the member's sn).</summary>
    public static event Action<int> OnMemberExit;

    public static void SetRoomList(int mapId, List<STeamData> rooms)
    {
        s_teamList = rooms ?? new List<STeamData>();
        if (OnRoomList != null)
            OnRoomList(mapId);
    }

    public static void SetMemberList(int mapId, List<SMemberData> members)
    {
        s_memberList = members ?? new List<SMemberData>();
        if (OnMemberList != null)
            OnMemberList(mapId);
    }

    public static void MemberExit(int sn)
    {
        s_memberList.RemoveAll(delegate (SMemberData m) { return m.sn == sn; });
        if (IsSelf(sn))
            s_memberList.Clear();
        if (OnMemberExit != null)
            OnMemberExit(sn);
    }

    public static int GetMemberCount()
    {
        return s_memberList.Count;
    }

    public static bool IsSelfInTeam()
    {
        foreach (SMemberData m in s_memberList)
        {
            if (IsSelf(m.sn))
                return true;
        }
        return false;
    }

    public static bool IsSelfLeader()
    {
        foreach (SMemberData m in s_memberList)
        {
            if (m.isLeader && IsSelf(m.sn))
                return true;
        }
        return false;
    }

    static bool IsSelf(int sn)
    {
        return MainPlayer.Instance != null && MainPlayer.Instance.Sn == sn;
    }
}
