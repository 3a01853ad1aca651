/*
 * Window for the riding solo challenge, with modes 0, 1 and 2 chosen through two parallel sets of
 * three checkboxes, one on the info view and one on the rank view. Initialize registers an opener
 * under id 2 that shows window 26. OnEnable subscribes to enter-count, info-update and rank
 * events, builds the info view and requests the player's own rank; OnDisable unsubscribes.
 * Changing CurrentMode rebuilds whichever view is showing: the info view locally, or the rank view
 * by requesting a list whose arrival through OnRidingAloneRank rebuilds it. RidingAloneRankItem
 * fills one row of that list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 骑宠单挑
/// </summary>
public class RidingAlone : MonoBehaviour, IUIEntry
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; OnBgLoaded checks it so that a texture arriving after
    /// destruction is ignored.
    /// </summary>
    static RidingAlone instance_;
    /// <summary>
    /// Mode index 0 to 2, matching the checkbox indices and GetModeColor; change it through
    /// CurrentMode so the view refreshes.
    /// </summary>
    int CurrentMode_ = 0;

    public GameObject InfoView;
    public UILabel EnterCountLabel;	//次数
    public UILabel VipPromptLabel;  //vip有附加
    public UITexture RightBg;
    public UILabel ModeLabel;
    public UILabel HighLevelLabel;
    public UILabel TimeLabel;
    public UILabel RankLabel;

    public UIImageButton RaidsButton;
    public UILabel RaidsMoneyLabel;		//扫荡花费宝石

    public GameObject RankView;
    public GameObject RankPannelView;
    public GameObject RankItemContanier;
    public GameObject RankItemTemplate;


    /// <summary>
    /// Index i in each array stands for mode i; the Chang handlers keep both arrays checked the
    /// same way.
    /// </summary>
    public UICheckbox[] CheckBoxs = new UICheckbox[3];
    public UICheckbox[] RankCheckBoxs = new UICheckbox[3];


    public static RidingAlone Instance
    {
        get
        {
            return instance_;
        }
    }

    public int GetDefineID()
    {
        return 0;
    }

    /// <summary>
    /// Until this runs, ActivityUIOpener has no opener for id 2 from this class.
    /// </summary>
    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(2, OpenRidingAlone);
    }

    private static GameObject OpenRidingAlone()
    {
        return WindowControl.ShowWindowWithCheckCoExist(26, true, true, true);
    }

    void Awake()
    {
        instance_ = this;
    }


    void OnDestroy()
    {
        instance_ = null;
    }

    /// <summary>
    /// Handlers are assigned with = rather than +=, so enabling again replaces them instead of
    /// stacking them.
    /// </summary>
    void OnEnable()
    {		
		MainPlayer.OnEvent_RidingEnterCount += OnEventActiveEnterCount;
        ActivityData.OnRidingALoneUpdate += RefreshInfoView;
        ActivityData.OnRidingAloneRank += setRankView;

        CheckBoxs[0].onStateChange = ChangCheckBoxSimple;
        CheckBoxs[1].onStateChange = ChangCheckBoxDifficult;
        CheckBoxs[2].onStateChange = ChangCheckBoxNightmare;

        RankCheckBoxs[0].onStateChange = ChangCheckBoxSimple;
        RankCheckBoxs[1].onStateChange = ChangCheckBoxDifficult;
        RankCheckBoxs[2].onStateChange = ChangCheckBoxNightmare;

        SetInfoView();

        CheckBoxs[0].isChecked = true;

        MainPlayer.Instance.RequestRidingAloneSelfRank(CurrentMode);
    }

	/// <summary>
	/// Only the used count returned here is kept: both out values are replaced by the configured
	/// free count and the extra entries for the player's VIP level. Example: free 3, VIP extra 2,
	/// used 4 shows 1 of 5 for a VIP player, and 0 of 3 for a non-VIP player. SetInfoView builds
	/// the same text, so a change here must be made there too.
	/// </summary>
	void OnEventActiveEnterCount()
	{
		Debug.Log("riding alone time CurrentMode : " + CurrentMode);
		int freeEnterCount = 0;
		int vipEnterCount = 0;
		int firstLevel = MiscRidingProxy.GetFirstLevelDungeon(CurrentMode);
		int enterCount = MainPlayer.Instance.GetDungeonEnterCount(firstLevel, out freeEnterCount, out vipEnterCount);

        freeEnterCount = MiscRidingProxy.GetFreeEnterCount(CurrentMode);
        vipEnterCount = (int)MainPlayer.Instance.getVipRideAloneExtEnter(MainPlayer.Instance.vipLevel);
		if(!MainPlayer.Instance.IsVip())
		{
			VipPromptLabel.gameObject.SetActive(true);
            // Non-VIP players see the extra entries that VIP level 1 would grant.
            VipPromptLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_VIP), MainPlayer.Instance.getVipRideAloneExtEnter(1));
            EnterCountLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_COUNT), Mathf.Max(freeEnterCount - enterCount, 0), freeEnterCount);
		}
		else
		{
			VipPromptLabel.gameObject.SetActive(false);
			EnterCountLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_COUNT), Mathf.Max(freeEnterCount + vipEnterCount - enterCount, 0), freeEnterCount + vipEnterCount);
		}
	}

    void OnDisable()
    {
		MainPlayer.OnEvent_RidingEnterCount -= OnEventActiveEnterCount;
        ActivityData.OnRidingALoneUpdate -= RefreshInfoView;
        ActivityData.OnRidingAloneRank -= setRankView;
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    public int CurrentMode
    {
        get { return CurrentMode_; }

        // Assigning the current value again does nothing, so no refresh or request is made.
        set
        {
            if (CurrentMode_ != value)
            {
                CurrentMode_ = value;
                RefreshView();
            }
        }
    }

    /// <summary>
    /// The active view decides the refresh: the info view is rebuilt and the self rank
    /// re-requested, otherwise a new rank list is requested.
    /// </summary>
    void RefreshView()
    {
        if (InfoView.activeInHierarchy)
        {
            SetInfoView();
            MainPlayer.Instance.RequestRidingAloneSelfRank(CurrentMode);
        }
        else
        {
            OnHandleRank();
        }
    }

    /// <summary>
    /// Components are 0 to 255 values scaled to Unity's 0 to 1 range, e.g. mode 0 is (149/255, 1,
    /// 45/255); any other mode is white.
    /// </summary>
    public static Color GetModeColor(int mode)
    {
        switch (mode)
        {
            case 0:
                return new Color(149.0f / 255, 1, 45.0f / 255);
            case 1:
                return new Color(1, 104.0f / 255, 4.0f / 255);
            case 2:
                return new Color(222.0f / 255, 67.0f / 255, 1);
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// Only when the info view is showing, so a data update does not pull the user off the rank
    /// view.
    /// </summary>
    void RefreshInfoView()
    {
        if (InfoView.activeInHierarchy)
        {
            SetInfoView();
        }
    }

    /// <summary>
    /// Switches to the info view first and hides the background until the async load finishes; if
    /// there is no challenge data for the mode, it stops there and the labels keep their old text.
    /// </summary>
    void SetInfoView()
    {
        InfoView.SetActive(true);
        RankView.SetActive(false);
        RankPannelView.SetActive(false);
        RightBg.gameObject.SetActive(false);
        XYSingleAssetLoader.AsyncLoad("res/gui/bj_fb_pic_201.tex", OnBgLoaded, null, false);

        RidingAloneChallengeData challengeData = ActivityData.Instance.GetRidingAloneChallengeData(CurrentMode);
        if (challengeData == null)
        {
            return;
        }
		int freeEnterCount = 0;
		int vipEnterCount = 0;
		int firstLevel = MiscRidingProxy.GetFirstLevelDungeon(CurrentMode);
		int enterCount = MainPlayer.Instance.GetDungeonEnterCount(firstLevel, out freeEnterCount, out vipEnterCount);

        freeEnterCount = MiscRidingProxy.GetFreeEnterCount(CurrentMode);
        vipEnterCount = (int)MainPlayer.Instance.getVipRideAloneExtEnter(MainPlayer.Instance.vipLevel);
		if(!MainPlayer.Instance.IsVip())
		{
			VipPromptLabel.gameObject.SetActive(true);
            VipPromptLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_VIP), MainPlayer.Instance.getVipRideAloneExtEnter(1));
            EnterCountLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_COUNT), Mathf.Max(freeEnterCount - enterCount, 0), freeEnterCount);
		}
		else
		{
			VipPromptLabel.gameObject.SetActive(false);
			EnterCountLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_COUNT), Mathf.Max(freeEnterCount + vipEnterCount - enterCount, 0), freeEnterCount + vipEnterCount);
		}

        // Relies on the three mode names having consecutive text codes starting at
        // RIDINGALONE_MODE_SIMPLE.
        ModeLabel.text = ErrorCodes.GetText(ErrorCodes.RIDINGALONE_MODE_SIMPLE + CurrentMode);
        ModeLabel.color = GetModeColor(CurrentMode);

        HighLevelLabel.text = challengeData.finish_level.ToString() + ErrorCodes.GetText(ErrorCodes.RIDINGALONE_LEVEL);
        // use_time is split into zero-padded minutes and seconds, e.g. 125 gives "02:05";
        // three-digit minutes keep all digits, so 6000 gives "100:00".
        string min = (challengeData.use_time / 60).ToString();
        if (min.Length == 1)
        {
            min = "0" + min;
        }
        string sec = (challengeData.use_time % 60).ToString();
        if (sec.Length == 1)
        {
            sec = "0" + sec;
        }
        TimeLabel.text = string.Format("{0}:{1}", min, sec);
        // Rank 0 means the player has no rank.
        if (challengeData.rank == 0)
        {
            RankLabel.text = ErrorCodes.GetText(ErrorCodes.RIDINGALONE_NO_RANK);
        }
        else
        {
            RankLabel.text = challengeData.rank.ToString();
        }
        // The button uses the entry check for CurrentMode + 1, e.g. mode 0 asks about 1.
        RaidsButton.isEnabled = ActivityData.Instance.CanEnterDungeon(CurrentMode + 1);
        RaidsMoneyLabel.text = MiscRidingProxy.GetWipCost(CurrentMode).ToString();
    }

    void OnBgLoaded(object context, UnityEngine.Object res)
    {
        if (!instance_)
        {
            return;
        }

        RightBg.gameObject.SetActive(true);
        // A loaded object that is not a Texture leaves mainTexture null.
        RightBg.mainTexture = res as Texture;
    }

    void OnHandleRank()
    {
        MainPlayer.Instance.RequestRidingAloneRankList(CurrentMode);
    }

    /// <summary>
    /// Enters the first dungeon of the mode; when entry is refused, only modes 1 and 2 show a
    /// prompt, and mode 0 shows nothing.
    /// </summary>
    void OnHandleEnter()
    {
        if (ActivityData.Instance.CanEnterDungeon(CurrentMode))
        {
            MainPlayer.Instance.EnterDungeon(MiscRidingProxy.GetFirstLevelDungeon(CurrentMode), -1);
        }
        else if (CurrentMode == 1)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.RIDINGALONE_PROMPT_PASS_NORMAL, false, 0, 40, 1.5f);
        }
        else if (CurrentMode == 2)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.RIDINGALONE_PROMPT_PASS_DIFFICULT, false, 0, 40, 1.5f);
        }
    }

    void OnHandleRaids()
    {
        CommonMsgBoxUI.CreateCommonMsgBox(OnRaids, null, string.Format(ErrorCodes.GetText(ErrorCodes.RIDINGALONE_RAIDS_PROMPT), MiscRidingProxy.GetWipCost(CurrentMode)), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0, UIWidget.Pivot.Center);
    }

    /// <summary>
    /// Only the first button acts; the wipe is sent only if the player can pay the mode's cost, and
    /// otherwise a recharge prompt is shown.
    /// </summary>
    public void OnRaids(CommonMsgBoxUI.CommonMsg cm)
    {
        if (cm.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            Debug.Log("发送扫荡消息");
            if (MainPlayer.Instance.AmountIsEnough(MiscRidingProxy.GetWipCost(CurrentMode)))
            {
                MainPlayer.Instance.WipeDungeon(MiscRidingProxy.GetFirstLevelDungeon(CurrentMode), 1);
            }
            else
            {
                GameMessgeUI.ShowAskRecharge();
            }
        }
    }

    void setRankView(int type)
    {
        InfoView.SetActive(false);
        RankView.SetActive(true);
        RankPannelView.SetActive(true);
        // NGUITools.Destroy detaches each child from its parent, so the count drops on each pass
        // and child 0 is always the next one left.
        while (RankItemContanier.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(RankItemContanier.transform.GetChild(0).gameObject);
        }

        List<RidingAloneRankInfo> list = ActivityData.Instance.GetRidingAloneRankList();
        if(list == null)
        {
            return;
        }
        for (int index = 0; index < list.Count; index++)
        {
            GameObject obj = NGUITools.AddChild(RankItemContanier, RankItemTemplate);
            obj.SetActive(true);
            RidingAloneRankItem item = obj.GetComponent<RidingAloneRankItem>();
            if (item != null)
            {
                // Ranks start at 1; the row is marked as the player's own when its sn matches the
                // local player's.
                item.SetInfo(list[index], index + 1, MainPlayer.Instance.Sn == list[index].sn);
            }
        }

        UIGrid grid = RankItemContanier.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }

        // The spring is stopped and the panel is reset to a fixed position and clip range, so any
        // earlier scroll offset is discarded and the list starts at its top.
        SpringPanel springPanel = RankPannelView.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }

        RankPannelView.transform.localPosition = new Vector3(0, 105, -20);
        UIPanel panel = RankPannelView.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipRange = new Vector4(0, -170, 900, 380);
        }
    }

    void OnHandleBackToInfoView()
    {
        SetInfoView();
        MainPlayer.Instance.RequestRidingAloneSelfRank(CurrentMode);
    }

    /// <summary>
    /// A true selects this mode and calls the other two handlers with false, which re-sync their
    /// boxes in both arrays; a false only sets this index's two boxes to match CurrentMode.
    /// Example: choosing mode 1 from mode 0 sets CurrentMode to 1 (refreshing the view), then
    /// unchecks both mode 0 boxes and both mode 2 boxes. A true for the mode already current does
    /// nothing.
    /// </summary>
    public void ChangCheckBoxSimple(bool state)
    {
        if (state)
        {
            if (CurrentMode != 0)                                     
            {
                CurrentMode = 0;
                ChangCheckBoxDifficult(false);
                ChangCheckBoxNightmare(false);
            }
        }
        else
        {
            CheckBoxs[0].isChecked = CurrentMode == 0;
            RankCheckBoxs[0].isChecked = CurrentMode == 0;
        }
    }

    public void ChangCheckBoxDifficult(bool state)
    {
        if (state)
        {
            if (CurrentMode != 1)                                     
            {
                CurrentMode = 1;
                ChangCheckBoxSimple(false);
                ChangCheckBoxNightmare(false);
            }
        }
        else
        {
            CheckBoxs[1].isChecked = CurrentMode == 1;
            RankCheckBoxs[1].isChecked = CurrentMode == 1;
        }
    }

    public void ChangCheckBoxNightmare(bool state)
    {
        if (state)
        {
            if (CurrentMode != 2)
            {
                CurrentMode = 2;
                ChangCheckBoxSimple(false);
                ChangCheckBoxDifficult(false);
            }
        }
        else
        {
            CheckBoxs[2].isChecked = CurrentMode == 2;
            RankCheckBoxs[2].isChecked = CurrentMode == 2;
        }
    }
}

/// <summary>
/// One rank row: rank, name, level, fight value, cleared level and time. Colour precedence is ranks
/// 1 to 3 (red, green, blue) over the yellow self highlight over white, so the player at rank 2 is
/// green and at rank 5 is yellow.
/// </summary>
public class RidingAloneRankItem : MonoBehaviour
{
    public UILabel Rank;
    public UILabel Name;
    public UILabel Level;
    public UILabel FightValue;
    public UILabel ChallengeLevel;
    public UILabel ChallengeTime;

    public virtual void SetInfo(RidingAloneRankInfo data, int index, bool isme)
    {
        Color color = Color.white;
        if (isme)
        {
            color = Color.yellow;
        }
        if (index == 1)
        {
            color = Color.red;
        }
        else if (index == 2)
        {
            color = Color.green;
        }
        else if (index == 3)
        {
            color = Color.blue;
        }

        ChallengeTime.color = Rank.color = Name.color = Level.color = FightValue.color = ChallengeLevel.color = color;

        Rank.text = index.ToString();
        Name.text = data.name;
        Level.text = data.level.ToString();
        FightValue.text = data.fight_value.ToString();
        ChallengeLevel.text = data.finish_level.ToString() + ErrorCodes.GetText(ErrorCodes.RIDINGALONE_LEVEL);
        // Same mm:ss formatting as SetInfoView, e.g. 59 gives "00:59".
        string min = (data.use_time / 60).ToString();
        if (min.Length == 1)
        {
            min = "0" + min;
        }
        string sec = (data.use_time % 60).ToString();
        if (sec.Length == 1)
        {
            sec = "0" + sec;
        }
        ChallengeTime.text = string.Format("{0}:{1}", min, sec);
    }
}
