using System;
using System.Collections.Generic;

/// <summary>
/// The activities' data as the server reports it, and the events that tell the windows it changed:
/// riding alone and the ares tower, the imperial contest, the warlords, world boss, king defence,
/// the group dungeon, territory, idol and prayer, grain escort, the quiz, the online gift, the
/// level fund, the time-limited awards and the ingot spending rebate. The server's messages are
/// read into it by the Read*/Set* methods, each of which raises its event; the Req* methods send
/// the player's requests.
/// </summary>
public partial class ActivityData
{
    public enum TYPE
    {
        BorrowArrow = ActivityDefine.Activity_BorrowArrow,
    }

    // riding alone and ares tower
    public static event Action OnRidingALoneUpdate;
    public static event Action<int> OnRidingAloneRank;
    public static event Action OnAresTowerUpdate;
    public static event Action OnAresTowerRank;
    // borrow arrow
    public static event Action OnStartBorrowArrowEvent;
    // awards
    public static event Action OnEventConsumeIngotAward;
    public static event Action OnEventSoulLevelupAward;
    public static event Action OnEventEquipValAward;
    public static event Action OnEventFightValAward;
    public static event Action OnEventLevelFundAward;
    public static event Action OnEventOlineGiftCountChanged;
    // imperial contest
    public static event Action OnContestRankResult;
    public static event Action OnContestSummaryResult;
    public static event Action OnContestDailyResult;
    public static event Action OnContestWeekResult;
    public static event Action OnContestFixturesResult;
    public static event Action OnContestMyScoreChanged;
    public static event Action<int> OnContestTryoutRemainTime;
    public static event Action<int> OnContestReadyRemainTime;
    public static event Action<int> OnContestFightRemainTime;
    // group idol and prayer
    public static event Action<GroupFeteData, List<GroupFeteHistory>> OnReceivedGroupFeteData;
    /// <summary>The day's offering and wish counts were reset (fete count, wish count); one listener, MainPlayer.</summary>
    public static Action<int, int> OnReceivedResetData;
    public static event Action<int, int> OnGroupPrayEvent;
    public static event Action<int, int> OnGroupPrayChangeDayEvent;
    // warlords
    public static event Action OnWarlordOpenResponed;
    public static event Action OnWarlordRankResponed;
    public static event Action OnWarlordScoreChanged;
    // king defence, world boss
    public static event Action OnKingDefence;
    public static event Action OnKingRefenceWaveChange;
    public static event Action<WorldBossData> OnWorldBoss;
    public static event Action OnWorldBossRank;
    // group dungeon and territory
    public static event Action OnGroupDungeonDataChanged;
    public static event Action OnGroupTerritoryFlagInfo;
    public static event Action OnGroupTerritoryOccupy;
    public static event Action OnGroupTerritoryThreeRank;
    // grain escort
    public static event Action OnEventInterceptMsg;
    public static event Action OnEventQueryPlayer;
    // quiz
    public static event Action<int> OnQuestionRequest;
    public static event Action<int, int, bool> OnQuestionAnswerResult;
    public static event Action<string, int> OnQuestionResultPrompt;
    public static event Action<int> OnQuestionDayChange;

    static ActivityData instance_;

    public static ActivityData Instance
    {
        get
        {
            if (instance_ == null)
                instance_ = new ActivityData();
            return instance_;
        }
    }

    /// <summary>Forgets everything (a new login).</summary>
    public static void Reset()
    {
        instance_ = new ActivityData();
    }

    #region riding alone, ares tower
    readonly Dictionary<int, RidingAloneChallengeData> ridingAlone_ = new Dictionary<int, RidingAloneChallengeData>();
    List<RidingAloneRankInfo> ridingAloneRank_ = new List<RidingAloneRankInfo>();
    RidingAloneChallengeData aresTower_ = new RidingAloneChallengeData();
    List<RidingAloneRankInfo> aresTowerRank_ = new List<RidingAloneRankInfo>();

