/*
 * Unity UI components for a game client, each driving its widgets from shared player data held on
 * MainPlayer.Instance. The two modal dialogs and the novice guide each keep one live component in
 * a static instance_, set in Awake and cleared in OnDestroy. Static helpers open a window first
 * and then fill that instance. The money tree panel and the offline experience panel subscribe to
 * player events in Awake and unsubscribe in OnDestroy, and redraw their labels and buttons when
 * those events fire. Small helper components (award buttons, a count badge and per-option offline
 * items) turn numbers into shown or hidden widgets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A caption-and-text dialog. SetDlgInfo writes through the static instance_ without a null check,
/// so the window must already exist, with its Awake run, before SetDlgInfo is called. The usual
/// order is ShowDialog first, then SetDlgInfo.
/// </summary>
public class ModalDlg1UI : MonoBehaviour
{
    public UISprite Caption;
    public UILabel Content;

    /// <summary>
    /// Only the most recently awakened dialog is tracked. A second copy would overwrite this
    /// reference, and destroying either copy sets it back to null.
    /// </summary>
    public static ModalDlg1UI instance_ = null;

    /// <summary>
    /// One-shot callbacks. Each button handler that runs one clears both, so a later showing can't
    /// fire an earlier caller's action.
    /// </summary>
    private System.Action OKCallback_;
    private System.Action CancelCallback;

    public static ModalDlg1UI GetInstance()
    {
        return instance_;
    }

    void Awake()
    {
        instance_ = this;
    }
    void OnDestroy()
    {
        instance_ = null;
    }



    public static void ShowDialog()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WndID.COMMON_MSG_BOX);
    }

    /// <summary>
    /// Returns true only when an instance exists and is active in the hierarchy. After a button
    /// hides the dialog, instance_ stays non-null, because SetActive(false) does not destroy it, so
    /// this returns false.
    /// </summary>
    public static bool CheckDlgShow()
    {
        if(instance_ != null && instance_.gameObject.activeInHierarchy)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置显示内容
    /// </summary>
    public static void SetDlgInfo(string captionAtlas,string captionSprite, float captionRotation,float captionScaleX, float captionScaleY,string content, Color contentColor,
        System.Action okCallBack,System.Action cancelCallback = null)
    {
 
        // Atlas and sprite names are resolved through UIManager. The scale replaces only x and y
        // and keeps the caption's current z.
        instance_.Caption.atlas = UIManager.GetUIAtlas(captionAtlas);
        instance_.Caption.spriteName = UIManager.GetUISprintname(captionSprite);
        instance_.Caption.transform.localScale = new Vector3(captionScaleX,captionScaleY,instance_.Caption.transform.localScale.z);
        instance_.OKCallback_ = okCallBack;
        // A null cancelCallback is allowed, and then the cancel button only hides the dialog.
        instance_.CancelCallback = cancelCallback;
        instance_.Content.text = content;
        instance_.Content.color = contentColor;
        instance_.OKCallback_ = okCallBack;
        instance_.CancelCallback = cancelCallback;
    }


    /// <summary>
    /// Runs the OK action if one was given, then drops both stored callbacks and hides the dialog.
    /// The callbacks are cleared after the call returns, not before it.
    /// </summary>
    void OnOKBtnClick()
    {
        if (OKCallback_ != null)
        {
            OKCallback_();
        }
        OKCallback_ = null;
        CancelCallback = null;
        gameObject.SetActive(false);


    }

    void OnCancelClick()
    {
        if (CancelCallback != null)
            CancelCallback();
        OKCallback_ = null;
        CancelCallback = null;
 
        gameObject.SetActive(false);

    }

    /// <summary>
    /// Hides the dialog without calling or clearing either callback. They stay stored until the
    /// next SetDlgInfo replaces them.
    /// </summary>
    void OnCloseBtnClick()
    {
        gameObject.SetActive(false);
    }
}
/// <summary>
/// 弹出在线提示框
/// </summary>
public class ModalDlg2UI : MonoBehaviour
{
    /// <summary>
    /// These labels are filled from one ClientRelationMem in SetDlgInfo. Callbacks follow the same
    /// one-shot pattern as ModalDlg1UI.
    /// </summary>
    public UILabel TipLabel;
    public UILabel Name;
    public UILabel Level;
    public UILabel Occupation;
    public UILabel OnLine;
    public UILabel FightValue;
    public UILabel Camp;
    private System.Action OKCallback_;
    private System.Action CancelCallback;

    public static ModalDlg2UI instance_ = null;

    public static ModalDlg2UI GetInstance()
    {
        return instance_;
    }

    void Awake()
    {
        instance_ = this;
    }
    void OnDestroy()
    {
        instance_ = null;
    }



    public static void ShowDialog()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WndID.COMMON_MSG_BOX2);
    }

    public static bool CheckDlgShow()
    {
        if(instance_ != null && instance_.gameObject.activeInHierarchy)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置显示内容
    /// </summary>
    public static void SetDlgInfo(string tip,ClientRelationMem mem,
        System.Action okCallBack, System.Action cancelCallback = null)
    {
        // Writes through instance_ and reads mem directly, so both the open window and a non-null
        // mem are required.
        instance_.TipLabel.text = tip;
        instance_.Name.text = mem.YourName;
        instance_.Camp.text = CampType.GetCampName(mem.YourCamp);
        instance_.Occupation.text = OccupationKindDisplay.GetItemOccupationDisplay(mem.YourOccupation);
        // The level number gets a fixed suffix, so YourLevel 35 is shown as "35级". The fight value
        // line likewise puts a fixed prefix before the number.
        instance_.Level.text = mem.YourLevel + "级";
        instance_.FightValue.text = "战斗力" + mem.YourFightValue;
        // The OnLine flag picks one of two fixed strings rather than a lookup text.
        instance_.OnLine.text = mem.OnLine ? "在线" : "离线";
        instance_.OKCallback_ = okCallBack;
        instance_.CancelCallback = cancelCallback;
    }

    /// <summary>
    /// Same order as the first dialog: call the OK action, clear both callbacks, hide the window.
    /// </summary>
    void OnOK()
    {
        if (OKCallback_ != null)
        {
            OKCallback_();
        }
        OKCallback_ = null;
        CancelCallback = null;
        gameObject.SetActive(false);


    }

    void OnCancel()
    {
        if (CancelCallback != null)
            CancelCallback();
        OKCallback_ = null;
        CancelCallback = null;

        gameObject.SetActive(false);

    }

    /// <summary>
    /// Hides without touching the stored callbacks.
    /// </summary>
    void OnClose()
    {
        gameObject.SetActive(false);
    }
}
/// <summary>
/// 摇钱树ui
/// </summary>
public class MoneyTreeUI : MonoBehaviour
{
    /// <summary>
    /// The shake buttons carry both their enabled state and the shown gold price through
    /// TreeAwardButton.
    /// </summary>
    public UILabel timesLabel;
    public UILabel moneyLabel;
    public UILabel moneyLabel10;
    public TreeAwardButton shakeButton;
    public TreeAwardButton shakeButton10;
    public TweenRotation treeTweenRotation;

    public UITexture Bk_;

    /// <summary>
    /// treeEff01 is attached once after Start's load. treeEff02 is destroyed before each shake
    /// request and reloaded when a wave finishes.
    /// </summary>
    GameObject treeEff01=null;
    GameObject treeEff02=null;
    /// <summary>
    /// Remaining shakes needed before the ten-shake label and button are offered.
    /// </summary>
    const int SHAKE_10 = 10;

    void Awake()
    {
        // Both handlers are removed in OnDestroy with the same arguments. Without that, MainPlayer
        // would keep calling into a destroyed panel.
        MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, EBaseProperty.MONTHLY_CARD_VIP);
        MainPlayer.OnEvent_ActiveEnterCount += OnEventActiveEnterCount;

    }

    // Use this for initialization
    void Start()
    {
        // The background stays hidden until OnMoneyTreeBk receives a texture, so no blank texture
        // shows while the load is pending.
        Bk_.enabled = false;
        XYSingleAssetLoader.AsyncLoad("res/gui/z_pic_yaoqianshu.tex", OnMoneyTreeBk);
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_017_01.go",OnMoneyTreeEffectLoad01);

    }

    void OnEnable()
    {
        // Refreshes on every show, because counts and prices may have changed while the panel was
        // hidden.
        UpdateInfo();
    }

    /// <summary>
    /// If the panel is hidden during the 1.5 second delay after a shake, the pending call is
    /// cancelled and the request is issued right away. A shake the player already started is
    /// therefore still sent. The strings must match the method names used with Invoke.
    /// </summary>
    void OnDisable()
    {
        if (IsInvoking("ReqShakeTree"))
        {
            CancelInvoke("ReqShakeTree");
            ReqShakeTree();
        }

        if (IsInvoking("ReqShakeTree10"))
        {
            CancelInvoke("ReqShakeTree10");
            ReqShakeTree10();
        }
    }

    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged,EBaseProperty.MONTHLY_CARD_VIP);
        MainPlayer.OnEvent_ActiveEnterCount -= OnEventActiveEnterCount;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
   
    void UpdateInfo()
    {
        // VIP players with extra tree times get a four-value text: remaining, total, VIP level and
        // extra times. Everyone else gets only remaining and total.
        if (MainPlayer.Instance.IsVip() && MainPlayer.Instance.getMoneyTreeExtTimes() > 0)
        {
            timesLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_TIMES_VIP), 
                MainPlayer.Instance.surplusTreeCount,
                MainPlayer.Instance.totalTreeCount,
                MainPlayer.Instance.vipLevel,
                MainPlayer.Instance.getMoneyTreeExtTimes());
        }
        else
        {
            timesLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_TIMES), MainPlayer.Instance.surplusTreeCount, MainPlayer.Instance.totalTreeCount);
        }

        moneyLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_GET_MONEY), MainPlayer.Instance.GetShakeMoney());
        moneyLabel.gameObject.SetActive(MainPlayer.Instance.hasTreeTimes);

        moneyLabel10.text = string.Format(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_GET_MONEY10), MainPlayer.Instance.GetShakeMoney10());
        // The ten-shake row is tied to the remaining count. With 9 left, the single shake can
        // still be active while the ten-shake label and button are hidden or disabled.
        moneyLabel10.gameObject.SetActive(MainPlayer.Instance.surplusTreeCount >= SHAKE_10);

        if (MainPlayer.Instance.hasTreeTimes)
        {
            // The price is read from MainPlayer each refresh. A price of 0 makes TreeAwardButton
            // show its free label instead of a number.
            shakeButton.SetGold(MainPlayer.Instance.GetShakeCostGold());
            shakeButton.isEnabled = true;
            shakeButton10.isEnabled = MainPlayer.Instance.surplusTreeCount >= SHAKE_10;
            if (shakeButton10.isEnabled)
                shakeButton10.SetGold(MainPlayer.Instance.GetShakeCostGold10());

        }
        else
        {
            // With no times left, both buttons show no price and are disabled.
            shakeButton.SetGold(0);
            shakeButton.isEnabled = false;
            shakeButton10.SetGold(0);
            shakeButton10.isEnabled = false;
        }
    }

    /// <summary>
    /// The checks run in order: remaining times, then affordability (prompting a recharge), then
    /// the edition-specific confirmation. Only the CN edition with a positive cost asks for
    /// confirmation, and only the First button choice starts the shake. Free shakes and other
    /// editions start straight away.
    /// </summary>
    void OnClickShakeTree()
    {
        if (!MainPlayer.Instance.hasTreeTimes)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_NO_TIMES));
            return;
        }
        int cost = MainPlayer.Instance.GetShakeCostGold();
        if (!MainPlayer.Instance.AmountIsEnough(cost))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }

        if (Global.edition_type == (int)EDITION_TYPE.E_ET_CN)
        {
            if (cost > 0)
            {
                MainPlayer.Instance.CostAmountReconfirm(string.Empty, cost, delegate(CommonMsgBoxUI.CommonMsg om)
                {
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        ShakeAnimation();
                        // The 1.5 second delay lets the tree tween play before the request goes
                        // out. OnDisable looks for this exact method name to flush it.
                        Invoke("ReqShakeTree", 1.5f);
                    }
                });
            }
            else
            {
                ShakeAnimation();
                Invoke("ReqShakeTree", 1.5f);
            }
        }
        else
        {
            ShakeAnimation();
            Invoke("ReqShakeTree", 1.5f);
        }
    }

    /// <summary>
    /// Unlike the single shake, the CN edition always asks for confirmation here, even at zero
    /// cost. It passes a specific prompt key where the single shake passes an empty string.
    /// </summary>
    void OnClickShakeTree10()
    {
        if (MainPlayer.Instance.surplusTreeCount < SHAKE_10)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.MONEY_TREE_NO_REMAIN10));
            return;
        }
        int cost = MainPlayer.Instance.GetShakeCostGold10();
        if (!MainPlayer.Instance.AmountIsEnough(cost))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }

        if (Global.edition_type == (int)EDITION_TYPE.E_ET_CN)
        {
            MainPlayer.Instance.CostAmountReconfirm(ErrorCodes.MONEY_TREE_COST_SHAKE10, cost, delegate(CommonMsgBoxUI.CommonMsg om)
            {
                if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                {
                    ShakeAnimation();
                    Invoke("ReqShakeTree10", 1.5f);
                }
            });
        }
        else
        {
            ShakeAnimation();
            Invoke("ReqShakeTree10", 1.5f);
        }
    }

    /// <summary>
    /// Disables both buttons so no second shake can be queued during the delay. They come back only
    /// through UpdateInfo: on enable, on a VIP property change or on a money-tree enter-count
    /// event.
    /// </summary>
    void ShakeAnimation()
    {
        shakeButton.isEnabled = false;
        shakeButton10.isEnabled = false;
        // Reset before Play restarts the rotation from its start, even if a previous shake's tween
        // had not finished.
        treeTweenRotation.Reset();
        treeTweenRotation.Play(true);
    }

    void ReqShakeTree()
    {
        // Removes the effect left from the previous wave before sending, so only the effect loaded
        // after this shake will remain.
        if (null != treeEff02)
        {
            NGUITools.Destroy(treeEff02);
        }
        MainPlayer.Instance.ReqShakeTree();
    }

    void ReqShakeTree10()
    {
        if (null != treeEff02)
        {
            NGUITools.Destroy(treeEff02);
        }
        MainPlayer.Instance.ReqShakeTree10();
    }
    void OnWaveFinished()
    {
        // Starts the second effect load. OnMoneyTreeEffectLoad02 attaches the result when it
        // arrives.
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_017_02.go",OnMoneyTreeEffectLoad02);
    }

    void OnMoneyTreeEffectLoad01(object context, UnityEngine.Object res)
    {
        treeEff01 = res as GameObject;
        // Parented under the rotating tree transform so the effect moves with the tree. Layer 11
        // and the fixed local position and scale place it on the tree graphic.
        treeEff01.transform.parent = treeTweenRotation.transform;
        treeEff01.ChangeLayer(11, true);
        treeEff01.transform.localPosition = new Vector3(24, 65, 0);
        treeEff01.transform.localScale = new Vector3(170, 170, 320);
    }
    void OnMoneyTreeBk(object context, UnityEngine.Object res)
    {
         // The texture is applied, and the widget shown, only when the loader returned an object.
         if (res)
         {
             Bk_.enabled = true;
             Bk_.mainTexture = res as Texture;
         }
    }
    void OnMoneyTreeEffectLoad02(object context, UnityEngine.Object res)
    {
        // A result arriving after the panel was hidden is ignored, so no effect is attached to a
        // hidden panel.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // Destroys any effect still attached so that at most one copy of the second effect exists
        // at a time.
        if (null != treeEff02)
        {
            NGUITools.Destroy(treeEff02);
        }

        treeEff02 = res as GameObject;
        treeEff02.transform.parent = treeTweenRotation.transform;
        treeEff02.ChangeLayer(11, true);
        treeEff02.transform.localPosition = new Vector3(24, 65, 0);
        treeEff02.transform.localScale = new Vector3(170, 170, 320);
    }

    void OnBasePropertyChanged(ClientRole role, int type, object value)
    {
        // Only the monthly-card VIP property is handled, since it changes the times text and extra
        // counts. Other property types are ignored.
        switch (type)
        {
            case EBaseProperty.MONTHLY_CARD_VIP:
                UpdateInfo();
                break;
        }
    }
    void OnEventActiveEnterCount(int activityType, int enterCount)
    {
        // Enter-count events for other activities are ignored. Only the money tree type triggers a
        // redraw.
        if (activityType == (int)LevelEActivityType.LEAT_MONEYTREE)
            UpdateInfo();
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WndID.MONEYTREE, true);
    }


}

/// <summary>
/// Shows either a gold price or a free label, and forwards its enabled state to imageButton. With
/// SetGold(0) the free label is shown, if assigned, and the gold group is hidden. With SetGold(25)
/// the free label is hidden and "25" is shown.
/// </summary>
public class TreeAwardButton : MonoBehaviour
{
    public UILabel freeLabel;
    public GameObject showGoldgo;
    public UILabel goldLabel;
    public UIImageButton imageButton ;
    public void SetGold(int gold)
    {
        if (null != freeLabel)
        {
            freeLabel.gameObject.SetActive(gold <= 0);
        }
        if (gold > 0)
        {
            showGoldgo.SetActive(true);
            goldLabel.text = gold.ToString();
           
        }
        else
        {
            showGoldgo.SetActive(false);
        }
    }

    public bool isEnabled
    {
        set { imageButton.isEnabled = value; }
        get { return imageButton.isEnabled; }
    }
}
/// <summary>
/// 新手引导
/// </summary>
public partial class NoviceGuideUI : MonoBehaviour
{
    /// <summary>
    /// -1 means no guide action is running. SetNoviceAction writes it, and
    /// IsDoNoviceGuideOrFuncOpen and IsDoNoviceGuideAction read it.
    /// </summary>
    public static int CurrentNoviceAction_ = -1;

    /// <summary>
    /// 引导出现时需要关闭功能界面的全屏引导
    /// </summary>
    public static bool IsFullFullscreenGuide(int action)
    {
        // Only these action ids count as full-screen guides. Every other value, including -1,
        // returns false.
        if (action == 2
            || action == 4
            || action == 8
            || action == 22
            || action == 9
            || action == 21
            || action == 11
            || action == 13
            || action == 14
            || action == 15
            || action == 16
            || action == 18
            || action == 20
            )
        {
            return true;
        }
        return false;
    }

    public static void SetNoviceAction(int action)
    {
        // Ending a guide requires a live guide window. IsFullFullscreenGuide must test the old
        // action before it is overwritten with -1; testing afterwards would always give false, and
        // the function object on the main face would stay open.
        if (action == -1 && null != instance_)
        {
            if (IsFullFullscreenGuide(CurrentNoviceAction_))
            {
                if(null != MianFaceUI.instance_)
                    MianFaceUI.instance_.CloseFuncObj();
            }
            CurrentNoviceAction_ = action;
            instance_.Close();

            if (MianFaceUI.instance_)
                MianFaceUI.instance_.OpenTaskTraceNotice(true);

            // After the guide window closes, the main face task trace is shown again, and any
            // queued function-open effect is run.
            FuncOpenSystemUI.DoNextFuncOpenEffect_Static();
        }
        else
        {
            // Any action other than -1, and also -1 when no guide window exists, comes here. The
            // player's guide flag is set once, and the action is recorded before the checks below
            // read it.
            if (!MainPlayer.Instance.IsGuideFlagSet(action))
            {
                MainPlayer.Instance.SetGuideFlag(action, true);
            }
            CurrentNoviceAction_ = action;

            if (MianFaceUI.instance_ && MianFaceUI.instance_.gameObject.activeInHierarchy)
                MianFaceUI.instance_.OpenTaskTraceNotice(false);

            // Whenever the recorded action is not -1, this check is true, so ControlState is
            // reset.
            if (IsDoNoviceGuideOrFuncOpen())
            {
                ControlState.Reset();
            }
            // Actions 6 and 3 leave open windows alone. Every other action closes all full-screen
            // windows and the NPC quest window.
            if (CurrentNoviceAction_ == 6 
                || CurrentNoviceAction_ == 3)
            {
                //Not close ui
            }
            else
            {
                UIManager.CloseAllFullscreenWnd();
                NpcQuestUI.close();
            }
        }
    }

    public static bool IsDoNoviceGuideOrFuncOpen()
    {
        return CurrentNoviceAction_ != -1 || FuncOpenSystemUI.IsDoOpenSystem();
    }

    public static bool IsDoNoviceGuideAction(int action)
    {
        return CurrentNoviceAction_ == action;
    }

    public static void OpenNoviceGuideUI()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WndID.NOVICE_GUIDE);
    }

    public GameObject LeftAndRight;
    public GameObject UpAndDown;
    public UILabel leftlabel;
    public UILabel uplabel;
    public GameObject eventReceiver_;
    public GameObject GuideParent;
    private static NoviceGuideUI instance_;
    public UISprite notice_;
    public GameObject collider_;
    public string funcname_ = string.Empty;
    private object value_;
    public UIButtonMessage bu_msg;
    public UnityEngine.Camera camera_;

    public Transform mask;

    void Awake()
    {
        instance_ = this;
        Clear();
    }

    void OnDestroy()
    {
        instance_ = null;
    }

    /// <summary>
    /// Returns the guide to an idle state. It stops the 7 second auto-click, hides the arrows,
    /// highlight and mask, forgets the target and disables the blocking collider object.
    /// </summary>
    void Clear()
    {
        CancelInvoke("OnBtnClick");
        LeftAndRight.SetActive(false);
        UpAndDown.SetActive(false);   
        notice_.gameObject.SetActive(false);
        mask.gameObject.SetActive(false);
        funcname_ = string.Empty;
        eventReceiver_ = null;
        ColliderEnable(false);
    }

    /// <summary>
    /// The arrow direction chosen by callers. SetGuideUI turns it into an arrow position and
    /// rotation around the target.
    /// </summary>
    public enum ArrowDir
    {
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }

    public static void SetGuideUI_static(UnityEngine.Camera ca, GameObject guideobj, string funcname, GameObject eventReceiver, ArrowDir dir, bool Double = false, string text = "单击", bool compel = true, object value = null)
    {
        /**  现在的引导动态UI 避免发送了请求后返回消息延迟时，造成的引导破坏(导致引导中断)现象
         * 故发送时，将ControlState.Reset进行一次，让网络请求阻止  ，由于引导只能有一个，故不用担心会把别的引导阻塞
         * 
         * 针对此点，SetGuideUI_Static函数完成后，网络请求一定不会阻塞，直到超时（7秒）或点中引导的那一下。 超过7秒 也会自动消除网络阻挡
         * 故 完成此功能 进入发送消息到收到返回消息的过程中 不应该有 需要弹出不能阻挡点击区域的全屏界面，不然就瞎了，
         * 故 新手引导方式 手动移除他们了。。
         * */
        ControlState.Reset();

        // If opening the window does not give an instance_ at once, the second check fails and the
        // call does nothing.
        if (!instance_)
            OpenNoviceGuideUI();

        if (instance_)
        {
            if (!instance_.gameObject.activeInHierarchy)
            {
                instance_.gameObject.SetActive(true);
            }
            instance_.SetGuideUI(ca, guideobj, funcname, eventReceiver, dir, Double, text, compel, value);
        }
    }

    private void SetGuideUI(UnityEngine.Camera ca, GameObject guideobj, string funcname, GameObject eventReceiver, ArrowDir dir, bool Double = false, string text = "单击", bool compel = true, object value = null)
    {
        // compel decides both whether the blocking collider_ object is active and whether the
        // highlight's own collider accepts clicks.
        ColliderEnable(compel);
        gameObject.SetActive(true);
        funcname_ = string.Empty;
        eventReceiver_ = null;
        leftlabel.text = text;
        uplabel.text = text;
        notice_.gameObject.SetActive(true);
        //set notice_
        Vector3 pos = ca.WorldToScreenPoint(guideobj.transform.position);
        notice_.transform.position = camera_.ScreenToWorldPoint(pos);
        Vector3 local_position = notice_.transform.localPosition;
        // Local z of -20 puts the highlight in front. The mask below gets z 10 from the same x and
        // y.
        local_position.z = -20;
        notice_.transform.localPosition = local_position;
        notice_.transform.localEulerAngles = Vector3.zero;
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(guideobj.transform).size;
        // The highlight is the target's widget bounds plus 20 on each axis. A 100 by 40 button
        // gives 120 by 60.
        notice_.transform.localScale = new Vector3(size.x + 20, size.y + 20, size.z);
        mask.gameObject.SetActive(true);
        // Scale is divided by 3 and multiplied by 100, so 120 by 60 becomes 4000 by 2000.
        mask.localScale = notice_.transform.localScale / 3 * 100;
        local_position.z = 10;
        mask.localPosition = local_position;
        //set tips
        LeftAndRight.SetActive(false);
        UpAndDown.SetActive(false);
        if (dir == ArrowDir.UP || dir == ArrowDir.DOWN)
        {
            // UP places the arrow below the target and turns it 180 degrees. The offset is half
            // the target height plus 40, so a 40 high target puts the arrow 60 below its center.
            // The label's world rotation is zeroed so the text stays upright.
            if (dir == ArrowDir.UP)
            {
                UpAndDown.SetActive(true);
                UpAndDown.transform.localEulerAngles = new Vector3(0, 0, 180);
                uplabel.transform.eulerAngles = Vector3.zero;
                Vector3 vec = notice_.transform.localPosition;
                vec.y -= size.y / 2 + 40;
                UpAndDown.transform.localPosition = vec;
            }
            else
            {
                UpAndDown.SetActive(true);
                UpAndDown.transform.localEulerAngles = Vector3.zero;
                uplabel.transform.eulerAngles = Vector3.zero;
                Vector3 vec = notice_.transform.localPosition;
                vec.y += size.y / 2 + 40;
                UpAndDown.transform.localPosition = vec;
            }
            Vector3 pos1 = UpAndDown.transform.localPosition;
            // An existing TweenPosition is reused, and Begin is called only when there is none.
            // The tween then bobs the arrow 10 units either side of its new position, so repeated
            // guides don't stack tweens.
            TweenPosition m_Tween = UpAndDown.GetComponent<TweenPosition>();
            if (m_Tween == null)
            {
                m_Tween = TweenPosition.Begin(UpAndDown, 0.5f, pos1);
            }
            m_Tween.method = UITweener.Method.EaseIn;
            m_Tween.style = UITweener.Style.PingPong;
            m_Tween.from = new Vector3(pos1.x, pos1.y - 10, pos1.z);
            m_Tween.to = new Vector3(pos1.x, pos1.y + 10, pos1.z);
        }
        else
        {
            // LEFT puts the arrow to the right of the target, half the width plus 80 away, turned
            // 180 degrees. RIGHT mirrors it to the left side without rotation.
            if (dir == ArrowDir.LEFT)
            {
                LeftAndRight.SetActive(true);
                LeftAndRight.transform.localEulerAngles = new Vector3(0, 0, 180);
                leftlabel.transform.eulerAngles = Vector3.zero;
                Vector3 vec = notice_.transform.localPosition;
                vec.x += size.x / 2 + 80;
                LeftAndRight.transform.localPosition = vec;
            }
            else
            {
                LeftAndRight.SetActive(true);
                LeftAndRight.transform.localEulerAngles = Vector3.zero;
                leftlabel.transform.eulerAngles = Vector3.zero;
                Vector3 vec = notice_.transform.localPosition;
                vec.x -= size.x / 2 + 80;
                LeftAndRight.transform.localPosition = vec;
            }
            Vector3 pos1 = LeftAndRight.transform.localPosition;
            TweenPosition m_Tween = LeftAndRight.GetComponent<TweenPosition>();
            if (m_Tween == null)
            {
                m_Tween = TweenPosition.Begin(LeftAndRight, 0.5f, pos1);
            }
            m_Tween.method = UITweener.Method.EaseIn;
            m_Tween.style = UITweener.Style.PingPong;
            m_Tween.from = new Vector3(pos1.x - 10, pos1.y, pos1.z);
            m_Tween.to = new Vector3(pos1.x + 10, pos1.y, pos1.z);
        }
        // The highlight's button message is pointed at OnBtnClick here, so clicking the highlight
        // runs the same path as the timeout.
        bu_msg.trigger = UIButtonMessage.Trigger.OnClick;
        bu_msg.functionName = "OnBtnClick";
        this.funcname_ = funcname;
        this.eventReceiver_ = eventReceiver;
        this.value_ = value;

        if (notice_.collider)
        {
            notice_.collider.enabled = compel;
        }
        // Any earlier timer is replaced, so each new guide step gets a full 7 seconds before
        // OnBtnClick fires on its own.
        CancelInvoke("OnBtnClick");
        Invoke("OnBtnClick", 7);
    }

    void OnBtnClick()
    {
        CancelInvoke("OnBtnClick");
        // Only one of a click and the timer delivers the message. The first run clears the
        // receiver, so the second finds nothing to send.
        if (eventReceiver_ != null && !string.IsNullOrEmpty(funcname_))
        {
            GameObject receiver = eventReceiver_;
            string funcName = funcname_;
            LeftAndRight.SetActive(false);
            UpAndDown.SetActive(false);
            notice_.gameObject.SetActive(false);
            // The target is cleared before SendMessage. A receiver that starts the next guide step
            // from its handler keeps that new step instead of having it wiped afterward.
            funcname_ = string.Empty;
            eventReceiver_ = null;
            // The receiver gets value_ as its argument. DontRequireReceiver avoids an error when
            // the method name is not found.
            receiver.SendMessage(funcName, value_, SendMessageOptions.DontRequireReceiver);
            receiver = null;
            funcName = string.Empty;
            NGUITools.PlaySound(ResourceManager.ButtonAudioClip);
        }
    }

    /// <summary>
    /// Shows or hides the collider_ object according to the compel flag passed by SetGuideUI.
    /// </summary>
    public void ColliderEnable(bool enable)
    {
        collider_.SetActive(enable);
    }

    void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
