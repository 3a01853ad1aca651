/*
 * Keeps the local player's client-side state for star souls, the currency amount, regular and
 * mystery shops, the storehouse, the team and titles, and sends the matching purchase and storage
 * requests. Server messages enter through the dispatchers OnStore, OnStorehouse and OnTeam, or
 * through OnPropertySync, and each routes a sub-message to a handler. The handlers overwrite the
 * cached fields, dictionaries and lists and then raise events so listeners can redraw. Shop lists
 * are rebuilt only when the incoming version differs from the cached one. Page and lookup methods
 * read those caches without any network traffic.
 */
using System;
using static Proto;
using System.Collections;
using System.Collections.Generic;

partial class MainPlayer : ClientRole
{
	#region star
	/// <summary>
	/// Finds the star-soul config for the star at slot starPos (0..4), indexed by that star's
	/// current level. For example, level 5 returns Prop.StarSoul[5]. On any rejection outStarSoul
	/// is still assigned a fresh default config, so callers must check the return value before
	/// using it.
	/// </summary>
	public bool GetStarsPropertyConf(short starPos, out StarSoulConfig outStarSoul)
	{
		outStarSoul = new StarSoulConfig();
		if (starPos < 0 || starPos >= 5)
		{
			// invalid star position
			return false;
		}
		ClientStars starRole = stars_[starPos];
		if (null == starRole)
		{
			return false;
		}
		// Level 0 and levels above 36 are rejected even when the StarSoul array is long enough.
		if (starRole.level <= 0 || starRole.level > 36)
		{
			return false;
		}
		if (starRole.level >= starRole.Prop.StarSoul.Length)
		{
			return false;
		}
		outStarSoul = starRole.Prop.StarSoul[starRole.level];
		return true;
	}

	/// <summary>
	/// A null index array sends nothing. The packet is disposed after sending whether or not Send
	/// throws.
	/// </summary>
	public void SendStarSoulMsg(int starPos, int[] itemIndexs)
	{
		if (itemIndexs == null)
			return;

		using (MsgPacket.StarSoul mp = new MsgPacket.StarSoul())
		{
			mp.SetStarPos(starPos);
			mp.SetItemIndex(itemIndexs);
			mp.Send();
		}
	}

	public void SendOneClickStarSoulMsg(int starPos)
	{
		using (MsgPacket.OneClickStarSoul mp = new MsgPacket.OneClickStarSoul())
		{
			mp.SetStarPos(starPos);
			mp.Send();
		}
	}

	/// <summary>
	/// Returns true as soon as one star could be upgraded now. That star must have a cost entry and
	/// a level in [0, min(StarSoul.Length, 36)). The player must be at or above its LevelLimit,
	/// have at least costMoney and hold enough of the cost item. Below player level 34 no star is
	/// checked at all.
	/// </summary>
	public bool IsLevelUpStar()
	{
		bool b = false;
		if (Instance.Level < 34)
		{
			return false;
		}

		int num = stars_.Length;
		for (int index = 0; index < num; index++)
		{
			ClientStars starRole = (ClientStars)MainPlayer.Instance.stars_[index];
			if (starRole == null) continue;

			StarSoulCost cost = MiscReference.GetStarSoulCost(starRole.Ref, starRole.level);
			if (cost == null) continue;

			int money = 0;
			if (starRole.level >= 0 && starRole.level < starRole.Prop.StarSoul.Length && starRole.level < 36)
			{
				int curlimit = starRole.Prop.LevelLimit;
				if (Instance.Level < curlimit)
				{
					continue;
				}
				money = cost.costMoney;
				if (Instance.Money < money)
				{
					continue;
				}
				bool enough = Instance.CheckItemEnoughNormal(cost.costItemId, cost.costItemCount);
				if (enough)
				{
					b = true;
					break;
				}
			}
		}
		return b;
	}

	/// <summary>
	/// Returns 0 both for an index past the end of stars_ and for an empty slot, so 0 cannot tell
	/// "no limit" apart from "no star".
	/// </summary>
	public int GetStarLevelLimit(int index)
	{
		if (index >= stars_.Length)
		{
			return 0;
		}

		ClientStars star = stars_[index];
		if (star == null) return 0;
		int levelLimit = star.Prop.LevelLimit;
		return levelLimit;
	}

    #endregion

    #region msg analyze

    /// <summary>
    /// Types 49 and 38 are stored here only and never reach the base class. LIMITED_PAY is recorded
    /// here first and then passed on.
    /// </summary>
    protected override void OnPropertySync(int type, int value)
    {
        switch (type)
        {
            case 49:
                OfflineArenaRewardCount = value;
                break;
            case 38:
                VipGiftCount = value;
                break;
            // A one-time package paid (its amount): recorded before the recharge window hears of it.
            case PropertyType.LIMITED_PAY:
                AddRechargeOnlyonePay(value);
                base.OnPropertySync(type, value);
                break;

            default: base.OnPropertySync(type, value); break;
        }

        // Checked after the switch, so the move-speed hook runs whichever case handled the
        // property.
        if (type == (int)Proto.PropertyId.PROP_MOVE_SPEED)
        {
            ControlState.OnMoveSpeedChanged();
        }
    }

    #endregion

	#region amount

	public int amount { get { return amount_; } }

	/// <summary>
	/// Negative requests are rejected. A request of 0 always succeeds.
	/// </summary>
	public bool AmountIsEnough(int need_amount)
	{
		if (need_amount < 0)
		{
			return false;
		}
		
		return amount >= need_amount;
	}

