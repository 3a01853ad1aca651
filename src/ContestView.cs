/*
 * Contest window with four pages (main summary, daily medal ranking, weekly top three, knockout
 * bracket) plus a rule overlay, all filled from ActivityData.Instance. Buttons only send requests
 * through MainPlayer.Instance; the matching ActivityData result events, hooked in Initialize, show
 * window 130 and call the Set*Info method that hides the other pages and redraws from the stored
 * data. Background textures are loaded asynchronously once and kept. The bracket draws the sixteen
 * entrants first and then each later round, which both names the winner and marks the losing side
 * failed.
 */
using UnityEngine;
using System;

public class ContestView : MonoBehaviour, IUIEntry
{
    static private ContestView instance_;
    /// <summary>
    /// Number of rows per daily ranking page; MedalDailyRankInfo must hold this many items.
    /// </summary>
    private const int PAGE_COUNT = 6;
    public ContestDayRankItem[] MedalDailyRankInfo = new ContestDayRankItem[PAGE_COUNT];
    /// <summary>
    /// Bracket slots by round; the fixture code indexes all of them by fixed positions, so the
    /// arrays must keep these sizes.
    /// </summary>
    public ContestFixtureItem[] SixteenPlayers = new ContestFixtureItem[16];
    public ContestFixtureItem[] EightPlayers = new ContestFixtureItem[8];
    public ContestFixtureItem[] FourPlayers = new ContestFixtureItem[4];
    public ContestFixtureItem[] TwoPlayers = new ContestFixtureItem[2];

    public GameObject MainView;
    public UITexture MainViewBg;
    public UITexture DayKempBg;
    public UITexture WeekKempBg;
    public UILabel MainViewRank;
    public UILabel DayKempGroupName;
    public UILabel DayKempName;
    public UILabel DayKempLevel;
    public UILabel WeekKempGroupName;
    public UILabel WeekKempName;
    public UILabel WeekKempLevel;

    public GameObject MedalView;
    public GameObject MedalDayView;
    public GameObject FrontPageButton;
    public GameObject NextPageButton;       
    public UILabel CurrentPagIndexLabel;
    public UILabel PageLabel;
    /// <summary>
    /// Zero-based page of the daily ranking currently shown.
    /// </summary>
    private int CurrentPageIndex = 0;

    public GameObject MedalWeekView;
    public UILabel FirstGroupName;
    public UILabel FirstPlayerName;
    public UILabel FirstPlayerLevel;
    public UILabel SecondGroupName;
    public UILabel SecondPlayerName;
    public UILabel SecondPlayerLevel;
    public UILabel ThirdGroupName;
    public UILabel ThirdPlayerName;
    public UILabel ThirdPlayerLevel;
    public UITexture WeekFirstBg;
    public UITexture WeekSecondBg;
    public UITexture WeekThirdBg;

    public GameObject FixtureView;
    public UITexture FixtureBg;
    public UILabel KempLabel;   
    public GameObject FixtureButtonBack;

    public GameObject RuleView;
    public UIBagItem ItemOne;
    public UIBagItem ItemTwo;

    public static ContestView Instance
    {
        get { return instance_; }
    }

    public int GetDefineID()
    {
        return 0;
    }

    public static void Initialize()
    {
        ActivityData.OnContestSummaryResult += OpeContestMainView;
        ActivityData.OnContestDailyResult += OpeContestMedalDayView;
        ActivityData.OnContestWeekResult += OpeContestMedalWeekView;
        ActivityData.OnContestFixturesResult += OpeContestFixturesView;
        // Opening the contest activity goes through OnHandleContest, which only requests the
        // summary; the window is shown later by OpeContestMainView.
        ActivityUIOpener.RegOpener((int)ACTIVITYID.CONTEST, OnHandleContest);
    }

    public static GameObject OnHandleContest()
    {
        MainPlayer.Instance.RequestContestSummary();
        return null;
    }

    private void Awake()
    {
        // The static Ope* methods and the load callbacks reach the view only through Instance,
        // which is set here and cleared in OnDestroy.
        instance_ = this;

        // Fills the two item slots listed with the rule view from the item manager, each with a
        // count of 1.
        ItemReference itemRef = Global.item_mgr.GetReference(20001);
        ItemOne.SetItemInfo(itemRef, 1, 0, true, true);
        ItemReference itemRef2 = Global.item_mgr.GetReference(20002);
        ItemTwo.SetItemInfo(itemRef2, 1, 0, true, true);

    }

