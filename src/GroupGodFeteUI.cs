/*
 * Shows the group fete (祭天) state, with its level, experience, buff, costs and recent history, and
 * sends the blessing and three fete action requests. OnEnable asks MainPlayer for fete data. The
 * reply comes through ActivityData.OnReceivedGroupFeteData, which Awake subscribes to and
 * OnDestroy removes. OnReceivedFeteData caches the current level's ikon config and costs in
 * fields. The action handlers read those cached fields, so they return silently until a reply has
 * set ikonConfig. The remaining-count label is refreshed on enable and after each action request.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroupGodFeteUI : MonoBehaviour, IUIEntry
{
    public UILabel lblLevel; // 祭天等级
    public UILabel lblExp;  // 祭天经验
    public UILabel lblBuff;  // buff

    public UILabel lblReceiveCost;  // 每次接受神佑的消耗
    public UILabel lblFeteCost1;  // 每次采集的消耗
    public UILabel lblFeteCost2;  // 每次供奉的消耗
    public UILabel lblFeteCost3;  // 每次盛放的消耗

    public UILabel lblWarmTips;  // 温馨提示

    public UIGrid gridHistory;  // 祭天历史位置
    public UILabel[] lblHistorys;  // 祭天历史

    public UILabel lblFeteCount;  // 剩余祭天次数

    private GroupFeteConfig feteConfig;
    private GroupIkonConfig ikonConfig;
    private int receiveContrCost; // 接受神佑的帮贡消耗
    private int receiveAmountCost; // 接受神佑的元宝消耗
    private int fete1Cost; // 采集的帮贡消耗
    private int fete2Cost; // 供奉的元宝消耗
    private int fete3Cost; // 盛放的元宝消耗

    public int GetDefineID()
    {
        return 0;
    }

    /// <summary>
    /// Registers OpenUI as the opener for the GROUP_GOD_FETE activity type, so the activity system
    /// can show this window.
    /// </summary>
    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(ActivityType.GROUP_GOD_FETE, new ActivityUIOpener.Opener(OpenUI));
    }

    public static GameObject OpenUI()
    {
        return WindowControl.ShowWindowWithCheckCoExist(WindowType.GROUPGODFETE, true, true, true);
    }

    /// <summary>
    /// Closing returns the player to the group activity view, but only while they still belong to a
    /// group.
    /// </summary>
    public void OnClose()
    {
        this.gameObject.SetActive(false);
        if (MainPlayer.Instance.IsInGroup())
        {
            GroupView.OpenActivityView();
        }
    }

    public void OnReceivedFeteData(GroupFeteData ikonData, List<GroupFeteHistory> historys)
    {
        // Without fete config only the prompt is shown, and every label keeps its previous text.
        if (Global.config.group_fete == null || Global.config.group_fete.Ikon == null)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_CONFIG, false, 0, 40, 1.5f);
            return;
        }

        // A level above the configured count is clamped to the last entry; the level is then used
        // as a one-based index, so it must be at least 1.
        if (ikonData.ikonLevel > Global.config.group_fete.Ikon.Length) ikonData.ikonLevel = Global.config.group_fete.Ikon.Length;

        int level = ikonData.ikonLevel;
        int exp = ikonData.ikonExp;

        this.receiveContrCost = 0;
        this.receiveAmountCost = 0;
        this.fete1Cost = 0;
        this.fete2Cost = 0;
        this.fete3Cost = 0;

        feteConfig = Global.config.group_fete;
        this.ikonConfig = feteConfig.Ikon[ikonData.ikonLevel - 1];

        ikonConfig = feteConfig.Ikon[ikonData.ikonLevel - 1];

        BuffReference buffRef = Global.buff_r_mgr.GetReference(this.ikonConfig.BuffID);
        this.lblLevel.text = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_OTHER_LEVEL), level);
        this.lblExp.text = string.Format("{0}/{1}", exp, this.ikonConfig.NextLvExp);
        if (buffRef != null)
        {
            // The buff text uses the level's HoldEF entry, with p1 divided by 100 and time divided
            // by 60 in integer division; for example, p1 250 and time 3600 show 2.5 and 60.
            this.lblBuff.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_BUFFER), buffRef.Comment, buffRef.HoldEF[level - 1].p1 / 100f, buffRef.HoldEF[level - 1].time / 60);
        }

        // Only the first WishCost entry is used. While WishedCount is zero or less, the
        // contribution cost is shown; after that, the amount cost is shown, matching the check in
        // OnReceiveFeteBless.
        this.receiveContrCost = this.ikonConfig.WishCost[0].Contribution;
        this.receiveAmountCost = this.ikonConfig.WishCost[0].Amount;
        if (MainPlayer.Instance.WishedCount <= 0)
        {
            this.lblReceiveCost.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_CONTR_COST), this.receiveContrCost);
        }
        else
        {
            this.lblReceiveCost.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_AMOUNT_COST), this.receiveAmountCost);
        }

        // Action 0 is paid in contribution and actions 1 and 2 in amount, each from its first Cost
        // entry; the three begin handlers check these same fields.
        this.fete1Cost = this.ikonConfig.Action[0].Cost[0].Contribution;
        this.fete2Cost = this.ikonConfig.Action[1].Cost[0].Amount;
        this.fete3Cost = this.ikonConfig.Action[2].Cost[0].Amount;

        this.lblFeteCost1.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_CONTR_COST), this.fete1Cost);
        this.lblFeteCost2.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_AMOUNT_COST), this.fete2Cost);
        this.lblFeteCost3.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_AMOUNT_COST), this.fete3Cost);

        // Fills labels from the history list in order. Labels past the list's end are blanked, and
        // entries past the label count are not shown.
        for (int i = 0; i < this.lblHistorys.Length; i++)
        {
            if (i < historys.Count)
            {
                string time;
                if (historys[i].time > 0)
                {
                    time = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_ACT_TIME1), historys[i].time);
                }
                else
                {
                    time = ErrorCodes.GetText(ErrorCodes.GROUP_FETE_ACT_TIME2);
                }

                // actIndex picks both the action name and that action's experience from the
                // current level's config.
                string actName = Global.config.group_fete.Name[historys[i].actIndex];

                int ikonExp = this.ikonConfig.Action[historys[i].actIndex].IkonExp;

                this.lblHistorys[i].text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_ACT_HISTORY), new object[]{time, historys[i].name, actName, ikonExp});
                // Rows are named in reverse index order, so with 5 labels row 0 becomes "5" and
                // row 4 becomes "1", while blank rows get "999"; the grid reposition below uses
                // these names if it sorts by name.
                this.lblHistorys[i].gameObject.name = (lblHistorys.Length - i).ToString();
            }
            else
            {
                this.lblHistorys[i].text = " ";
                this.lblHistorys[i].gameObject.name = "999";
            }
        }

        this.gridHistory.repositionNow = true;

        // An empty or missing tip leaves the label's current text.
        if (!string.IsNullOrEmpty(Global.config.group_fete.Tips))
        {
            this.lblWarmTips.text = Global.config.group_fete.Tips;
        }
    }

    private void OnEnable()
    {
        // The data request is answered later through OnReceivedFeteData, while the count label is
        // updated right away from the current FetedCount.
        MainPlayer.Instance.GroupFeteDataReq();
        UpdateFeteCount();
    }

    private void Awake()
    {
        ActivityData.OnReceivedGroupFeteData += OnReceivedFeteData;
    }

    private void OnDestroy()
    {
        ActivityData.OnReceivedGroupFeteData -= OnReceivedFeteData;
    }

    // 接受神佑
    public void OnReceiveFeteBless()
    {
        if (Global.config.group_fete == null || Global.config.group_fete.Ikon == null || ikonConfig == null)
        {
            return;
        }

        // Follows the same rule as the cost label: missing contribution shows a prompt, and
        // missing amount asks the player to recharge.
        if (MainPlayer.Instance.WishedCount <= 0)
        {
            if (MainPlayer.Instance.MyGroupContribution < this.receiveContrCost)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_CONTR, false, 0, 40, 1.5f);
                return;
            }
        }
        else
        {
            if (MainPlayer.Instance.amount < this.receiveAmountCost)
            {
                GameMessgeUI.ShowAskRecharge();
                return;
            }
        }

        MainPlayer.Instance.GroupFeteGetBlessing();
        // After a blessing request the label switches to the amount cost, since any later wish is
        // paid in amount.
        this.lblReceiveCost.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_FETE_AMOUNT_COST), this.ikonConfig.WishCost[0].Amount);
    }

    // 开始采集
    public void OnBeginFete0()
    {
        if (Global.config.group_fete == null || Global.config.group_fete.Ikon == null || ikonConfig == null)
        {
            return;
        }

        // All three actions compare the same FetedCount against their own FreeCount.
        if (MainPlayer.Instance.FetedCount >= ikonConfig.Action[0].FreeCount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_COUNT, false, 0, 40, 1.5f);
            return;
        }

        if (MainPlayer.Instance.MyGroupContribution < this.fete1Cost)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_CONTR, false, 0, 40, 1.5f);
            return;
        }

        MainPlayer.Instance.GroupFeteBeginFete(0);
        UpdateFeteCount();
    }

    // 开始供奉
    public void OnBeginFete1()
    {
        if (Global.config.group_fete == null || Global.config.group_fete.Ikon == null || ikonConfig == null)
        {
            return;
        }

        if (MainPlayer.Instance.FetedCount >= ikonConfig.Action[1].FreeCount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_COUNT, false, 0, 40, 1.5f);
            return;
        }

        if (MainPlayer.Instance.amount < this.fete2Cost)
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }

        MainPlayer.Instance.GroupFeteBeginFete(1);
        UpdateFeteCount();
    }

    // 开始盛放
    public void OnBeginFete2()
    {
        if (Global.config.group_fete == null || Global.config.group_fete.Ikon == null || ikonConfig == null)
        {
            return;
        }

        if (MainPlayer.Instance.FetedCount >= ikonConfig.Action[2].FreeCount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_FETE_NO_COUNT, false, 0, 40, 1.5f);
            return;
        }

        if (MainPlayer.Instance.amount < this.fete3Cost)
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }

        MainPlayer.Instance.GroupFeteBeginFete(2);
        UpdateFeteCount();
    }
    // 更新祭天次数
    public void UpdateFeteCount()
    {
        // The total always comes from level 1's first action, whatever the current level; for
        // example, FreeCount 5 with 2 used shows "3/5". This reads config directly, so group_fete
        // must already be loaded.
        int sum = Global.config.group_fete.Ikon[0].Action[0].FreeCount;
        int left = sum - MainPlayer.Instance.FetedCount;
        this.lblFeteCount.text = left + "/" + sum;
    }
}
