/*
 * Keeps the one MainPlayer of a session, fills it from the enter-game messages, exposes its
 * properties, sends its requests and applies the server's answers. Create builds the object once,
 * rebinds its handlers and runs ReadAll. ReadAll reads PlayerInfo, PlayerBase and ExtData in that
 * order and ends by raising OnEventAllDataRead. ExtReadAll hands each ExtData part to its reader
 * and records daily enter counts through SetEnterCount. Most properties read the property table at
 * call time, requests send a MsgPacket that a using block disposes, and handlers update state
 * before raising the events that views listen to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MainPlayer members its callers use that no other part holds: the singleton, the state read at
/// entering the game, property queries, and the horse, wing, god-weapon, PVP and hp-bottle
/// requests and handlers.
/// </summary>
partial class MainPlayer : ClientRole
{
	#region singleton and entering the game
	/// <summary>The player's role; null before entering the game.</summary>
	public static MainPlayer Instance { get { return instance_; } }

	/// <summary>
	/// Makes the main player (its constructor binds the protocol handlers) and fills it from the
	/// enter-game messages: Proto.PlayerInfo, Proto.PlayerBase and Proto.ExtData (any may be
	/// IntPtr.Zero). A second call refills the same player.
	/// </summary>
	public static MainPlayer Create(IntPtr playerInfo, IntPtr playerBase, IntPtr extData)
	{
		// The object and its sky-book slots are built only once; later calls keep the same
		// instance and only rebind handlers and reread data. The slots exist before ReadAll, so
		// the sky-book reads inside it find an object in every slot.
		if (instance_ == null)
		{
			instance_ = new MainPlayer();
			instance_.NewSkyBookSlots();
		}
		// Runs on every call, including repeated ones for the same instance.
		instance_.RegisterNetworkHandlers();
		instance_.ReadAll(playerInfo, playerBase, extData);
		// ClientRole.Add runs on every Create call; Release is the only place in this part that
		// removes the player.
		ClientRole.Add(instance_);
		return instance_;
	}

	/// <summary>Drops the main player (back to login or role selection).</summary>
	public static void Release()
	{
		// Remove runs only when a player exists, but the field is cleared either way, so the next
		// Create builds a fresh MainPlayer with new sky-book slots.
		if (instance_ != null)
			ClientRole.Remove(instance_);
		instance_ = null;
	}

	/// <summary>The sky-book slot lists (SkyBook, SkyBookStore, SkyBookStorehouse) hold one entry per slot, refilled in place.</summary>
	void NewSkyBookSlots()
	{
		// Each array keeps its length and only its elements are replaced, so code that already
		// holds an array sees the new slot objects.
		foreach (ClientSkyBookWithIndex[] slots in new[] { SkyBook, SkyBookStore, SkyBookStorehouse })
			for (int i = 0; i < slots.Length; i++)
				slots[i] = new ClientSkyBookWithIndex();
	}

	void ReadAll(IntPtr playerInfo, IntPtr playerBase, IntPtr extData)
	{
		// Each message is read only when its handle is not IntPtr.Zero; a Zero handle leaves the
		// fields it would set as they were.
		if (playerInfo != IntPtr.Zero)
		{
			Sn = Proto.PlayerInfo.get_sn(playerInfo);
			Name = Proto.PlayerInfo.get_name(playerInfo);
			Occupation = Proto.PlayerInfo.get_occupation(playerInfo);
			SetProperty(PropertyType.APPRID, Proto.PlayerInfo.get_apprid(playerInfo));
			SetProperty(PropertyType.LEVEL, Proto.PlayerInfo.get_level(playerInfo));
			SetProperty(PropertyType.EXP, Proto.PlayerInfo.get_exp(playerInfo));
			SetProperty(PropertyType.CAMP, Proto.PlayerInfo.get_camp(playerInfo));
			SetProperty(PropertyType.MAX_HP, Proto.PlayerInfo.get_maxhp(playerInfo));
			SetProperty(PropertyType.HP, Proto.PlayerInfo.get_hp(playerInfo));
			SetProperty(PropertyType.FIGHT_VALUE, Proto.PlayerInfo.get_fightvalue(playerInfo));
			// VIP level, equipment and soul are optional, so each is read only when its has_ check
			// passes and otherwise keeps its earlier value.
			if (Proto.PlayerInfo.has_vip_level(playerInfo))
				SetProperty(PropertyType.VIP_LEVEL, Proto.PlayerInfo.get_vip_level(playerInfo));
			if (Proto.PlayerInfo.has_equip(playerInfo))
				EquipReadAll(Proto.PlayerInfo.get_equip(playerInfo));
			if (Proto.PlayerInfo.has_soul(playerInfo))
				SoulReadAll(Proto.PlayerInfo.get_soul(playerInfo));
			// The horse is replaced whenever PlayerInfo is given, so a message without a horse
			// leaves a fresh default ClientHorse rather than the old one.
			horse = new ClientHorse();
			if (Proto.PlayerInfo.has_horse(playerInfo))
				horse.ReadFromProto(Proto.PlayerInfo.get_horse(playerInfo));
		}
		if (playerBase != IntPtr.Zero)
		{
			SetProperty(PropertyType.MONEY, Proto.PlayerBase.get_money(playerBase));
			SetProperty(PropertyType.CUR_EMPEROR_LEVEL_, Proto.PlayerBase.get_emperor_level(playerBase));
			SetProperty(PropertyType.CUR_EMPEROR_TIMES, Proto.PlayerBase.get_emperor_times_(playerBase));
			SetProperty(PropertyType.CUR_EMPEROR_QUEST_ID, Proto.PlayerBase.get_emperor_quest(playerBase));
			SetProperty(PropertyType.CUR_REFRESH_EMPEROR_QUEST_TIMES, Proto.PlayerBase.get_emperor_refresh_times(playerBase));
			SetProperty(PropertyType.SKILLPOINT, Proto.PlayerBase.get_skillpoint(playerBase));
			SetProperty(PropertyType.ACCUMULATE_PAY, Proto.PlayerBase.get_accumulate_pay(playerBase));
			SetProperty(PropertyType.TL_ACCUMULATE_PAY, Proto.PlayerBase.get_tl_accumulate_pay(playerBase));
			SetProperty(PropertyType.ACCUMULATE_COST, Proto.PlayerBase.get_accumulate_cost(playerBase));
			SetProperty(PropertyType.LEVEL_FUND, Proto.PlayerBase.get_level_fund_type(playerBase));
			SetProperty(PropertyType.VIP_VALUE, Proto.PlayerBase.get_vip_value(playerBase));
			SetProperty(PropertyType.MILITARY_ORDERS, Proto.PlayerBase.get_military_orders(playerBase));
			SetProperty(PropertyType.OFFICIALPOSITION, Proto.PlayerBase.get_official_position(playerBase));
			SetProperty(PropertyType.REPUTATION, Proto.PlayerBase.get_reputation(playerBase));
			// The message's y becomes Z, the second ground coordinate. The destination is set to
			// the same point, so no move toward an old target remains.
			X = Proto.PlayerBase.get_x(playerBase);
			Z = Proto.PlayerBase.get_y(playerBase);
			dest_x = X;
			dest_z = Z;
			// Bag and storehouse sizes go into fields, not into the property table.
			bagSize_ = Proto.PlayerBase.get_bag_size(playerBase);
			storehouseSize_ = Proto.PlayerBase.get_storehouse_size(playerBase);
		}
		if (extData != IntPtr.Zero)
			ExtReadAll(extData);
		// Raised after every reader has run, even when all three handles are Zero.
		if (OnEventAllDataRead != null)
			OnEventAllDataRead();
	}

	/// <summary>The feature blobs of Proto.ExtData, each read by its own part.</summary>
	void ExtReadAll(IntPtr ext)
	{
		// The readers run in this order on the same ExtData handle. StarsReadAll, OnGodWeapon and
		// OnNotifyCompensate are given a sub-handle taken from it instead.
		CDReadAll(ext);
		ShortCutReadAll(ext);
		GuidFlagReadAll(ext);
		SignInReadAll(ext);
		ActiveRead(ext);
		ReadChargeAwards(ext);
		ReadFirstPay(ext);
		ReadVipTLAward(ext);
		ReadConsumeAwards(ext);
		ReadRecharge(ext);
		ReadEquipComposeParts(ext);
		ReadFarmData(ext);
		ReadGroupExtData(ext);
		ReadGroupGodFeteData(ext);
		ReadPlExtDataGroupTreeData(ext);
		ReadPrayDataAll(ext);
		ReadQuestionAll(ext);
		ReadMysteryshopPersionalLimit(ext);
		TitleReadAll(ext);
		ReadCountryWar(ext);
		ReadCountry(ext);
		DeployReadAll(ext);
		SkyBooksReadAll(ext);
		SkyBooksStoreReadAll(ext);
		SkyBookStoreHouseReadAll(ext);
		StarsReadAll(Proto.ExtData.get_stars(ext));
		// The god weapon goes through the same OnGodWeapon handler as server messages, so its
		// events also fire at entering.
		OnGodWeapon(Proto.ExtData.get_god_weapon(ext));
		OnNotifyCompensate(Proto.ExtData.get_compensate_data(ext));
		ReadGiftsAndOffline(ext);
		SetProperty(PropertyType.HP_BOTTLE, Proto.ExtData.get_hp_bottle(ext));
		SetProperty(PropertyType.DEATH_COUNT, Proto.ExtData.get_death_count(ext));
		// These counters are written to fields directly. VipGiftCount's setter is bypassed, so
		// vipAwardEvent is not raised here.
		horse_train_times = Proto.ExtData.get_horse_train_times(ext);
		free_horse_train_times = Proto.ExtData.get_free_horse_train_times(ext);
		vip_gift_cnt = Proto.ExtData.get_vip_gift_cnt(ext);
		// Each enter_count entry is stored through SetEnterCount without raising events;
		// OnEnterCount is the path that also raises them.
		int n = Proto.ExtData.enter_count_size(ext);
		for (int i = 0; i < n; ++i)
			SetEnterCount(Proto.ExtData.get_enter_count(ext, i));
	}

	/// <summary>A Proto.EnterCount: today's count of one dungeon, activity, temple, provender or country entry.</summary>
	void SetEnterCount(IntPtr ec)
	{
		int id = Proto.EnterCount.get_id(ec);
		int count = Proto.EnterCount.get_count(ec);
		// The type picks the table, and a later entry with the same type and id overwrites the
		// earlier count. Example: type 1, id 3, count 2 sets actEnterCount_[3] to 2, which
		// GetActEnterCount(3) then returns. Types outside 0 to 4 are ignored.
		switch (Proto.EnterCount.get_type(ec))
		{
		case 0: dungeonEnterCount_[id] = count; break;
		case 1: actEnterCount_[id] = count; break;
		case 2: SoulTempleEnterCount_[id] = count; break;
		case 3: ProvenderCount_[id] = count; break;
		case 4: CountryCount_[id] = count; break;
		}
	}

	/// <summary>A count that changed in the game, told to the event of its type (a dungeon's to OnEvent_RidingEnterCount).</summary>
	void OnEnterCount(IntPtr ec)
	{
		SetEnterCount(ec);
		int id = Proto.EnterCount.get_id(ec), count = Proto.EnterCount.get_count(ec);
		// Type 3 is stored but raises no event. Type 0 raises its event with no arguments, so its
		// listeners read the count themselves.
		switch (Proto.EnterCount.get_type(ec))
		{
		case 0: if (OnEvent_RidingEnterCount != null) OnEvent_RidingEnterCount(); break;
		case 1: if (OnEvent_ActiveEnterCount != null) OnEvent_ActiveEnterCount(id, count); break;
		case 2: if (OnEvent_SoulTempleEnterCount != null) OnEvent_SoulTempleEnterCount(id, count); break;
		case 4: if (OnEvent_CountryCount != null) OnEvent_CountryCount(id, count); break;
		}
	}
	#endregion

	#region properties
	/// <summary>
	/// Each property reads the property table at call time; nothing is cached in these getters.
	/// </summary>
	public int Money { get { return GetProperty(PropertyType.MONEY); } }
	/// <summary>
	/// The int from GetProperty is widened to float.
	/// </summary>
	public float Exp { get { return GetProperty(PropertyType.EXP); } }
	public int Honor { get { return GetProperty(PropertyType.HONOUR_POINT); } }
	public int SkillPoint { get { return GetProperty(PropertyType.SKILLPOINT); } }
	public int title { get { return GetProperty(PropertyType.TITLE); } }
	public int vipLevel { get { return GetProperty(PropertyType.VIP_LEVEL); } }
	public int vipValue { get { return GetProperty(PropertyType.VIP_VALUE); } }
	public int reputation { get { return GetProperty(PropertyType.REPUTATION); } }
	public int military_orders { get { return GetProperty(PropertyType.MILITARY_ORDERS); } }
	public int HpBottle { get { return GetProperty(PropertyType.HP_BOTTLE); } }
	public int KillCombo { get { return GetProperty(PropertyType.KILL_COMBO); } }
	public int DeathCount { get { return GetProperty(PropertyType.DEATH_COUNT); } }
	public int TempCamp { get { return GetProperty(PropertyType.TEMP_CAMP); } }
	public int AccumulatePay { get { return GetProperty(PropertyType.ACCUMULATE_PAY); } }
	public int AccumulateConsume { get { return GetProperty(PropertyType.ACCUMULATE_COST); } }
	public int TLAccumulatePay { get { return GetProperty(PropertyType.TL_ACCUMULATE_PAY); } }
	public int monthCardRemainDay { get { return GetProperty(PropertyType.MONTH_CARD); } }
	public int levelFundType { get { return GetProperty(PropertyType.LEVEL_FUND); } }
	public int curEmperorlevel { get { return GetProperty(PropertyType.CUR_EMPEROR_LEVEL_); } }
	public int curEmperorTimes { get { return GetProperty(PropertyType.CUR_EMPEROR_TIMES); } }
	public int curEmperorQuestID { get { return GetProperty(PropertyType.CUR_EMPEROR_QUEST_ID); } }
	public int curRefreshEmperorQuestTimes { get { return GetProperty(PropertyType.CUR_REFRESH_EMPEROR_QUEST_TIMES); } }
	public int FirstSoulTemplate { get { return GetProperty(PropertyType.FIRST_SOUL_TEMPLE); } }
	/// <summary>
	/// Kept as an int in the property table. In C#'s default unchecked context both casts keep the
	/// bits, so 3000000000 is stored as -1294967296 and read back as 3000000000.
	/// </summary>
	public uint country_war_award_time
	{
		get { return (uint)GetProperty(PropertyType.COUNTRY_WAR_AWARD_TIME); }
		set { SetProperty(PropertyType.COUNTRY_WAR_AWARD_TIME, (int)value); }
	}
	public int king_attired
	{
		get { return GetProperty(PropertyType.KING_ATTIRED); }
		set { SetProperty(PropertyType.KING_ATTIRED, value); }
	}
	/// <summary>
	/// Any nonzero value counts as attired.
	/// </summary>
	public bool IsKingAttired { get { return king_attired != 0; } }
	public int NormalAtk { get { return GetProperty(PropertyType.NORMAL_ATK); } }
	public int NormalDef { get { return GetProperty(PropertyType.NORMAL_DEF); } }
	public int Hit { get { return GetProperty(PropertyType.HIT_VALUE); } }
	public int Dodge { get { return GetProperty(PropertyType.DODGE_VALUE); } }
	public int Crit { get { return GetProperty(PropertyType.CRIT_VALUE); } }
	public int CritAvoid { get { return GetProperty(PropertyType.CRIT_AVOID_VALUE); } }
	public int WindAtk { get { return GetProperty(PropertyType.WIND_ATK); } }
	public int WindDef { get { return GetProperty(PropertyType.WIND_DEF); } }
	public int FireAtk { get { return GetProperty(PropertyType.FIRE_ATK); } }
	public int FireDef { get { return GetProperty(PropertyType.FIRE_DEF); } }
	public int ThunderAtk { get { return GetProperty(PropertyType.THUNDER_ATK); } }
	public int ThunderDef { get { return GetProperty(PropertyType.THUNDER_DEF); } }

	/// <summary>
	/// The setter raises vipAwardEvent on every assignment, even when the value is unchanged.
	/// </summary>
	public int VipGiftCount
	{
		get { return vip_gift_cnt; }
		set
		{
			vip_gift_cnt = value;
			if (vipAwardEvent != null)
				vipAwardEvent();
		}
	}

	public OfflineData offline_data { get { return offline_data_; } }
	public string GroupName { get; set; }
	/// <summary>The player's post in its group (GroupMemberType; a member when it has no group).</summary>
	public int GroupType
	{
		get
		{
			// Looks the player up among the group members by its own Sn. No entry, as when the
			// player has no group, yields GroupMemberType.MEMBER.
			GroupMemberData me = GetGroupMemberBySn(Sn);
			return me == null ? GroupMemberType.MEMBER : me.Post;
		}
	}
	public bool IsAutoFighting { get { return IsAutoFighting_; } }
	public bool IsAutoPathFinding { get { return IsAutoPathFinding_; } }

	public bool MoneyIsEnough(int need)
	{
		// A negative need is always refused. Example: with Money 100, a need of 100 is enough,
		// while 101 and -5 are not.
		return need >= 0 && Money >= need;
	}
	#endregion

	#region queries
	public bool IsVip()
	{
		// A VIP level above 0 counts only while the IS_VIPEXPIRED property is 0.
		return vipLevel > 0 && GetProperty(PropertyType.IS_VIPEXPIRED) == 0;
	}

	public bool HasTitle(int titleId)
	{
		return titles.ContainsKey(titleId);
	}

	/// <summary>Times the activity was entered today; 0 if never.</summary>
	public int GetActEnterCount(int actType)
	{
		int n;
		return actEnterCount_.TryGetValue(actType, out n) ? n : 0;
	}

	/// <summary>
	/// A missing key reads as 0, as in GetActEnterCount.
	/// </summary>
	public int GetSoulTempleCount(int index)
	{
		int n;
		return SoulTempleEnterCount_.TryGetValue(index, out n) ? n : 0;
	}

	public int GetCountryEnterCount(int type)
	{
		int n;
		return CountryCount_.TryGetValue(type, out n) ? n : 0;
	}

	/// <summary>
	/// Entries of a dungeon today; free: the map's free entries of a day, extra: the VIP extra
	/// on top of them (as TeamView and RidingAlone read them).
	/// </summary>
	public int GetDungeonEnterCount(int dungeonId, out int free, out int extra)
	{
		int n;
		// free is 0 when no MapReference exists for dungeonId, and extra is 0 for a non-VIP
		// through getVipRideAloneExtEnter. Example: a map with EnterCount 2, a VIP level giving 1
		// extra and a stored count of 1 give free 2, extra 1 and a return of 1.
		MapReference map = Global.mapr_mgr.GetReference(dungeonId);
		free = map == null ? 0 : map.EnterCount;
		extra = getVipRideAloneExtEnter(vipLevel);
		return dungeonEnterCount_.TryGetValue(dungeonId, out n) ? n : 0;
	}

	/// <summary>The VIP value needed for the next level (the current cap when at the top).</summary>
	public int GetVipMaxValue()
	{
		// At the top level the current level's need is returned. Example: with MaxLevel 10,
		// vipLevel 3 asks GetNeedValue(4) and vipLevel 10 asks GetNeedValue(10).
		int next = HasNextVipLevel(vipLevel) ? vipLevel + 1 : vipLevel;
		return Global.config.vip_reward_config.GetNeedValue(next);
	}

	public int MaxVipLevel { get { return Global.config.vip_reward_config.MaxLevel; } }

	public bool HasNextVipLevel(int level)
	{
		return level < MaxVipLevel;
	}

	public int getVipRideAloneExtEnter(int level)
	{
		// The lookup uses the level passed in, but the IsVip check always uses the player's own
		// state.
		return IsVip() ? Global.config.vip_reward_config.GetRideAloneExtEnter(level) : 0;
	}

	public Dictionary<int, PVPInfo> PVPGetInvitedInfo()
	{
		// Returns the live dictionary, not a copy, so a caller's changes alter the invitation list
		// itself.
		return sn2pvpInfo;
	}

	public bool IsHorseRiding()
	{
		return RideApprid != 0;
	}
	#endregion

	#region requests
	public void PVPRequest(int targetSn)
	{
		// The using block disposes the packet right after Send, and also when Send throws.
		using (MsgPacket.PVPMsg msg = new MsgPacket.PVPMsg())
		{
			msg.Request(targetSn);
			msg.Send();
		}
	}

	/// <summary>Accepts one invitation; it leaves the list.</summary>
	public void PVPAgree(int sn)
	{
		using (MsgPacket.PVPMsg msg = new MsgPacket.PVPMsg())
		{
			msg.Agree(sn);
			msg.Send();
		}
		// The invitation is dropped locally right after sending, without waiting for an answer;
		// OnPVPDataChg gets the count that remains.
		sn2pvpInfo.Remove(sn);
		if (OnPVPDataChg != null)
			OnPVPDataChg(sn2pvpInfo.Count);
	}

	/// <summary>Drinks a bottle; nothing is sent without one, when dead or while its cooldown runs.</summary>
	public void UseHpBottle()
	{
		if (HpBottle <= 0 || StateDead || CDGetHpBottle(0).remain > 0)
			return;
		using (MsgPacket.UseHpBottle msg = new MsgPacket.UseHpBottle())
		{
			msg.Send();
		}
	}

	public void LaunchHorse()
	{
		using (MsgPacket.HorseRide msg = new MsgPacket.HorseRide())
		{
			msg.SetRide(true);
			msg.Send();
		}
	}

	public void DismountHorseRequest()
	{
		using (MsgPacket.HorseRide msg = new MsgPacket.HorseRide())
		{
			msg.SetRide(false);
			msg.Send();
		}
	}

	/// <summary>
	/// One training (a free one, paid with the cost item); donateValue is the count of the cost
	/// item it takes. Refused without a free training left today, at the day's cap or without the
	/// cost item, as horse_cost gives them.
	/// </summary>
	public int SendHorseTrain(out int donateValue)
	{
		donateValue = 0;
		int itemId = 0, itemCount = 0, trainAmount = 0, trainMaxTimes = 0, freeTrainMaxTimes = 0;
		// Refused with HORSE_FREE_TRAIN_OUT when the level has no config or either counter has
		// reached its cap. Example: freeTrainMaxTimes 3 with free_horse_train_times 3 is refused
		// before the bag is checked. This method does not raise either counter.
		if (!MiscHorse.GetHorseTrainConfig(Level, ref itemId, ref itemCount, ref trainAmount, ref trainMaxTimes, ref freeTrainMaxTimes)
			|| free_horse_train_times >= freeTrainMaxTimes || horse_train_times >= trainMaxTimes)
			return ErrorCodes.HORSE_FREE_TRAIN_OUT;
		// The item check comes after the count checks, so a count refusal wins when both apply.
		if (BagGetItemCountsByRef(itemId) < itemCount)
			return ErrorCodes.COMMON_ITEM_NOT_ENOUGH;
		// donateValue is nonzero only on this path; every refusal leaves it at 0.
		donateValue = itemCount;
		using (MsgPacket.HorseTrain msg = new MsgPacket.HorseTrain())
		{
			msg.SetCount(1);
			msg.Send();
		}
		return ErrorCodes.NONE;
	}

	public void AmountSendHorseTrain(out int donateValue)
	{
		donateValue = 0;
		// No local checks run here, and donateValue always stays 0.
		using (MsgPacket.HorseTrain msg = new MsgPacket.HorseTrain())
		{
			msg.SetCount(1);
			msg.SetUseAmount(true);
			msg.Send();
		}
	}

	public void ManyAmountSendHorseTrain()
	{
		using (MsgPacket.HorseTrain msg = new MsgPacket.HorseTrain())
		{
			// Same request as AmountSendHorseTrain, but with a count of 10 in one message.
			msg.SetCount(10);
			msg.SetUseAmount(true);
			msg.Send();
		}
	}

	public void SendHorseAdvance()
	{
		using (MsgPacket.HorseAdvance msg = new MsgPacket.HorseAdvance())
		{
			msg.Send();
		}
	}

	public void SendEquipEnchance(int equipPos)
	{
		using (MsgPacket.HorseEquipEnchance msg = new MsgPacket.HorseEquipEnchance())
		{
			msg.SetEquipPos(equipPos);
			msg.Send();
		}
	}

	public void MagicWeaponIncrease(int refId)
	{
		using (MsgPacket.GodWeaponMsg msg = new MsgPacket.GodWeaponMsg())
		{
			msg.Increase(refId);
			msg.Send();
		}
	}

	public void MagicWeaponReset(int refId)
	{
		using (MsgPacket.GodWeaponMsg msg = new MsgPacket.GodWeaponMsg())
		{
			msg.Reset(refId);
			msg.Send();
		}
	}

	public void MagicWeaponSoulInsert(int fromIndex, int toIndex)
	{
		using (MsgPacket.GodWeaponMsg msg = new MsgPacket.GodWeaponMsg())
		{
			msg.SoulInsert(fromIndex, toIndex);
			msg.Send();
		}
	}

	public void MagicWeaponSoulLevelUp(int soulIndex)
	{
		using (MsgPacket.GodWeaponMsg msg = new MsgPacket.GodWeaponMsg())
		{
			msg.SoulLevelUp(soulIndex);
			msg.Send();
		}
	}
	#endregion

	#region handlers
	/// <summary>PVP: an invitation joins the list (PVP_MAX at most, PVP_TIMEOUT seconds), a result opens the result window.</summary>
	void OnPVP(IntPtr ptr)
	{
		int subid = Proto.PVP.get_subid(ptr);
		// An invite from an sn already listed replaces its entry with a new timeout, even when the
		// list is full; a new sn is dropped once PVP_MAX entries exist. Example: with PVP_MAX
		// entries and an invite from a listed sn, the count stays the same and the timeout
		// restarts.
		if (subid == (int)Proto.PVP.Type.Invite)
		{
			int sn = Proto.PVP.get_sn(ptr);
			if (!sn2pvpInfo.ContainsKey(sn) && sn2pvpInfo.Count >= PVP_MAX)
				return;
			PVPInfo info = new PVPInfo();
			info.sn = sn;
			info.name = Proto.PVP.get_name(ptr);
			// The deadline is in server ticks: the current ServerTick plus PVP_TIMEOUT.
			info.timeOut = XYTime.ServerTick + PVP_TIMEOUT;
			sn2pvpInfo[sn] = info;
			if (OnPVPDataChg != null)
				OnPVPDataChg(sn2pvpInfo.Count);
		}
		else if (subid == (int)Proto.PVP.Type.Result)
		{
			// The result goes to PVPResultUI and the invitation list is left as it is; subids
			// other than Invite and Result are ignored.
			PVPResultUI.OnPVPResult(Proto.PVP.get_result(ptr));
		}
	}

	/// <summary>Wing: the worn wing's look, then advance and level-up events.</summary>
	void OnWing(IntPtr ptr)
	{
		int subid = Proto.Wing.get_subid(ptr);
		// The look is synced before the subid events, so their handlers already see the new
		// WING_APPRID. Subids other than Advance and LevelUp only sync the look.
		if (Proto.Wing.has_apprid(ptr))
			OnPropertySync(PropertyType.WING_APPRID, Proto.Wing.get_apprid(ptr));
		if (subid == (int)Proto.Wing.Type.Advance)
		{
			if (OnWingAdvanceEvent != null) OnWingAdvanceEvent();
		}
		else if (subid == (int)Proto.Wing.Type.LevelUp)
		{
			if (OnWingUpEvent != null) OnWingUpEvent();
		}
	}

	/// <summary>
	/// God weapon (a Proto.GodWeapon message, an answer or ExtData god_weapon at entering): a new
	/// refid raises IDChanged, a new step StepChanged, a lucky value that grew with the step
	/// unchanged IncreaseFailed; soul stones fill MagicWeaponStone; every message raises DataChanged.
	/// </summary>
	void OnGodWeapon(IntPtr ptr)
	{
		// The lucky value is saved before any update so that a rise can be detected below.
		int oldLucky = MagicWeaponLucky;
		if (Proto.GodWeapon.has_refid(ptr))
		{
			int refid = Proto.GodWeapon.get_refid(ptr);
			// IDChanged fires only for a refid that differs from the current one.
			if (refid != MagicWeaponID)
			{
				MagicWeaponID = refid;
				if (OnMagicWeaponIDChanged != null) OnMagicWeaponIDChanged();
			}
		}
		bool stepChanged = false;
		if (Proto.GodWeapon.has_step(ptr))
		{
			int step = Proto.GodWeapon.get_step(ptr);
			// A message without a step leaves stepChanged false, so any rise in the lucky value
			// then counts as a failed increase.
			stepChanged = step != MagicWeaponStep;
			MagicWeaponStep = step;
			if (stepChanged && OnMagicWeaponStepChanged != null) OnMagicWeaponStepChanged();
		}
		if (Proto.GodWeapon.has_luckyvalue(ptr))
		{
			MagicWeaponLucky = Proto.GodWeapon.get_luckyvalue(ptr);
			// Example: at step 2 with lucky 10, a message with step 2 and lucky 15 raises
			// IncreaseFailed, while one with step 3 and lucky 0 raises only StepChanged.
			if (!stepChanged && MagicWeaponLucky > oldLucky && OnMagicWeaponIncreaseFailed != null)
				OnMagicWeaponIncreaseFailed();
		}
		if (Proto.GodWeapon.has_cd(ptr))
		{
			MagicWeaponCD = Proto.GodWeapon.get_cd(ptr);
			// The cooldown and the time it arrived, taken from GameTimer.mtime, are stored
			// together.
			MagicCDStartTime = GameTimer.mtime;
		}
		if (Proto.GodWeapon.has_soul_stone(ptr))
			ClientItem.ReadItemArray(Proto.GodWeapon.get_soul_stone(ptr), MagicWeaponStone, null);
		// Raised for every message, including the one read at entering.
		if (OnMagicWeaponDataChanged != null) OnMagicWeaponDataChanged();
	}

	/// <summary>
	/// The setters are private, so only MainPlayer code writes these; in this part that is
	/// OnGodWeapon.
	/// </summary>
	public int MagicWeaponStep { get; private set; }
	public int MagicWeaponLucky { get; private set; }
	/// <summary>
	/// The level is the step itself.
	/// </summary>
	public int GetMagicWeaponLevel() { return MagicWeaponStep; }
	public int MagicWeaponID { get; private set; }
	#endregion
}
