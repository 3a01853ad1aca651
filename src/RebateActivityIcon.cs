/*
 * Shows the rebate icon only while the Feedback activity passes its enter check and at least one
 * cost-amount tier still has an unclaimed award. The nimbus mark lights when accumulated
 * consumption reaches the cheapest unclaimed tier. Awake subscribes to activity open/close,
 * award-flag, enter-count and accumulate_consume changes, and OnDestroy removes the same handlers.
 * Start does the first refresh.
 */
using UnityEngine;

public class RebateActivityIcon : RewardType
{
    public GameObject nimbusMark;
    public UIGrid iconGrid;

    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_REBATE);
        ActivityManager.OnEvent_ActivityOpen += PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose += PushActivityEvent;
        MainPlayer.OnConsumeAwardFlagChangedEvent += UpdateInfo;
        MainPlayer.OnEvent_ActiveEnterCount += OnEventActiveEnterCount;
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulate_consume);
    }

    void Start()
    {
        UpdateInfo();
    }

    void OnDestroy()
    {
        ActivityManager.OnEvent_ActivityOpen -= PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose -= PushActivityEvent;
        MainPlayer.OnEvent_ActiveEnterCount -= OnEventActiveEnterCount;
        MainPlayer.OnConsumeAwardFlagChangedEvent -= UpdateInfo;
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulate_consume);
    }

    void OnEventActiveEnterCount(int activityType, int enterCount)
    {
        if (activityType == ActivityDefine.Activity_Feedback)
            UpdateInfo();
    }

    void PushActivityEvent(ActivityReference Ar, int cdRemain)
    {
        if (Ar == null)
            return;
        if (Ar.ID == ActivityDefine.Activity_Feedback)
            UpdateInfo();
    }

    void OnClick()
    {
        ConsumeView.OpenConsumeView();
    }

    void UpdateInfo()
    {
        // Hiding first means every early return below leaves the icon hidden.
        Hide();
        int result = ActivityManager.CheckEnterCondition(ActivityDefine.Activity_Feedback);
        if (result != ErrorCodes.NONE)
            return;
        TLCostAmountArrayConfig config = Global.config.cost_amount;
        if (config == null || config.config == null)
            return;
        bool isOpen = false;
        // Tier index i is the award index passed to IsRcvdConsumeAward; the icon opens as soon as
        // one tier is unclaimed.
        for (int i = 0; i < config.config.Length; i++)
        {
            if (!MainPlayer.Instance.IsRcvdConsumeAward(i))
            {
                isOpen = true;
                break;
            }
        }
        if (isOpen)
            Show();
    }

    public void Show()
    {
        Target.SetActive(true);
        ShowNimbus();
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    public void Hide()
    {
        Target.SetActive(false);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    /// <summary>
    //消费提示
    /// </summary>
    void ShowNimbus()
    {
        TLCostAmountArrayConfig config = Global.config.cost_amount;
        if (config == null || config.config == null)
        {
            LOG.Trace("Global.config.cost_amount配置错误");
            return;
        }
        // Zero means no unclaimed tier found yet, so the first unclaimed value seeds the minimum.
        // Example: tiers 100, 500, 1000 with 100 claimed gives 500.
        int minValue = 0;
        for (int i = 0; i < config.config.Length; i++)
        {
            if (MainPlayer.Instance.IsRcvdConsumeAward(i))
                continue;
            if (minValue == 0)
                minValue = config.config[i].value;
            else
                minValue = Mathf.Min(minValue, config.config[i].value);
        }
        // With a minimum of 500 and AccumulateConsume at 600 the mark lights; when all tiers are
        // claimed minValue stays 0 and the mark goes off.
        if (minValue != 0 && MainPlayer.Instance.AccumulateConsume >= minValue)
        {
            nimbusMark.SetActive(true);
        }
        else
        {
            nimbusMark.SetActive(false);
        }
    }

    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        // Skipped while inactive; Show calls ShowNimbus again when the icon comes back.
        if (!gameObject.activeInHierarchy)
            return;
        ShowNimbus();
    }

    public override bool ShowMark()
    {
        // The mark counts only while the icon itself is also active.
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