    /// <summary>The player's best run of a riding alone mode (empty when none).</summary>
    public RidingAloneChallengeData GetRidingAloneChallengeData(int mode)
    {
        RidingAloneChallengeData d;
        if (!ridingAlone_.TryGetValue(mode, out d))
        {
            d = new RidingAloneChallengeData();
            ridingAlone_[mode] = d;
        }
        return d;
    }

    public void SetRidingAloneChallengeData(int mode, int finishLevel, int useTime, int rank)
    {
        RidingAloneChallengeData d = GetRidingAloneChallengeData(mode);
        d.finish_level = finishLevel;
        d.use_time = useTime;
        d.rank = rank;
        if (OnRidingALoneUpdate != null)
            OnRidingALoneUpdate();
    }

    /// <summary>The ranking last read (ReadRidingAloneRank).</summary>
    public List<RidingAloneRankInfo> GetRidingAloneRankList()
    {
        return ridingAloneRank_;
    }

    /// <summary>
    /// Reads the ranking of one mode (0 simple, 1 difficulty, 2 nightmare, 3 inferno) from a
    /// Proto.RidingRank and tells the window.
    /// </summary>
    public void ReadRidingAloneRank(int mode, IntPtr ridingRank)
    {
        ridingAloneRank_ = ReadRankList(mode, ridingRank);
        if (OnRidingAloneRank != null)
            OnRidingAloneRank(mode);
    }

    public RidingAloneChallengeData GetAresTowerChanllengeData()
    {
        return aresTower_;
    }

    public void SetAresTowerChallengeData(int finishLevel, int useTime, int rank)
    {
        aresTower_.finish_level = finishLevel;
        aresTower_.use_time = useTime;
        aresTower_.rank = rank;
        if (OnAresTowerUpdate != null)
            OnAresTowerUpdate();
    }

    public List<RidingAloneRankInfo> GetAresTowerRankList()
    {
        return aresTowerRank_;
    }

    /// <summary>Reads the ares tower ranking (the simple list of a Proto.RidingRank).</summary>
    public void ReadAresTowerRank(IntPtr ridingRank)
    {
        aresTowerRank_ = ReadRankList(0, ridingRank);
        if (OnAresTowerRank != null)
            OnAresTowerRank();
    }

    static List<RidingAloneRankInfo> ReadRankList(int mode, IntPtr ptr)
    {
        List<RidingAloneRankInfo> list = new List<RidingAloneRankInfo>();
        int n;
        switch (mode)
        {
        case 0: n = Proto.RidingRank.simple_size(ptr); break;
        case 1: n = Proto.RidingRank.difficulty_size(ptr); break;
        case 2: n = Proto.RidingRank.nightmare_size(ptr); break;
        default: n = Proto.RidingRank.inferno_size(ptr); break;
        }
        for (int i = 0; i < n; ++i)
        {
            IntPtr one;
            switch (mode)
            {
            case 0: one = Proto.RidingRank.get_simple(ptr, i); break;
            case 1: one = Proto.RidingRank.get_difficulty(ptr, i); break;
            case 2: one = Proto.RidingRank.get_nightmare(ptr, i); break;
            default: one = Proto.RidingRank.get_inferno(ptr, i); break;
            }
            list.Add(RidingAloneRankInfo.Read(one));
        }
        return list;
    }
    #endregion

    #region borrow arrow
    public void StartBorrowArrow()
    {
        if (OnStartBorrowArrowEvent != null)
            OnStartBorrowArrowEvent();
    }
    #endregion

    #region dungeon result
    /// <summary>How the last dungeon ended (warlords: 1 won, 2 lost, 3 drawn; elite: 1 won, 2 lost).</summary>
    public int mResultType;
    public int mDungeonExp;
    public int mDungeonMoney;
    public List<DungeonItemAward> mItemAward = new List<DungeonItemAward>();

