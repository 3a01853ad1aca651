/*
 * Minigame window with two panels that share the left and right buttons. OnEnable shows the start
 * panel with the remaining free and paid entries and a start button. The manager's OnFinishGame
 * event switches to the result panel with score, reward and exchange buttons. While enabled it
 * follows the manager's score, buff and finish events, showing the total, floating score text,
 * buff icons with countdowns and a timed chat bubble, and Update refreshes the round countdown and
 * buff timers each frame.
 */
using UnityEngine;

public class BorrowArrowsUI : MonoBehaviour {
    public GameObject WindowObject;
    public GameObject StartContextObject;   // 开始节目UI内容
    public UILabel  FreeCountLabel;         // 免费次数标签
    public GameObject PayCount;             // 需要付费次数容器
    public UILabel PayCountLabel;           // 付费次数标签

    public GameObject FractionContextObject;// 结算积分UI内容
    public UILabel IntergralLabel;          // 本次积分
    public UILabel MoneyLabel;              // 兑换多少代币
    public UILabel LeftButtonLabel;         // 左按钮文字
    public GameObject LeftMoneyIcon;        // 左按钮需要的代币图片
    public UILabel LeftMoneyLabel;          // 左按钮需要的代币数量
    public UILabel RightButtonLabel;        // 右按钮文字
    public GameObject RightMoneyIcon;       // 右按钮需要的代币图片
    public UILabel RightMoneyLabel;         // 右按钮需要的代币数量

