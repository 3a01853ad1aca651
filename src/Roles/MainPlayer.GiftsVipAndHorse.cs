using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The remaining MainPlayer members its callers use: the money tree, level and open-server
/// gifts, offline experience, VIP cards and discounts, mail and group notices, client operation logs, and the horse handlers and checks.
/// </summary>
partial class MainPlayer : ClientRole
{
	/// <summary>Misc reference whose rows are the level gifts (p1: the level).</summary>
	public const int LEVEL_GIFT_MISC_INDEX = 9;
	/// <summary>Discounts and sale rates are in ten-thousandths; this is "no discount".</summary>
	public const int FULL_RATE = 10000;

	int osgPassDay_;

	#region reading the full data
	/// <summary>
	/// The parts of Proto.ExtData this file keeps: received level gifts, the opening-event
	/// gifts and the offline data.
	/// </summary>
	void ReadGiftsAndOffline(IntPtr ext)
	{
		if (Proto.ExtData.has_level_gift_bag(ext))
			ReadLevelGift(Proto.ExtData.get_level_gift_bag(ext));
		if (Proto.ExtData.has_open_server_gift(ext))
			ReadOpenServerGift(Proto.ExtData.get_open_server_gift(ext));
		if (Proto.ExtData.has_offline_data(ext))
			ReadOfflineData(Proto.ExtData.get_offline_data(ext));
	}

	/// <summary>A Proto.LevelGiftBag: one flag per level gift, in the order of the misc rows.</summary>
	public void ReadLevelGift(IntPtr ptr)
	{
		levelGiftRcvdMask.Reset();
		int n = Proto.LevelGiftBag.flag_size(ptr);
		for (int i = 0; i < n; ++i)
			levelGiftRcvdMask.Set(i, Proto.LevelGiftBag.get_flag(ptr, i));
		if (OnEventLevelGiftAward != null)
			OnEventLevelGiftAward();
	}

	/// <summary>A Proto.OpenServerGift: the day of the opening event and one flag per claimed day.</summary>
	public void ReadOpenServerGift(IntPtr ptr)
	{
		osgPassDay_ = Proto.OpenServerGift.get_pass_day(ptr);
		open_server_gift.Reset();
		int n = Proto.OpenServerGift.flag_size(ptr);
		for (int i = 0; i < n; ++i)
			open_server_gift.Set(i, Proto.OpenServerGift.get_flag(ptr, i));
		if (OpenServerGiftEvent != null)
			OpenServerGiftEvent();
	}

	/// <summary>New offline data (after login or an exchange).</summary>
	public void ReadOfflineData(IntPtr ptr)
	{
		offline_data_.Read(ptr);
		if (OfflineExpDataEvent != null)
			OfflineExpDataEvent(offline_data_.AvailHours > 0);
	}

	/// <summary>The server's answer to an offline experience exchange: success, then the hours left.</summary>
	public void OnOfflineExpExchanged(bool success, IntPtr offlineData)
	{
		if (success)
		{
			isOfflineAwarded = true;
			if (offlineData != IntPtr.Zero)
				offline_data_.Read(offlineData);
		}
		if (OfflineExpExchangedEvent != null)
			OfflineExpExchangedEvent(success);
		if (OfflineExpDataEvent != null)
			OfflineExpDataEvent(offline_data_.AvailHours > 0);
	}
	#endregion

	#region money tree
	/// <summary>Extra daily shakes of the VIP level; 0 without VIP.</summary>
	public int getMoneyTreeExtTimes()
	{
		return IsVip() ? Global.config.vip_reward_config.GetMoneyTreeExtTimes(vipLevel) : 0;
	}

	/// <summary>Shakes a day: the base times and the VIP extra.</summary>
	public int totalTreeCount
	{
		get { return Global.config.money_tree.Times + getMoneyTreeExtTimes(); }
	}

	/// <summary>Shakes done today (the money tree's activity entry count).</summary>
	int usedTreeCount
	{
		get { return GetActEnterCount((int)LevelEActivityType.LEAT_MONEYTREE); }
	}

	/// <summary>Shakes left today, never below 0.</summary>
	public int surplusTreeCount
	{
		get
		{
			int left = totalTreeCount - usedTreeCount;
			return left > 0 ? left : 0;
		}
	}

	public bool hasTreeTimes { get { return surplusTreeCount > 0; } }

	/// <summary>Money one shake gives at the player's level (the last row past the table's end).</summary>
	public int GetShakeMoney()
	{
		int[] money = Global.config.money_tree.Money;
		if (money == null || money.Length == 0)
			return 0;
		int i = Mathf.Clamp(Level - 1, 0, money.Length - 1);
		return money[i];
	}