    private void OnDestroy()
    {
        instance_ = null;
    }

    private void OnHandleClose()
    {
        gameObject.SetActive(false);
    }

    public static void OpeContestMainView()
    {
        WindowControl.ShowWindowWithCheckCoExist(130, true, true, true);
        // Assumes Instance is set, i.e. the window object has run Awake by this point.
        Instance.SetMainViewInfo();
    }

    private void SetMainViewInfo()
    {
        // Every Set*Info method first hides the rule overlay and the other pages, so only one page
        // is visible at a time.
        CloseRuleView();
        FixtureView.SetActive(false);
        MedalView.SetActive(false);
        MedalWeekView.SetActive(false);
        MainView.SetActive(true);

        // Loads run only while the main background is still inactive; each callback activates its
        // texture, so later visits reuse the loaded textures. The two champion panels share one
        // texture file.
        if (!MainViewBg.gameObject.activeInHierarchy)
        {
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_4.tex", OnMainBgLoaded, null, false);
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_1.tex", OnKempDayBgLoaded, null, false);
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_1.tex", OnKempWeekBgLoaded, null, false);
        }

        // Placeholders stay when the summary has no daily or weekly champion.
        DayKempGroupName.text = "---";
        DayKempName.text = "---";
        DayKempLevel.text = "---";
        WeekKempGroupName.text = "---";
        WeekKempName.text = "---";
        WeekKempLevel.text = "---";

        if (ActivityData.Instance.mContestSummaryDailyKemp != null)
        {
            DayKempGroupName.text = ActivityData.Instance.mContestSummaryDailyKemp.group_name;
            DayKempName.text = ActivityData.Instance.mContestSummaryDailyKemp.player_name;
            // Level is shown with an "lv" prefix, e.g. 45 becomes "lv45".
            DayKempLevel.text = "lv" + ActivityData.Instance.mContestSummaryDailyKemp.player_lv;
        }
        if (ActivityData.Instance.mContestSummaryWeekKemp != null)
        {
            WeekKempGroupName.text = ActivityData.Instance.mContestSummaryWeekKemp.group_name;
            WeekKempName.text = ActivityData.Instance.mContestSummaryWeekKemp.player_name;
            WeekKempLevel.text = "lv" + ActivityData.Instance.mContestSummaryWeekKemp.player_lv;
        }
    }

    private void OnMainBgLoaded(System.Object context, UnityEngine.Object res)
    {
        // The load can finish after the window is destroyed; then Instance is null and the texture
        // is dropped.
        if (null == Instance)
            return;
        MainViewBg.mainTexture = res as Texture;
        MainViewBg.gameObject.SetActive(true);
    }

