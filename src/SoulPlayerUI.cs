/*
 * Shows the queried player's total soul fight value truncated to an integer, blank when zero.
 */
using UnityEngine;
public class SoulPlayerUI : SoulBaseUI
{
    protected override void UpdateMainSoulDate()
    {
        float soulFight = QueryPlayer.GetInstance().GetTotalSoulFightValue();

        soulfacemainsoulFight.text = soulFight == 0 ? string.Empty : ((int)soulFight).ToString();
    }
}
