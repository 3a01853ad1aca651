/*
 * Fills one daily medal ranking row from a ContestPlayerData entry, converting occupation and camp
 * into display text.
 */
using UnityEngine;

public class ContestDayRankItem : MonoBehaviour
{
    public UILabel Rank;
    public UILabel PlayerName;
    public UILabel Medal;
    public UILabel Job;
    public UILabel Camp;
    public UILabel GroupName;

    public void SetInfo(ContestPlayerData data)
    {
        // A null entry leaves the row's labels as they were.
        if (data == null)
            return;

        Rank.text = data.rank.ToString();
        PlayerName.text = data.player_name;
        Medal.text = data.medal.ToString();
        Job.text = RoleOccupation.ToString(data.player_occ);
        Camp.text = GlobalFun.GetSpecielCampName(data.player_camp);
        GroupName.text = data.group_name;
    }
}