/// <summary>
/// /小红点上的数字
/// </summary>
public class NumberPromptUI : MonoBehaviour
{
    public UILabel LabelCount;
    /// <summary>
    /// A count of 0 hides the badge, and any other value shows it. Text of more than one character
    /// gets a smaller scale: 7 uses 18 by 20, while 12 uses 14 by 16.
    /// </summary>
    public void setCount(int number)
    {
        Debug.Log("NumberPromptUI : " + number);
        if (number == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            LabelCount.text = number.ToString();
            if (LabelCount.text.Length > 1)
            {
                LabelCount.transform.localScale = new Vector3(14, 16, 1);
            }
            else
            {
                LabelCount.transform.localScale = new Vector3(18, 20, 1);
            }
            gameObject.SetActive(true);
        }
    }
}

public class OfflineAwardButton : MonoBehaviour
{
    public GameObject goldIcon;
    public UILabel goldLabel;
    public UILabel textLabel;
    public UILabel textFreeLabel;

    /// <summary>
    /// A positive gold value shows the icon, the amount and the paid text. Zero or less shows only
    /// the free label.
    /// </summary>
    public void SetGold(int gold)
    {
        if (gold > 0)
        {
            goldLabel.text = gold.ToString();
            goldIcon.SetActive(true);
            goldLabel.gameObject.SetActive(true);
            textLabel.gameObject.SetActive(true);
            textFreeLabel.gameObject.SetActive(false);
        }
        else
        {
            goldIcon.SetActive(false);
            goldLabel.gameObject.SetActive(false);
            textLabel.gameObject.SetActive(false);
            textFreeLabel.gameObject.SetActive(true);
        }
    }
}
/// <summary>
/// 离线经验的每个按钮
/// </summary>
public class OfflineExpItem : MonoBehaviour
{
    /// <summary>
    /// Index of this option in the offline experience consume table. It is also the value compared
    /// with OfflineExpUI.clickBtnIndex.
    /// </summary>
    public int index = 0;
    public UILabel rateLabel;
    public UILabel expLabel;
    public GameObject alreadySeal;
    public OfflineAwardButton awardButton;
    int _needGold = 0;
    void OnEnable()
    {
        UpdateInfo();
    }