    public void SetDungeonResult(int resultType, int exp, int money, List<DungeonItemAward> items)
    {
        mResultType = resultType;
        mDungeonExp = exp;
        mDungeonMoney = money;
        mItemAward = items ?? new List<DungeonItemAward>();
    }
    #endregion

    #region imperial contest
    public int mContestScore;
    public ContestPlayerData mContestSummaryDailyKemp;
    public ContestPlayerData mContestSummaryWeekKemp;
    public List<ContestPlayerData> mContestDailyData = new List<ContestPlayerData>();
    public List<ContestPlayerData> mContestWeekData = new List<ContestPlayerData>();
    public List<ContestPlayerData> mContestRankData = new List<ContestPlayerData>();
    /// <summary>The sixteen places of the knockout.</summary>
    public ContestPlayerData[] mContestFixturesData = NewFixtures();

    static ContestPlayerData[] NewFixtures()
    {
        ContestPlayerData[] a = new ContestPlayerData[16];
        for (int i = 0; i < a.Length; ++i)
            a[i] = new ContestPlayerData();
        return a;
    }

    public void ClearContestRankData()
    {
        mContestRankData.Clear();
    }

    public void SetContestSummary(ContestPlayerData dailyChampion, ContestPlayerData weekChampion)
    {
        mContestSummaryDailyKemp = dailyChampion;
        mContestSummaryWeekKemp = weekChampion;
        if (OnContestSummaryResult != null)
            OnContestSummaryResult();
    }

    public void SetContestDaily(List<ContestPlayerData> list)
    {
        mContestDailyData = list ?? new List<ContestPlayerData>();
        if (OnContestDailyResult != null)
            OnContestDailyResult();
    }

    public void SetContestWeek(List<ContestPlayerData> list)
    {
        mContestWeekData = list ?? new List<ContestPlayerData>();
        if (OnContestWeekResult != null)
            OnContestWeekResult();
    }

    /// <summary>Adds a page of the tryout ranking.</summary>
    public void AddContestRank(List<ContestPlayerData> list)
    {
        if (list != null)
            mContestRankData.AddRange(list);
        if (OnContestRankResult != null)
            OnContestRankResult();
    }

    /// <summary>The places of the knockout, in order (missing ones left empty).</summary>
    public void SetContestFixtures(IList<ContestPlayerData> places)
    {
        mContestFixturesData = NewFixtures();
        for (int i = 0; places != null && i < places.Count && i < mContestFixturesData.Length; ++i)
        {
            if (places[i] != null)
                mContestFixturesData[i] = places[i];
        }
        if (OnContestFixturesResult != null)
            OnContestFixturesResult();
    }

    public void SetContestScore(int score)
    {
        mContestScore = score;
        if (OnContestMyScoreChanged != null)
            OnContestMyScoreChanged();
    }

    /// <summary>Seconds left of a contest stage (0 tryout, 1 getting ready, 2 fighting).</summary>
    public void SetContestRemainTime(int stage, int seconds)
    {
        Action<int> e = stage == 0 ? OnContestTryoutRemainTime : stage == 1 ? OnContestReadyRemainTime : OnContestFightRemainTime;
        if (e != null)
            e(seconds);
    }
    #endregion

    #region group idol, prayer, tree
    public int group_tree_level;
    public int group_tree_exp;
    public int group_tree_award_level;
    public int group_tree_water_times;
    public int group_tree_water_next_time;

    public void SetGroupFete(GroupFeteData data, List<GroupFeteHistory> historys)
    {
        if (OnReceivedGroupFeteData != null)
            OnReceivedGroupFeteData(data, historys ?? new List<GroupFeteHistory>());
    }

    public void ResetGroupFeteCount(int feteCount, int wishCount)
    {
        if (OnReceivedResetData != null)
            OnReceivedResetData(feteCount, wishCount);
    }

