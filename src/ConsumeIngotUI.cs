/*
 * Window for the accumulated-payment reward activity, listing one ConsumeIngotItem row per config
 * entry not yet awarded, plus the player's accumulated pay and the activity's time text. Start
 * builds the rows once by cloning the template. Later OnEnable calls and the ActivityData award
 * event refill those same rows through UpdateItems. Rows are stacked 135 units apart in config
 * order, with awarded entries skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsumeIngotUI : MonoBehaviour
{
    public GameObject RewardPannel;
    public GameObject RewardItemContainer;
    public ConsumeIngotItem RewardItemTemplate;

    public UILabel AmountLabel;
    public UISprite AmountBg;
    public UISprite AmountPrompt;
    public UILabel TimeLabel;

    /// <summary>
    /// Set at the end of Start, so OnEnable only refreshes rows that InitItems has created; the
    /// first enable runs before Start.
    /// </summary>
    private bool mStarted;
    private List<ConsumeIngotItem> itemList = new List<ConsumeIngotItem>();

    void Awake()
    {
        ActivityData.OnEventConsumeIngotAward += OnEventConsumeIngotAward;
    }

    void Start()
    {
        InitItems();
        mStarted = true;
    }

    void OnDestroy()
    {
        ActivityData.OnEventConsumeIngotAward -= OnEventConsumeIngotAward;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        if (mStarted)
        {
            UpdateItems();
        }

        // The prompt sprite is moved to the label's right edge, and the background is widened by
        // the label's scaled width. A label 100 wide at scale 1 puts the prompt 100 units right of
        // the label and sets the background x scale to 450.
        AmountLabel.text = DamageInfo.getNumberString(MainPlayer.Instance.TLAccumulatePay, DamageInfo.NumberType.NumberType_Yellow);
        Vector3 tSize = NGUIMath.CalculateRelativeWidgetBounds(AmountLabel.transform).size;
        Vector3 pos = AmountPrompt.transform.localPosition;
        pos.x = AmountLabel.transform.localPosition.x + tSize.x * AmountLabel.transform.localScale.x;
        AmountPrompt.transform.localPosition = pos;
        Vector3 scale = AmountBg.transform.localScale;
        scale.x = 350 + tSize.x * AmountLabel.transform.localScale.x;
        AmountBg.transform.localScale = scale;


        ActivityReference activityFef = Global.activity_mgr.GetReference((int)EnumActivityId.ACTIVITY_ID_TLPAYAMOUNT);
        // Without an activity reference the time label keeps its old text; the amount layout above
        // has already been applied.
        if (null == activityFef)
        {
            return;
        }
        TimeLabel.text = activityFef.TimeString;
    }

    void InitItems()
    {
        // When the config check fails no rows are built, and itemList stays empty.
        if (!ActivityData.CheckConsumeIngotConfig())
        {
            return;
        }

        TLPayAmountConfig[] configs = Global.config.tl_pay_amount.config;
        int index = 0;
        for (int i = 0; i < configs.Length; i++)
        {
            // Award ids are 1-based while config indexes are 0-based, so entry i checks i + 1.
            if (ActivityData.Instance.IsConsumeIngotAward(i + 1))
            {
                continue;
            }
            //添加条目
            GameObject item = NGUITools.AddChild(RewardItemContainer, RewardItemTemplate.gameObject);
            Vector3 localPos = Vector3.zero;
            // Only rows actually created advance index, so the third unawarded entry sits at y =
            // -270 whatever its config index.
            localPos.y = index * -135;
            item.transform.localPosition = localPos;

            ConsumeIngotItem itemAward = item.GetComponent<ConsumeIngotItem>();
            if (itemAward != null)
            {
                itemAward.SetItem(i, configs[i]);
                itemAward.gameObject.SetActive(true);
                index++;
                //记录条目
                itemList.Add(itemAward);
                item.SetActive(true);
            }

        }
    }

    public void UpdateItems()
    {
        // Resets the scroll parent's position and its clip offset, so the list shows from the top
        // after the rows change.
        Vector3 pos = RewardItemContainer.transform.parent.localPosition;
        pos.y = -70;
        RewardItemContainer.transform.parent.localPosition = pos;

        UIPanel panel = RewardItemContainer.transform.parent.GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cliprange = panel.clipRange;
            cliprange.y = 0;
            panel.clipRange = cliprange;
        }
        TLPayAmountConfig[] configs = Global.config.tl_pay_amount.config;
        int index = 0;
        for (int i = 0; i < configs.Length; i++)
        {
            bool isAward = ActivityData.Instance.IsConsumeIngotAward(i + 1);

            if (isAward)
            {
                continue;
            }

            // Rows are reused in order: index counts unawarded entries and picks the matching row.
            ConsumeIngotItem item = itemList[index];
            Vector3 localPos = Vector3.zero;
            localPos.y = index * -135;
            item.transform.localPosition = localPos;
            item.SetItem(i, configs[i]);
            item.gameObject.SetActive(true);
            index++;
        }

        // Rows beyond the current unawarded count are hidden rather than destroyed, so they can be
        // reused on the next refresh.
        for (int i = index; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }

        UIDraggablePanel dragPanel = RewardPannel.GetComponent<UIDraggablePanel>();
        if (dragPanel)
            dragPanel.enabled = index > 3 ? true : false;
    }

    public static void OpenUI()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)EWindow.WINDOW_TLPAYAMOUNT);
    }

    void OnEventConsumeIngotAward()
    {
        UpdateItems();
    }

    void OnPayClick()
    {
        RechargeView.OpenRechargeView();
    }
}
