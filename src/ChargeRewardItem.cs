/*
 * One reward row per payment threshold. SetItem fills the text, item slots and claim state from a
 * config entry, and OnEnable refreshes that state from the player each time the row is shown. A
 * static counter tracks how many rows are enabled. Claiming checks bag space, asks the player
 * object to grant the award, marks the row received and notifies parents through
 * SendMessageUpwards.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 奖励条目
/// </summary>
public class ChargeRewardItem : MonoBehaviour
{
    /// <summary>
    /// 文本信息
    /// </summary>
    public UILabel awardDesc;

    /// <summary>
    /// 物品条目
    /// </summary>
    public List<ThingItem> items;

    /// <summary>
    /// 条目count
    /// </summary>
    private static int itemCount = 0;

    private ItemsConfig[] itemsConfigs;

    /// <summary>
    /// The threshold this row stands for. It stays -1 until SetItem runs, and that is the value
    /// OnEnable passes to the status lookup if the row is enabled first.
    /// </summary>
    private int specifyAmount = -1;

    /// <summary>
    /// 可领状态遮罩
    /// </summary>
    public GameObject canReceiveObj;

    /// <summary>
    /// 已领状态遮罩
    /// </summary>
    public GameObject receivedObj;

    /// <summary>
    /// 设置条目内容
    /// </summary>
    /// <param name="config"></param>
    public void SetItem(PayAwardConfig config)
    {
        specifyAmount = config.amount;

        awardDesc.text = string.Format(ErrorCodes.GetText(ErrorCodes.CHARGE_AWARD_NOTICE), config.amount);

        itemsConfigs = config.items;

        // Fills only as many slots as both the config and the prefab have. For example, 3
        // configured items and 4 slots leave the fourth slot untouched, and an unknown item id
        // leaves its slot as it was.
        for (int i = 0; i < itemsConfigs.Length && i < items.Count; i++)
        {
            ItemReference refer =  Global.item_mgr.GetReference(itemsConfigs[i].id);
            if (refer != null)
            {
                items[i].SetItemInfor(refer, itemsConfigs[i].count, true);
            }
        }

        ChargeAwardStatus status = MainPlayer.Instance.GetChargeAwardStatus(specifyAmount);
        SetAwardStatus(status);

    }

    /// <summary>
    /// 获得条目数量
    /// </summary>
    /// <returns></returns>
    public static int GetItemCount()
    {
        return itemCount;
    }

    /// <summary>
    /// 可用
    /// </summary>
    public void OnEnable()
    {
        itemCount++;

        ChargeAwardStatus status = MainPlayer.Instance.GetChargeAwardStatus(specifyAmount);

        SetAwardStatus(status);
    }

    /// <summary>
    /// 不可用
    /// </summary>
    public void OnDisable()
    {
        itemCount--;
    }

    /// <summary>
    /// 设置奖励领取状态
    /// </summary>
    /// <param name="status"></param>
    public void SetAwardStatus(ChargeAwardStatus status)
    {
        // RECEIVED shows the received mask and then deactivates the whole row, which runs
        // OnDisable and lowers the count.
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
				gameObject.SetActive(false);
				break;
        }
    }

    /// <summary>
    /// 领取充值奖励
    /// </summary>
    public void OnRcvGift()
    {
        List<ItemCheck> list = new List<ItemCheck>();

        // Lists every configured item, not only the displayed slots, so the bag check covers the
        // whole reward.
        for (int i = 0; i < itemsConfigs.Length; i++)
        {
            ItemCheck item = new ItemCheck();
            item.itemRef = itemsConfigs[i].id;
            item.itemCnt = itemsConfigs[i].count;
            list.Add(item);
        }
        if (!MainPlayer.Instance.HasEmptyPosInBag(list))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE);
            return;
        }

        // The row is marked received locally right after the grant request, without waiting for a
        // reply.
        MainPlayer.Instance.RcvSpecifyAward(specifyAmount);
        SetAwardStatus(ChargeAwardStatus.RECEIVED);

        SendMessageUpwards("OnReceivedAward", SendMessageOptions.DontRequireReceiver);//通知父物体更新未领取的物体数量
    }
} 