    /// <summary>
    /// A prayer was made (or, newDay, the day changed): the count made and the prize's index (-1:
    /// none waiting), which the player holds (Pray_Count, Pray_Index).
    /// </summary>
    public void SetGroupPray(int count, int index, bool newDay)
    {
        if (MainPlayer.Instance != null)
        {
            MainPlayer.Instance.Pray_Count = count;
            MainPlayer.Instance.Pray_Index = index;
        }
        Action<int, int> e = newDay ? OnGroupPrayChangeDayEvent : OnGroupPrayEvent;
        if (e != null)
            e(count, index);
    }
    #endregion

    #region warlords
    public bool IsNeedPromptWarlordCamp;
    public int WarlordCamp;
    public int ScroeOfDongZhuo;
    public int ScoreOfZhuHou;
    public int ScoreOfMine;
    /// <summary>The player's rank at the end (0: not ranked).</summary>
    public int WarlordRank;
    /// <summary>Two counts per field: Dong Zhuo's side then the lords' side.</summary>
    public int[] WarlordPlayerCount = new int[0];
    public List<WarlordRankData> WarlordRanksData = new List<WarlordRankData>();

    public void SetWarlordOpen(int camp, int[] playerCount)
    {
        if (WarlordCamp != camp)
            IsNeedPromptWarlordCamp = true;
        WarlordCamp = camp;
        WarlordPlayerCount = playerCount ?? new int[0];
        if (OnWarlordOpenResponed != null)
            OnWarlordOpenResponed();
    }

    public void SetWarlordScore(int dongZhuo, int zhuHou, int mine)
    {
        ScroeOfDongZhuo = dongZhuo;
        ScoreOfZhuHou = zhuHou;
        ScoreOfMine = mine;
        if (OnWarlordScoreChanged != null)
            OnWarlordScoreChanged();
    }

    #endregion

    #region king defence, world boss
    public KingDefenceData mKingDefeceData = new KingDefenceData();
    public WorldBossData mWorldBossData = new WorldBossData();

    public void SetKingDefence(int kingHp, int kingMaxHp, int enemyCount)
    {
        mKingDefeceData.mKingHp = kingHp;
        mKingDefeceData.mKingMaxHp = kingMaxHp;
        mKingDefeceData.mEnemyCount = enemyCount;
        if (OnKingDefence != null)
            OnKingDefence();
    }

    public void SetKingDefenceWave(int wave, int enemyCount)
    {
        mKingDefeceData.mWaveCount = wave;
        mKingDefeceData.mEnemyCount = enemyCount;
        if (OnKingRefenceWaveChange != null)
            OnKingRefenceWaveChange();
    }

    public void SetWorldBoss(int hp, int maxHp, int myScore)
    {
        mWorldBossData.mWorldBossHp = hp;
        mWorldBossData.mWorldBossMaxHp = maxHp;
        mWorldBossData.mMyScore = myScore;
        if (OnWorldBoss != null)
            OnWorldBoss(mWorldBossData);
    }

    public void WorldBossRankArrived()
    {
        if (OnWorldBossRank != null)
            OnWorldBossRank();
    }
    #endregion

    #region group dungeon, territory
    /// <summary>The gathered count of each gather goal.</summary>
    public int[] mGroupDungeonData = new int[4];
    public int mGroupDungeonMonsterCount;
    public int TerritoryFlagHp;
    public int TerritoryFlagMaxHp;
    public string CurrentTerritoryOccupyName = string.Empty;
    /// <summary>The three best groups (null where none).</summary>
    public TerritoryGroupRanInfo[] TerritoryTopThree = new TerritoryGroupRanInfo[3];

    public void SetGroupDungeon(int[] gathered, int monsterCount)
    {
        mGroupDungeonData = new int[Math.Max(4, gathered == null ? 0 : gathered.Length)];
        if (gathered != null)
            Array.Copy(gathered, mGroupDungeonData, gathered.Length);
        mGroupDungeonMonsterCount = monsterCount;
        if (OnGroupDungeonDataChanged != null)
            OnGroupDungeonDataChanged();
    }

