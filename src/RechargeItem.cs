/*
 * Draws one row of the recharge list and starts a purchase from it. SetRechargeItem copies a
 * PayAmountConfig into the labels and into private state: the price, the product id, and the
 * month-card and one-time flags. UpdateMonthCard, UpdateOnlyone and the click handler all read
 * that state, so SetRechargeItem must run first. The owning list calls the two update methods to
 * refresh the remaining-days text or to hide a one-time offer that has been paid. A click applies
 * the month-card rule and then requests an order id for the stored price and product id.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour 
{
    public UISprite moneySymbol;
    public UILabel YuanbaoLabel;    
    public UILabel RMBLabel;        
    private int RMBCount;
    private string ProductID;
    private bool isMonthCard;
    private bool onlyone;
    
    public GameObject HandselObject;
    public UILabel HandselLabel;
    public UILabel DesLabel;

    public UISprite Icon;

    public UILabel mcRemainDayLabel;
    public UISprite onlyoneMark;

    /// <summary>
    /// The currency symbol sprite changes only on iPhone builds of edition types 2 and 3; every
    /// other case keeps the sprite set in the scene.
    /// </summary>
    void Awake()
    {
        if (Global.edition_type == 2 || Global.edition_type == 3)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                moneySymbol.spriteName = "icon_meibifuhao";
            }
        }        
    } 

	public void SetRechargeItem(PayAmountConfig payAmountConfig) 
	{
        int RMBInt = payAmountConfig.RMB;
        int amountInt = payAmountConfig.amount;
        onlyone = payAmountConfig.onlyone;

        RMBCount = RMBInt;
        ProductID = payAmountConfig.product_id;
        // For this account type the price label shows RMBCount divided by 100 with two decimals,
        // e.g. 600 becomes "6.00"; other account types show the raw integer.
        if (GamePL.AccountType == AccountType.ilb)
        {
            // 爱乐宝需相差100倍
            RMBLabel.text = (RMBCount / 100.0).ToString("0.00");
        }
        else
        {
            RMBLabel.text = RMBCount.ToString();
        }        
        int tempRMBInt;
         
        // tempRMBInt is the base amount for the price. For these two account types it is the
        // configured amount itself. Otherwise it is the price times the RMB_amount rate,
        // truncated, e.g. 6 at a rate of 10 gives 60.
        if (GamePL.AccountType == AccountType.gh || GamePL.AccountType == AccountType.ilb)
        {
           tempRMBInt = amountInt;
        }
        else
        {
           tempRMBInt = (int)(RMBInt * MiscPayConfig.config.RMB_amount);
        }
		
        YuanbaoLabel.text = tempRMBInt.ToString();
        isMonthCard = payAmountConfig.mcard;
        // A month card shows its mcard_amount as the bonus, and it shows the remaining-days text
        // only while days remain.
        if (isMonthCard)
        {
            DesLabel.text= ErrorCodes.GetText(ErrorCodes.RECHARGE_DAY_AMOUNT_LABEL);
            // 显示剩余天数
            if (MainPlayer.Instance.monthCardRemainDay > 0)
            {
                mcRemainDayLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.RECHARGE_MONTH_CARD_REMAIN_DAY, MainPlayer.Instance.monthCardRemainDay);
            }
            else
            {
                mcRemainDayLabel.text = string.Empty;
            }
            HandselLabel.text = payAmountConfig.mcard_amount.ToString();
            HandselObject.SetActive(true);            
        }
        else
        {
            DesLabel.text= ErrorCodes.GetText(ErrorCodes.RECHARGE_DAY_Gift_LABEL);
            mcRemainDayLabel.text = string.Empty;

			// The bonus is the configured amount above the base, e.g. amount 70 against a base of
			// 60 shows 10. When the base was taken from the amount itself, the two are equal and
			// the bonus is hidden.
			if(amountInt > tempRMBInt)
			{
                HandselObject.SetActive(true);
                HandselLabel.text = (amountInt - tempRMBInt).ToString();
			}
			else
			{
                HandselObject.SetActive(false);
			}
        }
        onlyoneMark.gameObject.SetActive(onlyone);

        // 更改图标
        if (!string.IsNullOrEmpty(payAmountConfig.icon))
        {
            Icon.spriteName = payAmountConfig.icon;
        }
	}
	
	/// <summary>
	/// Returns whether this row is a month card, which lets the caller stop at the first one; the
	/// label is refreshed only for month cards.
	/// </summary>
	public bool UpdateMonthCard()
	{
        if (isMonthCard)
        {
            // 更新
            if (MainPlayer.Instance.monthCardRemainDay > 0)
            {
                mcRemainDayLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.RECHARGE_MONTH_CARD_REMAIN_DAY, MainPlayer.Instance.monthCardRemainDay);
            }
            else
            {
                mcRemainDayLabel.text = string.Empty;
            }
        }
        return isMonthCard;
	}

    /// <summary>
    /// Hides a one-time offer already paid at this price, but only while the row is still active,
    /// so a row is reported as hidden once; returns true when it hid the row.
    /// </summary>
    public bool UpdateOnlyone()
    {
        if (onlyone && gameObject.activeInHierarchy && MainPlayer.Instance.RechargeOnlyOnePayed(RMBCount))
        {
            gameObject.SetActive(false);
            return true;
        }
        return false;
    }

	/// <summary>
	/// A month card with days remaining cannot be bought again, so the prompt is shown and no order
	/// is requested.
	/// </summary>
	private void OnHandleClick()
	{
        // 月卡已购买，不能重复购买！
        if (isMonthCard && MainPlayer.Instance.monthCardRemainDay > 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.RECHARGE_MONTH_CARD_NO_BUY), false);
            return;
        }

        // 充值.
		if(Global.edition_type == 2)
	    {
	    	RequestOrder();
	    }
	    else
	    {
			RequestOrder();
	    }
	}
	
	/// <summary>
	/// For the gh account the stored price is sent as it is, and a loading indicator is shown
	/// unless the pay account is kt. Other account types send the price times 100, e.g. 6 becomes
	/// 600.
	/// </summary>
	private void RequestOrder()
	{
	    if(GamePL.AccountType == AccountType.gh)
	    {
            if (GhostUnity.payAccountType != AccountType.kt)
	        {
	            GameMessgeUI.DoLoading(true, true);//wait to cancel after order return
	        }
	        GamePL.RequestOrderId(RMBCount, ProductID);
	    }
	    else
	    {
	        GamePL.RequestOrderId(RMBCount*100, ProductID);
	    }        
	}
}