    void UpdateInfo()
    {
        // The level list is indexed from zero, so a level 1 player reads entry 0. The stored
        // DoubleRate is divided by 10000, so 15000 becomes 1.5.
        OfflineExpPerLevel perLevel = Global.config.offlineExp_config.levelList[MainPlayer.Instance.Level - 1];
        if (null != perLevel)
        {
            int offlineHour = MainPlayer.Instance.offline_data.AvailHours;
            int fullExpPerHour = perLevel.ExpPerHour * offlineHour;
            float doubleRate = Global.config.offlineExp_config.consume[index].DoubleRate/10000.0f;

            _needGold = Global.config.offlineExp_config.consume[index].Consumes;

            rateLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.OFFLINE_RATE_EXP), doubleRate);
            // Shown experience is per-hour experience times available hours times the rate. For
            // example, 500 per hour over 8 hours at 1.5 shows 6000.
            expLabel.text = (fullExpPerHour * doubleRate).ToString();
            awardButton.SetGold(_needGold);
        }
    }

    void OnClickAward()
    {
        Debug.Log("OnClickAward()");
        // While any option's exchange is pending, clickBtnIndex is not -1 and every click is
        // ignored until OfflineExpUI resets it.
        if (OfflineExpUI.clickBtnIndex != -1)
        {
            return;
        }

        int cost = Global.config.offlineExp_config.consume[index].Consumes;
        if (!MainPlayer.Instance.AmountIsEnough(cost))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }

        // Only paid options ask for confirmation. Free ones send the request right away, after the
        // affordability check above.
        if (_needGold > 0)
        {
            CommonMsgBoxUI.CreateCommonMsgBox(
                OnCommonMsgBox,
                ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT),
                string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_DOUBLE_EXP), _needGold),
                ErrorCodes.GetText(ErrorCodes.COMMON_OK),
                ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL),
                0,
                UIWidget.Pivot.Center);
        }
        else
        {
            ReqOfflineExp();
        }
    }

    void OnCommonMsgBox(CommonMsgBoxUI.CommonMsg om)
    {
        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            ReqOfflineExp();
        }
    }

    void ReqOfflineExp()
    {
        // The index is recorded before the request, so OfflineExpUI can seal this item when the
        // result event arrives. The request sends the undivided DoubleRate from the table.
        OfflineExpUI.clickBtnIndex = index;
        int doubleRate = Global.config.offlineExp_config.consume[index].DoubleRate;
        MainPlayer.Instance.OnOfflineExpExchange(doubleRate);
    }

    /// <summary>
    /// Write-only. true shows the seal and hides the award button, and false does the reverse.
    /// </summary>
    public bool isAlreadyGetExp
    {
        set
        {
            alreadySeal.SetActive(value);
            awardButton.gameObject.SetActive(!value);
        }
    }
    public void SetButtonEnabled(bool bol)
    {
        // Needs a DisAbleButtonWithBKChange component on the award button's object to change its
        // enabled look.
        DisAbleButtonWithBKChange disAble = awardButton.GetComponent<DisAbleButtonWithBKChange>();
        disAble.SetEnabled(bol, "btn2_unable");
    }
}
/// <summary>
/// /离线经验界面
/// </summary>
public class OfflineExpUI : MonoBehaviour
{
    /// <summary>
    /// Shared by every OfflineExpItem. -1 means no exchange is pending, and any other value is the
    /// index of the item whose request was sent.
    /// </summary>
    public static int clickBtnIndex = -1;
    public UILabel curOfflineTimeLabel;
    public List<OfflineExpItem> items = new List<OfflineExpItem>();