	/// <summary>
	/// Reads the sub-action id and hands the matching sub-message to its handler. Ids not listed
	/// are ignored silently.
	/// </summary>
	void OnStore(IntPtr ptr)
	{
		int subid = Proto.Store.get_subid(ptr);
		switch (subid)
		{
		case (int)Store.Action.SYNC_AMOUNT:
		 {
			IntPtr amount = Proto.Store.get_sync_amount(ptr);
			OnSyncAmount(amount);						
		 }
		 break;
		case (int)Store.Action.STORE_UPDATE:
		 {
			IntPtr storesList = Proto.Store.get_store_update(ptr);
			OnStoreData(storesList);
		 }
		 break;
		case (int)Store.Action.SYNC_COUNT:
		 {
			IntPtr sync_count = Proto.Store.get_sync_count(ptr);
			OnStoreCount(sync_count);
		 }
		 break;
		case (int)Store.Action.MYSTERYSHOP_UPDATE:
		 {
			IntPtr mysterystoresList = Proto.Store.get_mysteryshop_update(ptr);
			OnMysteryshopUpdate(mysterystoresList);
		 }
		 break;
		case (int)Store.Action.MYSTERY_SHOP_OPEN:
		 {
			IntPtr mystery_shop_open = Proto.Store.get_mystery_shop_open(ptr);
			OnMysteryShopOpen(mystery_shop_open);
		 }
		 break;
		case (int)Store.Action.MYSTERY_SHOP_CLOSE:
		 {
			OnMysteryShopClose();
		 }
		 break;
		case (int)Store.Action.PERSONAL_LIMIT_UPDATE:
		 {
			IntPtr update = Proto.Store.get_personal_limit_update(ptr);
			OnPersonalLimitUpdate(update);
		 }
		 break;
		case (int)Store.Action.VIP_DISCOUNT_OPEN:
		 {
			IntPtr discount_open = Proto.Store.get_vip_discount_open(ptr);
			OnVipDiscountOpen(discount_open);
		 }
		 break;
		case (int)Store.Action.VIP_DISCOUNT_CLOSE:
		 {
			OnVipDiscountClose();
		 }
		 break;
        }

	}


	 void OnTimeForPanicBuying()
	 {
		GameMessgeUI.ShowSystemMsg(ErrorCodes.GetText(ErrorCodes.TIME_FOR_PANIC), string.Empty, 1);
		Chat.AddChatSystemMsg(ErrorCodes.GetText(ErrorCodes.TIME_FOR_PANIC));
	 }