	public int GetShakeMoney10()
	{
		return GetShakeMoney() * 10;
	}

	/// <summary>Gold the n-th shake of the day costs (0-based); the last price repeats.</summary>
	int ShakeCost(int n)
	{
		int[] cost = Global.config.money_tree.CostGold;
		if (cost == null || cost.Length == 0)
			return 0;
		return cost[Mathf.Clamp(n, 0, cost.Length - 1)];
	}

	/// <summary>Gold the next shake costs.</summary>
	public int GetShakeCostGold()
	{
		return ShakeCost(usedTreeCount);
	}

	/// <summary>Gold the next ten shakes cost together.</summary>
	public int GetShakeCostGold10()
	{
		int used = usedTreeCount;
		int sum = 0;
		for (int i = 0; i < 10; ++i)
			sum += ShakeCost(used + i);
		return sum;
	}

	/// <summary>One shake; nothing is sent without shakes left.</summary>
	public void ReqShakeTree()
	{
		SendShakeTree(1);
	}

	/// <summary>Ten shakes at once; nothing is sent with fewer than ten left.</summary>
	public void ReqShakeTree10()
	{
		SendShakeTree(10);
	}

	void SendShakeTree(int count)
	{
		if (surplusTreeCount < count)
			return;
		using (MsgPacket.ShakeMoneyTree msg = new MsgPacket.ShakeMoneyTree())
		{
			msg.SetCount(count);
			msg.Send();
		}
	}
	#endregion

	#region level and open-server gifts
	/// <summary>The level gift rows (misc reference LEVEL_GIFT_MISC_INDEX); null without config.</summary>
	static MiscReference LevelGiftReference()
	{
		MiscReference misc = Global.misc_mgr.GetMiscReference(LEVEL_GIFT_MISC_INDEX);
		return misc == null || misc.misc_conf == null ? null : misc;
	}

	/// <summary>Row of the gift for the level; -1 when no gift has that level.</summary>
	static int LevelGiftIndex(int level)
	{
		MiscReference misc = LevelGiftReference();
		if (misc == null)
			return -1;
		for (int i = 0; i < misc.misc_conf.Length; ++i)
			if (misc.misc_conf[i].p1 == level)
				return i;
		return -1;
	}

	/// <summary>The gift of this level has been received.</summary>
	public bool HasLevelGift(int level)
	{
		int i = LevelGiftIndex(level);
		return i >= 0 && levelGiftRcvdMask.IsSet(i);
	}

	/// <summary>Gifts whose level is reached and that are not yet received.</summary>
	public int GetLevelGiftCanRcvCount()
	{
		MiscReference misc = LevelGiftReference();
		if (misc == null)
			return 0;
		int n = 0;
		for (int i = 0; i < misc.misc_conf.Length; ++i)
			if (Level >= misc.misc_conf[i].p1 && !levelGiftRcvdMask.IsSet(i))
				++n;
		return n;
	}

	/// <summary>
	/// Asks for the gift of a level; nothing is sent for an unknown, unreached or received
	/// gift. The server's answer (the gifts received, ReadLevelGift) marks it received.
	/// </summary>
	public void OnReceiveLevelGift(int level)
	{
		int i = LevelGiftIndex(level);
		if (i < 0 || Level < level || levelGiftRcvdMask.IsSet(i))
			return;
		using (MsgPacket.ReceiveLevelGift msg = new MsgPacket.ReceiveLevelGift())
		{
			msg.SetLevel(level);
			msg.Send();
		}
	}

	/// <summary>Day of the opening event (1 is the first day); 0 before it is read.</summary>
	public int OSGPassDay { get { return osgPassDay_; } }

	/// <summary>The opening event runs for the first OSGEndDay days.</summary>
	public bool OpenSrvGiftIsOpen { get { return osgPassDay_ >= 1 && osgPassDay_ <= OSGEndDay; } }

	/// <summary>A day up to this one (and within the event) whose gift is not yet claimed.</summary>
	public bool CanGetOpenServerGift(int day)
	{
		int last = Math.Min(day, OSGEndDay);
		for (int d = 1; d <= last; ++d)
			if (!open_server_gift.IsSet(d - 1))
				return true;
		return false;
	}