    public UILabel LeftTimeLabel;           // 游戏剩余时间(左上角)
    public UILabel ScoreLabel;              // 当前总分
    // 特效字  RolePartner playGiftAnima   UIRolePartner
    public Transform ScoreContainer;     // 统一管理特效
    public GameObject ScoreTemplate;        // 给前面的资源用
    // buff
    public GameObject BuffIntegralObject;   // 双倍积分按钮状态
    public GameObject BuffCountObject;      // 双倍连发按钮状态
    public UILabel BuffIntegralTimeLabel;   // 双倍积分按钮时间
    public UILabel BuffCountTimeLabel;      // 双倍连发按钮时间
    /// <summary>
    /// UI-side end times for the buff icons, set from the duration at each start event and counted
    /// down in UpdateBuffIcon.
    /// </summary>
    int BuffIntegralEndTime = 0;
    int BuffCountEndTime = 0;
    // 聊天泡泡
    public GameObject ChatBubble;           // 聊天显示UI
    public GameObject ChatBubbleBackGround; // 聊天显示背景
    public UILabel ChatBubbleContext;       // 聊天看板
    bool isChatBubbleDisplayed = false;     // 是否播放状态	
    /// <summary>
    /// GameTimer.mtime when the bubble was shown; Update hides the bubble once more than 5000 has
    /// passed.
    /// </summary>
    int ChatBubbleDisplayedTime = 0;        // 播放时间

#region 事件函数
    void OnEnable() {
        // Handlers are added here and removed in OnDisable, so a disabled or destroyed window does
        // not stay subscribed to the static manager.
        BorrowArrowManager.Instance.OnIntegralChanged   += OnScoreChange;
        BorrowArrowManager.Instance.OnStartDoubleIntegralBuff     += OnStartIntegralBuff;
        BorrowArrowManager.Instance.OnStopDoubleIntegralBuff      += OnStopIntegralBuff;
        BorrowArrowManager.Instance.OnStartDoubleCountBuff    += OnStartCountBuff;
        BorrowArrowManager.Instance.OnStopDoubleCountBuff     += OnStopCountBuff;
        BorrowArrowManager.Instance.OnFinishGame        += OpenFractionWindow;
        BorrowArrowManager.Instance.OnGetScore        += OnGetScore;

        // 设置打开状态为开始节目UI界面
        StartContextObject.SetActive(true);
        FractionContextObject.SetActive(false);
        WindowObject.SetActive(true);

        // 设置次数
        ActivityReference refer = Global.activity_mgr.GetReference((int)ActivityData.TYPE.BorrowArrow);
        int freeCount = refer.FreeEnterCount;
        int payCount = refer.PayEnterCount;
        // Entries beyond the free allowance come out of the paid ones. With 3 free, 2 paid and 4
        // used, leftFreeCount is -1, so leftPayCount becomes 1 and leftFreeCount 0.
        int leftFreeCount = freeCount - MainPlayer.Instance.GetActEnterCount((int)ActivityData.TYPE.BorrowArrow);
        int leftPayCount = payCount;
        if (leftFreeCount < 0) {
            leftPayCount += leftFreeCount;
            leftFreeCount = 0;
        }
        
        FreeCountLabel.text = string.Format(ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_FREECOUNT), leftFreeCount, freeCount);
        PayCount.SetActive(false);
        // The paid entry count shows only once the free entries are used up.
        if (leftFreeCount == 0) {
            PayCount.SetActive(true);
            PayCountLabel.text = string.Format(ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_PAYCOUNT), leftPayCount, payCount);
        }

        LeftMoneyIcon.SetActive(false);
        LeftMoneyLabel.gameObject.SetActive(false);
        LeftButtonLabel.gameObject.transform.localPosition = Vector3.zero;
        LeftButtonLabel.text = ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_BACK);

        // With no free entries left, the right button shows the entry cost, green if affordable
        // and red if not; OnHandleRightButton reads that colour back to block starting without
        // enough funds.
        if (leftFreeCount == 0) {
            RightMoneyIcon.SetActive(true);
            RightMoneyLabel.gameObject.SetActive(true);
            RightMoneyLabel.text = MiscBorrowArrow.config.Amount.ToString();
            if (MainPlayer.Instance.AmountIsEnough(MiscBorrowArrow.config.Amount)) {
                RightMoneyLabel.color = Color.green;
            } else {
                RightMoneyLabel.color = Color.red;
            }
            RightButtonLabel.gameObject.transform.localPosition = new Vector3(25, 0, 0);
            RightButtonLabel.text = ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_PAY_START);
        } else {
            RightMoneyIcon.SetActive(false);
            RightMoneyLabel.gameObject.SetActive(false);
            RightButtonLabel.gameObject.transform.localPosition = Vector3.zero;
            RightButtonLabel.text = ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_FREE_START);
        }

        // Reset for a new round; the countdown starts at the full config.Time.
        ScoreLabel.text = "0";
        LeftTimeLabel.text = GameTimer.GetTimeString(MiscBorrowArrow.config.Time);
        ChatBubble.SetActive(false);
    }

    void OnDisable() {
        BorrowArrowManager.Instance.OnIntegralChanged   -= OnScoreChange;
        BorrowArrowManager.Instance.OnStartDoubleIntegralBuff     -= OnStartIntegralBuff;
        BorrowArrowManager.Instance.OnStopDoubleIntegralBuff      -= OnStopIntegralBuff;
        BorrowArrowManager.Instance.OnStartDoubleCountBuff    -= OnStartCountBuff;
        BorrowArrowManager.Instance.OnStopDoubleCountBuff     -= OnStopCountBuff;
        BorrowArrowManager.Instance.OnFinishGame        -= OpenFractionWindow;
        BorrowArrowManager.Instance.OnGetScore        -= OnGetScore;
    }

    /// <summary>
    /// Fills the result panel with the final score and the reward that MiscBorrowArrow.GetAward
    /// returns for the player's level and that score. The left button shows the cost of the doubled
    /// exchange, coloured by affordability.
    /// </summary>
    public void OpenFractionWindow() {
        StartContextObject.SetActive(false);
        FractionContextObject.SetActive(true);
        WindowObject.SetActive(true);

        IntergralLabel.text = BorrowArrowManager.Instance.Integration.ToString();
        int amount = 0;
        MiscBorrowArrow.GetAward(MainPlayer.Instance.Level, BorrowArrowManager.Instance.Integration, out amount);
        MoneyLabel.text = amount.ToString();

        LeftMoneyIcon.SetActive(true);
        LeftMoneyLabel.text = MiscBorrowArrow.config.DoubleMoney.ToString();
        LeftMoneyLabel.gameObject.SetActive(true);
        if (MainPlayer.Instance.AmountIsEnough(MiscBorrowArrow.config.DoubleMoney)) {
            LeftMoneyLabel.color = Color.green;
        } else {
            LeftMoneyLabel.color = Color.red;
        }
        LeftButtonLabel.gameObject.transform.localPosition = new Vector3(25, 0, 0);
        LeftButtonLabel.text = ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_PAY_EXCHANGE);

        RightMoneyIcon.SetActive(false);
        RightMoneyLabel.gameObject.SetActive(false);
        RightButtonLabel.gameObject.transform.localPosition = Vector3.zero;
        RightButtonLabel.text = ErrorCodes.GetText (ErrorCodes.BORROW_ARROW_FREE_EXCHANGE);

        LeftTimeLabel.text = "00:00";
    }