	 /// <summary>
	 /// Posts a chat line with the difference before overwriting amount_. For example, 120 to 150
	 /// reports a gain of 30 and 150 to 100 reports spending 50. An unchanged amount takes the else
	 /// branch and reports spending 0.
	 /// </summary>
	 void OnSyncAmount(IntPtr ptr)
	 {
		int amount_new = Store.Amount.get_amount(ptr);
		if (amount_new > amount_)
		{
			Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT_GET) + "{0}", (amount_new - amount_)));
		}
		else
		{
			Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_AMOUNT_SPEND) + "{0}", (amount_ - amount_new)));
		}
		amount_ = amount_new;
		
		if (AmountChangedEvent != null)
		{
			AmountChangedEvent();
		}
	 }

	#endregion
	
	#region store

	public Dictionary<int, StoreReference> storeData { get { return _storeData; } }
	public Dictionary<int, StoreReference> mysteryShopData { get { return _mysteryShopData; } }



	static public bool hasOnUpdateMysteryShopEvent(string functionName)
	{
		return GlobalFun.IsEventHandlerRegistered(OnUpdateMysteryshopEvent, functionName);
	}

	static public bool hasOnUpdateStoreEvent(string functionName)
	{
		return GlobalFun.IsEventHandlerRegistered(OnUpdateStoreEvent, functionName);
	}

	static public bool hasOnLootStoreEvent(string functionName)
	{
		return GlobalFun.IsEventHandlerRegistered(OnLootStoreEvent, functionName);
	}

	/// <summary>
	/// Searches the regular store first, so an ID present in both dictionaries resolves to the
	/// regular entry. Returns null when neither holds it.
	/// </summary>
	public StoreReference GetStoreRef(int storeId)
	{
		if (storeData.ContainsKey(storeId))
		{
			return storeData[storeId];
		}

		if (mysteryShopData.ContainsKey(storeId))
		{
			return mysteryShopData[storeId];
		}

		return null;
	}

	/// <summary>
	/// Unknown store IDs are dropped without raising the event. Otherwise only current_count
	/// changes, and listeners get the store ID.
	/// </summary>
	void OnStoreCount(IntPtr ptr)
	{
		int storeId = Store.SyncCount.get_store_id(ptr);
		int current_count = Store.SyncCount.get_count(ptr);
		StoreReference storeRef = GetStoreRef(storeId);
		if (storeRef == null)
		{
			return;
		}

		storeRef.current_count = current_count;

		if (OnLootStoreEvent != null)
		{
			OnLootStoreEvent(storeId);
		}
	}

	/// <summary>
	/// Sends the cached store_version so the reply can be compared with it in OnStoreData.
	/// </summary>
	public void GetStoreData()
	{
		using (MsgPacket.GetStoreItemList mp = new MsgPacket.GetStoreItemList(store_version))
		{
			mp.Send();
		}
	}

	public void GetMysteryShopData()
	{
		using (MsgPacket.GetMysteryShopItemList mp = new MsgPacket.GetMysteryShopItemList(mysteryshop_version))
		{
			mp.Send();
		}
	}

	/// <summary>
	/// Builds a fresh StoreReference from one native store record. PersonalLimitedCount is set only
	/// when the record carries it, so otherwise it keeps the class's default.
	/// </summary>
	StoreReference OnOneStoreData(IntPtr obj) 
	{
		StoreReference storeRef = new StoreReference();
		
		storeRef.ID				=	Store.StoreOne.get_id(obj);
		storeRef.Name			=	Store.StoreOne.get_name(obj);
		storeRef.Item			=	Store.StoreOne.get_item_id(obj);
		storeRef.Count			=	Store.StoreOne.get_item_cnt(obj);
		storeRef.Hot			=	Store.StoreOne.get_hot(obj);
		storeRef.Vip			=	Store.StoreOne.get_vip(obj);
		storeRef.Mystery		=	Store.StoreOne.get_mystery(obj);

		storeRef.MainType		=	Store.StoreOne.get_main_type(obj);
		storeRef.SubType		=	Store.StoreOne.get_sub_type(obj);
		storeRef.CostType		=	Store.StoreOne.get_cost_type(obj);
		storeRef.Price			=	Store.StoreOne.get_price(obj);
		storeRef.DiscountPrice	=	Store.StoreOne.get_discount_price(obj);
		storeRef.Comment		=	Store.StoreOne.get_comment(obj);
		storeRef.Sort			=	Store.StoreOne.get_sort(obj);
		storeRef.limited_count  =	Store.StoreOne.get_limited_count(obj);
		storeRef.current_count  =   Store.StoreOne.get_current_count(obj);
		storeRef.begin_tick     = Store.StoreOne.get_begin_time(obj);
		storeRef.end_tick       = Store.StoreOne.get_end_time(obj);
		if (Store.StoreOne.has_personal_limit_count(obj))
		{
			storeRef.PersonalLimitedCount = Store.StoreOne.get_personal_limit_count(obj);
		}
		return storeRef;
	}

	/// <summary>
	/// When the version equals the cached one, nothing is rebuilt, but OnUpdateStoreEvent still
	/// fires so listeners redraw from the existing lists.
	/// </summary>
	public void OnStoreData(IntPtr obj) 
	{
       
		uint version = Store.StoreUpdate.get_version(obj);
		
		if (store_version == version)
		{
			if (OnUpdateStoreEvent != null)
			{
				OnUpdateStoreEvent();
			}

			return;
		}
		store_version = version;

		int count = Store.StoreUpdate.stores_size(obj);

		// Every list and _storeData are emptied before refilling. Dictionary.Add would throw on an
		// ID already present, so this also requires unique IDs within one update.
		ShopStoreClear();
		for (int i = 0; i < count; i++)
		{
			IntPtr oneData = Store.StoreUpdate.get_stores(obj, i);
			StoreReference storeRef = OnOneStoreData(oneData);
			_storeData.Add(storeRef.ID, storeRef);
            // Timed entries (end_tick > 0) go only to the loot list and are kept out of the all
            // and category lists. They stay in _storeData, so GetStoreRef and purchases still find
            // them.
            if (storeRef.end_tick > 0)
            {
                _lootRefStore.Add(storeRef);
                continue;
            }
			_allRefStore.Add(storeRef);
			// Main types 1 to 4 also go to a category list. Any other type appears only in the all
			// list.
			switch (storeRef.MainType)
			{
			case 2:
				_materialRefStore.Add(storeRef);
				break;
			case 3:
				_giftRefStore.Add(storeRef);
				break;
			case 4:
				_honorRefStore.Add(storeRef);
				break;
			case 1:
				_otherRefStore.Add(storeRef);
				break;
			default:
				break;
			}
		}
       

		if (OnUpdateStoreEvent != null)
		{
			OnUpdateStoreEvent();
		}
	}

	/// <summary>
	/// DiscountPrice, when above 0, replaces Price. For example, Price 100, DiscountPrice 80 and
	/// count 3 give 240. The currency check, then the bag-space check, must both pass before the
	/// buy packet is sent. Each failure shows its own prompt and returns.
	/// </summary>
	public void BuyStoreItem(int storeId, int count = 1)
	{
		StoreReference storeRef = GetStoreRef(storeId);
		if (storeRef == null)
		{
			return;
		}
		
		int totalCost = storeRef.Price * count;
		if (storeRef.DiscountPrice > 0)
		{
			totalCost = storeRef.DiscountPrice * count;
		}

		// Cost type 0 is checked against money, 1 against amount (offering recharge), and 2
		// against Honor. Any other cost type skips the currency check.
		switch (storeRef.CostType)
		{
		case 0:
			{
                if (!MoneyIsEnough(totalCost))
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_MONEY, false, 0, maxlevelGift, 1.5f);
					return;
				}
				
			}
			break;
		case 1:
			{
                if (!AmountIsEnough(totalCost))
				{
					GameMessgeUI.ShowAskRecharge();
					return;
				}
				
			}
			break;
		case 2:
			{
				if (totalCost > Instance.Honor)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.HONOUR_IS_NOT_ENOUGH, false, 0, maxlevelGift, 1.5f);
					return;
				}
			}
			break;
		}


        if (!HasEmptyPosInBag(storeRef.Item, count))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.BAG_IS_NOT_ENOUGH, false, 0, maxlevelGift, 1.5f);
            return;
        }

		using (MsgPacket.BuyStore mp = new MsgPacket.BuyStore(storeId, count))
		{
			mp.Send();
		}
	}

    /// <summary>
    /// Seconds until the entry's end_tick, clamped at 0. The comparison runs first so the unsigned
    /// subtraction cannot wrap. For example, end 1000 at now 940 gives 60.
    /// </summary>
    public long GetShopLootCD(StoreReference storeRef)
    {
        uint cur = XYTime.UtcSeconds;
        if (storeRef.end_tick > cur)
        {
            return storeRef.end_tick - cur;
        }

        return 0;
    }

    /// <summary>
    /// Same clamped countdown as GetShopLootCD, for an arbitrary begin time.
    /// </summary>
    public long GetLootBeginCD(uint begin_tick)
    {
        uint cur = XYTime.UtcSeconds;
        if (begin_tick > cur)
        {
            return begin_tick - cur;
        }

        return 0;
    }

    public long GetLootEndCD(uint end_tick)
    {
        uint cur = XYTime.UtcSeconds;
        if (end_tick > cur)
        {
            return end_tick - cur;
        }

        return 0;
    }

    public int LootRefCount
    {
        get
        {
            return _lootRefStore.Count;
        }
    }

    /// <summary>
    /// Loot pages hold 3 entries, rounded up. For example, 7 entries give 2 + 1 = 3 pages, and 0
    /// entries give 0 pages.
    /// </summary>
    public int LootPageCount
    {
        get
        {
            int totalpage = LootRefCount / 3;
            if (LootRefCount % 3 > 0)
            {
                totalpage++;
            }

            return totalpage;
        }
    }

	/// <summary>
	/// Yields loot entries lazily from the live list. A rebuild during enumeration changes what
	/// later steps see.
	/// </summary>
	public IEnumerable<StoreReference> GetShopLootRefEnumerator()
	{
        int total = _lootRefStore.Count;
        for (int i = 0; i < total; i++)
        {
            yield return _lootRefStore[i];
        }
	}

	/// <summary>
	/// Regular pages hold 6 entries. Main types 1 to 4 pick their category list, and any other
	/// value counts the all list. For example, 13 entries give 2 + 1 = 3 pages.
	/// </summary>
	public int ShopTotalPage(int mainType)
	{
		List<StoreReference> storeRefs;

		switch (mainType)
		{
		case 2:
			storeRefs = _materialRefStore;
			break;
		case 3:
			storeRefs = _giftRefStore;
			break;
		case 4:
			storeRefs = _honorRefStore;
			break;
		case 1:
			storeRefs = _otherRefStore;
			break;
		default:
			storeRefs = _allRefStore;
			break;
		}
		
		int totalpage = storeRefs.Count / 6;
		if (storeRefs.Count % 6 > 0)
		{
			totalpage++;
		}
		
		return totalpage;		
	}
	
	/// <summary>
	/// Uses the same list choice as ShopTotalPage and yields entries [page*6, page*6+6), clipped to
	/// the list size. For example, page 2 of 13 entries yields only index 12. A page past the end
	/// yields nothing.
	/// </summary>
	public IEnumerable<StoreReference> GetShopPageRefEnumerator(int mainType, int page)
	{
		List<StoreReference> storeRefs;

		switch (mainType)
		{
		case 2:
			storeRefs = _materialRefStore;
			break;
		case 3:
			storeRefs = _giftRefStore;
			break;
		case 4:
			storeRefs = _honorRefStore;
			break;
		case 1:
			storeRefs = _otherRefStore;
			break;
		default:
			storeRefs = _allRefStore;
			break;
		}

		int count = storeRefs.Count;
		int startIndex = page * 6;
		int endIndex = startIndex + 6;
		if (endIndex > count)
		{
			endIndex = count;
		}
		for (int i = startIndex; i < endIndex; i++)
		{
			yield return storeRefs[i];
		}
	}

	/// <summary>
	/// Clears every regular-store cache but leaves the mystery shop and store_version alone.
	/// </summary>
	void ShopStoreClear()
	{
		_allRefStore.Clear();
		_materialRefStore.Clear();
		_giftRefStore.Clear();
		_honorRefStore.Clear();
		_lootRefStore.Clear();
		_otherRefStore.Clear();
        _storeData.Clear();
	}

	/// <summary>
	/// Also zeroes both versions, so the next update with any non-zero version is rebuilt instead
	/// of being treated as unchanged.
	/// </summary>
	public void ResetAllStore()
{
		ShopStoreClear();
		_mysteryShopData.Clear();
		store_version = 0;
		mysteryshop_version = 0;
	}

	/// <summary>
	/// Follows the same version rule as OnStoreData, but into a single dictionary with no category
	/// or loot split.
	/// </summary>
	public void OnMysteryshopUpdate(IntPtr obj) 
	{
		uint version = Store.StoreUpdate.get_version(obj);
		
		if (mysteryshop_version == version)
		{
			if (OnUpdateMysteryshopEvent != null)
			{
				OnUpdateMysteryshopEvent();
			}
            return;
		}
		mysteryshop_version = version;
		
		int count = Store.StoreUpdate.stores_size(obj);

		_mysteryShopData.Clear();
		for (int i = 0; i < count; i++)
		{
			IntPtr oneData = Store.StoreUpdate.get_stores(obj, i);
			StoreReference storeRef = OnOneStoreData(oneData);
			_mysteryShopData.Add(storeRef.ID, storeRef);
		}

		if (OnUpdateMysteryshopEvent != null)
		{
			OnUpdateMysteryshopEvent();
		}

	}

	/// <summary>
	/// Stores the event window and sets the open flag read by CheckMysteryOpen and
	/// MysteryShopCloseLeftTime, then shows the main-face shortcut.
	/// </summary>
	public void OnMysteryShopOpen(IntPtr obj)
	{
        mysteryshop_open_time = (uint)Proto.Store.MysteryShopEvent.get_begin_time(obj);
        mysteryshop_close_time = (uint)Proto.Store.MysteryShopEvent.get_end_time(obj);

		mysteryshop_flag = true;

		MianFaceUI.SetPushShortCutActive_static(MianFaceUI.UIGridType.MysteryShop, true);
	}

	/// <summary>
	/// Clears state and the shortcut before notifying listeners, so handlers of OnCloseMysteryshop
	/// already see the shop as closed. The closing prompt is shown last.
	/// </summary>
	public void OnMysteryShopClose()
	{
		mysteryshop_flag = false;
		mysteryshop_open_time = 0;
		mysteryshop_close_time = 0;

		MianFaceUI.SetPushShortCutActive_static(MianFaceUI.UIGridType.MysteryShop, false);

		if (OnCloseMysteryshop != null)
		{
			OnCloseMysteryshop();
		}

		GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.MYSTERYSHOP_SHOP_WILL_CLOSE), false, 0, maxlevelGift, 1.5f);
	}

	public bool CheckMysteryOpen()
	{
		return mysteryshop_flag;
	}

	/// <summary>
	/// Returns 0 while the shop is closed, and once the close time has passed. Otherwise it returns
	/// the seconds remaining.
	/// </summary>
	public uint MysteryShopCloseLeftTime
	{
		get
		{
			if (mysteryshop_flag == true)
			{
				uint uct = XYTime.UtcSeconds;
				if (mysteryshop_close_time > uct)
				{
					return mysteryshop_close_time-uct;
				}
				else
				{
					return 0;
				}
			}
			return 0;
		}
	}

	/// <summary>
	/// Items with PersonalLimitedCount &lt;= 0 have no limit. When a limit applies and the bought
	/// count is below it, the local bought count is incremented as part of passing the check. A
	/// first purchase starts the count at 1.
	/// </summary>
	bool CheckMysteryshopPersionalLimit(int wantCount, StoreReference storeRef)
	{
		if (storeRef == null)
		{
			return false;
		}
		if (storeRef.PersonalLimitedCount <= 0)
		{
			return true;
		}
		if (curMysteryshopPersonalLimit_.ContainsKey(storeRef.ID))
		{
			if (curMysteryshopPersonalLimit_[storeRef.ID] >= storeRef.PersonalLimitedCount)
			{
				return false;
			}
			else
			{
				curMysteryshopPersonalLimit_[storeRef.ID]++;
				return true;
			}
		}
		else
		{
			curMysteryshopPersonalLimit_.Add(storeRef.ID, 1);
			return true;
		}
	}

	/// <summary>
	/// Remaining purchases equal the limit minus the bought count. For example, limit 5 with 2
	/// bought shows 3. With no count recorded the full limit is shown. An unknown store ID or a
	/// limit of 0 gives an empty string.
	/// </summary>
	public string GetMysteryshopPersonalLimitTip(int storeId)
	{
		if (false == _mysteryShopData.ContainsKey(storeId))
		{
			return string.Empty;
		}
		int limitCount = _mysteryShopData[storeId].PersonalLimitedCount;
		if (0 == limitCount)
		{
			return string.Empty;
		}

		int curCount = limitCount;
		if (curMysteryshopPersonalLimit_.ContainsKey(storeId))
		{
			curCount = limitCount - curMysteryshopPersonalLimit_[storeId];
		}

		return ErrorCodes.GetText(ErrorCodes.MYSTERYSHOP_PERSONAL_LIMIT_CAPTION) +":" + curCount.ToString();
	}

	/// <summary>
	/// Replaces all local bought counts with the saved ones. Dictionary.Add throws if a store ID
	/// repeats.
	/// </summary>
	public void ReadMysteryshopPersionalLimit(IntPtr extData)
	{
		IntPtr pData = ExtData.get_mysteryshop_personal_limit(extData);
		curMysteryshopPersonalLimit_.Clear();
		int count = MysteryshopPersonalLimitData.one_data_size(pData);
		for(int i=0; i<count; ++i)
		{
			IntPtr pOneData = MysteryshopPersonalLimitData.get_one_data(pData, i);
			int storeId = MysteryShopPersonalLimitOneData.get_store_id(pOneData);
			int limitCount = MysteryShopPersonalLimitOneData.get_buy_count(pOneData);
			curMysteryshopPersonalLimit_.Add(storeId, limitCount);
		}
	}

	/// <summary>
	/// The server count overwrites the local one rather than being added to it. The loot event is
	/// reused to tell listeners that the store ID changed.
	/// </summary>
	public void OnPersonalLimitUpdate(IntPtr ptr)
	{
		int storeId = Store.PersonalLimitUpdate.get_store_id(ptr);
		int hadBuyCount = Store.PersonalLimitUpdate.get_count(ptr);
		if (curMysteryshopPersonalLimit_.ContainsKey(storeId))
		{
			curMysteryshopPersonalLimit_[storeId] = hadBuyCount;
		}
		else
		{
			curMysteryshopPersonalLimit_.Add(storeId, hadBuyCount);
		}

		if (OnLootStoreEvent != null)
		{
			OnLootStoreEvent(storeId);
		}
	}

    /// <summary>
    /// Mirrors OnMysteryShopOpen for the VIP discount, but with its own flag, times and shortcut.
    /// </summary>
    public void OnVipDiscountOpen(IntPtr obj)
    {
        vipdiscount_open_time = (uint)Proto.Store.VipDiscountEvent.get_begin_time(obj);
        vipdiscount_close_time = (uint)Proto.Store.VipDiscountEvent.get_end_time(obj);
        vipdiscount_flag = true;

        MianFaceUI.SetPushShortCutActive_static(MianFaceUI.UIGridType.IbVipScale, true);
    }

    /// <summary>
    /// Unlike the mystery-shop close, this shows no prompt and raises no close event.
    /// </summary>
    public void OnVipDiscountClose()
    {
        vipdiscount_flag = false;
        vipdiscount_open_time = 0;
        vipdiscount_close_time = 0;

        MianFaceUI.SetPushShortCutActive_static(MianFaceUI.UIGridType.IbVipScale, false);
    }

    public bool CheckVipDiscountOpen()
    {
        return vipdiscount_flag;
    }
