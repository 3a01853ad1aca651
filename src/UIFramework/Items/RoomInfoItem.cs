using UnityEngine;

/// <summary>
/// One page of the team room list (TeamView): up to four rooms of EliteDungeonData.s_teamList
/// from a first index, each row with the leader's name and level and the room's head count
/// against the map's maximum. A row's join button (a UIButtonMessage calling OnJoinRoom with the
/// button) asks to join that room; rows past the end of the list are hidden.
/// </summary>
public class RoomInfoItem : MonoBehaviour
{
    public GameObject[] Rows = new GameObject[4];
    public UILabel[] LeaderNames = new UILabel[4];
    public UILabel[] LeaderLevels = new UILabel[4];
    public UILabel[] MemberCounts = new UILabel[4];
    /// <summary>The join button of each row.</summary>
    public GameObject[] JoinButtons = new GameObject[4];

    int firstIndex_;

    public void setRoomInfo(int firstIndex)
    {
        firstIndex_ = firstIndex;
        MapReference map = Global.mapr_mgr.GetReference(TeamView.MapId_);
        int maxPlayer = map != null ? map.MaxPlayer : 0;
        for (int i = 0; i < Rows.Length; i++)
        {
            int index = firstIndex + i;
            bool show = index < EliteDungeonData.s_teamList.Count;
            if (Rows[i] != null)
                Rows[i].SetActive(show);
            if (!show)
                continue;
            EliteDungeonData.STeamData team = EliteDungeonData.s_teamList[index];
            if (i < LeaderNames.Length && LeaderNames[i] != null)
                LeaderNames[i].text = team.leaderName;
            if (i < LeaderLevels.Length && LeaderLevels[i] != null)
                LeaderLevels[i].text = string.Format("{0}" + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL), team.leaderLevel);
            if (i < MemberCounts.Length && MemberCounts[i] != null)
                MemberCounts[i].text = ErrorCodes.GetText(ErrorCodes.TEAM_ROOM_PERSION_COUNT_LABEL) + string.Format("{0}/{1}", team.memberCount, maxPlayer);
        }
    }

    void OnJoinRoom(GameObject button)
    {
        int row = System.Array.IndexOf(JoinButtons, button);
        if (row < 0)
            return;
        int index = firstIndex_ + row;
        if (index < EliteDungeonData.s_teamList.Count)
            TeamView.JoinRoom(EliteDungeonData.s_teamList[index]);
    }
}
