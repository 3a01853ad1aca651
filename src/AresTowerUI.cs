/*
 * Window for the Ares tower activity, with an info view and a rank view in one panel. Initialize
 * registers OpenAresTower with ActivityUIOpener under the tower's activity id. While enabled the
 * window listens to enter-count, tower update and rank events; SetInfoView fills the info view
 * from ActivityData's challenge data, and SetRankView rebuilds the rank rows when rank data
 * arrives. Sweeping and entering both check the remaining enter count first, and sweeping also
 * asks for confirmation and checks the cost before calling WipeDungeon.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class AresTowerUI : MonoBehaviour, IUIEntry
{

    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    static AresTowerUI instance_;
    public static AresTowerUI Instance
    {
        get
        {
            return instance_;
        }
    }

    public GameObject InfoView;

    public UILabel EnterCountLabel;

    public UILabel RecordLabel;
    public UILabel TimeLabel;
    public UILabel RankLabel;
    public UIImageButton ButtonRaids;
    public UILabel RaidsMoneyLabel;
    public UILabel RaidsPromptLabel; 

    public GameObject RankView;
    public GameObject RankPannel;
    public UIGrid RankItemContainer;
    public GameObject RankItemTemplate;

    public int GetDefineID() 
    { 
        return 0; 
    }

    public static void Initialize()
    {
        ActivityUIOpener.RegOpener((int)ACTIVE_DUNGEON.ARENS_TOWER, OpenAresTower);
    }

    static GameObject OpenAresTower()
    {
        return WindowControl.ShowWindowWithCheckCoExist(113); ;
    }

    void Awake()
	{
        instance_ = this;
	}

    void OnDestroy()
    {
        instance_ = null;
    }

	void OnEnable ()
	{
        // Handlers are added here and removed in OnDisable, so a hidden window gets no updates;
        // enabling then shows the info view and requests the player's own rank.
        MainPlayer.OnEvent_ActiveEnterCount += new System.Action<int, int>(OnEventActiveEnterCount);
        ActivityData.OnAresTowerUpdate += SetUpdateInfo;
        ActivityData.OnAresTowerRank +=SetRankView;
        SetInfoView();
        MainPlayer.Instance.RequesAresTowerSelfRank();
    }
    /// <summary>
    /// The label is recomputed from the activity manager rather than from count, as remaining over
    /// total, e.g. 2/3; events for other dungeon types are ignored.
    /// </summary>
    void OnEventActiveEnterCount(int type, int count)
    {
        if (type == (int)ACTIVE_DUNGEON.ARENS_TOWER)
        {
            int allEnter;
            ActivityReference Ar = Global.activity_mgr.GetReference((int)ACTIVE_DUNGEON.ARENS_TOWER);
            int canEnter = Global.activity_mgr.GetCanEnterCount(Ar, out allEnter);
            EnterCountLabel.text = canEnter.ToString() + "/" + allEnter.ToString();
        }
    }

	void OnDisable ()
	{
        MainPlayer.OnEvent_ActiveEnterCount -= new System.Action<int, int>(OnEventActiveEnterCount);
        ActivityData.OnAresTowerUpdate -= SetUpdateInfo;
        ActivityData.OnAresTowerRank -= SetRankView;
	}

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    public void SetInfoView()
    {
        RankView.SetActive(false);
        RankPannel.SetActive(false);
        InfoView.SetActive(true);
        SetUpdateInfo();
    }

    public void SetUpdateInfo()
    {
        OnEventActiveEnterCount((int)ACTIVE_DUNGEON.ARENS_TOWER, 0);
        RidingAloneChallengeData data = ActivityData.Instance.GetAresTowerChanllengeData();
        
        // A finish_level of 0 means no level is cleared: the record shows a prompt and the sweep
        // button and its prompt are hidden.
        bool IsHaveData = data.finish_level > 0;
        if (!IsHaveData)
        {
            RecordLabel.text = ErrorCodes.GetText(ErrorCodes.ARES_TOWER_NO_FINISH_LEVEL_PROMPT);
        }
        else
        {
            // GetBossName and GetWipCost are indexed with finish_level - 1 throughout, e.g.
            // finish_level 5 reads index 4.
            RecordLabel.text = data.finish_level.ToString() + ErrorCodes.GetText(ErrorCodes.RIDINGALONE_LEVEL) + " " + MiscAresTowerProxy.GetBossName(data.finish_level - 1);
        }

        string minute, second;
        // use_time is split by 60 into two parts, each padded to two digits: 125 gives 02:05, and
        // 6000 gives 100:00.
        minute = (data.use_time / 60).ToString();
        if (minute.Length == 1)
            minute = "0" + minute;

        second = (data.use_time % 60).ToString();
        if (second.Length == 1)
            second = "0" + second; 
        TimeLabel.text =string.Format("{0}:{1}",minute,second);

        // A rank of 0 shows the no-rank text instead of a number.
        if (data.rank == 0)
        {
            RankLabel.text = ErrorCodes.GetText(ErrorCodes.RIDINGALONE_NO_RANK);
        }
        else
        {
            RankLabel.text = data.rank.ToString();
        }

        ButtonRaids.gameObject.SetActive(IsHaveData);
        RaidsPromptLabel.gameObject.SetActive(IsHaveData);
        if (IsHaveData)
        {
            RaidsMoneyLabel.text = MiscAresTowerProxy.GetWipCost(ActivityData.Instance.GetAresTowerChanllengeData().finish_level - 1).ToString();
        }
        else
        {
            RaidsMoneyLabel.text = "0";
        }
        // Once finish_level reaches GetLevelCount the all-levels prompt is used; both formats take
        // finish_level.
        if (ActivityData.Instance.GetAresTowerChanllengeData().finish_level >= MiscAresTowerProxy.GetLevelCount())
        {
            RaidsPromptLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.ARES_TOWER_RAIDS_PROMPT_ALL),
                                                  ActivityData.Instance.GetAresTowerChanllengeData().finish_level);
        }
        else
        {
            RaidsPromptLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.ARES_TOWER_RAIDS_PROMPT1),
                                                  ActivityData.Instance.GetAresTowerChanllengeData().finish_level);
        }        
    }

    public void OnHandleRank()
    { 
        MainPlayer.Instance.RequestAresTowerRankList(); 
    }

    public void OnHandleRaids()
    {
        int allEnter;
        ActivityReference Ar = Global.activity_mgr.GetReference((int)ACTIVE_DUNGEON.ARENS_TOWER);
        int canEnter = Global.activity_mgr.GetCanEnterCount(Ar, out allEnter);
        // With no enter count left only the prompt shows and no confirmation box opens.
        if (canEnter == 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT, false, 0, 40, 1.5f);
            return;
        }
        int level = ActivityData.Instance.GetAresTowerChanllengeData().finish_level;
        // The confirmation shows finish_level and the cost at index finish_level - 1; OnRaids
        // receives the player's choice.
        CommonMsgBoxUI.CreateCommonMsgBox(new CommonMsgBoxUI.AsyncLoadCallBack(OnRaids),
         null, string.Format(ErrorCodes.GetText(ErrorCodes.ARES_TOWER_RAIDS_PROMPT), level, MiscAresTowerProxy.GetWipCost(level-1)),
         ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
    }

    public void OnRaids(CommonMsgBoxUI.CommonMsg cm)
    {
        // Only the first button, labelled OK, acts. The cost is read again from current data; if
        // AmountIsEnough fails, the recharge prompt shows instead of the sweep.
        if (cm.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            Debug.Log("发送扫荡消息");
            if (MainPlayer.Instance.AmountIsEnough(MiscAresTowerProxy.GetWipCost(ActivityData.Instance.GetAresTowerChanllengeData().finish_level - 1)))
            {
                MainPlayer.Instance.WipeDungeon(MiscAresTowerProxy.MapID(), 1);
            }
            else
            {
                GameMessgeUI.ShowAskRecharge();
            }
        }
    }

    public void OnHandleEnter()
    {
        int allEnter;
        ActivityReference Ar = Global.activity_mgr.GetReference((int)ACTIVE_DUNGEON.ARENS_TOWER);
        int canEnter = Global.activity_mgr.GetCanEnterCount(Ar, out allEnter);
        if (canEnter == 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT, false, 0, 40, 1.5f);
            return;
        }
        MainPlayer.Instance.EnterDungeon(MiscAresTowerProxy.MapID(), -1);
    }


    public void SetRankView()
    {
        InfoView.SetActive(false);
        RankView.SetActive(true);
        RankPannel.SetActive(true);
        // Old rows are removed before the list is read, so a null list leaves the rank view shown
        // but empty.
        while (RankItemContainer.transform.GetChildCount() > 0)
        {
            NGUITools.Destroy(RankItemContainer.transform.GetChild(0).gameObject);
        }
        List<RidingAloneRankInfo> info = ActivityData.Instance.GetAresTowerRankList();
        if (info == null)
            return;
        for (int i = 0; i < info.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(RankItemContainer.gameObject, RankItemTemplate);
            obj.SetActive(true);
            AresTowerRankItem rankitem = obj.GetComponent<AresTowerRankItem>();
            if (rankitem != null)
            {
                // Ranks are 1-based from list order, and the row is marked as the player's own
                // when its sn matches MainPlayer's Sn.
                rankitem.SetInfo(info[i], i + 1, MainPlayer.Instance.Sn == info[i].sn);
            }
        }
        RankItemContainer.Reposition();
    }

    void OnHandleBackToInfoView()
    {
        // Returning to the info view refreshes it from cached data and requests the self rank
        // again.
        SetInfoView();
        MainPlayer.Instance.RequesAresTowerSelfRank();
    }
}