	/// <summary>
	/// Rewards waiting in the sign-in window: today's sign-in, the activity tiers, the level
	/// gifts and the offline experience.
	/// </summary>
	public int GetRewardCount()
	{
		int n = 0;
		if (!signIn_.isToday_)
			++n;
		if (hasReward())
			++n;
		n += GetLevelGiftCanRcvCount();
		if (offline_data_.AvailHours > 0)
			++n;
		return n;
	}

	/// <summary>Exchanges the offline hours for experience at doubleRate (ten-thousandths).</summary>
	public void OnOfflineExpExchange(int doubleRate)
	{
		if (offline_data_.AvailHours <= 0)
			return;
		using (MsgPacket.OfflineExpExchange msg = new MsgPacket.OfflineExpExchange())
		{
			msg.SetDoubleRate(doubleRate);
			msg.Send();
		}
	}
	#endregion

	#region VIP
	/// <summary>Seconds until the VIP ends, as the server last sent them.</summary>
	public int vipAboutToExpired { get { return GetProperty(PropertyType.IS_VIPEXPIRED); } }

	/// <summary>Price rate of gold goods for the VIP level (FULL_RATE: full price).</summary>
	public int GetIBAmountVipSale()
	{
		return IsVip() ? Global.config.vip_reward_config.GetIBAmountSale(vipLevel) : FULL_RATE;
	}

	/// <summary>Rate of the sweep (wipe) cost for the VIP level (FULL_RATE: full cost).</summary>
	public int getVipSaodangDazhe()
	{
		return IsVip() ? Global.config.vip_reward_config.GetWipeDiscount(vipLevel) : FULL_RATE;
	}

	static QuickVipCard VipCard(int cardType)
	{
		QuickVipCards cfg = Global.config.vip_cards_config;
		if (cfg == null || cfg.cards == null || cardType < 0 || cardType >= cfg.cards.Length)
			return null;
		return cfg.cards[cardType];
	}

	/// <summary>Item reference id of a VIP card type; 0 for an unknown type.</summary>
	public int GetVipCardPosToRefId(int cardType)
	{
		QuickVipCard card = VipCard(cardType);
		return card == null ? 0 : card.item_id;
	}

	/// <summary>Buys a card of the type with gold; without enough gold the recharge prompt opens.</summary>
	public void QuickGetVipCard(int cardType)
	{
		QuickVipCard card = VipCard(cardType);
		if (card == null)
			return;
		if (!AmountIsEnough(card.amount))
		{
			GameMessgeUI.ShowAskRecharge();
			return;
		}
		using (MsgPacket.QuickGetVipCard msg = new MsgPacket.QuickGetVipCard())
		{
			msg.SetCardType(cardType);
			msg.Send();
		}
	}
	#endregion

	#region mail, group, quests
	/// <summary>Unread mails.</summary>
	public int mail_unreadcount { get; set; }

	/// <summary>Raised when the player joins a group or its data changes.</summary>
	public event Action OnEventGroup
	{
		add { GroupEnterSucces += value; GroupInfoUpdate += value; }
		remove { GroupEnterSucces -= value; GroupInfoUpdate -= value; }
	}

	/// <summary>Times the quest has been completed.</summary>
	public int GetQuestCompleteCount(QuestReference quest)
	{
		return completedQuestList_.GetCompleteCount(quest);
	}
	#endregion

	#region operation logs
	/// <summary>The account the player signed in with.</summary>
	public string GetOriginalAccount()
	{
		return Account ?? string.Empty;
	}

	void SendClientAction(Proto.Log.ClientAction.Action action, int param1, int param2, int param3)
	{
		using (MsgPacket.ClientActionLog msg = new MsgPacket.ClientActionLog())
		{
			msg.SetAction(action);
			msg.SetParam1(param1);
			msg.SetParam2(param2);
			msg.SetParam3(param3);
			msg.Send();
		}
	}

	public void OperateOpenGame()
	{
		SendClientAction(Proto.Log.ClientAction.Action.OpenGame, 0, 0, 0);
	}

	public void OperateCloseGame()
	{
		SendClientAction(Proto.Log.ClientAction.Action.CloseGame, 0, 0, 0);
	}

	/// <summary>A choice in the assistant: its category and activity type (-1 for a category tab).</summary>
	public void OperateAssistant2Log(int category, int type)
	{
		SendClientAction(Proto.Log.ClientAction.Action.ClickActivity, category, type, 1);
	}

	/// <summary>The assistant window was opened.</summary>
	public void ClickAssistant2Log()
	{
		SendClientAction(Proto.Log.ClientAction.Action.ClickActivity, -1, -1, 0);
	}
	#endregion

	#region horse
	public int ProcessHorseFightValue()
	{
		return horse.ProcessHorseFightValue();
	}

