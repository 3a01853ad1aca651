/*
 * Fills one reward row of the accumulated-payment activity from a TLPayAmountConfig. It shows the
 * row's tip and award items, then asks ActivityData for the row's status to toggle the claimable
 * and claimed markers. SetItem must run before OnRcvGift, because the claim request sends the
 * itemIndex that SetItem stores.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumeIngotItem : MonoBehaviour {

    public UILabel awardDesc;

    public List<ThingItem> items;
    public GameObject canReceiveObj;
    public GameObject receivedObj;

    public UILabel lblSure;

    private ItemsConfig[] itemsConfigs;
    private int itemIndex;
    /// <summary>
    /// Holds config.value once SetItem has run, and -1 before that. It is passed with itemIndex to
    /// look up the award status.
    /// </summary>
    private int specifyAmount = -1;

    public void SetItem(int index, TLPayAmountConfig config)
    {
        lblSure.text = ErrorCodes.GetText(ErrorCodes.COMMON_RECEIVE);
        itemIndex = index;
        specifyAmount = config.value;
        awardDesc.text = config.tip;
        itemsConfigs = config.award;
        int itemsCount = items.Count;
        int configCount = itemsConfigs.Length;
        // Walks every slot, not every award. Slots beyond config.award, or whose item id has no
        // reference, are cleared, so with 4 slots and 2 awards, slots 2 and 3 end up empty.
        for (int i = 0; i < itemsCount; i++)
        {
            if (i < configCount)
            {
                ItemReference itemref = Global.item_mgr.GetReference(itemsConfigs[i].id);
                if (itemref != null)
                {
                    items[i].SetItemInfor(itemref, itemsConfigs[i].count, true);

                }
                else
                {
                    items[i].Clear();
                }
            }
            else
            {
                items[i].Clear();
            }
        }
        ChargeAwardStatus status = ActivityData.Instance.GetConsumeIngotAwardStatus(itemIndex, specifyAmount);
        SetAwardStatus(status);
    }

    /// <summary>
    /// NOT_CHARGE_ENOUGH hides both markers. Any status not listed here leaves the markers as they
    /// were.
    /// </summary>
    public void SetAwardStatus(ChargeAwardStatus status)
    {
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

    public void OnRcvGift()
    {
        ActivityData.Instance.ReqConsumeIngotAward(itemIndex);
    }
}
