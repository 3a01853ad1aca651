/*
 * Binds the remaining server message kinds to their handlers. Each incoming message is routed by
 * its subid, or for game notices by type, to the method or processor that reads it. Most cases
 * pass only the pointer of the sub-message their kind names; the few exceptions pass the whole
 * message. Activity messages are split in two: four sub-ids are handled on this instance and the
 * rest go on to OnActivityData. Any kind or subid without a case is dropped.
 */
using System;

/// <summary>
/// The server messages that MainPlayer handles but its constructor does not bind: game notices,
/// quests, mail, misc, skills, country, activities, the answers about other players and the
/// orders. Each top-level message carries its kind in subid (action for quest and mail; type and
/// sub_type for GameMessage) and its data in the part of that kind, which the handler reads.
/// </summary>
partial class MainPlayer
{
	/// <summary>Binds the handlers; called where the main player is made (binding again replaces).</summary>
	void RegisterNetworkHandlers()
	{
		// OnMisc, OnCountry and OnActivity are instance methods, so their bindings belong to the
		// player this runs on; the other handlers are static or live in other classes.
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.GAME_MESSAGE, OnGameMessage);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.QUEST, ProtoProcessor_Quest.Execute);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.MAIL, ProtoProcessor_Mail.Execute);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.MISC, OnMisc);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.SKILL, OnSkill);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.COUNTRY, OnCountry);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.ACTIVITY, OnActivity);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.QUERY_PLAYER, QueryPlayer.OnQueryResult);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.PAY, OnPay);
		// The world, team-dungeon and sync-event bindings are made last, in the same call.
		RegisterWorldHandlers();
	}

	/// <summary>A notice goes, with its details, to the processor its type names.</summary>
	static void OnGameMessage(IntPtr ptr)
	{
		// sub_type and details are read before the switch and passed on unchanged. The type only
		// picks the processor, and a type without a case is ignored.
		Proto.GameMessage.SubType subType = Proto.GameMessage.get_sub_type(ptr);
		IntPtr details = Proto.GameMessage.get_details(ptr);
		switch (Proto.GameMessage.get_type(ptr))
		{
		case Proto.GameMessage.Type.Frequence:
			FrequenceSubMessageProcessor.Execute(subType, details);
			break;
		case Proto.GameMessage.Type.System:
			SystemSubMessageProcessor.Execute(subType, details);
			break;
		case Proto.GameMessage.Type.Event:
			EventSubMessageProcessor.Execute(subType, details);
			break;
		case Proto.GameMessage.Type.Group:
			GroupMessageProcessor.Execute(subType, details);
			break;
		}
	}

	/// <summary>An order the server opened goes to the billing (GamePL.OnStartOrder) with its tokens.</summary>
	static void OnPay(IntPtr ptr)
	{
		// Only StartOrder is acted on; any other pay subid returns before anything else is read.
		if ((Proto.Pay.Action)Proto.Pay.get_subid(ptr) != Proto.Pay.Action.StartOrder)
			return;
		string[] tokens = new string[Proto.Pay.tokens_size(ptr)];
		for (int i = 0; i < tokens.Length; ++i)
			tokens[i] = Proto.Pay.get_tokens(ptr, i);
		// No tokens means null rather than an empty array: zero tokens pass null, and two tokens
		// pass an array of two.
		GamePL.OnStartOrder(Proto.Pay.get_order_id(ptr), Proto.Pay.get_amount(ptr), tokens.Length > 0 ? tokens : null);
	}

	void OnMisc(IntPtr ptr)
	{
		switch ((Proto.Misc.Action)Proto.Misc.get_subid(ptr))
		{
		case Proto.Misc.Action.SetCD:
			OnSetCD(Proto.Misc.get_set_cd(ptr));
			break;
		case Proto.Misc.Action.ClearCD:
			OnClearCD(Proto.Misc.get_clear_cd(ptr));
			break;
		case Proto.Misc.Action.GuideSet:
			OnSetGuideFlag(Proto.Misc.get_guide_set(ptr));
			break;
		case Proto.Misc.Action.Shortcut:
			OnShortCut(Proto.Misc.get_shortcut(ptr));
			break;
		case Proto.Misc.Action.Sign:
			OnSignInProto(Proto.Misc.get_sign(ptr));
			break;
		case Proto.Misc.Action.SetSoul:
			OnSetSoul(Proto.Misc.get_set_soul(ptr));
			break;
		case Proto.Misc.Action.ExchangeSoul:
			OnExchangeSoul(Proto.Misc.get_exchange_soul(ptr));
			break;
		case Proto.Misc.Action.SoulLevelupResult:
			// Unlike the other cases, the level-up result gets the whole Misc message, not a
			// sub-part.
			SoulLevelupResult(ptr);
			break;
		case Proto.Misc.Action.AddDeploy:
			// Adding and setting a deploy both read the set_deploy part; only the handler differs.
			OnAddDeploy(Proto.Misc.get_set_deploy(ptr));
			break;
		case Proto.Misc.Action.SetDeploy:
			OnSetDeploy(Proto.Misc.get_set_deploy(ptr));
			break;
		case Proto.Misc.Action.ActiveDataUpdate:
			OnActiveDataUpdate(Proto.Misc.get_active_data_update(ptr));
			break;
		case Proto.Misc.Action.ActiveValueUpdate:
			OnActiveValueUpdate(Proto.Misc.get_active_value_update(ptr));
			break;
		case Proto.Misc.Action.ActiveValueClear:
			OnActiveValueClear();
			break;
		case Proto.Misc.Action.QueryRankInfoResult:
			OnRankInfoResult(Proto.Misc.get_query_rank_info_result(ptr));
			break;
		case Proto.Misc.Action.RankDigestList:
			OnRankDigestResult(Proto.Misc.get_rank_digest_list(ptr));
			break;
		case Proto.Misc.Action.AddTitle:
			OnAddTitle(Proto.Misc.get_title(ptr));
			break;
		case Proto.Misc.Action.LevelGiftBag:
			ReadLevelGift(Proto.Misc.get_level_gift_bag(ptr));
			break;
		case Proto.Misc.Action.EnterCount:
			OnEnterCount(Proto.Misc.get_enter_count(ptr));
			break;
		case Proto.Misc.Action.DayChanged:
			// Day change and server time both carry server_tick; the time goes to XYTime, while
			// the day change goes to this player.
			OnDayChanged(Proto.Misc.get_server_tick(ptr));
			break;
		case Proto.Misc.Action.ServerTime:
			XYTime.OnServerNotifyTime(Proto.Misc.get_server_tick(ptr));
			break;
		case Proto.Misc.Action.OfflineExpExchanged:
			OnOfflineExpExchanged(Proto.Misc.get_success(ptr), Proto.Misc.get_offline_data(ptr));
			break;
		}
	}

	void OnCountry(IntPtr ptr)
	{
		switch ((Proto.C2SCountry.Action)Proto.C2SCountry.get_subid(ptr))
		{
		case Proto.C2SCountry.Action.CandidateList:
			OnCandidateList(Proto.C2SCountry.get_candidate_list(ptr));
			break;
		case Proto.C2SCountry.Action.UpdateCandidate:
			OnUpdateCandidate(Proto.C2SCountry.get_update_candidate(ptr));
			break;
		case Proto.C2SCountry.Action.OfficialList:
			OnOfficialList(Proto.C2SCountry.get_official_list(ptr));
			break;
		case Proto.C2SCountry.Action.PrestigeRank:
			OnReputRank(Proto.C2SCountry.get_prestige_rank(ptr));
			break;
		case Proto.C2SCountry.Action.CountryWar:
			OnCountryWar(Proto.C2SCountry.get_country_war(ptr));
			break;
		}
	}

	void OnActivity(IntPtr ptr)
	{
		switch ((Proto.C2SActivity.Action)Proto.C2SActivity.get_subid(ptr))
		{
		case Proto.C2SActivity.Action.SoulTemple:
			// SoulTemple gets the whole message, while the other three cases pass their own part.
			OnHandleSoulTemple(ptr);
			break;
		case Proto.C2SActivity.Action.CostAmount:
			OnHandleConstAmount(Proto.C2SActivity.get_cost_amount(ptr));
			break;
		case Proto.C2SActivity.Action.TLVipLvUpAward:
			OnRcvVipTLAwardFlag(Proto.C2SActivity.get_tl_vip_lv_up_award(ptr));
			break;
		case Proto.C2SActivity.Action.Compensate:
			OnResponseCompensate(Proto.C2SActivity.get_compensate(ptr));
			break;
		default:
			// Every other subid, including ones with no handler at all, goes to OnActivityData,
			// which ignores anything it has no case for.
			OnActivityData(ptr);
			break;
		}
	}
}
