/*
 * Shows the VIP-up limited-time award icon until all such awards are received, and only while the
 * activity passes its enter check. The mark is lit while GetVipTLAwardCount is above zero.
 * UpdateInfo reruns on activity open/close, on award receipt and on max_vip_level changes. Awake
 * registers these handlers and OnDestroy removes them.
 */
using UnityEngine;

public class VipUpTLAwardIcon : RewardType
{
    public GameObject nimbusMark;
    public UIGrid iconGrid;

    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_VIP_UP_TLAWARD);
        ActivityManager.OnEvent_ActivityOpen += PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose += PushActivityEvent;
        MainPlayer.actionRcvVipUpTLAward += UpdateInfo;
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.max_vip_level);
    }

    void Start()
    {
        UpdateInfo();
    }

    void OnDestroy()
    {
        ActivityManager.OnEvent_ActivityOpen -= PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose -= PushActivityEvent;
        MainPlayer.actionRcvVipUpTLAward -= UpdateInfo;
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.max_vip_level);
    }

    void PushActivityEvent(ActivityReference Ar, int cdRemain)
    {
        if (Ar == null)
            return;
        if (Ar.ID == ActivityDefine.Activity_VipUpTLAward)
            UpdateInfo();
    }

    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        switch (type)
        {
            case BasePropertyDefine.max_vip_level:
                UpdateInfo();
                break;
            default:
                break;
        }
    }

    void OnClick()
    {
        VipTLAwardView.OpenUI();
    }

    void UpdateInfo()
    {
        // Hides first so both early exits leave the icon hidden.
        Hide();
        // Once every award is received the icon stays hidden even if the activity is open.
        if (MainPlayer.Instance.IsRecvdAllVipTLAward())
            return;
        int result = ActivityManager.CheckEnterCondition(ActivityDefine.Activity_VipUpTLAward);
        if (result == ErrorCodes.NONE)
            Show();
    }

    public void Show()
    {
        Target.SetActive(true);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
        // The mark is set each time Show runs, so a drop in the award count clears it on the next
        // refresh.
        if (MainPlayer.Instance.GetVipTLAwardCount() > 0)
            ShowNimbus();
        else
            HideNimbus();
    }

    public void Hide()
    {
        Target.SetActive(false);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    void ShowNimbus()
    {
        nimbusMark.SetActive(true);
    }

    void HideNimbus()
    {
        nimbusMark.SetActive(false);
    }

    public override bool ShowMark()
    {
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
