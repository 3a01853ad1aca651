/*
 * Keeps the main player's daily activity state on the client and sends one-packet requests for the
 * arena, world boss, battlefield and other modes. Server data comes in through ActiveRead for a
 * full load and through OnActiveDataUpdate and OnActiveValueUpdate for changes, which fill the
 * per-option counts in active_data_ and the spent total used_active_value_.
 * calculateHasActiveValue turns those counts into the earned total using the config options.
 * StepDegree derives three sorted reward thresholds from the config rewards into needActiveValue,
 * and hasReward, GetDegreeAwardNumber and GetActiveReward all read those thresholds. Static events
 * tell listeners about each change, and the constructor registers network handlers for fifteen
 * protocol types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

partial class MainPlayer : ClientRole
{
	/// <summary>
	/// Sets the bit count of levelGiftRcvdMask, so at most this many level gifts can be tracked as
	/// received.
	/// </summary>
	const int maxlevelGift = 40;
	/// <summary>
	/// Also used as the initial capacity of sn2pvpInfo.
	/// </summary>
	public const int PVP_MAX = 3;
	public const int PVP_TIMEOUT = 180; // in seconds
	public const int OSGEndDay = 7; // 开服活动持续时间
	public const int SAVVY_BOOK_NUM = 3;
	public const int SHOP_PAGE_COUNT = 6;

	public static event Action ActiveAwardResultEvent;
	public static event Action<int, int> ActiveOptionChange;
	public static event Action OnActiveDegreeChanged;

	// 主角当前离线数据
	OfflineData offline_data_ = new OfflineData();
	public bool isOfflineAwarded;

	// 离线荣耀战场的雇佣奖励
	public static event Action<int> OfflineArenaRewardEvent;
	/// <summary>
	/// Backing value for OfflineArenaRewardCount. Write it through the property so that
	/// OfflineArenaRewardEvent fires.
	/// </summary>
	int OfflineArenaRewardCount_;
	
	/// <summary>
	/// Activity points already spent on rewards, as the server reports them. Only ActiveRead,
	/// OnActiveValueUpdate and OnActiveValueClear set it.
	/// </summary>
	int used_active_value_;
	/// <summary>
	/// Activity points earned. It is rebuilt by calculateHasActiveValue, added to by
	/// OnActiveDataUpdate and zeroed by OnActiveValueClear.
	/// </summary>
	int has_active_value_;
	public int used_active_value { get { return used_active_value_; } }
	/// <summary>
	/// The public setter lets outside code overwrite the earned total. The next call to
	/// calculateHasActiveValue replaces whatever was set.
	/// </summary>
	public int has_active_value { get { return has_active_value_; } set { has_active_value_ = value; } }

	/// <summary>
	/// Per-option completion counts, indexed by activity option type id. Type ids at or above the
	/// array length are ignored by every writer in this class.
	/// </summary>
	int[] active_data_ = new int[Proto.ActiveValue.MAX_TYPE];
	/// <summary>
	/// Returns the live array, so callers that change it change the player's counts.
	/// </summary>
	public int[] active_data { get { return active_data_; } }
	/// <summary>
	/// Full load of activity data. It takes the spent total from the server, then rebuilds every
	/// count.
	/// </summary>
	public void ActiveRead(IntPtr obj)
	{
		IntPtr active_data_ptr = Proto.ExtData.get_active_data(obj);
		used_active_value_ = Proto.ActiveData.get_used_active_value(active_data_ptr);

		// Clear first, so options the server leaves out read as zero and not as stale values.
		for (int i = 0; i < active_data.Length; ++i)
		{
            active_data[i] = 0;
		}

		int n = Proto.ActiveData.active_options_size(active_data_ptr);
		for (int i=0; i<n; ++i)
		{
            // Here the option's position in the list is its type id. Entry 0 fills slot 0, entry 1
            // fills slot 1, and so on. Entries past the array length are dropped.
            int type_id = i;
			int val = Proto.ActiveData.get_active_options(active_data_ptr, i);
            if (type_id < active_data.Length)
                active_data[type_id] = val;
		}
	}

	/// <summary>
	/// Applies an incremental change to activity option counts and raises events for each changed
	/// option.
	/// </summary>
	public void OnActiveDataUpdate(IntPtr obj)
	{
		int count = Proto.Misc.ActiveDataUpdate.active_options_size(obj);
        // When the server sends more options than there are slots, the whole update is discarded.
        // No counts change and no event fires.
        if (count > active_data_.Length)
        {
            return;
        }
		for (int i=0; i<count; ++i)
		{
			IntPtr active_option_obj = Proto.Misc.ActiveDataUpdate.get_active_options(obj, i);

			int val = Proto.Misc.ActiveOption.get_value(active_option_obj);
			int type_id = Proto.Misc.ActiveOption.get_type_id(active_option_obj);

            if (type_id >= active_data.Length)
                continue;

			// The count is overwritten with the server value, but the earned total below is
			// increased by that value times its weight, without first taking the old count out.
			active_data_[type_id] = val;

			// send event
			if (ActiveOptionChange != null)
				ActiveOptionChange(type_id, val);

			// The weight comes from ActiveObject.GetActiveOption here, while
			// calculateHasActiveValue reads Global.config.active.activeOption.
			ActiveOption ao = ActiveObject.GetActiveOption(type_id);
			// For example, an option with activeValueGet 5 and val 3 adds 15 to the earned total.
			has_active_value_ += (ao.activeValueGet * val);
		}

		// send event
		if (OnActiveDegreeChanged != null)
			OnActiveDegreeChanged();
	}

	/// <summary>
	/// Rebuilds the earned activity total from scratch out of the per-option counts and the config
	/// weights, and returns it.
	/// </summary>
	public int calculateHasActiveValue()
	{
        has_active_value_ = 0;
        for (int i = 0; i < active_data.Length; ++i)
        {
            // Stops at whichever is shorter, the count array or the config option list. Counts
            // beyond the config list add nothing.
            if (i >= Global.config.active.activeOption.Length)
                break;
            ActiveOption ao = Global.config.active.activeOption[i];

			// Clamps the stored count itself, not only the value used in the sum, so active_data
			// never holds more than the option's maximum after this runs.
			if (active_data[i] >= ao.activeGetMax)
			{
				active_data[i] = ao.activeGetMax;
			}


            // Options without rewardActiveUtilMax pay per completion. Options with it pay a single
            // weight, and only once the maximum is reached. For example, with activeValueGet 5,
            // activeGetMax 4 and a count of 6: the count is clamped to 4, so a per-completion
            // option adds 20, and a max-only option adds 5. At a count of 3, the max-only option
            // adds 0.
            if (!ao.rewardActiveUtilMax)
            {
                has_active_value_ += (ao.activeValueGet * active_data[i]);
            }
            else if (active_data[i] == ao.activeGetMax)
            {
                has_active_value_ += ao.activeValueGet;
            }

		}
        return has_active_value_;
	}



	/// <summary>
	/// Brings the earned total and the thresholds up to date before checking, so the answer does
	/// not depend on the caller having done so.
	/// </summary>
	public bool hasReward()
	{
        calculateHasActiveValue();
        StepDegree();
        return hasReward(used_active_value, has_active_value);
	}

	/// <summary>
	/// Returns true when any threshold is above the spent total and no higher than the earned
	/// total, meaning a tier is reached but not yet claimed. For example, with thresholds {30, 60,
	/// 90}, used 30 and has 70: 30 is skipped as already spent, and 60 qualifies, so the result is
	/// true.
	/// </summary>
	public bool hasReward(int used_active_value,int has_active_value)
	{
		bool retVal = false;
		int need;
		for (int i = 0; i < needActiveValue.Length; ++i)
		{
			need = needActiveValue[i];
			if (need <= used_active_value || need > has_active_value)
                continue;
            retVal = true;
            break;
		}
		
		return retVal;
	}

	/// <summary>
	/// Three ascending reward thresholds. All entries are zero until StepDegree fills them.
	/// </summary>
	int[] needActiveValue = new int[3];

	/// <summary>
	/// Returns the field itself, not a copy.
	/// </summary>
	public int[] getNeedActiveValue()
	{
        return needActiveValue;
	}


	/// <summary>
	/// Collects the distinct needActiveValue entries of the config rewards into needActiveValue and
	/// sorts them ascending.
	/// </summary>
	public int[] StepDegree()
    {
		ActiveReward[] ars = Global.config.active.activeReward;
		// rep holds the distinct thresholds found so far. A zero entry marks an empty slot, which
		// is the marker push looks for.
		int[] rep = new int[3];
		// count tallies how many rewards share each threshold. It is not used after the loop.
		int[] count = new int[3];
		
		int i = ars.Length;
	    int neea;
		int index;
		ActiveReward temp;
        // Walks the config rewards from last to first. For example, needs of 30, 60, 30, 90 in
        // config order are seen as 90, 30, 60, 30. They fill rep as {90, 30, 60}, the second 30
        // only raises its count, and the sort gives {30, 60, 90}.
        while (i-- > 0)
        {
			temp = ars[i];
			 neea = temp.needActiveValue;
			 // A result of -1 is taken to mean the threshold is not yet in rep.
			 index = GlobalFun.IndexOf(rep, neea);
			if (index != -1)
			{
				++count[index];
			}
			else 
			{
				index = push(rep,neea);
				count[index] = 1;
			}
        }
		
		// Copies into the existing field array, so references already handed out by
		// getNeedActiveValue see the new values.
		for (i=0;i<rep.Length;i++)
		{
			needActiveValue[i] = rep[i];
		}
		
		Array.Sort(needActiveValue);
        return needActiveValue;
    }
	
	/// <summary>
	/// Builds display text for one reward tier. The text is the money line, then the experience
	/// line, then one "Name x count" line per item, each ending in a newline.
	/// </summary>
	public string GetActiveRewardDes(int need)
    {
        List<ActiveReward> arList = GetActiveReward(need);
        int reward_money_count = 0;
        int reward_exp_count = 0;
        string reward_item = string.Empty;
        string extra = string.Empty;
        int size = arList.Count;
        for (int n = 0; n < size; ++n)
        {
            ActiveReward ar = arList[n];
            reward_money_count += ar.rewardMoney;
            reward_exp_count += ar.rewardExp;
            ItemReference item = Global.item_mgr.GetReference(ar.rewardItemID);
			// An item ID unknown to the item manager is left out of the item lines. Its money and
			// experience have already been added above, so they still show.
			if (item == null)
				continue;

            string item_name = item.Name;
            int item_count = ar.rewardItemCount;
            reward_item += item_name + "x" + item_count + "\n";
        }
        // The money and experience lines appear only when their totals are positive.
        if (reward_money_count > 0)
        {
            extra += ErrorCodes.GetText(ErrorCodes.COMMON_MONEY) + " " + reward_money_count + "\n";
        }
        if (reward_exp_count > 0)
        {
            extra += ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + " " + reward_exp_count + "\n";
        }

        extra += reward_item;
        return extra;
    }

	/// <summary>
	/// need is an index into the sorted thresholds, from 0 to 2, not an activity value. It returns
	/// every config reward whose threshold matches that slot, with rewards for the same item ID
	/// merged.
	/// </summary>
	public List<ActiveReward> GetActiveReward(int need)
    {
        List<ActiveReward> arList = new List<ActiveReward>();
        // This reads the thresholds StepDegree last produced. Before StepDegree has run, every
        // slot is 0.
        int needAV = needActiveValue[need];
        ActiveReward[] ars = Global.config.active.activeReward;
        int size = ars.Length;
        for (int i = 0; i < size; i++)
        {
            ActiveReward ar = ars[i];
            if (ar.needActiveValue == needAV)
            {
                pushActiveRewardToList(arList, ar);
            }
        }
        return arList;
    }

    /// <summary>
    /// A copy of the first reward for an item ID goes in the list, and later ones with the same ID
    /// are added into it, so the config's rewards stay unchanged. Their experience and money are
    /// folded in as well, so the totals are unchanged by the merge.
    /// </summary>
    void pushActiveRewardToList(List<ActiveReward> arList, ActiveReward ar)
    {
        // Linear scan. Only the first list entry with a matching item ID takes the amounts.
        int size = arList.Count;
        ActiveReward adata;
        bool found = false;
        for(int i=0;i<size;i++)
        {
            adata = arList[i];
            if(adata.rewardItemID == ar.rewardItemID)
            {
                found = true;
                adata.rewardExp += ar.rewardExp;
                adata.rewardMoney +=ar.rewardMoney;
                adata.rewardItemCount += ar.rewardItemCount;
                break;
            }
        }

        if (!found)
        {
            ActiveReward copy = new ActiveReward();
            copy.needActiveValue = ar.needActiveValue;
            copy.rewardMoney = ar.rewardMoney;
            copy.rewardExp = ar.rewardExp;
            copy.rewardItemID = ar.rewardItemID;
            copy.rewardItemCount = ar.rewardItemCount;
            arList.Add(copy);
        }
    }
	
	/// <summary>
	/// Writes a into the first zero slot of arr and returns that slot's index. It returns -1, with
	/// arr unchanged, when no slot is zero. A value of 0 cannot be stored in a way that is
	/// distinguishable from an empty slot.
	/// </summary>
	public int push(int[] arr, int a)
	{
		int index = -1;
		int length = arr.Length;
		for (int i=0; i<length;i++)
		{
			if (arr[i] == 0)
			{
				arr[i] = a;
				index = i;
				break;
			}
		}
		return index;
	}

	/// <summary>
	/// Only the spent total comes from this message. The earned total and the counts are left as
	/// they were.
	/// </summary>
	public void OnActiveValueUpdate(IntPtr obj)
	{
		int used_av = Proto.Misc.ActiveValueUpdate.get_active_used(obj);
		used_active_value_ = used_av;

		// The award-result event fires before the degree-changed event, so award listeners run
		// first.
		if (ActiveAwardResultEvent != null)
			ActiveAwardResultEvent();

		// send event
		if (OnActiveDegreeChanged != null)
			OnActiveDegreeChanged();
	}


	/// <summary>
	/// Zeroes the spent total, the earned total and every count.
	/// </summary>
	public void OnActiveValueClear()
	{
		has_active_value_ = 0;
		used_active_value_ = 0;
        for (int i = 0; i < active_data.Length; ++i)
        {
			active_data[i] = 0;
        }

		// Type id -1 stands for all options at once, so listeners must accept -1 as well as real
		// ids. OnActiveDegreeChanged is not raised here.
		if (ActiveOptionChange != null)
			ActiveOptionChange(-1, 0);
	}

	public void RequestActiveReward()
	{
		// Every request method below follows the same pattern: create the packet, set any fields,
		// send it, and let the using block dispose it.
		using (var request = new MsgPacket.RequestActiveRequest())
		{
			request.Send();
		}
	}

	/// <summary>
	/// Counts the tiers that are reached but not yet claimed, meaning used &lt; need &lt;= has,
	/// after refreshing the earned total and the thresholds. For example, with thresholds {30, 60,
	/// 90}, used 30 and has 95, the result is 2, for 60 and 90.
	/// </summary>
	public int GetDegreeAwardNumber()
	{
        calculateHasActiveValue();
        Instance.StepDegree();
        int used_av = used_active_value;
        int has_av = has_active_value;
        int count = 0;

        int need;
        for (int i = 0; i < needActiveValue.Length; ++i)
        {
            need = needActiveValue[i];
            if (used_av >= need)
                continue;
            if (has_av >= need)
            {
                count++;
            }
        }

		return count;
	}

    public int OfflineArenaRewardCount
    {
        get
        {
            return OfflineArenaRewardCount_;
        }
        set
        {
            // Listeners are notified only when the value actually changes. Setting the same count
            // again fires nothing.
            if (OfflineArenaRewardCount_ != value)
            {
                OfflineArenaRewardCount_ = value;
                if (OfflineArenaRewardEvent != null)
                {
                    OfflineArenaRewardEvent(OfflineArenaRewardCount_);
                }
            }
        }
    }

    public void ReadOfflineArena(IntPtr ptr)
    {
        IntPtr ptr_offlineArena = Proto.ExtData.get_offline_arena(ptr);
        // Goes through the property, so loading a different count raises OfflineArenaRewardEvent.
        OfflineArenaRewardCount = Proto.OfflineArena.get_reward_count(ptr_offlineArena);
    }

    public void StartBattleFieldMatch()
    {
        using (MsgPacket.BattleFieldMatch msg = new MsgPacket.BattleFieldMatch())
        {
            msg.Send();
        }
    }

    public void CancelBattleFieldMatch()
    {
        using (MsgPacket.BattleFieldMatchCancel msg = new MsgPacket.BattleFieldMatchCancel())
        {
            msg.Send();
        }
    }

    public void BuyAndUseItem(int index)
    {
        using (MsgPacket.BuyAndUseItemInKingDefence msg = new MsgPacket.BuyAndUseItemInKingDefence())
        {
            msg.SetItemIndex(index);
            msg.Send();
        }
    }

    public void EnterWorldBoss()
    {
        using (MsgPacket.WorldBoss msg = new MsgPacket.WorldBoss())
        {
            msg.Enter();
            msg.Send();
        }
    }

    public void RequestWorldBossRankList()
    {
        using (MsgPacket.WorldBoss msg = new MsgPacket.WorldBoss())
        {
            msg.RequetRanklist();
            msg.Send();
        }
    }

    public void RequestOfflineInfo()
    {
        using (MsgPacket.OfflineArenaInfo msg = new MsgPacket.OfflineArenaInfo())
        {
            msg.Send();
        }
    }

    public void StartOfflineArenaFight(int sn, int rank)
    {
        using (MsgPacket.OfflineArenaFight msg = new MsgPacket.OfflineArenaFight())
        {
            // The target serial number and rank are both set before the packet is sent.
            msg.SetTargetSn(sn);
            msg.setTargetRank(rank);
            msg.Send();
        }
    }

    public void RequestOfflineArenaReward()
    {
        using (MsgPacket.OfflineArenaGetAward msg = new MsgPacket.OfflineArenaGetAward())
        {
            msg.Send();
        }
    }

    public void RequestOfflineArenaRank()
    {
        using (MsgPacket.OfflineArenaRank msg = new MsgPacket.OfflineArenaRank())
        {
            msg.Send();
        }
    }

    public void RequestOnlineHook()
    {
        using (MsgPacket.OnlineHook msg = new MsgPacket.OnlineHook())
        {
            msg.Send();
        }
    }

    public void RequestPalaceTreasure()
    {
        using (MsgPacket.PalaceTreasureMsg msg = new MsgPacket.PalaceTreasureMsg())
        {
            msg.RequestDungeon();
            msg.Send();
        }
    }

    public void RequestRidingAloneSelfRank(int type)
    {
        using (MsgPacket.RidngAloneSelfRank msg = new MsgPacket.RidngAloneSelfRank())
        {
			// Writes the requested rank type to the Unity log each time the request is made.
			Debug.Log("rank type : " + type);
            msg.setType(type);
            msg.Send();
        }
    }

    public void RequestRidingAloneRankList(int type)
    {
        using (MsgPacket.RidngAloneRankList msg = new MsgPacket.RidngAloneRankList())
        {
            msg.setType(type);
            msg.Send();
        }
    }

    public void EnterBorrowArrow()
    {
        using (MsgPacket.BorroArrowEnter msg = new MsgPacket.BorroArrowEnter())
        {
            msg.Send();
        }
    }

    public void StartBorrowArrow()
    {
        using (MsgPacket.BorroArrowStart msg = new MsgPacket.BorroArrowStart())
        {
            msg.Send();
        }
    }

	// Singleton
	static MainPlayer instance_ = null;

	public string Account;

	/// <summary>
	/// The constructor is private, so instances are created only inside MainPlayer, matching the
	/// static instance_. It registers one handler method of this instance for each listed protocol
	/// type, so incoming messages of that type are routed to it.
	/// </summary>
	MainPlayer()
		: base(Proto.EntityType.MAIN_PLAYER)
	{

		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.STORE, OnStorehouse);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.ITEM_MAIN, ProcessOnItemMain);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.EQUIP, ProcessEquip);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.STARS, ProcessStars);
        NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.RELATE, ProcessRelation);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.STORE_2, OnStore);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.TEAM, OnTeam);

		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.GROUP, OnGroup);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.GROUP_SYNC, OnGroupSync);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.SKYBOOK, OnSkyBook);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.HORSE, OnHorse);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.FARM, OnFarm);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.PVP, OnPVP);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.WING, OnWing);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.ERANK, OnGodWeapon);
	}

    // all item CD in one data structure
    readonly CoolDownManager itemCD_ = new CoolDownManager();
    // all skill CD in one data structure
    readonly CoolDownManager skillCD_ = new CoolDownManager();
    // all soul CD
    readonly CoolDownManager soulCD_ = new CoolDownManager();
    // wipe dungeon CD
    readonly CoolDownManager wipeDungeonCD_ = new CoolDownManager();
    // activity CD
    readonly CoolDownManager activityCD_ = new CoolDownManager();
    // limited time hp bottle CD
    readonly CoolDownManager HpBottleCD_ = new CoolDownManager();

    // 通用CD
    int publicCDEndTime_ = 0;

    // 当前道具通用CD截至时间
    float publicItemCDEndTime_ = 0; 	// 客户端专用

    /// <summary>
    /// One slot per bag position up to Global.MAX_BAGSIZE. Empty positions are null.
    /// </summary>
    public ClientItem[] Bag = new ClientItem[Global.MAX_BAGSIZE];
    int bagSize_;
    int curBagSize_;
	public static event Action<int, ClientItem> BagItemChanged;
	public static event Action<int, int> BagSizeChanged;

	public static Action OnBagSort;

    int itemSize_;
    /// <summary>
    /// Starts at -1, meaning no item log type has been set.
    /// </summary>
    int ItemLogType = -1;

	public static event Action<ClientItem, int, int> OnObtainNewItemAction;
	public static event Action<ClientItem, int, int> OnRemoveItemAction;

    int retValue = ErrorCodes.NONE;

	public static event Action OnEventRecChargeAward;

    List<int> rcvdChargeAwardList = new List<int>();
    public bool firstPayAward = true;

    // vip 各级别是否领取了
    BitMask rcvdVipTLAwardList = new BitMask(30); // 0—29级 vip
	public static event Action actionRcvVipUpTLAward;

    public ClientItem[] ClothesStore = new ClientItem[24];
	public static event Action<int, ClientItem> ClothesStoreChanged;

    readonly MainPlayer.CompensateCacheList CompensateCache_ = new MainPlayer.CompensateCacheList();
	public static event MainPlayer.ResponseCompensateResultEventHandler ResponseCompensateResultEvent;

    /// <summary>
    /// Thirty bits of consume-reward claimed flags.
    /// </summary>
    BitMask rcvdConsumeAwardFlag = new BitMask(30);
	public static event System.Action OnConsumeAwardFlagChangedEvent;  // 消费领取状态刷新

	public static event Action<int> ItemCDUpdated;
	public static event Action<int> SkillCDUpdated;
	public static event Action<float> PublicCDUpdated;
	// Client side public item CD
	public static event Action<float> PublicItemCDUpdated;
	public static event Action<int> SoulCDUpdated;
	public static event Action<int> MazeFindGemCDUpdated;

	public static event Action<int> SlideBottleCDUpdated;
	public static event Action<bool> OnSlideBottleEvent;

	public static event Action<int> OnlineGiftCDUpdate;

    //王位大选

    List<KingCandidate> candidate_list = new List<KingCandidate>();
    /// <summary>
    /// Start and end times of the king vote. Both are 0 until the server provides them.
    /// </summary>
    uint vote_begin_time = 0;
    uint vote_end_time = 0;

    public static event Action OnEventKingCandList;

    public static event Action<int, int> OnEventUpdateCandidate;

    List<OfficialPosition> official_list = new List<OfficialPosition>();
    public static event Action OnEventOfficialList;

	List<OfficialPosition> prestigeRankList = new List<OfficialPosition>();
    /// <summary>
    /// -1 means the player has no prestige rank yet.
    /// </summary>
    int _my_prestige_rank = -1;
    public static event Action OnEventPrestigeRank;

    float published_quest_expire_time = 0;
	public static event Action OnEventCountryPublishQuest;

    List<CountryWarRankInfo> _countryWarRankList = new List<CountryWarRankInfo>();

    List<CountryWarLogInfo> _countryWarLogList = new List<CountryWarLogInfo>();

	List<CountryWarDefenceInfo> _countryWarDefenceList = new List<CountryWarDefenceInfo>();

    /// <summary>
    /// Crystal health and its maximum both start at 100 until the server reports real values.
    /// </summary>
    public int country_war_crystal_hp=100;
    public int country_war_max_crystal_hp=100;
    public int country_war_my_rank = 0;
    public int country_war_my_score = 0;

	public static event Action OnEventWarSummary;
	public static event Action OnEventCountryWarLog;
	public static event Action OnEventCountryWarRank;
	public static event Action OnEventCountryWarDefence;
	public static event Action OnEventCountryWarCrystalHP;
	public static event Action OnEventCountryWarShopBuyItem;

	public SetUseItemCD countryWarShopItemCD = new SetUseItemCD();
    public static event Action<int, ClientItem> EquipPropertyChanged;

    CountryWarLogInfo _warSummary = null;

	public static event Action<int> ItemEffectEvent;

	int hiddenPropertyIndex = 1;

    public uint equipComposeParts;
    public static event Action<ClientItem, int, int> OnEquipComposeEvent;

    public static event Action<ClientItem, int, int> OnEquipConvertEvent;

    /// <summary>
    /// One entry per farm land slot, up to Proto.FarmData.LAND_COUNT_MAX.
    /// </summary>
    public ClientFarmLand[] farm_land = new ClientFarmLand[Proto.FarmData.LAND_COUNT_MAX];
    public Action<int> OnFarmLandUpdateEvent;

    public List<GroupInfoData> groupsInfo = new List<GroupInfoData>();
    public static event Action GroupListDataGetted;

    public Dictionary<int, GroupMemberData> groupMembersInfo = new Dictionary<int, GroupMemberData>();

    public List<GroupRequestData> groupReuqestesInfo = new List<GroupRequestData>();
    public static event Action RequestListDataGetted;

    public static event Action GroupEnterSucces;
    public event Action OnReceiveGroupWalfare;
    public static event Action GroupInfoUpdate;
    public event Action<int, string> OnRequestListCountChanged;
    int MyGroupContribution_;
    /// <summary>
    /// One bit per group activity type, up to GroupActMax.
    /// </summary>
    public BitMask GroupActFlag = new BitMask((int)Proto.GroupActType.GroupActMax);

    public List<GroupInviteData> GroupInviteInfo = new List<GroupInviteData>();

	public static event Action GroupInviteChanged;
	public static event Action<int> OnGroupContributionChanged;

    /// <summary>
    /// One byte per guide flag, Global.GuideFlagCount in all.
    /// </summary>
    readonly byte[] guideFlag_ = new byte[Global.GuideFlagCount];
    public event Action GuideFlagChanged;

    public Action OnHorseTrainEvent;
    public Action<bool, int> OnEquipInfoUpdateEvent;
    public Action<bool> OnAdvanceInfoUpdateEvent;
	
	public ClientHorse horse=new ClientHorse();
	public int free_horse_train_times;
	public int horse_train_times;

	/// <summary>
	/// Sized by maxlevelGift, so it has one bit per level gift.
	/// </summary>
	BitMask levelGiftRcvdMask= new BitMask(maxlevelGift);

    public ClientItem[] MagicWeaponStone = new ClientItem[Proto.ClientData.GWEAPON_STONE_COUNT_MAX];
    public int MagicWeaponCD = 0;
    int MagicCDStartTime = 0;
	public static event Action OnEventLevelGiftAward;

	public static event Action OnMagicWeaponDataChanged;

	public static event Action OnMagicWeaponIDChanged;
	
	public static event Action OnMagicWeaponIncreaseFailed;

	public static event Action OnMagicWeaponStepChanged;

	/// <summary>
	/// One bit per day of the opening event, OSGEndDay bits in all.
	/// </summary>
	BitMask open_server_gift = new BitMask(OSGEndDay);
	
	public static event Action<bool> OfflineExpExchangedEvent;

	public static event Action<bool> OfflineExpDataEvent;
	public static event Action OpenServerGiftEvent;

	public static event Action<int> OnPVPDataChg;
	public static event Action<Proto.RankInfo.Type, PlayerRankInfo[], int> OnUpdateRankEvent;
	public static event Action<Proto.RankInfo.Type, RankDigest[], int> OnRankDigestEvent;
	public static event Action<GroupRankInfo[], int> OnUpdateGroupRankEvent;

    Dictionary<int, bool> rechargeOnlyOneDic = new Dictionary<int, bool>();

    /// <summary>
    /// PVP_MAX is only the initial capacity of the dictionary, not a limit on its size.
    /// </summary>
    Dictionary<int, PVPInfo> sn2pvpInfo = new Dictionary<int, PVPInfo>(PVP_MAX);

	// 好友列表
	public Dictionary<int, ClientRelationMem> Friends = new Dictionary<int, ClientRelationMem>();
	public Dictionary<int, ClientRelationMem> Blacks = new Dictionary<int, ClientRelationMem>();
	public static event Action RelationShipChanged;
	public static event Action<bool, ClientRelationMem> FindPlayerInfoBack;
	public static event Action<int, ClientRelationMem> BecameFrinedEvent;
	public static event Action<System.Collections.ArrayList> GetOnlineFriendsEvent;
	public static event Action<bool> getIsHemyFriendEvent;

	/// <summary>
	/// Starts true.
	/// </summary>
	bool isRequestedList_ = true;

	/// <summary>
	/// The player's own shortcut slots and the soul shortcut slots each hold Global.maxShortCutNum
	/// entries.
	/// </summary>
	readonly ShortCut[] shortCuts_ = new ShortCut[Global.maxShortCutNum]; 	// 本人的快捷键列表
	readonly ShortCut[] soul_short_cuts_ = new ShortCut[Global.maxShortCutNum];
	public event Action<int, ShortCut> OnEvent_ShortCutChanged;

    public SignIn signIn_;
	public static event Action<bool, int> SignInChangedEvent;

	ClientSkill[] Skills = new ClientSkill[Proto.PropertyType.SK_COUNT]; // 玩家所有的技能
	ClientSkill[] soul_skills_ = new ClientSkill[Proto.PropertyType.SOULSK_COUNT];		// 战灵技能
	public Action<SkillReference> AddNewSkillEvent;
	public Action<ClientSkill> AddNewSpecialSkillEvent;
	public event Action OnSkyChangedEvent;


    public ClientSkyBook[] skybook_ = new ClientSkyBook[Proto.PropertyType.MAX_REFINING_SKYBOOK_NUM];
	public ClientSkyBook[] skybooks_store_ = new ClientSkyBook[Proto.StoreData.SKYBOOK_STORE_COUNT];
	public ClientSkyBook[] skybooks_storehouse_ = new ClientSkyBook[Proto.StoreData.SKYBOOK_STORE_COUNT];

    public static event Action<int, int> OnSoulChanged;

	public ClientSkyBookWithIndex[] SkyBook = new ClientSkyBookWithIndex[Proto.PropertyType.MAX_REFINING_SKYBOOK_NUM];
	public ClientSkyBookWithIndex[] SkyBookStore = new ClientSkyBookWithIndex[Proto.StoreData.SKYBOOK_STORE_COUNT];
	public ClientSkyBookWithIndex[] SkyBookStorehouse = new ClientSkyBookWithIndex[Proto.StoreData.SKYBOOK_STORE_COUNT];
	SavvyBook[] savvyBooks = new SavvyBook[Global.SavvyBookNum];

	public bool isEatBook = false;
	public int outExp = 0;
	public ClientSkyBook eatBook;
	public bool isRemoveBookBack = false;

	Soul[] soul_ = new Soul[Proto.PropertyType.SOUL_COUNT]; // 战灵
	SoulDeploy[] soul_deploy_ = new SoulDeploy[Proto.ClientData.SOUL_DEPLOY_COUNT];
	public static event Action<SoulDeploy, int, int, int> OnUpdateDeployEvent;
	public static event Action<StarSoulResult> StarSoulChanged;

	public ClientStars[] stars_ = new ClientStars[Proto.StarSoulData.MAX_SYSTEM];
 

	int amount_;

    /// <summary>
    /// Store and mystery shop versions start at 0 before any data has arrived.
    /// </summary>
    uint store_version = 0;
    uint mysteryshop_version = 0;

    /// <summary>
    /// Store entries keyed by int. Separate lists below hold entries for all items, material, gift,
    /// honor, loot and other.
    /// </summary>
    Dictionary<int, StoreReference> _storeData = new Dictionary<int, StoreReference>();
    Dictionary<int, StoreReference> _mysteryShopData = new Dictionary<int, StoreReference>();
    List<StoreReference> _allRefStore = new List<StoreReference>();
    List<StoreReference> _materialRefStore = new List<StoreReference>();
    List<StoreReference> _giftRefStore = new List<StoreReference>();
    List<StoreReference> _honorRefStore = new List<StoreReference>();
    List<StoreReference> _lootRefStore = new List<StoreReference>();
    List<StoreReference> _otherRefStore = new List<StoreReference>();

    bool mysteryshop_flag = false;
    public static event Action OnUpdateStoreEvent;
    public static event Action OnUpdateMysteryshopEvent;

    uint mysteryshop_open_time = 0;
    uint mysteryshop_close_time = 0;

    /// <summary>
    /// Time left until the mystery shop opens again. It is 0 until set.
    /// </summary>
    public uint MysteryShopNextOpenLeftTime=0;

    Dictionary<int, int> curMysteryshopPersonalLimit_ = new Dictionary<int, int>();

    bool vipdiscount_flag = false;
    public uint vipdiscount_open_time = 0;
    public uint vipdiscount_close_time = 0;

    public static event Action<int> OnLootStoreEvent;

	public static event Action AmountChangedEvent;
	public static event Action OnCloseMysteryshop;


    public ClientItem[] storeHouseItem_ = new ClientItem[Global.MAX_STOREHOUSE_SIZE];

    bool storeHouseItemListInit_ = false;

    int storehouseSize_;

	public static event Action<int, ClientItem> StorehouseChanged;
	public static event Action<int, int> StorehouseSizeChanged;

	/// <summary>
	/// Starts at Global.INVALID_TEAM_ID, meaning the player is not in a team.
	/// </summary>
	int teamID_ = Global.INVALID_TEAM_ID;
	int captainSN_;
	List<TeamMember> teamMembers_ = new List<TeamMember>();

	public static event Action<TeamMember> TeamMemberAdded;
	public static event Action<TeamMember> TeamMemberLeft;
	public static event Action<int> TeamCaptainChanged;
	public static event Action TeamDismissed;
	public static event Action<TeamMember> TeamMemberOffline;
	public static event Action<TeamMember> TeamMemberOnline;
	public static event Action TeamMemberChanged;
	public static event Action<TeamMember> TeamMemberDataChanged;

    // 玩家当前获得的称号
    readonly Dictionary<int, Title> titles = new Dictionary<int, Title>();
	public static event Action<bool, int> OnTitleGotOrLoseEvent;
    int vip_gift_cnt;
	public static event Action vipAwardEvent;
	public static event Action<string> vipCardUseEvent;

    public ClientWing wing = new ClientWing();
    public Action OnWingAdvanceEvent;
    public Action OnWingUpEvent;

    public bool isRequestedDglist_ = true;

    readonly MainPlayer.MailBoxCacheList mailBoxCache_ = new MainPlayer.MailBoxCacheList();
	public static event MainPlayer.MailCountResultEventHandler MailCountResultEvent;

    readonly MainPlayer.MailCacheList mailCache_ = new MainPlayer.MailCacheList();
	public static event MainPlayer.MailDigestListResultEventHandler MailDigestListResultEvent;
	public static event MainPlayer.MailContentResultEventHandler MailContentResultEvent;
	public static event MainPlayer.MailDropResultEventHandler MailDropResultEvent;
	public static event MainPlayer.MailTakeAttachResultEventHandler MailTakeAttachResultEvent;
	public static event MainPlayer.MailReceiveResultEventHandler MailReceiveResultEvent;
	public static event MainPlayer.MailReceiveHavenoReadHandler MailHavenoReadMailEvent;

	public static event Action<bool> OnEvent_MainPlayerDeadStateChanged;
	public static event Action OnEventAllDataRead;
	public static event Action<bool> OnEvent_TurnSoul;
	public static event Action<bool> OnEvent_AutoFight;
	public static event Action<bool> OnEvent_AutoPath;
	public static event Action<int> OnEvent_LevelUp;
	public static event Action OnEvent_RidingEnterCount;
	public static event Action<int, int> OnEvent_ActiveEnterCount;
	public static event Action<int, int> OnEvent_SoulTempleEnterCount;
	public static event Action<int, int> OnEvent_ProvenderCount;
	public static event Action<int, int> OnEvent_CountryCount;
    public static event Action<int, List<int>> OnSoulTempleResult;

    /// <summary>
    /// Enter counts keyed by int, one dictionary each for dungeons, activities, the soul temple,
    /// provender and country.
    /// </summary>
    Dictionary<int, int> dungeonEnterCount_ = new Dictionary<int, int>();
    Dictionary<int, int> actEnterCount_ = new Dictionary<int, int>();
    Dictionary<int, int> SoulTempleEnterCount_ = new Dictionary<int, int>();
    Dictionary<int,int > ProvenderCount_ = new Dictionary<int, int>();
    Dictionary<int, int> CountryCount_ = new Dictionary<int, int>();

    int finished_story_index_ = -1; // 非新手引导剧情的剧情ref id
    bool IsAutoFighting_ = false;
    bool IsAutoPathFinding_ = false;

    int mazePayRewardCount_ = 0;

    /// <summary>
    /// -1 means no question grade has been recorded.
    /// </summary>
    int QuestionLastGrade_ = -1;

	public static event EventHandler<QuestEventArgs> OnQuestAcceptEvent;
	public static event EventHandler<QuestEventArgs> OnQuestSubmitEvent;
	public static event EventHandler<QuestEventArgs> OnQuestCancelEvent;
	public static event EventHandler<QuestEventArgs> OnQuestStatusChangeEvent;
	public static event System.Action<MainPlayer, Quest.QuestionInfo> OnQuestQuestionEvent;

    readonly PlayerCompletedQuestList completedQuestList_ = new PlayerCompletedQuestList();
    readonly PlayerCurrentQuestList currentQuestList_ = new PlayerCurrentQuestList();

    public static Action OnDayChangeEvent;

    float checkTimeoutTime_ = 0f;

    /// <summary>
    /// -1 in both fields means no question is currently in progress and no answer has been chosen.
    /// </summary>
    int questionCurRefid_ = -1;
    int questionAnswerId_ = -1;

    readonly List<PlayerCurrentQuest> ClientQuestList = new List<PlayerCurrentQuest>();
}