#endregion


	#region storehouse
    private void RaiseStorehouseChangedEvent(int index, ClientItem item)
    {
        if (StorehouseChanged != null)
        {
            StorehouseChanged(index, item);
        }
    }

    /// <summary>
    /// Values above 32 are clamped. For example, setting 40 stores 32. Listeners receive the old
    /// and new sizes before the field changes, so reading storehouseSize inside a handler still
    /// gives the old value.
    /// </summary>
    public int storehouseSize
    {
        get
        {
            return storehouseSize_;
        }

        set
        {
            value = value > 32 ? 32 : value;
            if (StorehouseSizeChanged != null)
            {
                StorehouseSizeChanged(storehouseSize_, value);
            }
            storehouseSize_ = value;
        }
    }

    public int curStoreHosueSize
    {
        get
        {
            return storehouseSize - StorehouseGetEmptyGrids();
        }
    }

    /// <summary>
    /// Counts null slots among the first storehouseSize entries only.
    /// </summary>
    public int StorehouseGetEmptyGrids()
    {
        int num = 0;
        for (int i = 0; i < storehouseSize; i++)
        {
            if (storeHouseItem_[i] == null)
            {
                num++;
            }
        }
        return num;
    } 

	/// <summary>
	/// Full once the occupied count from curStoreHosueSize reaches the stored size.
	/// </summary>
	public bool CheckStoreHouseFull()
	{
		return curStoreHosueSize >= storehouseSize_;
	}

    private void StorehouseReadAll(IntPtr obj)
    {
        // Each slot filled by ReadItemArray raises StorehouseChanged through the callback.
        ClientItem.ReadItemArray(obj, storeHouseItem_, (int index, ClientItem item) => { RaiseStorehouseChangedEvent(index, item); });
    }

    /// <summary>
    /// Only ITEM_LIST is dispatched. Other sub-actions are read and logged, but change nothing.
    /// </summary>
    public void OnStorehouse(IntPtr ptr)
    {
        int subid = Proto.StoreHouse.get_subid(ptr);
        bool success = true;

        LOG.Debug("StoreHouse Action {0}, {1}", subid, success);

        if (Proto.StoreHouse.has_success(ptr))
        {
            success = Proto.StoreHouse.get_success(ptr);
        }

        switch (subid)
        {
        case (int)Proto.StoreHouse.Action.ITEM_LIST:
            OnStoreHouseItemList(Proto.StoreHouse.get_item_list(ptr));
            break;
        default:
            break;
        }
    }

	/// <summary>
	/// Sends the item-list request. Its reply comes back through OnStorehouse as ITEM_LIST, which
	/// sets the init flag and reads all slots.
	/// </summary>
	public void StorehouseCheckPassWord()
	{
		using (MsgPacket.GetStoreHouseItemList tp = new MsgPacket.GetStoreHouseItemList())
		{
			tp.Send();
		}
	}

	public void StoreItem(int index)
	{
		using (MsgPacket.StoreItem tp = new MsgPacket.StoreItem())
		{
			tp.SetItemIndex(index);
			tp.Send();
		}
	}

	public void FetchItem(int index)
	{
		using (MsgPacket.FetchItem tp = new MsgPacket.FetchItem())
		{
			tp.SetItemIndex(index);
			tp.Send();
		}
	}

    /// <summary>
    /// Replaces the slot at the server-given index and notifies listeners.
    /// </summary>
    private void StorehouseProcessOnItemAdd(IntPtr ptr)
    {
        ClientItem item = ClientItem.Create(Proto.C2SItem.AddItem.get_item(ptr));
        int index = Proto.C2SItem.AddItem.get_index(ptr);
        storeHouseItem_[index] = item;
        RaiseStorehouseChangedEvent(index, item);
    }

    /// <summary>
    /// ProcessItemDataChange may hand back a different object than it received, so its result is
    /// written back to the slot before listeners are told.
    /// </summary>
    private void StorehouseProcessItemData(IntPtr ptr, int logType)
    {
        int index = Proto.C2SItem.ItemData.get_index(ptr);
        ClientItem item = storeHouseItem_[index];
        Proto.C2SItem.DataType type = Proto.C2SItem.ItemData.get_type(ptr);
        item = ProcessItemDataChange(item, ptr, logType, type);
        storeHouseItem_[index] = item;
        RaiseStorehouseChangedEvent(index, item);
    }

    /// <summary>
    /// The flag is set before reading, so CheckStoreHouseItemListInit reports true once any list
    /// reply has arrived.
    /// </summary>
    private void OnStoreHouseItemList(IntPtr ptr)
    {
		storeHouseItemListInit_ = true;
        StorehouseReadAll(ptr);
    }

	public bool CheckStoreHouseItemListInit()
	{
		return storeHouseItemListInit_;
	}

	#endregion

    #region team
    /// <summary>
    /// The specific event fires before the generic TeamMemberChanged, so listeners of the latter
    /// see the list after both.
    /// </summary>
    private static void RaiseTeamMemberAddedEvent(TeamMember role)
    {
        if (TeamMemberAdded != null)
        {
            TeamMemberAdded(role);
        }

        if (TeamMemberChanged != null)
        {
            TeamMemberChanged.Invoke();
        }
    }

    private static void RaiseTeamMemberRemovedEvent(TeamMember member)
    {
        if (TeamMemberLeft != null)
        {
            TeamMemberLeft(member);
        }

        if (TeamMemberChanged != null)
        {
            TeamMemberChanged.Invoke();
        }
    }

    /// <summary>
    /// Unlike add, remove and dismiss, a captain change does not raise TeamMemberChanged.
    /// </summary>
    private static void RaiseTeamCaptainChangedEvent(int Sn)
    {
        if (TeamCaptainChanged != null)
        {
            TeamCaptainChanged(Sn);
        }
    }

    private static void RaiseTeamDismissedEvent()
    {
        if (TeamDismissed != null)
        {
            TeamDismissed();
        }

        if (TeamMemberChanged != null)
        {
            TeamMemberChanged.Invoke();
        }
    }

    private static void RaiseTeamMemberDataChangedEvent(TeamMember member)
    {
        if (TeamMemberDataChanged != null)
        {
            TeamMemberDataChanged(member);
        }
    }

    /// <summary>
    /// Routes each team sub-action to its handler. Unknown ids are ignored after logging.
    /// </summary>
    public void OnTeam(IntPtr ptr)
    {
        int subid = Proto.Team.get_subid(ptr);
        LOG.Debug("OnTeam:{0}", subid);
        switch (subid)
        {
        case (int)Proto.Team.Action.TEAM_INFO:
            OnTeamWholeTeam(Proto.Team.get_team_info(ptr));
            break;
        case (int)Proto.Team.Action.UPDATE_MEMBER_INFO:
            OnTeamMemberInfo(Proto.Team.get_update_member_info(ptr));
            break;
        case (int)Proto.Team.Action.MEMBER_ONLINE:
            OnTeamMemberOnline(Proto.Team.get_member_online(ptr));
            break;
        case (int)Proto.Team.Action.MEMBER_OFFLINE:
            OnTeamMemberOffline(Proto.Team.get_member_offline(ptr));
            break;
        case (int)Proto.Team.Action.LEAVE:
            OnTeamLeave(Proto.Team.get_leave_result(ptr));
            break;
        case (int)Proto.Team.Action.CHANGE_CAPTAIN:
            OnTeamChangeCaptain(Proto.Team.get_change_captain(ptr));
            break;
        case (int)Proto.Team.Action.DISMISS:
            OnTeamDisMiss(Proto.Team.get_dismiss(ptr));
            break;
        case (int)Proto.Team.Action.ADD_MEMBER:
            OnTeamAddMember(Proto.Team.get_add_member(ptr));
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// When the leaving sn is the local player, all team state is reset and the removed-member
    /// event is raised with null. For anyone else the member is looked up before removal so
    /// listeners receive the departed object.
    /// </summary>
    void OnTeamLeave(IntPtr ptr)
    {
        TeamMember removeMember = null;
        int sn = Proto.Team.Leave.get_sn(ptr);
        Proto.Team.LeaveType type = Proto.Team.Leave.get_type(ptr);
        LOG.Trace("Team leave type:{0}", type);
        if (sn == Sn)
        {
            //leave team
            ResetTeamInfo();
        }
        else
        {
            removeMember = GetTeamMember(sn);
            RemoveTeamMember(sn);
        }
        RaiseTeamMemberRemovedEvent(removeMember);
    }

    /// <summary>
    /// The captain is stored before listeners are notified, so IsTeamCaptain already gives the new
    /// answer inside their handlers.
    /// </summary>
    void OnTeamChangeCaptain(IntPtr ptr)
    {
        int sn = Proto.SN.get_sn(ptr);
        SetCaptainSN(sn);
        // notify of new captain
        RaiseTeamCaptainChangedEvent(sn);
    }

    void OnTeamDisMiss(IntPtr ptr)
    {
        ResetTeamInfo();
        RaiseTeamDismissedEvent();
    }

    /// <summary>
    /// Online members are built from their full records and skip the local player. Offline members
    /// carry only sn, name and occupation. Only TeamMemberChanged fires, and only once after all
    /// members are appended.
    /// </summary>
    void OnTeamWholeTeam(IntPtr ptr)
    {
        teamID_ = Proto.Team.TeamInfo.get_teamid(ptr);
        SetCaptainSN(Proto.Team.TeamInfo.get_captain_sn(ptr));
        int onlinecount = Proto.Team.TeamInfo.online_member_size(ptr);
        int offlinecount = Proto.Team.TeamInfo.offline_member_size(ptr);
        for (int i = 0; i < onlinecount; ++i)
        {
            TeamMember member = TeamMember.Create(Proto.Team.TeamInfo.get_online_member(ptr, i));

            if (member.Sn == Sn)
            {
                continue;
            }

            member.online = true;
            AddTeamMember(member);
        }

        for (int i = 0; i < offlinecount; ++i)
        {
            TeamMember member = new TeamMember();
            IntPtr pOfflineMember = Proto.Team.TeamInfo.get_offline_member(ptr, i);
            member.Sn = Proto.Team.OfflineMemberInfo.get_sn(pOfflineMember);
            member.Name = Proto.Team.OfflineMemberInfo.get_name(pOfflineMember);
            member.Occupation = Proto.Team.OfflineMemberInfo.get_occupation(pOfflineMember);
            member.online = false;

            AddTeamMember(member);
        }

        LOG.Trace("OnWholeTeam");
        // notify
        if (TeamMemberChanged != null)
        {
            TeamMemberChanged.Invoke();
        }
    }

    void OnTeamAddMember(IntPtr ptr)
    {

    }

    /// <summary>
    /// The online flag is cleared only for a known member, but TeamMemberOffline fires either way
    /// and may receive null.
    /// </summary>
    void OnTeamMemberOffline(IntPtr ptr)
    {
        int sn = Proto.SN.get_sn(ptr);
        TeamMember member = GetTeamMember(sn);

        if (member != null)
        {
            member.online = false;
        }

        if (TeamMemberOffline != null)
        {
            TeamMemberOffline(member);
        }
    }

    /// <summary>
    /// Unknown members are ignored with no event. A known member is marked online and refreshed
    /// from the same message before listeners run.
    /// </summary>
    void OnTeamMemberOnline(IntPtr ptr)
    {
        int sn = Proto.Team.MemberCurrentInfo.get_sn(ptr);
        TeamMember member = GetTeamMember(sn);
        if (member == null)
        {
            return;
        }

        member.online = true;

        //attr
        if (member != null)
        {
            member.UpdateMemberData(ptr);
        }

        if (TeamMemberOnline != null)
        {
            TeamMemberOnline(member);
        }
        
    }

    /// <summary>
    /// Updates each listed member except the local player and raises a data-changed event per
    /// member. Serial numbers that are not in the list are only logged.
    /// </summary>
    void OnTeamMemberInfo(IntPtr ptr)
    {
        int count = Proto.Team.UpdateMemberInfo.info_size(ptr);
        for (int i = 0; i < count; ++i)
        {
            IntPtr pData = Proto.Team.UpdateMemberInfo.get_info(ptr, i);
            int sn = Proto.Team.MemberCurrentInfo.get_sn(pData);
            if (sn == Sn)
            {
                // 队友属性更新中不应有自己
                continue;
            }
            TeamMember member = GetTeamMember(sn);
            if (member != null)
            {
                member.UpdateMemberData(pData);
                RaiseTeamMemberDataChangedEvent(member);
            }
            else
            {
                LOG.Debug("error, sn为:{0}的队友不在队伍列表里", sn);
            }
        }
    }

    public int teamID
    {
        get
        {
            return teamID_;
        }
    }

    /// <summary>
    /// Compares against the captain sn, which ResetTeamInfo sets to -1 when there is no team.
    /// </summary>
    public bool IsTeamCaptain()
    {
        return captainSN_ == this.Sn;
    }

    public bool IsTeamCaptain(ClientRole role)
    {
        return captainSN_ == role.Sn;
    }

    void SetCaptainSN(int Sn)
    {
        captainSN_ = Sn;
    }

    /// <summary>
    /// teamMembers_ excludes the local player, so this and IsTeamFull count the other members only.
    /// Full means exactly 3 others.
    /// </summary>
    public bool IsInTeam()
    {
        return teamMembers_.Count > 0;
    }

    /// <summary>
    /// Sets teamID_ to -1 and the captain to -1 together with clearing the list. No event is raised
    /// here, so callers do that.
    /// </summary>
    void ResetTeamInfo()
    {
        teamID_ = -1;
        SetCaptainSN(-1);
        teamMembers_.Clear();
    }

    public int GetMemberCount()
    {
        return teamMembers_.Count;
    }

    public bool IsTeamFull()
    {
        return 3 == teamMembers_.Count;
    }

    /// <summary>
    /// Linear search that returns the first member with this sn, or null.
    /// </summary>
    public TeamMember GetTeamMember(int roleSN)
    {
        for (short i = 0; i < teamMembers_.Count; ++i)
        {
            if (roleSN == teamMembers_[i].Sn)
            {
                return teamMembers_[i];
            }
        }
        return null;
    }

    public TeamMember GetTeamMember(string roleName)
    {
        for (short i = 0; i < teamMembers_.Count; ++i)
        {
            if (roleName == teamMembers_[i].Name)
            {
                return teamMembers_[i];
            }
        }
        return null;
    }

    public TeamMember GetTeamMemberByIndex(int index)
    {
        if (index >= teamMembers_.Count)
        {
            return null;
        }
        return teamMembers_[index];
    }

    /// <summary>
    /// Returns a new list, so callers may change it without touching teamMembers_. The member
    /// objects are shared.
    /// </summary>
    public List<TeamMember> GetAllTeamMember()
    {
        List<TeamMember> ret = new List<TeamMember>(teamMembers_.Count);
        for (short i = 0; i < teamMembers_.Count; ++i)
        {
            ret.Add(teamMembers_[i]);
        }
        return ret;
    }

    public void AddTeamMember(TeamMember member)
    {
        teamMembers_.Add(member);
    }

    /// <summary>
    /// Removes only the first matching entry. An absent sn leaves the list unchanged.
    /// </summary>
    public void RemoveTeamMember(int roleSN)
    {
        for (int i = 0; i < teamMembers_.Count; ++i)
        {
            if (teamMembers_[i].Sn == roleSN)
            {
                teamMembers_.RemoveAt(i);
                break;
            }
        }
    }

    public bool IsTeamMember(string roleName)
    {
        return GetTeamMember(roleName) != null;
    }

    public bool IsTeamMember(int roleSN)
    {
        return GetTeamMember(roleSN) != null;
    }

    public delegate void ForeachTeamMemberFunc(TeamMember member);
    /// <summary>
    /// Uses foreach over the live list, so func must not add or remove members, or the enumerator
    /// throws.
    /// </summary>
    public void ForeachTeamMember(ForeachTeamMemberFunc func)
    {
        foreach (var m in teamMembers_)
        {
            func(m);
        }
    }

    public delegate void ForeachTeamMemberFunc2(TeamMember member, int i);
    /// <summary>
    /// Logs each member before calling func with its index.
    /// </summary>
    public void ForeachTeamMember(ForeachTeamMemberFunc2 func)
    {
        for (int i = 0; i < teamMembers_.Count; i++)
        {
            //for debug
            LOG.Debug("ForeachTeamMemberFunc2,{0},{1},{2},{3}",teamMembers_[i].Name,teamMembers_[i].Sn,i,teamMembers_.Count);
            func(teamMembers_[i],i);
        }
    }

    #endregion


    #region title
    /// <summary>
    /// 获得或者失去称号后通知相关系统
    /// </summary>
    private void GotOrLose(bool isGot, int tid)
    {
        if (OnTitleGotOrLoseEvent != null)
        {
            OnTitleGotOrLoseEvent(isGot, tid);
        }
    }

    /// <summary>
    /// Rebuilds titles from saved data. Entries for which Title.Create returns null are skipped.
    /// </summary>
    protected void TitleReadAll(IntPtr extObj)
    {
        titles.Clear();
        IntPtr titleData = ExtData.get_title_data(extObj);
        int count = TitleData.titles_size(titleData);
        for (int i = 0; i < count; ++i)
        {
            IntPtr pData = TitleData.get_titles(titleData, i);
            int titleId = Proto.Title.get_title_id(pData);
            int timeLimit = Proto.Title.get_time_limit(pData);
            Title title = Title.Create(titleId, timeLimit);
            if (title != null)
            {
                titles.Add(titleId, title);
            }
        }
    }

    /// <summary>
    /// GotOrLose(true, …) runs even when Title.Create returned null and nothing was added.
    /// </summary>
    public void OnAddTitle(IntPtr obj)
    {
        LOG.Trace("收到添加称号消息");
        int titleId = Proto.Title.get_title_id(obj);
        int timeLimit = Proto.Title.get_time_limit(obj);
        Title title = Title.Create(titleId, timeLimit);
        if (title != null)
        {
            titles.Add(titleId, title);
        }
        GotOrLose(true, titleId);
    }
    #endregion

}
