/*
 * Controls one row of the consume reward list. SetItem binds the row to a config entry, fills its
 * item thumbnails and shows whether the reward can be claimed. OnRcvGift asks MainPlayer to claim
 * the reward after checking bag space. The index and required amount stored by SetItem are what
 * the status query and the claim use, so SetItem must run before OnRcvGift.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单条充值奖励信息显示控制
/// </summary>
public class ConsumeRewardItem : MonoBehaviour
{
    //关联配置信息
    private ItemsConfig[] itemsConfigs;
    private int itemIndex;              //奖励编号，由服务器控制
    private int specifyAmount = -1;          //单笔充值的数额

    public UILabel awardDesc;           //奖励描述
    //奖励物品列表
    public List<ThingItem> items;

    public GameObject canReceiveObj;    //可领取状态
    public GameObject receivedObj;      //已领取状态
    public UILabel receivedBtnLabel;  //已领取按钮文字说明

    /// <summary>
    /// The button text is set once per row instance.
    /// </summary>
    private void Awake()
    {
        receivedBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_RECEIVE);
    }

    /// <summary>
    /// 根据编号配置信息初始化奖励
    /// </summary>
    /// <param name="index">编号</param>
    /// <param name="config">配置信息</param>
    public void SetItem(int index, TLCostAmountConfig config)
    {
        itemIndex = index;
        specifyAmount = config.value;
        awardDesc.text = config.tip;

        itemsConfigs = config.award;

        // Fills only as many thumbnails as both the config and the prefab provide; an entry whose
        // item reference is missing leaves its thumbnail as it was.
        for (int i = 0; i < itemsConfigs.Length && i < items.Count; i++)
        {
            ItemReference itemRef = Global.item_mgr.GetReference(itemsConfigs[i].id);
            if (itemRef != null)
                items[i].SetItemInfor(itemRef, itemsConfigs[i].count, true);
        }
        // The status is looked up by the same index and amount that the claim later sends.
        ChargeAwardStatus status = MainPlayer.Instance.GetConsumeAwardStatus(itemIndex, specifyAmount);
        SetAwardStatus(status);
        
    }

    public void SetAwardStatus(ChargeAwardStatus status)
    {
        // NOT_CHARGE_ENOUGH hides both markers; any status not listed here leaves them unchanged.
        switch (status)
        {
            case ChargeAwardStatus.NOT_CHARGE_ENOUGH:
                canReceiveObj.SetActive(false);
                receivedObj.SetActive(false);
                break;
            case ChargeAwardStatus.CAN_RECEIVE:
                canReceiveObj.SetActive(true);
                receivedObj.SetActive(false);
                break;
            case ChargeAwardStatus.RECEIVED:
                canReceiveObj.SetActive(false);
                receivedObj.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 领取充值奖励
    /// </summary>
    public void OnRcvGift()
    {
        // The bag check covers every configured reward, including ones with no thumbnail in the
        // row.
        List<ItemCheck> items = new List<ItemCheck>();
        for (int i = 0; i < itemsConfigs.Length; i++)
        {
            ItemCheck ic;
            ic = new ItemCheck();
            ic.itemRef = itemsConfigs[i].id;
            ic.itemCnt = itemsConfigs[i].count;
            items.Add(ic);
        }

        if (!MainPlayer.Instance.HasEmptyPosInBag(items))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE, false, 0, 40, 1.5f);
            return;
        }

        // Reached only when the bag can hold the whole list above.
        MainPlayer.Instance.RcvConsumeAward(itemIndex, specifyAmount);
    }
}
