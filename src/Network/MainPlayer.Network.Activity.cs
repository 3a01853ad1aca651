/*
 * Receives the dungeon, team-dungeon and sync-event messages and the activity sub-messages that
 * OnActivity passes on. Each field is read out of the native message pointer through the Proto
 * accessors and handed as plain values or lists to ActivityData, World, EliteDungeonData,
 * WorldBossRankListUI or a ClientRole. Every handler first reads subid and switches on it, and a
 * subid with no case is dropped without effect. Repeated fields are read by asking for their size
 * and then fetching each index, so an empty repeated field yields an empty list or array rather
 * than null. ReadContestRank is the shared reader for every rank list carried as an
 * ImperialContestRank.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The server messages whose receivers live outside MainPlayer: the activities' data (ACTIVITY
/// sub-ids past those MainPlayer.Network.cs reads) into ActivityData, the dungeon and map-state
/// messages into World, the team-dungeon rooms into EliteDungeonData (ActivityMisc.cs), and the events about a role in
/// sight (SYNC_EVENT) into that ClientRole.
/// </summary>
partial class MainPlayer
{
	/// <summary>
	/// Binds the three message kinds whose handlers are in this part. It is static and is called
	/// from RegisterNetworkHandlers, so these bindings are always made together with the instance
	/// ones there.
	/// </summary>
	static void RegisterWorldHandlers()
	{
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.DUNGEON, OnDungeon);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.TEAM_DUNGEON, OnTeamDungeon);
		NetworkManager.RegisterProtocol((int)Proto.PROTOCAL_TYPE.SYNC_EVENT, OnSyncEvent);
	}

	/// <summary>An activity message that OnActivity leaves to ActivityData.</summary>
	static void OnActivityData(IntPtr ptr)
	{
		// Fetched once before the switch and shared by all cases; the only other receiver in this
		// method is WorldBossRankListUI.
		ActivityData a = ActivityData.Instance;
		// subid is read again here although OnActivity already switched on it. The four sub-ids
		// OnActivity handles itself never reach this switch, and any other value without a case
		// below does nothing.
		switch ((Proto.C2SActivity.Action)Proto.C2SActivity.get_subid(ptr))
		{
		case Proto.C2SActivity.Action.RidingAlone:
			// The riding-alone and Ares-tower results share level, use_time and rank, and only
			// riding-alone adds type; both rank lists below come from the same riding_rank field.
			a.SetRidingAloneChallengeData(Proto.C2SActivity.get_type(ptr), Proto.C2SActivity.get_level(ptr), Proto.C2SActivity.get_use_time(ptr), Proto.C2SActivity.get_rank(ptr));
			break;
		case Proto.C2SActivity.Action.RidingAloneRank:
			a.ReadRidingAloneRank(Proto.C2SActivity.get_type(ptr), Proto.C2SActivity.get_riding_rank(ptr));
			break;
		case Proto.C2SActivity.Action.AresTower:
			a.SetAresTowerChallengeData(Proto.C2SActivity.get_level(ptr), Proto.C2SActivity.get_use_time(ptr), Proto.C2SActivity.get_rank(ptr));
			break;
		case Proto.C2SActivity.Action.AresTowerRank:
			a.ReadAresTowerRank(Proto.C2SActivity.get_riding_rank(ptr));
			break;
		case Proto.C2SActivity.Action.LevelFundFlag:
			a.SetLevelFundFlag(Proto.C2SActivity.get_flags(ptr));
			break;
		case Proto.C2SActivity.Action.SoulLevelupFlag:
			a.SetSoulLevelupFlag(Proto.C2SActivity.get_flags(ptr));
			break;
		case Proto.C2SActivity.Action.EquipValFlag:
			a.SetEquipValFlag(Proto.C2SActivity.get_flags(ptr));
			break;
		case Proto.C2SActivity.Action.FightValFlag:
			a.SetFightValFlag(Proto.C2SActivity.get_flags(ptr));
			break;
		case Proto.C2SActivity.Action.ConsumeIngotFlag:
			a.SetConsumeIngotFlag(Proto.C2SActivity.get_flags(ptr));
			break;
		case Proto.C2SActivity.Action.OnlineGiftCount:
			a.SetOnlineGiftCount(Proto.C2SActivity.get_count(ptr));
			break;
		case Proto.C2SActivity.Action.OnlineGiftAwarded:
			a.SetOnlineGiftAwarded(Proto.C2SActivity.get_index(ptr));
			break;
		case Proto.C2SActivity.Action.ContestScore:
			a.SetContestScore(Proto.C2SActivity.get_score(ptr));
			break;
		case Proto.C2SActivity.Action.ContestRemainTime:
			a.SetContestRemainTime(Proto.C2SActivity.get_type(ptr), Proto.C2SActivity.get_seconds(ptr));
			break;
		case Proto.C2SActivity.Action.ContestSummary:
		{
			// The contest part is fetched twice, once per rank list, because the daily medals and
			// the week rank are separate lists inside one ImperialContestData.
			List<ContestPlayerData> daily = ReadContestRank(Proto.ImperialContestData.get_daily_medal_rank(Proto.C2SActivity.get_contest(ptr)));
			List<ContestPlayerData> week = ReadContestRank(Proto.ImperialContestData.get_the_week_rank(Proto.C2SActivity.get_contest(ptr)));
			// Only the head of each list is kept: when daily holds three players, the first one
			// read goes on, and an empty list passes null for that side.
			a.SetContestSummary(daily.Count > 0 ? daily[0] : null, week.Count > 0 ? week[0] : null);
			break;
		}
		case Proto.C2SActivity.Action.ContestDaily:
			a.SetContestDaily(ReadContestRank(Proto.ImperialContestData.get_daily_medal_rank(Proto.C2SActivity.get_contest(ptr))));
			break;
		case Proto.C2SActivity.Action.ContestWeek:
			a.SetContestWeek(ReadContestRank(Proto.ImperialContestData.get_the_week_rank(Proto.C2SActivity.get_contest(ptr))));
			break;
		case Proto.C2SActivity.Action.ContestRank:
			// ContestRank adds to what ActivityData holds while ContestFixtures sets it; both read
			// the same contest_rank field.
			a.AddContestRank(ReadContestRank(Proto.C2SActivity.get_contest_rank(ptr)));
			break;
		case Proto.C2SActivity.Action.ContestFixtures:
			a.SetContestFixtures(ReadContestRank(Proto.C2SActivity.get_contest_rank(ptr)));
			break;
		case Proto.C2SActivity.Action.WarlordOpen:
		{
			// Sized by player_count_size and filled index by index, so a message with zero counts
			// gives an empty array, never null; camp is passed alongside it.
			int[] counts = new int[Proto.C2SActivity.player_count_size(ptr)];
			for (int i = 0; i < counts.Length; ++i)
				counts[i] = Proto.C2SActivity.get_player_count(ptr, i);
			a.SetWarlordOpen(Proto.C2SActivity.get_camp(ptr), counts);
			break;
		}
		case Proto.C2SActivity.Action.BorrowArrowStart:
			a.StartBorrowArrow();
			break;
		case Proto.C2SActivity.Action.WarlordRank:
		{
			List<WarlordRankData> ranks = new List<WarlordRankData>();
			// n is read once before the loop, and the list keeps the message's order.
			for (int i = 0, n = Proto.C2SActivity.warlord_rank_size(ptr); i < n; ++i)
			{
				IntPtr r = Proto.C2SActivity.get_warlord_rank(ptr, i);
				ranks.Add(new WarlordRankData { Sn = Proto.WarlordRank.get_sn(r), Rank = Proto.WarlordRank.get_rank(r), Name = Proto.WarlordRank.get_name(r),
					Score = Proto.WarlordRank.get_score(r), Camp = Proto.WarlordRank.get_camp(r), EvenCut = Proto.WarlordRank.get_even_cut(r), Field = Proto.WarlordRank.get_field(r) });
			}
			a.SetWarlordRanks(ranks);
			break;
		}
		case Proto.C2SActivity.Action.WarlordScore:
			a.SetWarlordScore(Proto.C2SActivity.get_score_dong_zhuo(ptr), Proto.C2SActivity.get_score_zhu_hou(ptr), Proto.C2SActivity.get_score(ptr));
			break;
		case Proto.C2SActivity.Action.KingDefence:
			a.SetKingDefence(Proto.C2SActivity.get_hp(ptr), Proto.C2SActivity.get_max_hp(ptr), Proto.C2SActivity.get_count(ptr));
			break;
		case Proto.C2SActivity.Action.KingDefenceWave:
			a.SetKingDefenceWave(Proto.C2SActivity.get_wave(ptr), Proto.C2SActivity.get_count(ptr));
			break;
		case Proto.C2SActivity.Action.WorldBoss:
			a.SetWorldBoss(Proto.C2SActivity.get_hp(ptr), Proto.C2SActivity.get_max_hp(ptr), Proto.C2SActivity.get_score(ptr));
			break;
		case Proto.C2SActivity.Action.WorldBossRank:
			// The previous items are cleared before the new ones are preloaded, and ActivityData
			// is told only after the whole list is loaded.
			WorldBossRankListUI.ClearPreItem();
			foreach (ContestPlayerData d in ReadContestRank(Proto.C2SActivity.get_contest_rank(ptr)))
				WorldBossRankListUI.preLoadItem(d.rank, d.player_name, d.score);
			a.WorldBossRankArrived();
			break;
		case Proto.C2SActivity.Action.GroupDungeon:
		{
			// Same size-then-index read as WarlordOpen; the gathered values and the count go in
			// together.
			int[] gathered = new int[Proto.C2SActivity.gathered_size(ptr)];
			for (int i = 0; i < gathered.Length; ++i)
				gathered[i] = Proto.C2SActivity.get_gathered(ptr, i);
			a.SetGroupDungeon(gathered, Proto.C2SActivity.get_count(ptr));
			break;
		}
		case Proto.C2SActivity.Action.TerritoryFlag:
			a.SetTerritoryFlag(Proto.C2SActivity.get_hp(ptr), Proto.C2SActivity.get_max_hp(ptr));
			break;
		case Proto.C2SActivity.Action.TerritoryOccupy:
			a.SetTerritoryOccupy(Proto.C2SActivity.get_name(ptr));
			break;
		case Proto.C2SActivity.Action.TerritoryRank:
			// Each entry read is mapped to a TerritoryGroupRanInfo that keeps only rank,
			// group_name and score. The other ContestPlayerData fields are dropped, and every
			// entry is passed on, however many the message holds.
			a.SetTerritoryTopThree(ReadContestRank(Proto.C2SActivity.get_contest_rank(ptr)).ConvertAll(d => new TerritoryGroupRanInfo { Rank = d.rank, GroupName = d.group_name, Score = d.score }));
			break;
		case Proto.C2SActivity.Action.GroupFete:
		{
			// The ikon level and experience go in the GroupFeteData, and the history entries are
			// read in message order into a separate list passed with it.
			GroupFeteData fete = new GroupFeteData { ikonLevel = Proto.C2SActivity.get_ikon_level(ptr), ikonExp = Proto.C2SActivity.get_ikon_exp(ptr) };
			List<GroupFeteHistory> historys = new List<GroupFeteHistory>();
			for (int i = 0, n = Proto.C2SActivity.fete_history_size(ptr); i < n; ++i)
			{
				IntPtr h = Proto.C2SActivity.get_fete_history(ptr, i);
				historys.Add(new GroupFeteHistory { time = Proto.C2SActivity.FeteHistory.get_time(h), name = Proto.C2SActivity.FeteHistory.get_name(h), actIndex = Proto.C2SActivity.FeteHistory.get_act_index(h) });
			}
			a.SetGroupFete(fete, historys);
			break;
		}
		case Proto.C2SActivity.Action.GroupPray:
			a.SetGroupPray(Proto.C2SActivity.get_count(ptr), Proto.C2SActivity.get_index(ptr), Proto.C2SActivity.get_status(ptr));
			break;
		case Proto.C2SActivity.Action.GroupFeteReset:
			a.ResetGroupFeteCount(Proto.C2SActivity.get_count(ptr), Proto.C2SActivity.get_wish_count(ptr));
			break;
		case Proto.C2SActivity.Action.InterceptMsg:
			a.AddInterceptMsg();
			break;
		case Proto.C2SActivity.Action.QuestionArrived:
			a.QuestionArrived(Proto.C2SActivity.get_question_id(ptr));
			break;
		case Proto.C2SActivity.Action.QuestionAnswered:
			a.QuestionAnswered(Proto.C2SActivity.get_question_id(ptr), Proto.C2SActivity.get_answer_id(ptr), Proto.C2SActivity.get_status(ptr));
			break;
		case Proto.C2SActivity.Action.QuestionPrompt:
			a.QuestionPrompt(Proto.C2SActivity.get_name(ptr), Proto.C2SActivity.get_count(ptr));
			break;
		case Proto.C2SActivity.Action.QuestionDayChanged:
			a.QuestionDayChanged(Proto.C2SActivity.get_type(ptr));
			break;
		}
	}

	/// <summary>The players of a Proto.ImperialContestRank, in order.</summary>
	static List<ContestPlayerData> ReadContestRank(IntPtr rank)
	{
		// Builds a fresh list on each call from rank_info_size entries, in message order. A rank
		// with no entries gives an empty list, which the ContestSummary case turns into null.
		List<ContestPlayerData> list = new List<ContestPlayerData>();
		for (int i = 0, n = Proto.ImperialContestRank.rank_info_size(rank); i < n; ++i)
		{
			IntPtr info = Proto.ImperialContestRank.get_rank_info(rank, i);
			ContestPlayerData d = new ContestPlayerData();
			d.player_sn = Proto.ImperialContestInfo.get_player_sn(info);
			d.player_name = Proto.ImperialContestInfo.get_player_name(info);
			d.player_lv = Proto.ImperialContestInfo.get_player_lv(info);
			d.player_occ = Proto.ImperialContestInfo.get_occupation(info);
			d.player_camp = Proto.ImperialContestInfo.get_player_camp(info);
			d.group_name = Proto.ImperialContestInfo.get_group_name(info);
			d.rank = Proto.ImperialContestInfo.get_rank(info);
			d.score = Proto.ImperialContestInfo.get_score(info);
			d.medal = Proto.ImperialContestInfo.get_medal(info);
			d.round = Proto.ImperialContestInfo.get_round(info);
			list.Add(d);
		}
		return list;
	}

	/// <summary>
	/// MapState and DungeonCardResult go straight to World, while DungeonFinished feeds both
	/// ActivityData and World; other subids are ignored.
	/// </summary>
	static void OnDungeon(IntPtr ptr)
	{
		switch ((Proto.C2SDungeon.Action)Proto.C2SDungeon.get_subid(ptr))
		{
		case Proto.C2SDungeon.Action.MapState:
			World.SetMapState(Proto.C2SDungeon.get_id(ptr), Proto.C2SDungeon.get_type(ptr));
			break;
		case Proto.C2SDungeon.Action.DungeonFinished:
		{
			List<DungeonItemAward> items = new List<DungeonItemAward>();
			// The loop length comes from award_id_size alone, and award_count is read at the same
			// index, pairing the i-th id with the i-th count.
			for (int i = 0, n = Proto.C2SDungeon.award_id_size(ptr); i < n; ++i)
				items.Add(new DungeonItemAward { itemId = Proto.C2SDungeon.get_award_id(ptr, i), itemCount = Proto.C2SDungeon.get_award_count(ptr, i) });
			ActivityData.Instance.SetDungeonResult(Proto.C2SDungeon.get_result(ptr), Proto.C2SDungeon.get_exp(ptr), Proto.C2SDungeon.get_money(ptr), items);
			// The result is stored in ActivityData before World hears of the finish, so whatever
			// World's call leads to finds the result already set.
			World.OnDungeonFinished(Proto.C2SDungeon.get_type(ptr));
			break;
		}
		case Proto.C2SDungeon.Action.DungeonCardResult:
			World.OnDungeonCardResult(Proto.C2SDungeon.get_owner_sn(ptr), Proto.C2SDungeon.get_id(ptr), Proto.C2SDungeon.get_count(ptr), Proto.C2SDungeon.get_is_vip(ptr));
			break;
		}
	}

	static void OnTeamDungeon(IntPtr ptr)
	{
		// The dungeon ref is read once for every subid. The room and member lists are filed under
		// it, while MemberExit goes by target_sn alone.
		int mapId = Proto.TeamDungeon.get_dungeon_ref(ptr);
		switch ((Proto.TeamDungeon.ServerMessageType)Proto.TeamDungeon.get_subid(ptr))
		{
		case Proto.TeamDungeon.ServerMessageType.RoomList:
		{
			List<EliteDungeonData.STeamData> rooms = new List<EliteDungeonData.STeamData>();
			for (int i = 0, n = Proto.TeamDungeon.room_size(ptr); i < n; ++i)
			{
				IntPtr r = Proto.TeamDungeon.get_room(ptr, i);
				// Each room becomes a new STeamData holding its index, leader and member count;
				// the list keeps the message's order.
				EliteDungeonData.STeamData t = new EliteDungeonData.STeamData();
				t.index = Proto.TeamDungeon.Room.get_index(r);
				t.leaderSn = Proto.TeamDungeon.Room.get_leader_sn(r);
				t.leaderName = Proto.TeamDungeon.Room.get_leader_name(r);
				t.leaderLevel = Proto.TeamDungeon.Room.get_leader_level(r);
				t.memberCount = Proto.TeamDungeon.Room.get_member_count(r);
				rooms.Add(t);
			}
			EliteDungeonData.SetRoomList(mapId, rooms);
			break;
		}
		case Proto.TeamDungeon.ServerMessageType.MemberList:
		{
			List<EliteDungeonData.SMemberData> members = new List<EliteDungeonData.SMemberData>();
			for (int i = 0, n = Proto.TeamDungeon.member_size(ptr); i < n; ++i)
			{
				IntPtr m = Proto.TeamDungeon.get_member(ptr, i);
				EliteDungeonData.SMemberData d = new EliteDungeonData.SMemberData();
				d.sn = Proto.TeamDungeon.Member.get_sn(m);
				d.name = Proto.TeamDungeon.Member.get_name(m);
				d.level = Proto.TeamDungeon.Member.get_level(m);
				d.occupation = Proto.TeamDungeon.Member.get_occupation(m);
				d.fightValue = Proto.TeamDungeon.Member.get_fight_value(m);
				// isLeader is copied for each member, so the leader is known from the list itself.
				d.isLeader = Proto.TeamDungeon.Member.get_is_leader(m);
				members.Add(d);
			}
			EliteDungeonData.SetMemberList(mapId, members);
			break;
		}
		case Proto.TeamDungeon.ServerMessageType.MemberExit:
			EliteDungeonData.MemberExit(Proto.TeamDungeon.get_target_sn(ptr));
			break;
		}
	}

	/// <summary>An event about a role in sight; roles not (or no longer) in sight are passed over.</summary>
	static void OnSyncEvent(IntPtr ptr)
	{
		// The role is looked up by sn before subid is read. If the role is not in sight, the whole
		// event is skipped, whatever its kind.
		ClientRole role = ClientRole.Find(Proto.SyncEvent.get_sn(ptr));
		if (role == null)
			return;
		switch ((Proto.SyncEvent.Action)Proto.SyncEvent.get_subid(ptr))
		{
		case Proto.SyncEvent.Action.BuffAdd:
			// Adding builds a whole ClientBuff from the buff part, while removing reads only that
			// part's refid.
			role.AddBuff(ClientBuff.Create(Proto.SyncEvent.get_buff(ptr)));
			break;
		case Proto.SyncEvent.Action.BuffRemove:
			role.RemoveBuff(Proto.Buff.get_refid(Proto.SyncEvent.get_buff(ptr)));
			break;
		case Proto.SyncEvent.Action.MoveDone:
			role.MoveDone(Proto.SyncEvent.get_x(ptr), Proto.SyncEvent.get_z(ptr));
			break;
		case Proto.SyncEvent.Action.Equip:
			role.SyncEquip(Proto.SyncEvent.get_equip(ptr));
			break;
		case Proto.SyncEvent.Action.Property:
			IntPtr property = Proto.SyncEvent.get_property(ptr);
			// Pairs are read only while both the type list and the value list have index i. With
			// five types and four values, four properties are set and the fifth type is skipped.
			for (int i = 0, n = Math.Min(Proto.Property.type_size(property), Proto.Property.value_size(property)); i < n; ++i)
				role.SyncProperty(Proto.Property.get_type(property, i), Proto.Property.get_value(property, i));
			break;
		case Proto.SyncEvent.Action.CastSkill:
			role.CastSkill(Proto.SyncEvent.get_castskill(ptr));
			break;
		}
	}
}
