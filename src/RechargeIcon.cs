/*
 * Shows the recharge award icon only in a normal world and only when HasReceiveChargeAward is
 * true, with the mark following HasChargeAward. Handlers are registered in Start, so the first
 * refresh also happens there. The icon refreshes on accumulative_charge changes and on the
 * recharge award event.
 */
using UnityEngine;

public class RechargeIcon : RewardType
{
    public GameObject nimbusMark;
    public UIGrid iconGrid;

    void Start()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_RECHARGE);
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulative_charge);
        MainPlayer.OnEventRecChargeAward += OnEventRecChargeAward;
        UpdateInfo();
    }

    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, BasePropertyDefine.accumulative_charge);
        MainPlayer.OnEventRecChargeAward -= OnEventRecChargeAward;
    }

    void OnClick()
    {
        RechargeView.OpenRechargeAward();
    }

    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        switch (type)
        {
            case BasePropertyDefine.accumulative_charge:
                UpdateInfo();
                break;
        }
    }

    void OnEventRecChargeAward()
    {
        UpdateInfo();
    }

    void UpdateInfo()
    {
        // Outside a normal world the icon is hidden whatever the award state.
        if (!World.IsNormal())
        {
            Hide();
            return;
        }
        if (MainPlayer.Instance.HasReceiveChargeAward())
        {
            Show();
        }else
        {
            Hide();
        }

    }

    void Show()
    {
        nimbusMark.SetActive(MainPlayer.Instance.HasChargeAward());
        Target.SetActive(true);
        iconGrid.repositionNow = true;
    }

    void Hide()
    {
        Target.SetActive(false);
        iconGrid.repositionNow = true;
    }

    public override bool ShowMark()
    {
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