#endregion

#region 按钮触发函数
    /// <summary>
    /// On the start panel this button leaves the activity. On the result panel it requests the
    /// doubled exchange if the player can afford it and otherwise offers a recharge.
    /// </summary>
    void OnHandleLeftButton() {
        // 退出活动
        if (StartContextObject.activeInHierarchy) {
            MainPlayer.Instance.ExitDungeon();      // 退出活动
            WindowObject.SetActive(false);
            return;
        }

        // 检查金币是否足够
        if (MainPlayer.Instance.AmountIsEnough(MiscBorrowArrow.config.DoubleMoney)) {
            // With edition_type 2 the spend must first be confirmed in a dialog, and the window
            // closes only when the first button is chosen.
            if (Global.edition_type == 2) {
                // 消耗元宝提示
                MainPlayer.Instance.CostAmountReconfirm(ErrorCodes.AMOUNT_COST_DOUBLE_AWARD, MiscBorrowArrow.config.DoubleMoney, (om) => {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First) { // YES
                        MainPlayer.Instance.ExchangeArrow(BorrowArrowManager.Instance.Integration, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.amount);
                        WindowObject.SetActive(false);
                    }
                });
            } else {
                // 请求双倍兑换金额
                MainPlayer.Instance.ExchangeArrow(BorrowArrowManager.Instance.Integration, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.amount);
                WindowObject.SetActive(false);
            }
        } else {
            GameMessgeUI.ShowAskRecharge();
        }
    }

    /// <summary>
    /// On the start panel it starts the round unless the entry price is shown in red; on the result
    /// panel it requests the normal exchange. Both paths close the window.
    /// </summary>
    void OnHandleRightButton() {
        if (StartContextObject.activeInHierarchy) {
            if (RightMoneyIcon.activeInHierarchy) {
                if (RightMoneyLabel.color.Equals(Color.red)) {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT, false);
                    return;
                }
            }
            
            MainPlayer.Instance.StartBorrowArrow();
            WindowObject.SetActive(false);
        } else {
            MainPlayer.Instance.ExchangeArrow(BorrowArrowManager.Instance.Integration, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.normal);
            WindowObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Asks for confirmation; OnHandleExitDungeonWindow leaves only when the first button was
    /// clicked.
    /// </summary>
    void OnHandleExit() {
        CommonMsgBoxUI.CreateCommonMsgBox(this.OnHandleExitDungeonWindow, ErrorCodes.GetText(ErrorCodes.DUNGEON_EXIT_DUNGEON_TEXT), ErrorCodes.GetText(ErrorCodes.DUNGEON_IS_EXIT_DUNGEON), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0);
        return;
    }

    void OnHandleExitDungeonWindow(CommonMsgBoxUI.CommonMsg om) {
        if (om.ct_ != CommonMsgBoxUI.ClickType.First) {
            return;
        }
        MainPlayer.Instance.ExitDungeon();
    }
#endregion
    
#region UI显示函数
    void Update () {
        if (BorrowArrowManager.Instance.StartTime != 0) {
            // Remaining time is config.Time minus elapsed mtime divided by 1000 with integer
            // division: with Time 60 and 12500 elapsed, 60 - 12 gives 48.
            int time = MiscBorrowArrow.config.Time - (GameTimer.mtime - BorrowArrowManager.Instance.StartTime) / 1000;
            LeftTimeLabel.text = GameTimer.GetTimeString(time);
#region buff更新
            UpdateBuffIcon();
#endregion
        }

        if (isChatBubbleDisplayed && GameTimer.mtime - ChatBubbleDisplayedTime > 5000) {
            isChatBubbleDisplayed = false;
            ChatBubble.SetActive(false);
        }
	}

    // 当前积分改变
    void OnScoreChange(int score) {
        ScoreLabel.text = score.ToString();
    }

    // buff相关
    void OnStartIntegralBuff(int time) {
        OnHandleChatBubble(ErrorCodes.GetText(ErrorCodes.BORROW_ARROW_DOEBLE_INTEGRAL_PROMPT));
        BuffIntegralObject.SetActive(true);
        // Stores the end time for UpdateBuffIcon. The label value truncates, so a duration of 5500
        // passes 5 to GetTimeString.
        BuffIntegralEndTime = GameTimer.mtime + time;
        BuffIntegralTimeLabel.text = GameTimer.GetTimeString(time / 1000);
    }

    void OnStopIntegralBuff() {
        if (BuffIntegralObject != null) {
            BuffIntegralObject.SetActive(false);
        }
    }

    void OnStartCountBuff(int time) {
        OnHandleChatBubble(ErrorCodes.GetText(ErrorCodes.BORROW_ARROW_DOEBLE_COUNT_PROMPT));
        BuffCountObject.SetActive(true);
        BuffCountEndTime = GameTimer.mtime + time;
        BuffCountTimeLabel.text = GameTimer.GetTimeString(time / 1000);
    }

    void OnStopCountBuff() {
        if (BuffCountObject != null) {
            BuffCountObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides each icon once its own end time passes, independently of the manager's stop events,
    /// and otherwise refreshes its countdown.
    /// </summary>
    void UpdateBuffIcon() {
        if (BuffIntegralObject.activeInHierarchy) {
            int time = BuffIntegralEndTime - GameTimer.mtime;
            if (time <= 0){
                BuffIntegralObject.SetActive(false);
            } else {
                BuffIntegralTimeLabel.text = GameTimer.GetTimeString(time / 1000);
            }
        }
        if (BuffCountObject.activeInHierarchy) {
            int time = BuffCountEndTime - GameTimer.mtime;
            if (time <= 0){
                BuffCountObject.SetActive(false);
            } else {
                BuffCountTimeLabel.text = GameTimer.GetTimeString(time / 1000);
            }
        }
    }

    // 获得积分飘字
    void OnGetScore(int integ, Vector3 pos) {
        // Spawns floating score text from ScoreTemplate: gains show green and losses red. The text
        // is placed at the arrow's position under ScoreContainer and tweened 30 upward while
        // fading to 0.5 alpha over 1, and FinishMove destroys it when the alpha tween ends.
        GameObject obj = GameObject.Instantiate(ScoreTemplate) as GameObject;
        UILabel label = obj.GetComponent<UILabel>();
        if (label == null) {
            return;
        }
        if (integ >= 0) {
            label.text = DamageInfo.getSignedNumberString(integ, DamageInfo.NumberType.NumberType_Green);
        } else {
            label.text = DamageInfo.getSignedNumberString(integ, DamageInfo.NumberType.NumberType_Red);
        }
        obj.transform.parent = ScoreContainer;
        obj.transform.localPosition = pos;
        TweenPosition.Begin(obj, 1, obj.transform.localPosition + new Vector3(0, 30, 0));
        TweenAlpha alpha = TweenAlpha.Begin(obj, 1, 0.5f);
        alpha.onFinished = FinishMove;
        return;
    }
    void FinishMove(UITweener tw) {
        tw.gameObject.SetActive (false);
        GameObject.DestroyObject (tw.gameObject);
    }

    // 聊天泡泡
    public void OnHandleChatBubble(string context) {
        if (context == null) {
           return ;
        }
        ChatBubbleContext.text = context;
        // The background is sized from the text length times the label's x scale. Width comes from
        // the label's lineWidth plus 40 padding, and height from the line count times the label's
        // y scale plus 10.
        float len = (context.Length) * (ChatBubbleContext.gameObject.transform.localScale.x);
        float plus = (len % ChatBubbleContext.lineWidth) + 40;
        if (len / ChatBubbleContext.lineWidth > 0) {
            plus = ChatBubbleContext.lineWidth + 40;
        }
        float line = len / ChatBubbleContext.lineWidth + (((len % ChatBubbleContext.lineWidth) > 0) ? 1 : 0);
        
        ChatBubbleBackGround.transform.localScale = new Vector3(plus, line * ((ChatBubbleContext.gameObject.transform.localScale.y + 10)), 1);

        isChatBubbleDisplayed = true;	
        ChatBubbleDisplayedTime = GameTimer.mtime;
        ChatBubble.SetActive (true);
    }
#endregion
}
