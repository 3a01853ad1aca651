/*
 * Info panel for a soul level-up activity, with time-limited award groups built from the
 * soullevelup config sections. A group is claimable when the player's souls, taken from the
 * highest level down, meet that section's thresholds in order. Claimed state comes from
 * ActivityData using a 1-based group number, and the award event refreshes the container.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class HotSoulLevelUp : HotActivityLogic, IUIEntry
{
    #region IUIEntry 成员

    public int GetDefineID()
    {
        return 0;
    }
    #endregion

    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(43, OnSoulLevelUp);
    }

    static GameObject OnSoulLevelUp()
    {
        return WindowControl.ShowWindowWithCheckCoExist(
            106,
             true, //BringToFront
             true, //AutoClose
             true  //checkCoExistWnd
             );
    }

    void Awake()
    {
        ActivityData.OnEventSoulLevelupAward += OnEventSoulLevelupAward;
    }

    void OnDestroy()
    {
        ActivityData.OnEventSoulLevelupAward -= OnEventSoulLevelupAward;
    }

    void Start()
    {
        // started is set before the layout is built, so the CanAward call triggered by
        // RefreshContainer rebuilds the captions.
        started = true;
        CreateAwardLayout();
        hotContainer.RefreshContainer();
    }

    public override bool HasBottom()
    {
        return true;
    }

    public override bool HasAward()
    {
        return true;
    }

    public override bool CanAward()
    {
        // Before Start, the layout is not built yet, so the current isCanAward is returned
        // unchanged.
        if (started)
        {
            RefreshSubGroupAwardCaption();
        }
        return isCanAward;
    }

    bool IsCanAward(int index)
    {
        LimitTimeSection[] soullevelup = MiscLimitTimeCommonConfig.config.soullevelup;
        if (soullevelup == null)
        {
            LOG.Trace("配置错误 soullevelup = null");
            return false;
        }
        if (soullevelup.Length == 0)
        {
            LOG.Trace("未配置数据 soullevelup");
            return false;
        }

        List<int> values = new List<int>();
        int totalFightValue = 0;

        foreach (Soul item in MainPlayer.Instance.GetSoulEnumerator())
        {
            values.Add(item.Level);
        }
        values.Sort(Comparer);

        // Out-of-range indexes are clamped to the first or last section.
        if (index >= soullevelup.Length)
            index = soullevelup.Length - 1;

        if (index < 0)
            index = 0;

        LimitTimeSection levelupSection = soullevelup[index];
        int[] valueThreshold = levelupSection.value;
        bool ret = true;
        // Each threshold must be met by the highest remaining level, which is then used up.
        // Example: levels 7, 5, 3 pass thresholds 6, 5 but fail thresholds 6, 6 at the level 5.
        // Having fewer souls than thresholds also fails.
        for (totalFightValue = 0; totalFightValue < valueThreshold.Length; totalFightValue++)
        {
            if (values.Count > 0 && values[0] >= valueThreshold[totalFightValue])
            {
                values.RemoveAt(0);
                continue;
            }
            else
            {
                ret = false;
                break;
            }
        }
        return ret;
    }

    public override void DoAward()
    {
        using (MsgPacket.SoulLevelUpAwardMsg msg = new MsgPacket.SoulLevelUpAwardMsg())
        {
            msg.Send();
        }
    }

    protected override bool IsSubGroupCanAward(int groupIndex)
    {
        return IsCanAward(groupIndex);
    }

    protected override bool IsGetSubGroupAward(int groupIndex)
    {
        // Claimed state is keyed by a 1-based group number.
        return ActivityData.Instance.IsSoulLevelupAward(groupIndex + 1);
    }

    protected override void CreateAwardLayout()
    {
        CreateLimitTimeCommon(MiscLimitTimeCommonConfig.config.soullevelup);
    }

    void OnEventSoulLevelupAward()
    {
        hotContainer.RefreshContainer();
    }
}
