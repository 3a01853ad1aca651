/*
 * Rank row for the Ares tower that adds, to the base rank row, the boss name of the player's
 * finished level, colored like the name label.
 */
using UnityEngine;
using ProtoBuf;

public class AresTowerRankItem : RidingAloneRankItem
{
    public UILabel BossName;

    /// <summary>
    /// 设置信息
    /// </summary>
    public override void SetInfo(RidingAloneRankInfo data, int index, bool isme)
    {
        base.SetInfo(data, index, isme);
        BossName.text = MiscAresTowerProxy.GetBossName(data.finish_level-1);
        BossName.color = this.Name.color;
    }

}
