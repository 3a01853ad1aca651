/*
 * Keeps a highlight mark on the VIP entry icon in step with the player's state, and opens the VIP
 * window on click. Start subscribes to VIP gift count changes and to the VIP award event, both of
 * which rerun UpdateInfo, and OnDestroy removes the same handlers.
 */
using UnityEngine;

public class VIPIcon : RewardType {

    public GameObject nimbusMark;

    void Start ()
    {
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, (int)RoleValueType.VALUE_TYPE_VIP_GIFT_COUNT);
        MainPlayer.vipAwardEvent += OnVipAwardHandler;
        UpdateInfo();    
    }

    void OnClick()
    {
        WindowControl.ShowWindowWithCheckCoExistDelay((int)WINDOWID_ENUM.NEW_VIP, true, true, true);
    }

    void OnDestroy(){
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, (int)RoleValueType.VALUE_TYPE_VIP_GIFT_COUNT);
        MainPlayer.vipAwardEvent -= OnVipAwardHandler;
    }

    void UpdateInfo()
    {
        // The mark shows only for a VIP whose VipGiftCount is zero or below.
        if (MainPlayer.Instance.IsVip() && MainPlayer.Instance.VipGiftCount <= 0)
        {
            ShowNimbus();
        }
        else
        {
            HideNimbus();
        }
    }


    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        switch ((RoleValueType)type)
        {
            case RoleValueType.VALUE_TYPE_VIP_GIFT_COUNT:
                {
                    UpdateInfo();
                    break;
                }
        }
    }

    void OnVipAwardHandler()
    {
        UpdateInfo();
    }

    public void ShowNimbus()
    {
        nimbusMark.SetActive(true);
    }

    public void HideNimbus()
    {
        nimbusMark.SetActive(false);
    }

    public override bool ShowMark()
    {
        // Reports the mark's own active flag, so RewardType callers see what UpdateInfo last
        // chose.
        return nimbusMark.activeSelf;
    }

}