	/// <summary>
	/// The horse can advance: a next step exists and the bag holds its cost items (else a
	/// prompt says why).
	/// </summary>
	public bool CheckConditionAdvance()
	{
		int itemId = 0, itemCount = 0, basePer = 0;
		if (!MiscHorse.GetHorseAdvanceConfig(horse.AdvanceLevel_, ref itemId, ref itemCount, ref basePer))
			return false;
		if (BagGetAvailableCount(itemId) < itemCount)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COMMON_ITEM_NOT_ENOUGH));
			return false;
		}
		return true;
	}

	/// <summary>
	/// The horse equipment at pos can be enhanced: a next level exists, and the bag holds the
	/// items and the player the money it costs. showPrompt says why not.
	/// </summary>
	public bool CheckConditionEquipUp(int pos, bool showPrompt = true)
	{
		int itemId = 0, itemCount = 0, money = 0, basePer = 0;
		if (!MiscHorse.GetHorseEquipConfig(horse.GetEquipLevel(pos), ref itemId, ref itemCount, ref money, ref basePer))
			return false;
		if (BagGetAvailableCount(itemId) < itemCount)
		{
			if (showPrompt)
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COMMON_ITEM_NOT_ENOUGH));
			return false;
		}
		if (!MoneyIsEnough(money))
		{
			if (showPrompt)
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH_MONEY));
			return false;
		}
		return true;
	}

	/// <summary>A Proto.C2SHorse.TrainInfoUpdate: the trained stats and today's training counts.</summary>
	void OnHorseTrain(IntPtr ptr)
	{
		IntPtr t = Proto.C2SHorse.TrainInfoUpdate.get_horse_train(ptr);
		horse.train_max_hp = Proto.DBHorse.HorseTrain.get_max_hp(t);
		horse.train_atk = Proto.DBHorse.HorseTrain.get_atk(t);
		horse.train_def = Proto.DBHorse.HorseTrain.get_def(t);
		horse.train_hit = Proto.DBHorse.HorseTrain.get_hit(t);
		horse.train_dodge = Proto.DBHorse.HorseTrain.get_dodge(t);
		horse.train_crit = Proto.DBHorse.HorseTrain.get_crit(t);
		horse.train_crit_avoid = Proto.DBHorse.HorseTrain.get_crit_avoid(t);
		horse.train_wind_atk = Proto.DBHorse.HorseTrain.get_wind_atk(t);
		horse.train_thunder_atk = Proto.DBHorse.HorseTrain.get_thunder_atk(t);
		horse.train_fire_atk = Proto.DBHorse.HorseTrain.get_fire_atk(t);
		horse.train_wind_def = Proto.DBHorse.HorseTrain.get_wind_def(t);
		horse.train_thunder_def = Proto.DBHorse.HorseTrain.get_thunder_def(t);
		horse.train_fire_def = Proto.DBHorse.HorseTrain.get_fire_def(t);
		horse_train_times = Proto.C2SHorse.TrainInfoUpdate.get_train_times(ptr);
		free_horse_train_times = Proto.C2SHorse.TrainInfoUpdate.get_free_train_times(ptr);
		if (OnHorseTrainEvent != null)
			OnHorseTrainEvent();
	}

	/// <summary>A Proto.C2SHorse.EquipInfoUpdate: success, the packed equipment levels and the levels gained.</summary>
	void OnEquipInfoUpdate(IntPtr ptr)
	{
		bool success = Proto.C2SHorse.EquipInfoUpdate.get_success(ptr);
		horse.EquipLevel = Proto.C2SHorse.EquipInfoUpdate.get_equip_level(ptr);
		int offset = Proto.C2SHorse.EquipInfoUpdate.get_offset(ptr);
		if (OnEquipInfoUpdateEvent != null)
			OnEquipInfoUpdateEvent(success, offset);
	}

	/// <summary>A Proto.C2SHorse.AdvanceInfoUpdate: success, the step and the lucky value.</summary>
	void OnAdvanceInfoUpdate(IntPtr ptr)
	{
		bool success = Proto.C2SHorse.AdvanceInfoUpdate.get_success(ptr);
		horse.AdvanceLevel_ = Proto.C2SHorse.AdvanceInfoUpdate.get_advance_level(ptr);
		horse.horseAdvanceLucky = Proto.C2SHorse.AdvanceInfoUpdate.get_lucky(ptr);
		if (OnAdvanceInfoUpdateEvent != null)
			OnAdvanceInfoUpdateEvent(success);
	}
	#endregion
}
