/*
 * Window that lists unclaimed per-VIP-level rewards and shows the player's VIP progress. Awake
 * stores the static instance and builds the rows once, and OnEnable refreshes the progress texts
 * each time the window is shown. When a row reports a claim through OnReceivedAward, the grid is
 * repositioned. After the next drag, scrolling is switched on or off from the live count of
 * enabled rows.
 */
using UnityEngine;

public class VipTLAwardView : MonoBehaviour
{
    static VipTLAwardView instance_ = null;
	public static VipTLAwardView Instance
	{
		get
		{
			return instance_;
		}
	}

	public GameObject RewardPannel, RewardItemContainer, RewardItemTemplate;
    public UIDraggablePanel dragPanel;
    public UILabel LackGoldLabel;
    public UILabel VIPLevelLabel;
    public UISlider SliderProgress;
    public UILabel lblProgress;
    public UILabel lblActivityTime;
    void Awake()
    {
        instance_ = this;
        InitAwardItems();
    }
	void OnEnable()
	{
		InitVipDesc();
	}

    public void InitVipDesc()
    {
        //調整VIP界面文字顯示
        VIPLevelLabel.gameObject.SetActive(MainPlayer.Instance.IsVip());
        if (MainPlayer.Instance.IsVip())
        {
            VIPLevelLabel.text = DamageInfo.getNumberString(MainPlayer.Instance.vipLevel, DamageInfo.NumberType.NumberType_Yellow);
        }
        
        int vipValue = MainPlayer.Instance.vipValue;
        int vipMaxValue = MainPlayer.Instance.GetVipMaxValue();
        // Example: vipValue 300 and vipMaxValue 1000 give 0.3, a shortfall of 700 and the text
        // 300/1000; a zero maximum gives 0 instead of dividing.
        SliderProgress.sliderValue = vipMaxValue > 0 ? (float)vipValue/vipMaxValue : 0;

        bool IsNextVip = MainPlayer.Instance.HasNextVipLevel(MainPlayer.Instance.vipLevel);
        LackGoldLabel.gameObject.SetActive(IsNextVip);
        lblProgress.gameObject.SetActive(IsNextVip);
        // At the top level the progress text is cleared and the slider is forced full.
        if (MainPlayer.Instance.vipLevel < MainPlayer.Instance.MaxVipLevel)
        {
            LackGoldLabel.text = string.Format( ErrorCodes.GetText(ErrorCodes.VIP_LEVELUP_LACK_GOLD), vipMaxValue - vipValue, MainPlayer.Instance.vipLevel + 1);
            lblProgress.text = vipValue + "/" + vipMaxValue;
        }
        else {
            lblProgress.text = string.Empty;
            SliderProgress.sliderValue = 1;
        }
        ActivityReference ar =  Global.activity_mgr.GetReference((int)ACTIVITY_CMD.ACTIVITY_VIP_REBATE);
        if (null != ar)
        {
            lblActivityTime.text = ar.TimeString;
        }
    }

	
    public void InitAwardItems()
    {
        if (MiscVipTLAwardConfig.config == null || MiscVipTLAwardConfig.config.config == null)
        {
            // Without config no rows are created and the window stays empty.
            GameMessgeUI.ShowPrompt("没有vip返利数据配置！", false, 0, 40, 1.5f);
            return;
        }


        int count = 0;
        MiscVipTLAwardConfig.ForEachAward((TLVipLvUpConfig award) =>
        {
            // Rewards already claimed are skipped, so rows exist only for unclaimed levels.
            if (!MainPlayer.Instance.IsRcvdVipTLAward(award.value))

            {
                GameObject obj = NGUITools.AddChild(RewardItemContainer, RewardItemTemplate);
                // Zero-padded names keep name order equal to creation order for up to 100 rows.
                obj.name = count.ToString("00");
                VipTLAwardItem tlAwardItem = obj.GetComponent<VipTLAwardItem>();
                tlAwardItem.SetItem(award);
                tlAwardItem.gameObject.SetActive(true);

                ++count;
            }
        });

        UIGrid awardContainerGrid = RewardItemContainer.GetComponent<UIGrid>();
        if (awardContainerGrid)
        {
            awardContainerGrid.repositionNow = true;
        }

        UIDraggablePanel pannel = RewardPannel.GetComponent<UIDraggablePanel>();

        if (pannel)
        {
            // Dragging is enabled only when there are more than three rows.
            pannel.enabled = count > 3 ? true : false;
        }
	}


    void OnDestroy()
    {
        instance_ = null;
    }

    void OnClose()
    {
        gameObject.SetActive(false);
    }


    void OnHandleVIP() {
        VipUI.ShowUI();
    }

    void OnReceivedAward() 
    {
        UIGrid awardContainerGrid = RewardItemContainer.GetComponent<UIGrid>();
        if (awardContainerGrid)
        {
            awardContainerGrid.Reposition();
        }

        if (dragPanel)
        {
            dragPanel.Press(false);
            dragPanel.onDragFinished = OnDragFinished;
        }
    }

    void OnDragFinished()
    {
        if (dragPanel)
        {
            // GetItemCount counts every enabled VipTLAwardItem, so rows hidden after a claim no
            // longer count.
            dragPanel.enabled = VipTLAwardItem.GetItemCount() > 3 ? true : false;
        }
    }
    
    //打开的方法
    public static void OpenUI()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WINDOWID_ENUM.NEW_VIPTL, true,true,true);
    }
}
