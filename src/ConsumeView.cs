/*
 * Shows the single-purchase consume reward window. Each enable rebuilds the list of unclaimed
 * reward rows from the cost_amount config, then shows the player's accumulated consumption and the
 * activity time. Rows are ConsumeRewardItem clones stacked downward. The whole list is rebuilt
 * whenever MainPlayer reports an award flag change, so claimed rewards drop out. The event
 * subscription lasts from Awake to OnDestroy, so it also covers periods when the view is hidden.
 */
using UnityEngine;

/// <summary>
/// 单笔充值奖励显示控制
/// </summary>
public class ConsumeView : MonoBehaviour 
{
	public GameObject RewardPannel;
	//奖励控制
	public GameObject RewardItemContainer;
	public GameObject RewardItemTemplate;

    public UILabel AmountLabel;
    public UISprite AmountBg;
    public UISprite AmountPrompt;
    public UILabel TimeLabel;

    private void Awake()
    {
        // Paired with the removal in OnDestroy rather than OnDisable.
        MainPlayer.OnConsumeAwardFlagChangedEvent += OnEventAwardFlag;
    }

    private void OnEnable()
    {
        InitAwardItems();

        AmountLabel.text = DamageInfo.getNumberString(MainPlayer.Instance.AccumulateConsume, DamageInfo.NumberType.NumberType_Yellow);
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(AmountLabel.transform).size;
        Vector3 pos = AmountPrompt.transform.localPosition;
        // Places the prompt just past the label's scaled width and widens the background by the
        // same amount. Example: a bounds width of 20 at scale 10 gives 200, so the prompt sits 200
        // units right of the label and the background width becomes 550.
        pos.x = AmountLabel.transform.localPosition.x + size.x*AmountLabel.transform.localScale.x;
        AmountPrompt.transform.localPosition = pos;
        //大小设置
        Vector3 scale = AmountBg.transform.localScale;
        scale.x = 350 + size.x*AmountLabel.transform.localScale.x;
        AmountBg.transform.localScale = scale;

        ActivityReference activityRef = Global.activity_mgr.GetReference(40);
        // Without activity reference 40 the time label keeps whatever text it had.
        if (null == activityRef) return;

        TimeLabel.text = activityRef.TimeString;
    }

    /// <summary>
    /// 初始化充值奖励信息
    /// </summary>
    public void InitAwardItems()
    {
        //先全清除
        while (RewardItemContainer.transform.GetChildCount() > 0)
        {
            // Always removes the first child until the container reports none, so no old row
            // survives a rebuild.
            NGUITools.Destroy(RewardItemContainer.transform.GetChild(0).gameObject);
        }
        
        //整体移动，以使显示上尽量靠上
        Vector3 pos = RewardItemContainer.transform.parent.localPosition;
        // Moves the list back to its top position and zeroes the clip offset, undoing any earlier
        // scrolling.
        pos.y = -70;
        RewardItemContainer.transform.parent.localPosition = pos;
        UIPanel itemPanel = RewardItemContainer.transform.parent.GetComponent<UIPanel>();
        if (itemPanel != null)
        {
            Vector4 range = itemPanel.clipRange;
            range.y = 0;
            itemPanel.clipRange = range;
        }
        
        //读取配置信息
        TLCostAmountArrayConfig costAmount = Global.config.cost_amount;
        if (costAmount == null)
        {
            GameMessgeUI.ShowPrompt("没有消费奖励的数据配置！", false, 0, 40, 1.5f);
            return;
        }

        int showNum = 0;
        // The loop index stays the config index, so a row keeps its server-side number even when
        // earlier claimed entries are skipped.
        for (int i = 0; i < costAmount.config.Length; i++)
        {
            //不显示已领取的奖励
            if (MainPlayer.Instance.GetConsumeAwardStatus(i, costAmount.config[i].value) == ChargeAwardStatus.RECEIVED)
                continue;

            GameObject itemGo = NGUITools.AddChild(RewardItemContainer, RewardItemTemplate);
            //初始显示位置
            Vector3 localPos = Vector3.zero;
            // Rows are 135 units apart: the first shown at 0, the second at -135, the third at
            // -270; showNum counts only rows actually shown.
            localPos.y = showNum * -135;
            itemGo.transform.localPosition = localPos;
            ConsumeRewardItem rewardItem = itemGo.GetComponent<ConsumeRewardItem>();
            if (rewardItem != null)
            {
                rewardItem.SetItem(i, costAmount.config[i]);
                rewardItem.gameObject.SetActive(true);
                showNum++;
            }
        }

        //奖励显示超过3行表示可以滚动，此时要允许滑动
        UIDraggablePanel draggablePanel = RewardPannel.GetComponent<UIDraggablePanel>();
        if ( (bool)draggablePanel)
        {
            // Four or more rows enable dragging; three or fewer disable it.
            draggablePanel.enabled = showNum > 3 ? true : false;
        }
    }

    private void OnDestroy()
    {
        MainPlayer.OnConsumeAwardFlagChangedEvent -= OnEventAwardFlag;
    }

    /// <summary>
    /// Destroys the rows before hiding, so the next OnEnable starts from an empty container.
    /// </summary>
    private void OnClose()
    {
        //先全清除
        while (RewardItemContainer.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(RewardItemContainer.transform.GetChild(0).gameObject);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only asks for the window; the rows are built in OnEnable once the view becomes active.
    /// </summary>
    public static void OpenConsumeView()
    {
		WindowControl.ShowWindowWithCheckCoExist(104,true,true,true);
    }

    #region  EventCallBack
    /// <summary>
    /// 充值奖励状态刷新事件
    /// </summary>
    private void OnEventAwardFlag()
    {
		//已领取的项不再显示
		InitAwardItems();
    }

 	//这个特殊的活跃度界面，去确认点击充值跳转充值界面
    private void OnHandleRecharge()
    {
        //打开充值界面
        RechargeView.OpenRechargeView();
    }
    #endregion
}
