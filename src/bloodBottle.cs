/*
 * Shows and sells HP bottles and uses them from the bag. Awake fills the two purchase options from
 * the first two suits of Global.config.hp_bottle. While the window is enabled, bag add and remove
 * events for items with IK3 30 refresh the owned count and the use button. Buying checks the
 * player's amount first; in edition type 2 it also waits for the first button of a confirmation
 * dialog before buying and closing.
 */
using UnityEngine;

public class bloodBottle : MonoBehaviour
{
	public UILabel HpBottleCountone;
    public UILabel HpBottleCountten;
    public UILabel blooditemCount;

    public UILabel HpBottlePriceone;
    public UILabel HpBottlePriceten;

    public DisAbleButton disButton;

	/// <summary>
	/// Needs at least two suits in the config. Each count is shown through the BLOOD_ADD format and
	/// each price as plain text.
	/// </summary>
	void Awake()
    {
		HpBottleCountone.text=string.Format(ErrorCodes.GetText(ErrorCodes.BLOOD_ADD),Global.config.hp_bottle.suits[0].count);
        HpBottleCountten.text = string.Format(ErrorCodes.GetText(ErrorCodes.BLOOD_ADD), Global.config.hp_bottle.suits[1].count);
        HpBottlePriceone.text = Global.config.hp_bottle.suits[0].price.ToString();
        HpBottlePriceten.text = Global.config.hp_bottle.suits[1].price.ToString();
	}

	/// <summary>
	/// Subscribes only while enabled, and OnDisable removes the same handlers, so a hidden window
	/// does not refresh.
	/// </summary>
	void OnEnable()
	{
        MainPlayer.OnObtainNewItemAction += OnNewItemToBag;
        MainPlayer.OnRemoveItemAction += OnRemoveItem;
		updateBloodItem();
	}

	void OnDisable()
	{
        MainPlayer.OnObtainNewItemAction -= OnNewItemToBag;
        MainPlayer.OnRemoveItemAction -= OnRemoveItem;
	}

    /// <summary>
    /// Only items with IK3 30 trigger a refresh; other bag changes are ignored.
    /// </summary>
    void OnRemoveItem(ClientItem item, int count, int logtype)
    {
        if (null != item && null != item.reference && item.reference.IK3 == 30)
        {
            updateBloodItem();
        }
    }

    void OnNewItemToBag(ClientItem item, int addCount, int logtype)
    {
        if (null != item && null != item.reference && item.reference.IK3 == 30)
        {
            updateBloodItem();
        }
    }
    /// <summary>
    /// Shows the available count of IK3 30 items and enables the use button only when that count is
    /// above zero. A zero or negative count is shown as 0.
    /// </summary>
    void updateBloodItem()
    {
        int sum = MainPlayer.Instance.BagGetAvailableCountByIK3(30,true);
        if( sum>0)
        {
			disButton.SetEnabled(true);
            blooditemCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.Bag_count), sum);
        }
        else
        {
			sum=0;
			disButton.SetEnabled(false);
            blooditemCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.Bag_count), sum);
        }
    }
    public static void OpenHpBottleUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(28,false);
    }
    void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Buys the first suit. Too little amount shows a prompt; otherwise the buy goes through
    /// directly or after confirmation, and the window closes only once the buy is sent.
    /// </summary>
    void BuyHpOne()
    {
        if (Global.config.hp_bottle.suits[0].price > MainPlayer.Instance.amount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT,false);
        }
        else
        {
            if (Global.edition_type == 2)
            {
                MainPlayer.Instance.CostAmountBuyReconfirm(ErrorCodes.AMOUNT_COST_BUY_BLOOD,Global.config.hp_bottle.suits[0].price,(CommonMsgBoxUI.CommonMsg om) =>
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        MainPlayer.Instance.BuyHpBottle(Global.config.hp_bottle.suits[0].count);
                        Close();
                    }
                });
            }
            else
            {
                MainPlayer.Instance.BuyHpBottle(Global.config.hp_bottle.suits[0].count);
                Close();
            }
        }
    }
    /// <summary>
    /// Same flow as BuyHpOne, for the second suit; its shortage prompt passes extra display
    /// arguments.
    /// </summary>
    void BuyHpTen()
    {
        if (Global.config.hp_bottle.suits[1].price > MainPlayer.Instance.amount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT,false,0,40,1.5f);
        }
        else
        {
            if (Global.edition_type == 2)
            {
                MainPlayer.Instance.CostAmountBuyReconfirm(ErrorCodes.AMOUNT_COST_BUY_BLOOD,Global.config.hp_bottle.suits[1].price,(CommonMsgBoxUI.CommonMsg om) =>
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        MainPlayer.Instance.BuyHpBottle(Global.config.hp_bottle.suits[1].count);
                        Close();
                    }
                });
            }
            else
            {
                MainPlayer.Instance.BuyHpBottle(Global.config.hp_bottle.suits[1].count);
                Close();
            }
        }
    }
    /// <summary>
    /// Uses the first bag slot holding an IK3 30 item; -1 means none is held, and nothing happens.
    /// </summary>
    void UseItem()
    {
        int index = MainPlayer.Instance.BagGetFirstIndexByIK3(30);
        if (index != -1)
        {
            MainPlayer.Instance.BagUseItem(index);
        }
    }
}
