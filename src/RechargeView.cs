/*
 * Runs the recharge window, which has two tabs and a VIP level and progress bar. One tab lists
 * purchasable recharge rows and the other lists the recharge awards not yet received. Awake
 * registers for the player's base-property and day-change notifications, publishes the instance
 * through a static field, and builds both lists once; OnDestroy undoes the registrations and
 * clears the instance. OpenRechargeView or OpenRechargeAward sets the static defaultTab, which
 * picks the tab checked on Start and on each later OnEnable. Property changes are routed to
 * UpdateMonthCard or UpdateOnlyone, which refresh the RechargeItem rows kept in rechargeList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RechargeView : MonoBehaviour 
{
    #region 属性字段
    /// <summary>
    /// Tab keys compared against defaultTab in OpenDefaultTab.
    /// </summary>
    public const string TAB_RECHARGE = "recharge";
    public const string TAB_REWARD = "reward";
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no view exists.
	/// </summary>
	private static RechargeView instance_;
    public static RechargeView Instance
    {
        get { return instance_; }
    }
    
	public GameObject RechagePannel;
    public GameObject RechargeItemContainer;
    public GameObject RechargeItemTemplate;

    public UIGrid chargeUIGrid;

    public GameObject RewardPannel;
    public GameObject RewardItemContainer;
    public GameObject RewardItemTemplate;
    public UIDraggablePanel RewardDragPanel;

    public UILabel LackGoldLabel;
    public UILabel VIPLevelLabel;
    public UISlider SliderProgress;
    public UILabel lblProgress;
	/// <summary>
	/// Holds the rows created by InitChargeItems; the month-card and one-time updates walk this
	/// list.
	/// </summary>
	private List<RechargeItem> rechargeList = new List<RechargeItem>();

    /// <summary>
    /// Static so it can be chosen before any instance exists; it keeps its value across openings.
    /// </summary>
    public static string defaultTab = "recharge";
    public UICheckbox rechargeCheckBox;
    public UICheckbox rewardCheckBox;
    /// <summary>
    /// Stays false until Start, so the OnEnable call that comes before Start does not open the tab;
    /// Start opens it instead.
    /// </summary>
    private bool mStarted = false;
    #endregion

    void Awake () 
    {
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, ClientRole.BASE_CAN_ADDVALUE, ClientRole.BASE_ONLYONE_PAYED);
        MainPlayer.OnDayChangeEvent += this.OnDayChangeEvent;

        RechargeView.instance_ = this;	//唯一化当前界面
        this.InitChargeItems();			//加载充值项
        this.InitAwardItems();			//加载充值奖励
    }
    
    void Start()
    {
        mStarted = true;
        OpenDefaultTab();
    }

    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, ClientRole.BASE_CAN_ADDVALUE, ClientRole.BASE_ONLYONE_PAYED);
        MainPlayer.OnDayChangeEvent -= this.OnDayChangeEvent;
        RechargeView.instance_ = null;
    }

    /// <summary>
    /// The VIP display is recomputed on every enable. The slider is vipValue divided by maxValue,
    /// or 0 when maxValue is 0, e.g. 300 of 1000 gives 0.3. Below the max level the label reads
    /// "300/1000" and the lack text receives 700 and the next level; at the max level the label is
    /// cleared and the slider filled.
    /// </summary>
    void OnEnable()
    {
        VIPLevelLabel.gameObject.SetActive(MainPlayer.Instance.IsVip());
        if(MainPlayer.Instance.IsVip())
        {
            VIPLevelLabel.text = DamageInfo.getNumberString(MainPlayer.Instance.vipLevel, DamageInfo.NumberType.NumberType_Yellow);
        }
        int vipValue = MainPlayer.Instance.vipValue;
        int maxValue = MainPlayer.Instance.GetVipMaxValue();

        SliderProgress.sliderValue = maxValue > 0 ? (float)vipValue / maxValue : 0;

        // The lack-gold label's visibility comes from HasNextVipLevel, separately from the
        // max-level test below.
        bool lackGold = MainPlayer.Instance.HasNextVipLevel(MainPlayer.Instance.vipLevel);
        LackGoldLabel.gameObject.SetActive(lackGold);
        if(MainPlayer.Instance.vipLevel < MainPlayer.Instance.MaxVipLevel)
        {
            lblProgress.text = vipValue + "/" + maxValue;
            LackGoldLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.VIP_LEVELUP_LACK_GOLD), maxValue - vipValue, MainPlayer.Instance.vipLevel + 1);
        }
        else
        {
            lblProgress.text = string.Empty;
            SliderProgress.sliderValue = 1;
        }

        if(mStarted)
        {
            OpenDefaultTab();
        }
    }

    private void OnDayChangeEvent()
    {
        UpdateMonthCard();
    }

    /// <summary>
    /// Handles only the two property types registered in Awake; other types are ignored.
    /// </summary>
    private void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        switch(type)
        {
            case ClientRole.BASE_CAN_ADDVALUE:
                UpdateMonthCard();
                break;
            case ClientRole.BASE_ONLYONE_PAYED:
                UpdateOnlyone();
                break;
        }
    }

    /// <summary>
    /// Sets both startsChecked and isChecked on the chosen checkbox, and the recharge tab also
    /// hides paid one-time rows. An unrecognised defaultTab changes nothing.
    /// </summary>
    private void OpenDefaultTab()
    {
        switch (defaultTab)
        {
            case TAB_RECHARGE:
                rechargeCheckBox.startsChecked = true;
                rechargeCheckBox.isChecked = true;
                UpdateOnlyone();
                break;
            case TAB_REWARD:
                rewardCheckBox.startsChecked = true;
                rewardCheckBox.isChecked = true;
                break;
        }
    }

    /// <summary>
    /// Without pay config it shows a prompt and builds nothing. Each config entry gets a clone of
    /// the template, except one-time offers already paid at that price. Dragging is enabled only
    /// when more than 6 rows were created.
    /// </summary>
    public void InitChargeItems()
    {
        if (MiscPayConfig.config == null)
        {
            GameMessgeUI.ShowPrompt("无杂项充值配置数据", false);
            return;
        }
        
		int index = 0;
        MiscPayConfig.ForEachCharge(delegate(PayAmountConfig payAmountConfig)
		{
            if(payAmountConfig.onlyone && MainPlayer.Instance.RechargeOnlyOnePayed(payAmountConfig.RMB))
            {
                return;
            }
            GameObject itemObject = NGUITools.AddChild(RechargeItemContainer, RechargeItemTemplate);
			RechargeItem item = itemObject.GetComponent<RechargeItem>();
			
			itemObject.name = index.ToString("00");//转换为字符串得到字符 用于排序；
			item.SetRechargeItem(payAmountConfig);
			item.gameObject.SetActive(true);
			rechargeList.Add(item);
			index++;
		});
		
        chargeUIGrid.repositionNow = true;
        UIDraggablePanel dragPanel = RechagePannel.GetComponent<UIDraggablePanel>();
        if (dragPanel)
        {
            dragPanel.enabled = (index > 6) ? true : false;
        }
    }

    /// <summary>
    /// Walks the rows in order and stops at the first one that reports being a month card, so only
    /// that row's label is refreshed.
    /// </summary>
    private void UpdateMonthCard()
    {
        for (int i = rechargeList.Count, len = 0; len < i; len ++ )
        {
            if(rechargeList[len].UpdateMonthCard())
            {
                break;
            }
        }
    }

    /// <summary>
    /// Asks every row to hide itself if it has been paid, then repositions the grid so the gaps
    /// close.
    /// </summary>
    public void UpdateOnlyone()
    {
        for(int i = 0; i < rechargeList.Count; ++i)
        {
            rechargeList[i].UpdateOnlyone();
        }
        chargeUIGrid.repositionNow = true;
    }
	
	/// <summary>
	/// Follows the same pattern as InitChargeItems, adding only the awards not yet received and
	/// naming them by index. Dragging is enabled when more than 3 items were added.
	/// </summary>
	public void InitAwardItems()
	{
        if (MiscPayConfig.config == null || MiscPayConfig.config.award == null)
		{
            GameMessgeUI.ShowPrompt("没有充值奖励的数据配置！", false);
            return;
		}
		
		int index = 0;
        MiscPayConfig.ForEachAward(delegate(PayAwardConfig award)
		{
            if(!MainPlayer.Instance.IsRcvdChargeAward(award.amount))
            {
    			GameObject templateObject = NGUITools.AddChild(RewardItemContainer, RewardItemTemplate);
    			templateObject.name = index.ToString("00");
			
    			ChargeRewardItem item = templateObject.GetComponent<ChargeRewardItem>();
    			item.SetItem(award);
    			item.gameObject.SetActive(true);
    			index++;
			}
		});

        UIGrid rewardGrid = RewardItemContainer.GetComponent<UIGrid>();
        if(rewardGrid)
        {
            rewardGrid.repositionNow = true;
        }

        UIDraggablePanel dragPanel = RewardPannel.GetComponent<UIDraggablePanel>();
        if (dragPanel)
        {
            dragPanel.enabled = (index > 3) ? true : false;
        }
	}
	
	/// <summary>
	/// Repositions the reward grid at once and releases any press on the drag panel. It then
	/// installs OnDragFinished, so scrolling is checked again after the drag ends.
	/// </summary>
	private void OnReceivedAward()
	{
        UIGrid rewardGrid = RewardItemContainer.GetComponent<UIGrid>();
        if (rewardGrid)
        {
            rewardGrid.Reposition();
        }
        if(RewardDragPanel)
        {
            RewardDragPanel.Press(false);
            RewardDragPanel.onDragFinished = OnDragFinished;
        }
	}

    /// <summary>
    /// Keeps the panel draggable only while ChargeRewardItem reports more than 3 items.
    /// </summary>
    private void OnDragFinished()
    {
        if (RewardDragPanel)
        {
            RewardDragPanel.enabled = (ChargeRewardItem.GetItemCount() > 3) ? true : false;
        }
    }
	
	private void OnClose()
	{
		this.gameObject.SetActive(false);
	}
    
    private void OnHandleVIP()
    {
        VipUI.ShowUI();
    }
    

    #region public static function

    // 打开充值页面
    public static void OpenRechargeView()
    {
        // Sets the tab and then requests an order id with amount 0 and a fixed product string,
        // rather than showing the window directly.
        defaultTab = TAB_RECHARGE;
        Debug.Log("devtag++OpenRechargeView++++++");
        GamePL.RequestOrderId(0, "avtc");
    }

    // 打开有奖页面
    public static void OpenRechargeAward()
    {
        // Sets the tab before the window is shown, so Start or OnEnable checks the reward tab.
        defaultTab = TAB_REWARD;
        WindowControl.ShowWindowWithCheckCoExist(WindowID.WindowID_RechargeView, true, true, true);
    }

    #endregion

}