    void Awake()
    {
        // Both handlers are removed in OnDestroy, because MainPlayer holds them in static events.
        MainPlayer.OfflineExpExchangedEvent += OnOfflineExpChange;
        MainPlayer.OfflineExpDataEvent += OnOfflineData;
    }

    void Start()
    {
        // The available hours are written once on Start and are not refreshed by the events below.
        int curOfflineTime = MainPlayer.Instance.offline_data.AvailHours;
        curOfflineTimeLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.OFFLINE_CURRENT_TIME), curOfflineTime);
    }

    void OnDestroy()
    {
        MainPlayer.OfflineExpExchangedEvent -= OnOfflineExpChange;
        MainPlayer.OfflineExpDataEvent -= OnOfflineData;
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Uses list position as the item index, so items must be ordered to match each item's index
    /// field. The clicked item is sealed and every other one is disabled. With clickBtnIndex -1,
    /// all items are disabled.
    /// </summary>
    void UpdateItem()
    {
        int count = items.Count;
        for(int i=0; i < count; i++)
        {
            OfflineExpItem item = items[i];
            if(i == clickBtnIndex)
            {
                item.isAlreadyGetExp = true;
            }
            else
            {
                item.SetButtonEnabled(false);
            }
        }
    }

    /// <summary>
    /// The result event redraws first and then resets the pending index, so UpdateItem still sees
    /// which item was clicked.
    /// </summary>
    void OnOfflineExpChange(bool isflag)
    {
        UpdateItem();
        clickBtnIndex = -1;
    }
    void OnOfflineData(bool isflag)
    {
        // A data event redraws only when an exchange is pending. Otherwise it just keeps the index
        // at -1.
        if (clickBtnIndex != -1)
            UpdateItem();
        clickBtnIndex = -1;
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist((int)WndID.OFFLINE_EXP_WINDOW);
    }
}