    private void OnKempDayBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        DayKempBg.mainTexture = res as Texture;
        DayKempBg.gameObject.SetActive(true);
    }

    private void OnKempWeekBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        WeekKempBg.mainTexture = res as Texture;
        WeekKempBg.gameObject.SetActive(true);
    }

    /// <summary>
    /// The button handlers below only send requests; the page changes when the corresponding result
    /// event calls the static Ope* method.
    /// </summary>
    private void OnHandleMedal()
    {
        MainPlayer.Instance.RequestContestDaily();
    }

    private void OnHandleFixtures()
    {
        MainPlayer.Instance.RequestContestKnockout();
    }

    private void OnHandleRule()
    {
        OpenRuleView();
    }

    private void OnHandleEnter()
    {
        MainPlayer.Instance.EnterContest();
    }

    private void OnHandleBackToMainView()
    {
        MainPlayer.Instance.RequestContestSummary();
    }
    

    private void OnHandleMedalDayView()
    {
        MainPlayer.Instance.RequestContestDaily();
    }

    private void OnHandleMedalWeek()
    {
        MainPlayer.Instance.RequestContestWeek();
    }

    public static void OpeContestMedalDayView()
    {
        WindowControl.ShowWindowWithCheckCoExist(130, true, true, true);
        Instance.SetMedalDayInfo();
    }

    private void SetMedalDayInfo()
    {
        CloseRuleView();
        FixtureView.SetActive(false);
        MainView.SetActive(false);
        MedalWeekView.SetActive(false);
        MedalDayView.SetActive(true);
        MedalView.SetActive(true);
        // Every opening of the daily page starts from the first page.
        SetMedalDayRankPage(0);
    }

    private void SetMedalDayRankPage(int page)
    {
        CurrentPageIndex = page;
        FrontPageButton.SetActive(page != 0);
        // Page count is the ceiling of entries over PAGE_COUNT: 13 entries give 13/6 = 2 plus 1
        // for the remainder, so 3 pages.
        int MaxPageIndex = ActivityData.Instance.mContestDailyData.Count / PAGE_COUNT + (ActivityData.Instance.mContestDailyData.Count % PAGE_COUNT == 0 ? 0 : 1);
        // Next is hidden on the last page and when there are no entries; previous is hidden only
        // on page 0.
        NextPageButton.SetActive(CurrentPageIndex != MaxPageIndex - 1 && MaxPageIndex != 0);
        if(MaxPageIndex == 0)
        {
            CurrentPagIndexLabel.text = string.Empty;
        }
        else
        {
            // Shown one-based, e.g. "1/3" for the first of three pages.
            CurrentPagIndexLabel.text = (CurrentPageIndex + 1).ToString() + "/" + MaxPageIndex;
        }
        for (int i = 0; i < PAGE_COUNT; i++)
        {
            // Slot i on page p shows entry p*6+i; on page 2 of 13 entries only slot 0 (entry 12)
            // is filled and slots 1 to 5 are hidden.
            int index = CurrentPageIndex * PAGE_COUNT + i;
            MedalDailyRankInfo[i].gameObject.SetActive(index < ActivityData.Instance.mContestDailyData.Count);
            if (index < ActivityData.Instance.mContestDailyData.Count)
            {
                MedalDailyRankInfo[i].SetInfo(ActivityData.Instance.mContestDailyData[index]);
            }
        }
    }

    private void OnHandleFrontPage()
    {
        // Relies on FrontPageButton and NextPageButton being hidden at the ends, so the page stays
        // between 0 and the last page.
        SetMedalDayRankPage(CurrentPageIndex - 1);
    }

    private void OnHandleNextPage()
    {
        SetMedalDayRankPage(CurrentPageIndex + 1);
    }

    public static void OpeContestMedalWeekView()
    {
        WindowControl.ShowWindowWithCheckCoExist(130, true, true, true);
        Instance.SetMedalWeekInfo();
    }

    private void SetMedalWeekInfo()
    {
        CloseRuleView();
        FixtureView.SetActive(false);
        MainView.SetActive(false);
        MedalDayView.SetActive(false);
        MedalWeekView.SetActive(true);
        MedalView.SetActive(true);

        // All nine labels reset to placeholders; only as many of the top three ranks as the weekly
        // data holds are filled.
        FirstGroupName.text = FirstPlayerLevel.text = FirstPlayerName.text = SecondGroupName.text = SecondPlayerLevel.text = SecondPlayerName.text =
                            ThirdGroupName.text = ThirdPlayerLevel.text = ThirdPlayerName.text = "---";

        if (ActivityData.Instance.mContestWeekData.Count > 0)
        {
            FirstGroupName.text = ActivityData.Instance.mContestWeekData[0].group_name;
            FirstPlayerName.text = ActivityData.Instance.mContestWeekData[0].player_name;
            FirstPlayerLevel.text = "lv" + ActivityData.Instance.mContestWeekData[0].player_lv;
        }
        if (ActivityData.Instance.mContestWeekData.Count > 1)
        {
            SecondGroupName.text = ActivityData.Instance.mContestWeekData[1].group_name;
            SecondPlayerName.text = ActivityData.Instance.mContestWeekData[1].player_name;
            SecondPlayerLevel.text = "lv" + ActivityData.Instance.mContestWeekData[1].player_lv;
        }
        if (ActivityData.Instance.mContestWeekData.Count > 2)
        {
            ThirdGroupName.text = ActivityData.Instance.mContestWeekData[2].group_name;
            ThirdPlayerName.text = ActivityData.Instance.mContestWeekData[2].player_name;
            ThirdPlayerLevel.text = "lv" + ActivityData.Instance.mContestWeekData[2].player_lv;
        }

        // Same load-once rule as the main page: loads run only while the first panel's background
        // is inactive, and all three share one texture file.
        if (!WeekFirstBg.gameObject.activeInHierarchy)
        {
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_2.tex", OnWeekFirstBgLoaded, null, false);
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_2.tex", OnWeekSecondBgLoaded, null, false);
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_2.tex", OnWeekThirdBgLoaded, null, false);
        }
    }

    private void OnWeekFirstBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        WeekFirstBg.mainTexture = res as Texture;
        WeekFirstBg.gameObject.SetActive(true);
    }

    private void OnWeekSecondBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        WeekSecondBg.mainTexture = res as Texture;
        WeekSecondBg.gameObject.SetActive(true);
    }

    private void OnWeekThirdBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        WeekThirdBg.mainTexture = res as Texture;
        WeekThirdBg.gameObject.SetActive(true);
    }

    public static void OpeContestFixturesView()
    {
        WindowControl.ShowWindowWithCheckCoExist(130, true, true, true);
        Instance.SetFixturesInfo();
    }

    private void SetFixturesInfo()
    {
        CloseRuleView();
        MainView.SetActive(false);
        MedalDayView.SetActive(false);
        MedalWeekView.SetActive(false);
        MedalView.SetActive(false);
        FixtureView.SetActive(true);
        // The back button is hidden while the player is on the contest second dungeon map.
        FixtureButtonBack.SetActive(!MiscContestProxy.IsContestSecondDungeon(World.currentMapRefid));

        if (!FixtureBg.gameObject.activeInHierarchy)
        {
            XYSingleAssetLoader.AsyncLoad("res/gui/yuqianbiwu_4.tex", OnFixtureBgLoaded, null, false);
        }

        // mContestFixturesData must hold at least 16 entries, one per bracket seat in
        // SixteenPlayers order.
        ContestPlayerData[] cdata;
        cdata = ActivityData.Instance.mContestFixturesData;

        // The champion label defaults to the pending text until an entrant with round 4 is found.
        KempLabel.text = ErrorCodes.GetText(ErrorCodes.CONTEST_PENDING);

        bool isTwoFailed = false;
        int failIndex = -1;
        for (int i = 0; i < SixteenPlayers.Length; ++i)
        {
            // round counts how far a seat got: -1 or a player_sn of 0 means no entrant yet; 1, 2
            // and 3 mean it reached the eight, four and two slots; 4 marks the champion.
            if ((cdata[i].round == -1) || (cdata[i].player_sn == 0))
            {
                SixteenPlayers[i].SetLabelInfo(ErrorCodes.GetText(ErrorCodes.CONTEST_PENDING), false);
            }
            else
            {
                SixteenPlayers[i].SetLabelInfo(cdata[i].player_name, false);
            }

            if (cdata[i].round == 4)
            {
                KempLabel.text = cdata[i].player_name;
                isTwoFailed = true;
            }
            if (cdata[i].round == 3)
            {
                // failIndex keeps the last seat with round exactly 3, a finalist who did not win,
                // since the champion has round 4.
                failIndex = i;
            }
        }

        // Order matters: SetLabelInfo clears a slot's fail flags, so each round is labelled before
        // the next round marks losers in it.
        for (int i = 0; i < 8; ++i)
        {
            // Eight slot i is decided between seats i and i+8, e.g. slot 0 between seats 0 and 8.
            // Arguments are one-based and reduced inside.
            SetEightPlayer(i + 1, i + 9, i);
        }
        for (int i = 0; i < 4; ++i)
        {
            // Four slot i takes the winners of eight slots i and i+4, i.e. seats i, i+8, i+4 and
            // i+12.
            SetFourPlayer(i + 1, i + 9, i + 5, i + 13, i);
        }
        // Final slot 0 takes seats 0, 8, 4, 12 (four slot 0) against 2, 10, 6, 14 (four slot 2);
        // slot 1 takes four slots 1 and 3, the odd seats.
        SetTwoPlayer(1, 9, 5, 13, 3, 11, 7, 15, 0);
        SetTwoPlayer(2, 10, 6, 14, 4, 12, 8, 16, 1);

        if (isTwoFailed && (failIndex != -1))
        {
            // Seat parity gives the final slot: even seats feed TwoPlayers[0], odd ones
            // TwoPlayers[1], so a runner-up in seat 5 marks TwoPlayers[1] failed.
            TwoPlayers[failIndex % 2].SetFail();
        }
    }

    private void OnFixtureBgLoaded(System.Object context, UnityEngine.Object res)
    {
        if (null == Instance)
            return;
        FixtureBg.mainTexture = res as Texture;
        FixtureBg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the first of the two seats with round &gt;= 1 into EightPlayers[index] and flags the
    /// other seat failed; with neither, the slot shows the pending text.
    /// </summary>
    private void SetEightPlayer(int player1, int player2, int index)
    {
        player1--;
        player2--;
        ContestPlayerData[] cdata;
        cdata = ActivityData.Instance.mContestFixturesData;
        if (cdata[player1].round >= 1)
        {
            EightPlayers[index].SetLabelInfo(cdata[player1].player_name, false);
            SixteenPlayers[player2].SetFail();
        }
        else if (cdata[player2].round >= 1)
        {
            EightPlayers[index].SetLabelInfo(cdata[player2].player_name, false);
            SixteenPlayers[player1].SetFail();
        }
        else
        {
            EightPlayers[index].SetLabelInfo(ErrorCodes.GetText(ErrorCodes.CONTEST_PENDING), false);
        }
    }

    /// <summary>
    /// The seats come in pairs: after the decrement, player1/player2 fed EightPlayers[player1] and
    /// player3/player4 fed EightPlayers[player3]. The first seat with round &gt;= 2 wins the slot
    /// and the opposite pair's eight slot is flagged failed.
    /// </summary>
    private void SetFourPlayer(int player1, int player2, int player3, int player4, int index)
    {
        player1--;
        player2--;
        player3--;
        player4--;
        ContestPlayerData[] cdata;
        cdata = ActivityData.Instance.mContestFixturesData;
        if (cdata[player1].round >= 2)
        {
            FourPlayers[index].SetLabelInfo(cdata[player1].player_name, false);
            EightPlayers[player3].SetFail();
        }
        else if (cdata[player2].round >= 2)
        {
            FourPlayers[index].SetLabelInfo(cdata[player2].player_name, false);
            EightPlayers[player3].SetFail();
        }
        else if (cdata[player3].round >= 2)
        {
            FourPlayers[index].SetLabelInfo(cdata[player3].player_name, false);
            EightPlayers[player1].SetFail();
        }
        else if (cdata[player4].round >= 2)
        {
            FourPlayers[index].SetLabelInfo(cdata[player4].player_name, false);
            EightPlayers[player1].SetFail();
        }
        else
        {
            FourPlayers[index].SetLabelInfo(ErrorCodes.GetText(ErrorCodes.CONTEST_PENDING), false);
        }
    }

    /// <summary>
    /// Same scheme one round up: after the decrement, player1..player4 make up FourPlayers[player1]
    /// and player5..player8 FourPlayers[player5]; the first seat with round &gt;= 3 takes
    /// TwoPlayers[index] and the other half's four slot is flagged failed.
    /// </summary>
    private void SetTwoPlayer(int player1, int player2, int player3, int player4, int player5, int player6, int player7, int player8, int index)
    {
        player1--;
        player2--;
        player3--;
        player4--;
        player5--;
        player6--;
        player7--;
        player8--;
        ContestPlayerData[] cdata;
        cdata = ActivityData.Instance.mContestFixturesData;
        if (cdata[player1].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player1].player_name, false);
            FourPlayers[player5].SetFail();
        }
        else if (cdata[player2].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player2].player_name, false);
            FourPlayers[player5].SetFail();
        }
        else if (cdata[player3].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player3].player_name, false);
            FourPlayers[player5].SetFail();
        }
        else if (cdata[player4].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player4].player_name, false);
            FourPlayers[player5].SetFail();
        }
        else if (cdata[player5].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player5].player_name, false);
            FourPlayers[player1].SetFail();
        }
        else if (cdata[player6].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player6].player_name, false);
            FourPlayers[player1].SetFail();
        }
        else if (cdata[player7].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player7].player_name, false);
            FourPlayers[player1].SetFail();
        }
        else if (cdata[player8].round >= 3)
        {
            TwoPlayers[index].SetLabelInfo(cdata[player8].player_name, false);
            FourPlayers[player1].SetFail();
        }
        else
        {
            TwoPlayers[index].SetLabelInfo(ErrorCodes.GetText(ErrorCodes.CONTEST_PENDING), false);
        }
    }

    /// <summary>
    /// Overlay on top of the current page; the Set*Info methods close it when switching pages.
    /// </summary>
    public void OpenRuleView()
    {
        RuleView.SetActive(true);
    }

    public void CloseRuleView()
    {
        RuleView.SetActive(false);
    }
}
