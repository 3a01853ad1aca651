/*
 * Shows the ingot rebate icon while the FeedbackIngot activity is configured, open and
 * HasConsumeIngot reports true. Its nimbus mark reflects HasConsumeIngotAward. UpdateState reruns
 * on activity open/close, on changes to accumulate_consume_ingot and on the ingot award event.
 * Awake registers these handlers and OnDestroy removes them.
 */
using UnityEngine;

public class RebateActivityIngotIcon : RewardType
{
    public GameObject nimbusMark;
    public UIGrid iconGrid;

    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_REBATE_INGOT);
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulate_consume_ingot);
        ActivityManager.OnEvent_ActivityOpen += PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose += PushActivityEvent;
        ActivityData.OnEventConsumeIngotAward += OnEventConsumeIngotAward;
    }

    void Start()
    {
        UpdateState();
    }

    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulate_consume_ingot);
        ActivityManager.OnEvent_ActivityOpen -= PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose -= PushActivityEvent;
        ActivityData.OnEventConsumeIngotAward -= OnEventConsumeIngotAward;
    }

    void PushActivityEvent(ActivityReference Ar, int cdRemain)
    {
        if (Ar == null)
            return;
        if (Ar.ID == ActivityDefine.Activity_FeedbackIngot)
            UpdateState();
    }

    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        if (type == BasePropertyDefine.accumulate_consume_ingot)
        {
            UpdateState();
        }
    }

    void OnEventConsumeIngotAward()
    {
        UpdateState();
    }

    //设置状态
    void UpdateState()
    {
        // A missing reference is logged and hides the icon.
        ActivityReference reference = Global.activity_mgr.GetReference(ActivityDefine.Activity_FeedbackIngot);
        if (null == reference)
        {
            LOG.Trace("未配置充值返利活动");
            Hide();
            return;
        }
        if (reference.IsOpen)
        {
            bool isOpen = ActivityData.Instance.HasConsumeIngot();
            if (isOpen)
                Show();
            else
                Hide();
        }else
        {
            Hide();
        }
    }

    void Show()
    {
        // The mark is set before the icon is activated, so ShowMark is consistent as soon as
        // Target is on.
        bool isRcvd = ActivityData.Instance.HasConsumeIngotAward();
        nimbusMark.SetActive(isRcvd);
        Target.SetActive(true);
        // iconGrid must be assigned, since Show and Hide use it without a null check.
        iconGrid.repositionNow = true;
    }

    void Hide()
    {
        Target.SetActive(false);
        iconGrid.repositionNow = true;
    }

    void OnClick()
    {
        //打开UI
        ConsumeIngotUI.OpenUI();
    }

    public override bool ShowMark()
    {
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
