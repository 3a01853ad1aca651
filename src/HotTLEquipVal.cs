/*
 * Info panel for an equipment activity, with time-limited award groups built from the equipval
 * config sections. A group is claimable when the qualities of the player's items, taken from the
 * highest down, meet that section's thresholds in order. Claimed state comes from ActivityData
 * using a 1-based group number, and the award event refreshes the container.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class HotTLEquipVal : HotActivityLogic, IUIEntry
{
    #region IUIEntry 成员

    public int GetDefineID()
    {
        return 0;
    }
    #endregion

    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(51, OnEquipmentVal);
    }

    static GameObject OnEquipmentVal()
    {
        return WindowControl.ShowWindowWithCheckCoExist(
            117,
             true, //BringToFront
             true, //AutoClose
             true  //checkCoExistWnd
             );
    }

    void Awake()
    {
        ActivityData.OnEventEquipValAward += OnEventEquipValAward;
    }

    void OnDestroy()
    {
        ActivityData.OnEventEquipValAward -= OnEventEquipValAward;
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

    public override void DoAward()
    {
        using (MsgPacket.EquipValAwardMsg msg = new MsgPacket.EquipValAwardMsg())
        {
            msg.Send();
        }
    }

    bool IsCanAward(int index)
    {
        LimitTimeSection[] equipval = MiscLimitTimeCommonConfig.config.equipval;
        if (equipval == null)
        {
            LOG.Trace("配置错误 equipval = null");
            return false;
        }
        if (equipval.Length == 0)
        {
            LOG.Trace("未配置数据 equipval");
            return false;
        }

        List<int> values = new List<int>();
        //装备列表
        ClientItem[] equips = MainPlayer.Instance.Equip;
        // Every non-null equipped item counts toward the quality list.
        for (int i = 0; i < equips.Length; ++i)
        {
            if (equips[i] != null)
            {
                values.Add((int)equips[i].quality);
            }
        }
        //背包
        ClientItem[] bags = MainPlayer.Instance.Bag;
        for (int i = 0; i < bags.Length; ++i)
        {
            // Bag items count only when their reference's IK1 is 0.
            if (bags[i] != null && bags[i].reference.IK1 == 0)
            {
                values.Add((int)bags[i].quality);
            }
        }
        // Sorted from the highest quality down.
        values.Sort(Comparer);

        // Out-of-range indexes are clamped to the first or last section.
        if (index >= equipval.Length)
            index = equipval.Length - 1;

        if (index < 0)
            index = 0;

        LimitTimeSection levelupSection = equipval[index];
        int[] valueThreshold = levelupSection.value;
        bool ret = true;
        // Each threshold must be met by the highest remaining quality, which is then used up.
        // Example: qualities 4, 3, 3, 1 pass thresholds 3, 3 but fail thresholds 4, 4 at the first
        // 3.
        for (int i = 0; i < valueThreshold.Length; i++)
        {
            if (values.Count > 0 && values[0] >= valueThreshold[i])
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

    protected override bool IsSubGroupCanAward(int groupIndex)
    {
        return IsCanAward(groupIndex);
    }

    protected override bool IsGetSubGroupAward(int groupIndex)
    {
        // Claimed state is keyed by a 1-based group number.
        return ActivityData.Instance.IsEquipValAward(groupIndex + 1);
    }

    protected override void CreateAwardLayout()
    {
        CreateLimitTimeCommon(MiscLimitTimeCommonConfig.config.equipval);
    }

    void OnEventEquipValAward()
    {
        // The refresh runs CanAward again, which rebuilds the captions and the button state.
        hotContainer.RefreshContainer();
    }
}
