/*
 * Runs the function-menu panel: a row of checkbox buttons that each open a game subsystem window,
 * plus an experience bar and a group-request badge. One live instance is kept in instance_ from
 * Awake until OnDestroy, and most static entry points first call OpenFuncUI, then act through that
 * instance. Two TweenPosition slides move the panel in and out. After each slide, LeftFinished and
 * TopLeftFinished reverse its direction and call AllFinished, which updates the main face, plays a
 * highlight on a pending button and runs novice-guide prompts. Initialize registers FuncOpen for
 * each id in FuncOpenDefines, and FuncOpen shows or hides the matching checkbox.
 */
using UnityEngine;
using Module.UICtrl;

public class FuncUI : MonoBehaviour, IUIEntry
{
    public UILabel frendLabel;
    public UILabel groupLabel;
    public UILabel campLabel;
    public UILabel shopLabel;
    public UILabel settingLabel;
    public UILabel playerPropertyLabel;
    public UILabel bagLabel;
    public UILabel equipLabel;
    public UILabel skillLabel;
    public UILabel soulLabel;
    public UILabel astrologyLabel;
    public UILabel skyBookLabel;
    public UILabel petLabel;
    public UILabel wingLabel;
    public UILabel magicWeaponLabel;

    /// <summary>
    /// Indices into Checkboxs; ShowChild switches on them and checks the checkbox at the same index
    /// before opening its window.
    /// </summary>
    public const int SKILL = 0;
    public const int EQUIP = 1;
    public const int SOUL = 2;
    public const int PET = 3;
    public const int BAG = 4;
    public const int GROUP = 5;
    public const int CAMP = 6;
    public const int PROPERTY = 7;
    public const int SHOP = 8;
    public const int FREND = 9;
    public const int STAR = 10;
    public const int SKYBOOK = 11;
    public const int WING = 12;
    public const int WEAPON = 13;
    /// <summary>
    /// Checkbox index recorded by SetOpenID; AllFinished consumes it once the panel is shown and
    /// resets it to -1, which means nothing is pending.
    /// </summary>
    int funcOpenID = -1;

