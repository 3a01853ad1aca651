using UnityEngine;

/// <summary>
/// One member of the player's team room (TeamView): the member's occupation head, name, level
/// and fight value, and a mark on the room's leader.
/// </summary>
public class MemberInfoItem : MonoBehaviour
{
    public UISprite HeadIcon;
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel FightValueLabel;
    public GameObject LeaderMark;

    /// <summary>Shows member index of EliteDungeonData.s_memberList.</summary>
    public void setItemInfo(int index)
    {
        if (index < 0 || index >= EliteDungeonData.s_memberList.Count)
            return;
        EliteDungeonData.SMemberData member = EliteDungeonData.s_memberList[index];
        if (HeadIcon != null)
            HeadIcon.spriteName = ClientRole.HeadUIname(member.occupation);
        if (NameLabel != null)
            NameLabel.text = member.name;
        if (LevelLabel != null)
            LevelLabel.text = string.Format("{0}" + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL), member.level);
        if (FightValueLabel != null)
            FightValueLabel.text = ErrorCodes.GetText(ErrorCodes.TEAM_ROOM_FIGHT_VALUE_LABEL) + member.fightValue;
        if (LeaderMark != null)
            LeaderMark.SetActive(member.isLeader);
    }
}