    public void SetTerritoryFlag(int hp, int maxHp)
    {
        TerritoryFlagHp = hp;
        TerritoryFlagMaxHp = maxHp;
        if (OnGroupTerritoryFlagInfo != null)
            OnGroupTerritoryFlagInfo();
    }

    public void SetTerritoryOccupy(string groupName)
    {
        CurrentTerritoryOccupyName = groupName ?? string.Empty;
        if (OnGroupTerritoryOccupy != null)
            OnGroupTerritoryOccupy();
    }

    public void SetTerritoryTopThree(IList<TerritoryGroupRanInfo> ranks)
    {
        TerritoryTopThree = new TerritoryGroupRanInfo[3];
        for (int i = 0; ranks != null && i < ranks.Count && i < 3; ++i)
            TerritoryTopThree[i] = ranks[i];
        if (OnGroupTerritoryThreeRank != null)
            OnGroupTerritoryThreeRank();
    }
    #endregion

    #region grain escort
    public int ProvId;
    public int CompleteTime;
    public int ProvenderCDTime;
    /// <summary>Interceptions the player has left today.</summary>
    public int InterceptCount;
    /// <summary>How often one cart may be intercepted.</summary>
    public int MaxInterceptCount;
    /// <summary>Interception notices not yet looked at.</summary>
    public int InterceptMsgCount;
    /// <summary>The cart last queried, and whether it is the player's own.</summary>
    public ProvInfo QueryProvInfo = new ProvInfo();
    public bool IsSelectedMe;

    public void ResetProvender()
    {
        ProvId = 0;
        CompleteTime = 0;
        ProvenderCDTime = 0;
    }

    /// <summary>The cart last queried; null before any query.</summary>
    public ProvInfo GetSelectProvInfo()
    {
        return queried_ ? QueryProvInfo : null;
    }

    bool queried_;

    public void AddInterceptMsg()
    {
        InterceptMsgCount++;
        if (OnEventInterceptMsg != null)
            OnEventInterceptMsg();
    }

    public void ReqHeadOffPlayer()
    {
        if (!queried_ || IsSelectedMe)
            return;
        SendHeadOff(QueryProvInfo.player_name);
    }
    #endregion

    #region quiz
    /// <summary>The question asked now: the player holds it (QuestionCurRefid) until it is answered.</summary>
    public void QuestionArrived(int questionId)
    {
        if (MainPlayer.Instance != null)
            MainPlayer.Instance.QuestionCurRefid = questionId;
        if (OnQuestionRequest != null)
            OnQuestionRequest(questionId);
    }

    /// <summary>The question was judged (answerId: the right answer): the player's counts go on.</summary>
    public void QuestionAnswered(int questionRefid, int answerId, bool isRight)
    {
        MainPlayer mp = MainPlayer.Instance;
        if (mp != null)
        {
            mp.QuestionCurCount++;
            mp.QuestionRightCount += isRight ? 1 : 0;
            mp.QuestionContiuneCount = isRight ? mp.QuestionContiuneCount + 1 : 0;
        }
        if (OnQuestionAnswerResult != null)
            OnQuestionAnswerResult(questionRefid, answerId, isRight);
    }

    public void QuestionPrompt(string playerName, int count)
    {
        if (OnQuestionResultPrompt != null)
            OnQuestionResultPrompt(playerName, count);
    }

    public void QuestionDayChanged(int flag)
    {
        if (OnQuestionDayChange != null)
            OnQuestionDayChange(flag);
    }
    #endregion

    // ActivityData.Network.cs: the requests' packets.
    partial void SendHeadOff(string playerName);
    partial void SendOnlineGift(int index);
    partial void SendLevelFund(int type, bool award);
    partial void SendConsumeIngot(int index);
}