    /// <summary>
    /// Ids handed to FuncOpenDefine; each is turned into a checkbox index by
    /// FuncOpenDefine.GetFuncID inside FuncOpen.
    /// </summary>
    static int[] FuncOpenDefines = { 100, 104, 110, 116, 117, 118, 123, 138, 139, 140 };
    /// <summary>
    /// Checkbox indices that FuncOpen never toggles; 7 equals PROPERTY, so that button keeps its
    /// scene state.
    /// </summary>
    static int[] EverOpenFuncTab = { 7 };
    void Awake()
    {
        frendLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_FREND);
        groupLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_GROUP);
        campLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_CAMP);
        shopLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_SHOP);
        settingLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_SETTING);
        playerPropertyLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_PLAYER_PROPERTY);
        bagLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_BAG);
        equipLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_EQUIP);
        skillLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_SKILL);
        soulLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_SOUL);
        astrologyLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_ASTROLOGY);
        skyBookLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_SKY_BOOK);
        petLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_PET);
        wingLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_FUN_WING);
        magicWeaponLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_MAGIC_WEAPON);

        // Set before Init because FuncOpen returns early while instance_ is null, and Init's loop
        // depends on it acting.
        instance_ = this;
        // Level changes resize the experience bar through BasePropertyChanged; OnDestroy removes
        // both handlers, so each registration here needs its matching removal there.
        MainPlayer.Instance.RegBasePropertyHandler(BasePropertyChanged, (int)ENU_BASE_ATTR.LEVEL);
        MainPlayer.Instance.OnRequestListCountChanged += OnGroupRequestCountChanged;
        Init();
    }

    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(BasePropertyChanged, (int)ENU_BASE_ATTR.LEVEL);
        MainPlayer.Instance.OnRequestListCountChanged -= OnGroupRequestCountChanged;
        // The highlight effect is parented under a checkbox but tracked here, so it is destroyed
        // explicitly along with the panel.
        if (EffectObj)
        {
            Object.Destroy(EffectObj);
            EffectObj = null;
        }
        instance_ = null;
    }

    public static FuncUI instance_;
    public UISprite Exp;
    public GameObject Expobj;
    float ExpLength;
    public UICheckbox[] Checkboxs;
    void Init()
    {
        Vector3 temp = Exp.transform.localScale;
        // The sprite's design-time x scale is taken as the full bar width, so this must run before
        // anything rescales Exp; BasePropertyChanged reuses it.
        ExpLength = Exp.transform.localScale.x;
        // ExpLength is a float, so the product and division stay in floating point; e.g. ExpLength
        // 300, Exp 250, nextlevelexp 1000 gives 75. A zero result becomes 0.01 and anything above
        // ExpLength is clamped, so the sprite is hidden only for a negative result.
        temp.x = MainPlayer.Instance.RoleRef.nextlevelexp == 0? 0.01f :  ExpLength * MainPlayer.Instance.Exp / MainPlayer.Instance.RoleRef.nextlevelexp;
        temp.x = temp.x == 0f ? 0.01f : temp.x;
        temp.x = temp.x > ExpLength ? ExpLength : temp.x;
        Exp.gameObject.SetActive(temp.x >= 0.01f);
        Exp.transform.localScale = temp;
        Expobj.SetActive(true);
        GroupRequestCount.setCount(MainPlayer.Instance.GroupRequestListCount);

        // Applies the current open state of every define once; the grids are then repositioned a
        // single time instead of once per call.
        for (int i = 0; i < FuncOpenDefines.Length; i++)
        {
            FuncOpen(FuncOpenDefines[i]);
        }
        leftgrid.repositionNow = true;
        topleftgrid.repositionNow = true;
        funcOpenID = -1;
    }

    /// <summary>
    /// Show and Close toggle only the camera, so the object stays active and tween state is
    /// unchanged; both do nothing when no instance exists.
    /// </summary>
    public static void Close()
    {
        if (instance_ && instance_.camera_ && instance_.camera_.enabled)
        {
            instance_.camera_.enabled = false;
        }
    }

    public static void Show()
    {
        if (instance_ && instance_.camera_ && !instance_.camera_.enabled)
        {
            instance_.camera_.enabled = true;
        }
    }

    /// <summary>
    /// Called both from Init and as the callback registered in Initialize. The define id maps to a
    /// checkbox index; a mapped 117, an index in EverOpenFuncTab, or an index outside Checkboxs
    /// leaves everything unchanged. Otherwise the checkbox's visibility follows
    /// FuncOpenDefine.IsOpen(id).
    /// </summary>
    static void FuncOpen(int id)
    {
        if (!instance_)
            return;
        int tmp_fid = FuncOpenDefine.GetFuncID(id);
        if (tmp_fid == 117)
        {
            return;
        }
        int index = System.Array.IndexOf(EverOpenFuncTab, tmp_fid);
        if (index >= 0)
            return;
        
        if (instance_ && tmp_fid >= 0 && tmp_fid < instance_.Checkboxs.Length)
        {
            instance_.Checkboxs[tmp_fid].gameObject.SetActive(FuncOpenDefine.IsOpen(id));
            // Outside the game only visibility changes; Init repositions both grids itself after
            // its loop.
            if (GameManager.isInGame)
            {
                instance_.leftgrid.repositionNow = true;
                instance_.topleftgrid.repositionNow = true;
            }
        }
    }

    public int GetDefineID()
    {
        return 0;
    }

    /// <summary>
    /// Static, so registration can happen before any panel exists; FuncOpen ignores events until
    /// instance_ is set.
    /// </summary>
    public static void Initialize()
    {
        for (int i = 0; i < FuncOpenDefines.Length; i++)
            FuncOpenDefine.RegBaseFuncOpenEvent(FuncOpen, FuncOpenDefines[i]);
    }

    public static FuncUI OpenFuncUI()
    {
        // With no instance, window 1 is requested from WindowControl; callers still check
        // instance_ afterwards rather than trusting the return value.
        if (!instance_)
        {            
            WindowControl.ShowWindowWithCheckCoExist(1, false, false, true);
        }
        else if (!instance_.gameObject.activeInHierarchy)
        {
            // An existing but inactive panel is re-activated only while in game.
            instance_.gameObject.SetActive(GameManager.isInGame);
        }
        return instance_;
    }

    /// <summary>
    /// A hidden panel starts the slide-in; an already shown one only runs AllFinished again, which
    /// can replay the pending highlight and guide prompt.
    /// </summary>
    public static void ShowFuncObj()
    {
        OpenFuncUI();
        if (instance_)
        {
            if (instance_.Isout())
            {
                ShowAndCloseFuncObj();
            }
            else
            {
                instance_.AllFinished();
            }
        }
    }

    /// <summary>
    /// Mirror of ShowFuncObj: starts the slide-out only when the panel is shown, and otherwise just
    /// reruns AllFinished.
    /// </summary>
    public static void CloseFuncObj()
    {
        OpenFuncUI();
        if (instance_)
        {
            if (!instance_.Isout())
            {
                ShowAndCloseFuncObj();
            }
            else
            {
                instance_.AllFinished();
            }
        }
    }

    /// <summary>
    /// Ignored while either slide is still running, because both finished flags are cleared here
    /// and only the finish methods set them back. Enabling the tweens plays the from/to pair that
    /// the previous finish prepared.
    /// </summary>
    public static void ShowAndCloseFuncObj()
    {
        OpenFuncUI();
        if (instance_)
        {
            if (instance_.isLeftFinished && instance_.isTopLeftFinished)
            {
                instance_.isLeftFinished = false;
                instance_.isTopLeftFinished = false;
                instance_.LeftTp_.enabled = true;
                instance_.TopLeftTp_.enabled = true;
            }
        }
    }
    /// <summary>
    /// Finished flags are true when idle; the out flags start true, so the panel counts as hidden
    /// before any slide has completed.
    /// </summary>
    bool isLeftFinished = true;
    bool isTopLeftFinished = true;
    bool isLeftout = true;
    bool isTopout = true;
    public TweenPosition LeftTp_;
    public TweenPosition TopLeftTp_;
    void LeftFinished()
    {
        // The easing mode doubles as a direction marker. After a Linear slide (to x -70) the part
        // is out, and the next slide goes to x 50 with BounceIn over 0.5 s. After a BounceIn slide
        // it is in, and the next one returns to -70 linearly over 0.2 s.
        Vector3 temp = LeftTp_.transform.localPosition;
        LeftTp_.from = LeftTp_.transform.localPosition;
        if (LeftTp_.method == UITweener.Method.Linear)
        {
            temp.x = 50;
            LeftTp_.method = UITweener.Method.BounceIn;
            LeftTp_.duration = 0.5f;
            isLeftout = true;
        }
        else
        {
            temp.x = -70;
            LeftTp_.method = UITweener.Method.Linear;
            LeftTp_.duration = 0.2f;
            isLeftout = false;
        }
        LeftTp_.to = temp;
        // Reset rewinds the tween and disabling stops it from playing on its own;
        // ShowAndCloseFuncObj re-enables it for the next slide.
        LeftTp_.Reset();
        LeftTp_.enabled = false;
        isLeftFinished = true;
        AllFinished();
    }

    void TopLeftFinished()
    {
        // Same scheme on y: a Linear slide ends at 70 (out) and is followed by a BounceIn to -50
        // (in).
        Vector3 temp = TopLeftTp_.transform.localPosition;
        TopLeftTp_.from = TopLeftTp_.transform.localPosition;
        if (TopLeftTp_.method == UITweener.Method.Linear)
        {
            temp.y = -50;
            TopLeftTp_.duration = 0.5f;
            TopLeftTp_.method = UITweener.Method.BounceIn;
            isTopout = true;
        }
        else
        {
            temp.y = 70;
            isTopout = false;
            TopLeftTp_.duration = 0.2f;
            TopLeftTp_.method = UITweener.Method.Linear;
        }
        TopLeftTp_.to = temp;
        TopLeftTp_.Reset();
        TopLeftTp_.enabled = false;
        isTopLeftFinished = true;
        AllFinished();
    }

    /// <summary>
    /// The panel is out only when both parts are out; IsShowFunc returns its negation, or false
    /// without an instance.
    /// </summary>
    public bool Isout()
    {
        return isLeftout && isTopout;
    }

    public static bool IsShowFunc()
    {
        if (instance_ != null)
        {
            return !instance_.Isout() ? true : false;
        }
        return false;
    }
    
    /// <summary>
    /// Records which checkbox to highlight the next time AllFinished sees the panel shown; ignored
    /// without an instance.
    /// </summary>
    public static void SetOpenID(int id)
    {
        if (instance_)
            instance_.funcOpenID = id;
    }

	//增加打开或关闭功能列表后的处理
    void AllFinished()
    {
        // The main face is told only once both slides are idle, and its hide parent is made active
        // exactly when the panel is out.
        if (isLeftFinished && isTopLeftFinished)
        {
            MianFaceUI.HideMainFaceFinished();
            MianFaceUI.SetHideParentActive(Isout());
        }
        // The id is cleared before the asynchronous load returns, so the effect is requested once
        // per SetOpenID; the target checkbox travels as the load context.
        if (!Isout() && funcOpenID >= 0 && funcOpenID < Checkboxs.Length)
        {
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_019.go", EffectLoad, Checkboxs[funcOpenID].gameObject, false);
            funcOpenID = -1;
        }
        DoNoviceGuideUI();
    }
    GameObject EffectObj;

    void EffectLoad(object context, Object res)
    {
        // Keeps at most one effect: the previous one is destroyed before the new object replaces
        // it, and a load with no context target is discarded.
        if (!res || !instance_)
            return;
        if (EffectObj)
        {
            Object.Destroy(EffectObj);
            EffectObj = null;
        }
        EffectObj = res as GameObject;
        if (context == null)
        {
            Object.Destroy(EffectObj);
            EffectObj = null;
            return;
        }
        GameObject parent = context as GameObject;
        EffectObj.transform.parent = parent.transform;
        // The effect takes the checkbox's layer so the same camera renders it; the -50 z offset
        // and x40 scale are fixed values for this prefab.
        XYClientCommon.ChangeLayer(EffectObj, parent.layer, true);
        EffectObj.transform.localPosition = new Vector3(0, 0, -50);
        EffectObj.transform.localEulerAngles = Vector3.zero;
        EffectObj.transform.localScale = Vector3.one * 40;
    }

    public static void DoNoviceGuideUI_static()
    {
        OpenFuncUI();
        if (instance_)
        {
            instance_.DoNoviceGuideUI();
        }
    }
    /// <summary>
    /// Does nothing while the panel is hidden. Otherwise it closes fullscreen windows and points an
    /// up-arrow at one checkbox for the first matching guide action. Actions 9/14/21 point at index
    /// 2, 4 at 0, 8/11/13/22 at 1, 15 at STAR, 16 at SKYBOOK, 2/18 at 4 and 25 at WING. The if/else
    /// order decides which prompt appears when several actions match.
    /// </summary>
    private void DoNoviceGuideUI()
    {
        if (Isout())
        {
            return;
        }
        UIManager.CloseAllFullscreenWnd();

        if (NoviceGuideUI.IsDoNoviceGuideAction(9) ||
            NoviceGuideUI.IsDoNoviceGuideAction(14) ||
            NoviceGuideUI.IsDoNoviceGuideAction(21))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[2].gameObject,
                "OnClick", instance_.Checkboxs[2].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.GotoSoulFaceStr),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(4))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[0].gameObject,
                "OnClick", instance_.Checkboxs[0].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.OpenSkillStr),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(8) ||
            NoviceGuideUI.IsDoNoviceGuideAction(11) ||
            NoviceGuideUI.IsDoNoviceGuideAction(13) ||
            NoviceGuideUI.IsDoNoviceGuideAction(22))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[1].gameObject,
                "OnClick", instance_.Checkboxs[1].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.OpenEquipStrengthenStr),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(15))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[STAR].gameObject,
                "OnClick", instance_.Checkboxs[STAR].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.ClickStars),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(16))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[SKYBOOK].gameObject,
                "OnClick", instance_.Checkboxs[SKYBOOK].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.ClickERSkyBook),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(2) ||
            NoviceGuideUI.IsDoNoviceGuideAction(18))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[4].gameObject,
                "OnClick", instance_.Checkboxs[4].gameObject, NoviceGuideUI.ArrowDir.UP, false, 
                ErrorCodes.GetText(ErrorCodes.ClickBagStr),true);
        }
        else if (NoviceGuideUI.IsDoNoviceGuideAction(25))
        {
            NoviceGuideUI.SetGuideUI_static(instance_.camera_, instance_.Checkboxs[WING].gameObject,
                "OnClick", instance_.Checkboxs[WING].gameObject, NoviceGuideUI.ArrowDir.UP, false,
                ErrorCodes.GetText(ErrorCodes.GotoWingFaceStr), true);
        }
    }

    //注册基础属性信息的改变
    private void BasePropertyChanged(ClientRole cr, int stateType, object oldValue)
    {
        // Only the main player's events matter; the bar is recomputed exactly as in Init, using
        // the ExpLength captured there.
        if (cr != MainPlayer.Instance)
        {
            return;
        }
        switch (stateType)
        {
            case (int)ENU_BASE_ATTR.LEVEL:
                Vector3 temp = Exp.transform.localScale;
                temp.x = MainPlayer.Instance.RoleRef.nextlevelexp == 0 ? 0.01f : ExpLength * MainPlayer.Instance.Exp / MainPlayer.Instance.RoleRef.nextlevelexp;
                temp.x = temp.x == 0f ? 0.01f : temp.x;
                temp.x = temp.x > ExpLength ? ExpLength : temp.x;
                Exp.transform.localScale = temp;
                Exp.gameObject.SetActive(temp.x >= 0.01f);
                break;
        }
    }

    public static void ShowChild(int id)
    {
        // Each case checks the matching checkbox, then opens its window; ids with no case, such as
        // BAG, do nothing.
        OpenFuncUI();
        if (instance_)
        {
            switch (id)
            {
                case EQUIP:
                    instance_.Checkboxs[EQUIP].isChecked = true;
                    instance_.ShowEquipEnchance();
                    break;
                case PROPERTY:
                    instance_.Checkboxs[PROPERTY].isChecked = true;
                    instance_.ShowMPProperty();
                    break;
                case SKILL:
                    instance_.Checkboxs[SKILL].isChecked = true;
                    instance_.ShowSkill();
                    break;                
                case FREND:
                    instance_.Checkboxs[FREND].isChecked = true;
                    instance_.OnSocial();
                    break;
                case SOUL:
                    instance_.Checkboxs[SOUL].isChecked = true;
                    instance_.OpenSoulFace();
                    break;
                case CAMP:
                    instance_.Checkboxs[CAMP].isChecked = true;
                    instance_.ShowCamp();
                    break;
                case GROUP:
                    instance_.Checkboxs[GROUP].isChecked = true;
                    instance_.ShowGroup();
                    break;
                case SHOP:
                    instance_.Checkboxs[SHOP].isChecked = true;
                    instance_.OpenShopUI();
                    break;
                case STAR:
                    instance_.Checkboxs[STAR].isChecked = true;
                    instance_.OpenStar();
                    break;
                case SKYBOOK:
                    instance_.Checkboxs[SKYBOOK].isChecked = true;
                    instance_.OpenSkyBook();
                    break;
                case PET:
                    instance_.Checkboxs[PET].isChecked = true;
                    instance_.OpenPetUI();
                    break;
                case WING:
                    instance_.Checkboxs[WING].isChecked = true;
                    instance_.OpenWingUI();
                    break;
                case WEAPON:
                    instance_.Checkboxs[WEAPON].isChecked = true;
                    instance_.OpenMagicWeapon();
                    break;
            }
        }
    }

    public GameObject ShowSkill()
    {
        // In the city, while guide flag 4 is unset, a prompt is shown and null is returned instead
        // of opening the skill window.
        if (World.IsCity() && !MainPlayer.Instance.IsGuideFlagSet(4))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKILL_SYSTEM_NOT_OPEN));
            return null;
        }

        return SkillUI.OpenSkillMianFace();
    }

    private GameObject OpenSoulFace()
    {
        return SoulUI.OpenSoulUI();
    }

    private GameObject OnSocial()
    {
        return InterActive.OpenInterActive();
    }

    private GameObject ShowEquipEnchance()
    {
        return EquipEnchanceMainUI.OpenEquipEnchance();
    }

    public GameObject ShowMPProperty()
    {
        return MainPlayerUI.OpenPropertyUI();
    }

    public GameObject ShowBag()
    {
        return MainPlayerUI.OpenBagUI();
    }

    public GameObject ShowCamp()
    {
        // A Camp value of 100 shows the select-camp prompt and returns null instead of opening the
        // country window.
        if (MainPlayer.Instance.Camp == 100)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.SELECT_CAMP);
            return null;
        }
        return CountryUI.OpenUI(null);
    }

    public void ShowGroup()
    {
        GroupView.OpenGroupWindow();
    }

    private GameObject OpenSettingUI()
    {
        return SettingUI.OpenSettingUI();
    }

    private void OpenPetUI()
    {
        PetUI.OpenPetUI();
    }

    /// <summary>
    /// Never opens a window; it only shows a fixed prompt text.
    /// </summary>
    private void OpenFemaleUI()
    {
        GameMessgeUI.ShowPrompt("尚未满足系统开放条件，请继续努力！");
    }

    /// <summary>
    /// The shop is opened by requesting its data through MianFaceUI instead of opening a window
    /// directly.
    /// </summary>
    public void OpenShopUI()
    {
        MianFaceUI.ReqShopData();
    }

    public NumberPromptUI GroupRequestCount;

    /// <summary>
    /// Updates the badge; a non-null name also adds a system chat line made of the name and the
    /// request prompt text.
    /// </summary>
    public void OnGroupRequestCountChanged(int count, string name)
    {
        GroupRequestCount.setCount(count);
        if (name != null)
        {
            Chat.AddChatSystemMsg(name + ErrorCodes.GetText(ErrorCodes.GROUP_REQUEST_IN_PROMPT));
        }
    }

	//打开繁星和技巧
    private void OpenStar()
    {
        // Both open through WindowControl's delayed variant, with window ids 97 and 98.
        WindowControl.ShowWindowWithCheckCoExistDelay(97, true, true, true);
    }
    private void OpenSkyBook()
    {
        WindowControl.ShowWindowWithCheckCoExistDelay(98, true, true, true);
    }

    private void OpenWingUI()
    {
        WingUI.OpenWingUI();
    }

	//打开神兵界面
    private void OpenMagicWeapon()
    {
        MagicWeaponView.OpenInfoView();
    }
    /// <summary>
    /// Toggled by Show and Close and passed to every novice-guide prompt; the two grids are
    /// repositioned whenever checkbox visibility changes.
    /// </summary>
    public Camera camera_;
    public UIGrid leftgrid;
    public UIGrid topleftgrid;
}
