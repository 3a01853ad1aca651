/*
 * Info panel for a fight value activity, with time-limited award groups built from the fightval
 * config sections. A group is claimable when the player's fight value reaches the first value of
 * its section. Claimed state comes from ActivityData using a 1-based group number, and the award
 * event refreshes the container.
 */
using UnityEngine;

public class HotTLFightVal : HotActivityLogic, IUIEntry
{
    #region IUIEntry 成员

    public int GetDefineID()
    {
        return 0;
    }
    #endregion

    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(49, OnFightVal);
    }

    static GameObject OnFightVal()
    {
        return WindowControl.ShowWindowWithCheckCoExist(
            114,
             true, //BringToFront
             true, //AutoClose
             true  //checkCoExistWnd
             );
    }

    void Awake()
    {
        ActivityData.OnEventFightValAward += OnEventFightValAward;
    }

    void OnDestroy()
    {
        ActivityData.OnEventFightValAward -= OnEventFightValAward;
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
        if (started)
        {
            RefreshSubGroupAwardCaption();
        }
        return isCanAward;
    }

    public override void DoAward()
    {
        using (MsgPacket.FightValAwardMsg msg = new MsgPacket.FightValAwardMsg())
        {
            msg.Send();
        }
    }

    protected override bool IsSubGroupCanAward(int groupIndex)
    {
        // groupIndex is used directly as the index into fightval, and only value[0] is compared.
        // Example: a value[0] of 5000 is met by a fight value of 5000 or more.
        int totalFigthV = MiscLimitTimeCommonConfig.config.fightval[groupIndex].value[0];
        return MainPlayer.Instance.FightValue >= totalFigthV;
    }

    protected override bool IsGetSubGroupAward(int groupIndex)
    {
        // Claimed state is keyed by a 1-based group number.
        return ActivityData.Instance.IsFightValAward(groupIndex + 1);
    }

    protected override void CreateAwardLayout()
    {
        CreateLimitTimeCommon(MiscLimitTimeCommonConfig.config.fightval);
    }

    void OnEventFightValAward()
    {
        hotContainer.RefreshContainer();
    }
}
