/*
 * Drives duels, team and story dungeons, camps, votes, the king's powers, the country war, timed
 * activities and their windows end to end. Each test enters the game as MainPlayer through
 * ServerJobsTests.EnterGame and may open a second OtherRole connection on the same GameServer. It
 * sends requests through the client's own methods or raw Proto messages, then waits with
 * LoginTests.PumpUntil for the answer to land in shared singletons such as MainPlayer,
 * ActivityData or EliteDungeonData. Those singletons and static events outlive a test, so each
 * test unsubscribes its handlers, calls ServerJobsTests.Leave and resets the data it touched in
 * finally. The PlayerLoop collection keeps these tests from running in parallel with others that
 * pump the same frame loop.
 */
using System;
using System.Collections.Generic;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Dungeons, PvP and the country through the game's own code against the game server's
/// stand-in, run in this process; a second role in the game is a bare connection (OtherRole).
/// </summary>
[Collection("PlayerLoop")]
public class DungeonPvpCountryJobsTests
{
	[Fact]
	public void ADuelInvitationReachesTheTarget_AgreeingSendsTheResultToBoth()
	{
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("duel-tester", "Lvbu"))
			using (OtherRole other = new OtherRole(server, "duel-other", "Dianwei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The invitation comes from the second role as a raw PVP Ask aimed at the main
				// player's Sn, so the client sees it as an incoming invite.
				other.Send(Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Serialize, m =>
				{
					Proto.PVP.set_subid(m, (int)Proto.PVP.Request.Ask);
					Proto.PVP.set_sn(m, mp.Sn);
				});
				// When PumpUntil reports false, the assert fails with the given message.
				Assert.True(LoginTests.PumpUntil(() => mp.PVPGetInvitedInfo().ContainsKey(other.Sn)), "no duel invitation");
				Assert.Equal("Dianwei", mp.PVPGetInvitedInfo()[other.Sn].name);

				mp.PVPAgree(other.Sn);
				// Only a Result message yields its result. Every other PVP subid maps to -1, which
				// cannot equal draw.
				int result = other.Receive(Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Parse,
					m => Proto.PVP.get_subid(m) == (int)Proto.PVP.Type.Result ? Proto.PVP.get_result(m) : -1);
				Assert.Equal((int)PVPResult.draw, result);

				// Agreed once, the invitation is gone: a second agree fights nothing.
				mp.PVPAgree(other.Sn);
				// A fresh request must reach the other role as an Invite. Because this lambda
				// takes whatever PVP message comes first, getting Invite shows that the second
				// agree sent the other role nothing.
				mp.PVPRequest(other.Sn);
				int next = other.Receive(Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Parse, m => Proto.PVP.get_subid(m));
				Assert.Equal((int)Proto.PVP.Type.Invite, next);
			}
		}
		finally
		{
			// Leave sits in finally, so it runs after the using blocks have disposed the role and
			// the server, even when an assert fails.
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ARoomIsListedAndJoined_StartingEntersIt_AnEntryPastTheLimitIsRefused()
	{
		LoadTables();
		try
		{
			// RolesFor writes both roles at the elite map's NeedLevelMin so they may enter. It
			// reads Global.mapr_mgr, which is why LoadTables runs first.
			using (GameServer server = ServerJobsTests.EnterGame("room-tester", "Sunce", RolesFor(EliteMap, "room-tester", "Sunce", "room-other", "Zhouyu")))
			using (OtherRole other = new OtherRole(server, "room-other", "Zhouyu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				other.Send(Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize, m =>
				{
					Proto.TeamDungeon.set_subid(m, Proto.TeamDungeon.ClientMessageType.Create);
					Proto.TeamDungeon.set_dungeon_ref(m, EliteMap);
				});
				// The lambda takes any answer. Waiting for it makes sure the room exists before
				// the main player asks for the list.
				other.Receive(Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Parse, m => 0);
				// s_teamList is static and may still hold rooms from an earlier test; clearing it
				// makes Count == 1 mean this room.
				EliteDungeonData.s_teamList.Clear();
				mp.RefreshDungeonRoomList(EliteMap);
				Assert.True(LoginTests.PumpUntil(() => EliteDungeonData.s_teamList.Count == 1), "the room is not listed");
				Assert.Equal("Zhouyu", EliteDungeonData.s_teamList[0].leaderName);
				Assert.Equal(1, EliteDungeonData.s_teamList[0].memberCount);

				// The member count reaching 2 right after shows the join landed in the only room,
				// the other role's.
				mp.JoinDungeonRoom(EliteMap, -1, -1, string.Empty);
				Assert.True(LoginTests.PumpUntil(() => EliteDungeonData.GetMemberCount() == 2), "no member list after joining");
				Assert.True(EliteDungeonData.IsSelfInTeam());
				Assert.False(EliteDungeonData.IsSelfLeader());

				// The captain starts: both enter the elite dungeon (2 entries a day), which ends at once.
				ActivityData.Reset();
				// ActivityData was reset just before, so mDungeonExp reaching 200 can only come
				// from this started run's result.
				other.Send(Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize,
					m => Proto.TeamDungeon.set_subid(m, Proto.TeamDungeon.ClientMessageType.Start));
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.mDungeonExp == 200), "no result after the start");
				// The started run already used one of the two daily entries. Of these two entries
				// only one fits, so the count read back is 2, not 3.
				mp.EnterDungeon(EliteMap, -1);
				mp.EnterDungeon(EliteMap, -1);
				// The counts are read after entering again, so they come from what the login hands
				// back rather than from the client's own tally.
				ServerJobsTests.EnterAgain();
				int free, extra;
				// The returned count is the total used, and free and extra split it, so the two
				// checks must agree: 2 and 2.
				Assert.Equal(2, MainPlayer.Instance.GetDungeonEnterCount(EliteMap, out free, out extra));
				Assert.Equal(2, free + extra);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			// The static room and member lists and ActivityData are cleared so that no later test
			// sees this room.
			EliteDungeonData.s_teamList.Clear();
			EliteDungeonData.s_memberList.Clear();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void ALevelOneRoleIsRefusedTheEliteDungeonAndItsRooms_NothingIsCounted()
	{
		LoadTables();
		int listed = 0;
		// Counts OnRoomList answers. A refused listing leaves s_teamList empty and gives no other
		// sign that it arrived.
		Action<int> onList = map => listed++;
		EliteDungeonData.OnRoomList += onList;
		try
		{
			using (ServerJobsTests.EnterGame("elite-low-tester", "Liaohua"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The precondition of the whole test: without RolesFor the new role is below the
				// elite map's NeedLevelMin.
				Assert.True(mp.Level < Global.mapr_mgr.GetReference(EliteMap).NeedLevelMin);
				ActivityData.Reset();
				// Entering, creating a room and listing rooms are all tried. Only the list
				// answers, and it comes back empty.
				mp.EnterDungeon(EliteMap, -1);
				mp.CreateDungeon(-1, EliteMap, string.Empty);
				mp.RefreshDungeonRoomList(EliteMap);
				Assert.True(LoginTests.PumpUntil(() => listed == 1), "no room list");
				Assert.Empty(EliteDungeonData.s_teamList);
				int free, extra;
				// No entry is counted and no experience is given, so neither the refused entry nor
				// the refused room creation left any trace.
				Assert.Equal(0, mp.GetDungeonEnterCount(EliteMap, out free, out extra));
				Assert.Equal(0, ActivityData.Instance.mDungeonExp);
			}
		}
		finally
		{
			EliteDungeonData.OnRoomList -= onList;
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheKingDefenceRoomsWindowShowsTheActivitysFreeEntries()
	{
		LoadTables();
		// The activity table is loaded apart from LoadTables, which covers only maps, items and
		// misc rows, because the window reads activity 3's FreeEnterCount.
		Global.activity_mgr.Load(ConfigTests.TableFolder());
		// A frame runs first so that a level load left pending by an earlier test does not drop
		// the window made next.
		PlayerLoop.RunFrame();
		TeamView view = UIFrameworkTests.GiveWindow<TeamView>("TeamView");
		// Adds the UIPageScrollPanel that the room list view expects on RoomContainer.
		view.RoomContainer.AddComponent<UIPageScrollPanel>();
		// OnRoomList is static. Subscribing OpenRoomListView makes the room list's answer open the
		// window, and finally removes it again.
		EliteDungeonData.OnRoomList += TeamView.OpenRoomListView;
		try
		{
			using (ServerJobsTests.EnterGame("king-rooms-tester", "Sunquan"))
			{
				// As the activity's opener asks: the king defence's rooms, then the window shows them.
				MainPlayer.Instance.RefreshDungeonRoomList(Global.config.king_defence.MapRefId);
				Assert.True(LoginTests.PumpUntil(() => WindowControl.CheckWindowShow((int)WindowID.WindowID_TeamView)), "no rooms window");
				ActivityReference king = Global.activity_mgr.GetReference(3);
				// A fresh role has used no entries, so the label shows FreeEnterCount of
				// FreeEnterCount after the localized prefix.
				Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.KING_PROTECT_FREE_COUNT) + ": {0}/{1}", king.FreeEnterCount, king.FreeEnterCount), TeamView.Instance.ProtectKingFreeCount.text);
			}
		}
		finally
		{
			EliteDungeonData.OnRoomList -= TeamView.OpenRoomListView;
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void TheEliteTeamWindowShowsTheDungeonsFreeEntries()
	{
		LoadTables();
		TeamView window = UIFrameworkTests.GiveWindow<TeamView>("TeamView");
		window.RoomContainer.AddComponent<UIPageScrollPanel>();
		// Unlike the king defence window, this one also needs a UIGrid. OpenRoomListView is called
		// directly rather than through the server's answer.
		window.RoomContainer.AddComponent<UIGrid>();
		try
		{
			using (ServerJobsTests.EnterGame("entries-tester", "Xusheng"))
			{
				// As the room list's answer opens it (EliteDungeonData.OnRoomList): two free entries a day.
				TeamView.OpenRoomListView(EliteMap);
				// 2/2 is the elite map's two daily free entries, none of them used by this fresh
				// role.
				Assert.Equal(ErrorCodes.GetText(ErrorCodes.DUNGEON_TODAY_FREE_TIME) + ": 2/2", TeamView.Instance.FreeCount.text);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void TheEliteDungeonsEndOpensItsResultWindowWithItsAward()
	{
		// The result windows' openers are registered by the boot (GameManager.InitWindows).
		StartupJobsTests.RunInOwnContext(nameof(EliteResultOpens), typeof(DungeonPvpCountryJobsTests));
	}

	static void EliteResultOpens()
	{
		// Boot runs before the tables and the login so that the window openers are registered when
		// the dungeon's result arrives.
		StartupJobsTests.Boot();
		LoadTables();
		try
		{
			// RolesFor sets the role to the elite map's NeedLevelMin, so the lone entry is
			// allowed.
			using (ServerJobsTests.EnterGame("result-tester", "Huangzhong", RolesFor(EliteMap, "result-tester", "Huangzhong")))
			{
				UnityEngine.PlayerLoop.RunFrame();
				UIFrameworkTests.GiveWindow<EliteDumplicateResult>("EliteDumplicateResult");
				MainPlayer.Instance.EnterDungeon(EliteMap, -1);
				// The condition runs a frame on each pump, because the result window is shown by
				// the frame loop rather than by the message alone.
				Assert.True(LoginTests.PumpUntil(() => { UnityEngine.PlayerLoop.RunFrame(); return WindowControl.CheckWindowShow(25); }), "no result window");
				// 200 experience and 100 money are the elite dungeon's award; the 200 matches the
				// mDungeonExp awaited in the room test.
				Assert.Equal("200", EliteDumplicateResult.Instance.LabelExp.text);
				Assert.Equal("100", EliteDumplicateResult.Instance.LabelMoney.text);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ADungeonEndsWithItsResult_ACardTurnedOnceGivesADrop()
	{
		LoadTables();
		List<int> cards = new List<int>();
		// Keeps only the item of each card result; the sn, count and vip arguments are ignored.
		Action<int, int, int, bool> onCard = (sn, item, count, vip) => cards.Add(item);
		World.DungeonCardResult += onCard;
		try
		{
			using (ServerJobsTests.EnterGame("card-tester", "Lusu", RolesFor(StoryMap, "card-tester", "Lusu")))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Resetting first means the wait below can only end on this run's 80 experience.
				ActivityData.Reset();
				mp.EnterDungeon(StoryMap, -1);
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.mDungeonExp == 80), "the dungeon did not end");
				Assert.True(World.IsDungeonFinished);
				Assert.Equal(4, World.DungeonResultUIOpener.ResultType);
				ActivityData a = ActivityData.Instance;
				Assert.Equal(1, a.mResultType);
				Assert.Equal(80, a.mDungeonExp);
				Assert.Equal(40, a.mDungeonMoney);
				// The award holds items 1001 and 2001 in that order. The turned card must give one
				// of these two.
				Assert.Equal(new[] { 1001, 2001 }, a.mItemAward.ConvertAll(i => i.itemId));
				// Money and Exp equal the run's award exactly, so this fresh role started with 0
				// of each.
				Assert.Equal(40, mp.Money);
				Assert.Equal(80, mp.Exp);

				// Two turns in a row, both not VIP. Only one card result may ever arrive.
				for (int i = 0; i < 2; i++)
				{
					using (MsgPacket.DungeonTurnCard card = new MsgPacket.DungeonTurnCard())
					{
						card.SetIsVip(false);
						card.Send();
					}
				}
				Assert.True(LoginTests.PumpUntil(() => cards.Count == 1), "no card result");
				Assert.Contains(cards[0], new[] { 1001, 2001 });
				// The second turn is refused: only the ending of the next dungeon comes.
				a.mDungeonExp = 0;
				// mDungeonExp was zeroed above, so this wait ends only on the second run's result,
				// which serves as a marker coming after the refused second turn.
				mp.EnterDungeon(StoryMap, -1);
				Assert.True(LoginTests.PumpUntil(() => a.mDungeonExp == 80), "the second dungeon did not end");
				Assert.Single(cards);
				// 160 experience: the role table holds no row of the level-5 role's, so it rises no level.
				Assert.Equal(80, mp.Money);
				// Two runs of 40 money each make 80, and the level stays at the 5 that RolesFor
				// gave.
				Assert.Equal(5, mp.Level);
				Assert.Equal(160, mp.Exp);
			}
		}
		finally
		{
			// DungeonCardResult is static, so the handler is removed even when an assert fails.
			World.DungeonCardResult -= onCard;
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void ChoosingACampSetsAndSyncsIt_ASecondChoiceIsRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("camp-tester", "Sunquan"))
			{
				// A freshly entered role starts with no camp.
				Assert.Equal(CampType.CT_NO_CAMP, MainPlayer.Instance.Camp);
				ChooseCamp(CampType.CT_HELL);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Camp == CampType.CT_HELL), "the camp was not synced");
				// The refused second choice sends nothing to wait on. The role is entered again
				// instead, and it must still be in the first camp.
				ChooseCamp(CampType.CT_ANGEL_SAC);
				ServerJobsTests.EnterAgain();
				Assert.Equal(CampType.CT_HELL, MainPlayer.Instance.Camp);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AGoldVoteIsChargedItsCostAndShownAtOnce_VotesPastTheDaysLimitAreRefused()
	{
		LoadTables();
		int lists = 0;
		// Counts candidate-list events; the score and amount are read from MainPlayer only after a
		// list has arrived.
		Action onList = () => lists++;
		MainPlayer.OnEventKingCandList += onList;
		try
		{
			using (ServerJobsTests.EnterGame("vote-tester", "Yuanshao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A vote needs a camp, so the camp is chosen and synced first.
				ChooseCamp(CampType.CT_HELL);
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "the camp was not synced");
				mp.RequestCandidateList();
				Assert.True(LoginTests.PumpUntil(() => lists == 1), "no candidate list");
				// The gold vote (VoteConfig 1: 10 of the stand-in's starting 100 amount) is charged and shown at once.
				CountryVoteConfig gold = MiscCountryConfig.config.VoteConfig[1];
				// Index 1 is the gold vote. The role votes for itself and so becomes the only
				// candidate.
				mp.RequestVote(1, mp.Sn);
				Assert.True(LoginTests.PumpUntil(() => Assert.Single(mp.GetCandidateEnumerator()).score == 1), "the gold vote was not counted");
				// The amount drops by CostAmount as soon as the vote is counted, without a fresh
				// list.
				Assert.Equal(100 - gold.CostAmount, mp.amount);
				// Past its LimitCount a day a vote is refused, the free one (1 a day) too.
				for (int i = 1; i <= gold.LimitCount; i++)
					mp.RequestVote(1, mp.Sn);
				mp.RequestVote(0, mp.Sn);
				mp.RequestVote(0, mp.Sn);
				// The second list is asked last, so its arrival comes after every earlier vote has
				// been handled.
				mp.RequestCandidateList();
				Assert.True(LoginTests.PumpUntil(() => lists == 2), "no second candidate list");
				Assert.Equal(gold.LimitCount + 1, Assert.Single(mp.GetCandidateEnumerator()).score);
				Assert.Equal(100 - gold.LimitCount * gold.CostAmount, mp.amount);
			}
		}
		finally
		{
			MainPlayer.OnEventKingCandList -= onList;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheKingsGiftAndTaskReachTheCamp_TheDailyAwardAndTheGiftAreCountedOnce()
	{
		LoadTables();
		Dictionary<int, int> counted = new Dictionary<int, int>();
		// Keeps the last count that OnEvent_CountryCount reports for each type.
		Action<int, int> onCount = (type, count) => counted[type] = count;
		MainPlayer.OnEvent_CountryCount += onCount;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("king-tester", "Caocao"))
			using (OtherRole other = new OtherRole(server, "king-other", "Xuchu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Both roles join the hell camp. The other role's SyncEvent reply is taken off its
				// connection so that its later receives start at the game messages.
				ChooseCamp(CampType.CT_HELL);
				other.Send(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
				{
					Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ChooseCamp);
					Proto.Misc.set_camp(m, CampType.CT_HELL);
				});
				other.Receive(Proto.PROTOCAL_TYPE.SYNC_EVENT, Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Parse, m => 0);
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "the camp was not synced");
				// The free vote for itself, the only candidate, makes the main player king.
				mp.RequestVote(0, mp.Sn);
				Assert.True(LoginTests.PumpUntil(() => mp.IsKing), "the elected king is not the king");
				// The bag must have arrived before the potion count is taken, or the baseline
				// would be read from an empty bag.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag");
				int potions = mp.BagGetAvailableCount(1001);

				// The gift is sent twice, then the task. The other role must get king_giftbag and
				// then king_publish_quest, so the second gift produced no message in between.
				mp.KingSendGift();
				mp.KingSendGift();
				mp.CountryPublishTask();
				// Other notices (the king elected) may come first.
				Func<IntPtr, int> subType = m => Proto.GameMessage.get_sub_type(m) == Proto.GameMessage.SubType.country_vote_end ? -1 : (int)Proto.GameMessage.get_sub_type(m);
				Assert.Equal((int)Proto.GameMessage.SubType.king_giftbag, other.Receive(Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse, subType));
				Assert.Equal((int)Proto.GameMessage.SubType.king_publish_quest, other.Receive(Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse, subType));
				Assert.True(LoginTests.PumpUntil(() => mp.PublishedQuestID == 5002), "the published task did not come");

				// The border alert, a declaration on the king's own camp, tells the camp; one a day (BorderAlertMaxCount).
				GameMessgeUI.systemMsgs_.Clear();
				// systemMsgs_ was cleared just above, so the later check sees only the alert that
				// the two declarations produce.
				mp.CountryDeclareWar(mp.Camp, "to the border");
				mp.CountryDeclareWar(mp.Camp, "to the border again");
				// Gives 1 for a king_delcarewar carrying the first alert's text, 0 for one
				// carrying other text, and -1 for other subtypes. Expecting 1 means the first
				// alert is the one that arrives.
				Assert.Equal(1, other.Receive(Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse,
					m => Proto.GameMessage.get_sub_type(m) != Proto.GameMessage.SubType.king_delcarewar ? -1
						: Proto.GameMessage.Details.get_player_b(Proto.GameMessage.get_details(m)) == "to the border" ? 1 : 0));

				// A chatter banned by the king says nothing today; the king's dialog names the role (sn -1).
				// (The king's own line back shows the ban handled; Sync, the banned role's line.)
				Chat.Reset();
				mp.CountryDisableChat(-1, "Xuchu");
				// The king's own line coming back marks the ban as handled before the banned role
				// tries to speak.
				Chat.Instance.SendChat(Chat.WORLD, "hear me", Chat.WORLD);
				Assert.True(LoginTests.PumpUntil(() => ServerJobsTests.ChatLines().Count > 0), "no world line back");
				other.Send(Proto.PROTOCAL_TYPE.CHAT, Proto.Chat.Create, Proto.Chat.Free, Proto.Chat.Serialize, m =>
				{
					Proto.Chat.set_subid(m, (int)Proto.Chat.Action.Message);
					Proto.Chat.set_channel(m, Chat.WORLD);
					Proto.Chat.set_content(m, "long live Yuan");
				});
				// The other role's line is synced before the king's second line, so if it got
				// through it would show between the king's two lines.
				other.Sync();
				Chat.Instance.SendChat(Chat.WORLD, "silence", Chat.WORLD);
				Assert.True(LoginTests.PumpUntil(() => ServerJobsTests.ChatLines().Count > 1), "no second world line back");
				// Only the king's two lines are in the world chat, so the banned role's line never
				// arrived.
				Assert.Equal(new[] { "hear me", "silence" }, ServerJobsTests.ChatLines().ConvertAll(l => l.content).ToArray());

				mp.RequestKingChangeAttired();
				Assert.True(LoginTests.PumpUntil(() => mp.IsKingAttired), "the king is not attired");
				// Exactly one alert reached the camp's system messages; the second declaration
				// added none.
				Assert.Equal(new[] { "to the border" }, Array.ConvertAll(GameMessgeUI.systemMsgs_.ToArray(), m => m.text));
				// The daily award is asked twice, but the bag gains its 5 potions once and count
				// type 5 stands at 1.
				mp.RequestOfficialDaliyAward();
				mp.RequestOfficialDaliyAward();
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(1001) == potions + 5), "no daily award");
				// OfficerUI and the king's dialog hear the counts at once: the award button goes off.
				Assert.True(LoginTests.PumpUntil(() => counted.ContainsKey(5) && mp.GetCountryEnterCount(5) == 1), "the award was not counted");
				// Types 3 and 6 were also reported at 1, although the gift was sent twice.
				Assert.Equal(1, counted[3]);
				Assert.Equal(1, counted[6]);
				// After entering again, the bag, the four country counts, the attire and the
				// kingship are all read from the new login, so they show what the server kept.
				ServerJobsTests.EnterAgain();
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.BagGetAvailableCount(1001) == potions + 5), "the award is not kept");
				Assert.Equal(1, MainPlayer.Instance.GetCountryEnterCount(3));
				Assert.Equal(1, MainPlayer.Instance.GetCountryEnterCount(4));
				Assert.Equal(1, MainPlayer.Instance.GetCountryEnterCount(5));
				Assert.Equal(1, MainPlayer.Instance.GetCountryEnterCount(6));
				Assert.True(MainPlayer.Instance.IsKingAttired);
				Assert.True(MainPlayer.Instance.IsKing);
				Assert.True(MainPlayer.Instance.reputation > 0);
			}
		}
		finally
		{
			MainPlayer.OnEvent_CountryCount -= onCount;
			ServerJobsTests.Leave();
			Chat.Reset();
		}
	}

	[Fact]
	public void AStoryWipeTakesItsMilitaryOrders_OneCostingMoreThanIsLeftIsRefused()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("story-wipe-tester", "Huanggai", RolesFor(StoryMap, "story-wipe-tester", "Huanggai")))
			{
				MainPlayer mp = MainPlayer.Instance;
				// A fresh role's orders start at MaxOrders. The cost is the map's MilitaryOrderPay
				// plus the config's wipe_cost, as the next assert checks.
				int orders = mp.military_orders, cost = MiscStoryProxy.GetWipeCost(StoryMap), free, extra;
				Assert.Equal(Global.config.military_order_config.MaxOrders, orders);
				// The map's MilitaryOrderPay and the config's wipe_cost.
				Assert.Equal(Global.mapr_mgr.GetReference(StoryMap).MilitaryOrderPay + Global.config.story_dungeon.wipe_cost, cost);
				mp.WipeDungeon(StoryMap, 1);
				// A wipe counts as one entry, so both the orders and the entry count must change
				// before the wait ends.
				Assert.True(LoginTests.PumpUntil(() => mp.military_orders == orders - cost && mp.GetDungeonEnterCount(StoryMap, out free, out extra) == 1), "the wipe was not paid");
				// One more costs more than is left: refused, nothing taken or counted.
				mp.WipeDungeon(StoryMap, 1);
				ServerJobsTests.EnterAgain();
				// After entering again, neither the orders nor the count moved, so the refused
				// wipe took nothing.
				Assert.Equal(orders - cost, MainPlayer.Instance.military_orders);
				Assert.Equal(1, MainPlayer.Instance.GetDungeonEnterCount(StoryMap, out free, out extra));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheWarRulePanelShowsTheRowsRuleAndAwards_TheShopItsGoods()
	{
		LoadTables();
		// A level load that a test before left pending is done first (it drops the objects of the scene).
		PlayerLoop.RunFrame();
		GameObject go = new GameObject("PanelWarRule");
		try
		{
			// The object stays inactive while the labels and award slots are wired, so the panel's
			// code that runs on activation sees them filled.
			go.SetActive(false);
			PanelWarRule rule = go.AddComponent<PanelWarRule>();
			rule.caption1Label = new GameObject("caption1").AddComponent<UILabel>();
			rule.caption2Label = new GameObject("caption2").AddComponent<UILabel>();
			rule.desptionLabel = new GameObject("des").AddComponent<UILabel>();
			// Three award slots; the config fills fewer, so the third is hidden.
			for (int i = 0; i < 3; i++)
			{
				Module.UICtrl.CountryWarRuleAwardItem award = new GameObject("award").AddComponent<Module.UICtrl.CountryWarRuleAwardItem>();
				award.iconSprite = award.gameObject.AddComponent<UISprite>();
				award.nameLabel = new GameObject("name").AddComponent<UILabel>();
				rule.awardItemList.Add(award);
			}
			go.SetActive(true);
			PlayerLoop.RunFrame();
			CountryWarConfig war = Global.config.country_war;
			Assert.Equal(war.RuleDes, rule.desptionLabel.text);
			Assert.Equal(Global.item_mgr.GetReference(war.RuleAwards[1]).Name, rule.awardItemList[1].nameLabel.text);
			Assert.False(rule.awardItemList[2].gameObject.activeSelf);
			// The store count and the price looked up by index both come from the same country_war
			// row.
			Assert.Equal(war.Store.Length, MiscCountryWarConfig.countryWarStoreCount);
			Assert.Equal(war.Store[1].Price, MiscCountryWarConfig.GetCountryWarStoreConfig(1).Price);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
	}

	[Fact]
	public void AMapGivesTheDeathDialogItsCountDownAndTheMapsItsSize()
	{
		LoadTables();
		// Map 101 and a MainPlayer made with zero handles give the radar and the dialog a map
		// without a login. Both are undone in finally.
		World.EnterMap(101);
		MainPlayer.Create(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		PlayerLoop.RunFrame();
		GameObject go = new GameObject("ReliveDialog");
		try
		{
			MapReference map = Global.mapr_mgr.GetReference(101);
			// The radar shows 30 units of the map's row size.
			MeshRenderer radar = new GameObject("radar").AddComponent<MeshRenderer>();
			radar.sharedMaterial = new Material((Shader)null);
			// Opening the radar sets the material's texture scale from the current map's row.
			Radar.Instance.Open(go, go, radar);
			// The scale is 30 over the row's width and height; a map 300 wide, for example, gives
			// 0.1 across.
			Assert.Equal(new Vector2(30f / map.Width, 30f / map.Height), radar.materials[0].mainTextureScale);
			Radar.Instance.Close();
			UnityEngine.Object.DestroyImmediate(radar.gameObject);
			go.SetActive(false);
			ReliveDialog dialog = go.AddComponent<ReliveDialog>();
			dialog.FirstButton = new GameObject("first");
			dialog.SecondButton = new GameObject("second");
			// GetFields returns the public fields, so every public UILabel on the dialog gets its
			// own label object, including any added later.
			foreach (System.Reflection.FieldInfo label in typeof(ReliveDialog).GetFields())
				if (label.FieldType == typeof(UILabel))
					label.SetValue(dialog, new GameObject(label.Name).AddComponent<UILabel>());
			go.SetActive(true);
			PlayerLoop.RunFrame();
			// setDisplay starts the countdown, and the frame after it writes the label.
			dialog.setDisplay();
			PlayerLoop.RunFrame();
			// The countdown runs from the map's ReliveCountDown; the dialog stays until it runs out.
			Assert.Equal(map.ReliveCountDown.ToString(), dialog.TitleTime.text);
			Assert.True(go.activeSelf);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			World.EnterMap(0);
			MainPlayer.Release();
		}
	}

	[Fact]
	public void TheWarlordsOpenAtTheirHour_TheAssistantGoesThereByItsAssType_ClosedItIsRefused()
	{
		LoadTables();
		Global.activity_mgr.Load(ConfigTests.TableFolder());
		// A missing action 15 means the assistant's actions are not set up in this process yet, so
		// Initialize runs only once.
		if (AssistActionContainer.GetAction(15) == null)
			LittleAssistantUI.Initialize();
		try
		{
			using (ServerJobsTests.EnterGame("hour-tester", "Gongsunzan"))
			{
				// At 10:00 the all-day rows (elite dungeon, riding alone, king defence, tower,
				// palace treasure, borrowing arrows) are open; the world boss, warlords and contest not.
				DateTime day = XYTime.Now.Date;
				// UpdateOpen takes the chosen time, so openness follows the table's hours and not
				// the real clock.
				Global.activity_mgr.UpdateOpen(day.AddHours(10));
				foreach (int open in new[] { 1, 2, 3, 12, 14, 18 })
					Assert.True(Global.activity_mgr.GetReference(open).IsOpen, "activity " + open + " is closed");
				foreach (int closed in new[] { 7, 8, 11 })
					Assert.False(Global.activity_mgr.GetReference(closed).IsOpen, "activity " + closed + " is open");
				GameMessgeUI.prompts_.Clear();
				ActivitysUI.OpenActivityView(ActivityDefine.Activity_Warlords);
				// A closed activity only queues the closed prompt; Dequeue reads the first prompt
				// queued after the clear.
				Assert.Equal(ErrorCodes.GetText(ErrorCodes.ACTIVITY_IS_CLOSED), GameMessgeUI.prompts_.Dequeue().text);

				// At 21:10 the warlords have 20 minutes left, and the assistant asks for their data.
				Global.activity_mgr.UpdateOpen(day.AddHours(21).AddMinutes(10));
				// 1200 seconds: at 21:10, with 20 minutes left, the warlords close at 21:30.
				Assert.Equal(1200, Global.activity_mgr.GetReference(ActivityDefine.Activity_Warlords).TimeLeft);
				ActivityData.Reset();
				ActivitysUI.OpenActivityView(ActivityDefine.Activity_Warlords);
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.WarlordCamp != 0), "the assistant did not go to the warlords");
				// While the warlords are open, the assistant goes there and queues no prompt.
				Assert.Empty(GameMessgeUI.prompts_);
			}
		}
		finally
		{
			GameMessgeUI.prompts_.Clear();
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheKingDefenceEndsAtItsLastWave()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("king-defence-tester", "Xusheng", RolesFor(MiscKingDefenceProxy.MapId, "king-defence-tester", "Xusheng")))
			{
				ActivityData.Reset();
				MainPlayer.Instance.EnterDungeon(MiscKingDefenceProxy.MapId, -1);
				// The wait ends when mWaveCount reaches MaxWave - 1, the count the last wave
				// carries.
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.mKingDefeceData.mWaveCount == Global.config.king_defence.MaxWave - 1), "no last wave");
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheTowerAndRidingAloneRankTheRolesBestRuns()
	{
		LoadTables();
		Global.activity_mgr.Load(ConfigTests.TableFolder());
		int ridingTold = 0;
		Action onRiding = () => ridingTold++;
		MainPlayer.OnEvent_RidingEnterCount += onRiding;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("tower-tester", "Ganning", RolesFor(MiscAresTowerProxy.MapID(), "tower-tester", "Ganning", "tower-other", "Taishici")))
			using (OtherRole other = new OtherRole(server, "tower-other", "Taishici"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The other role enters the tower twice and reaches finish_level 2. The main
				// player's one run reaches 1, so the other role ranks first.
				for (int i = 0; i < 2; i++)
				{
					other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize, m =>
					{
						Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.EnterDungeon);
						Proto.C2SDungeon.set_dungeon_id(m, MiscAresTowerProxy.MapID());
					});
					other.Receive(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Parse, m => 0);
				}
				ActivityData.Reset();
				mp.EnterDungeon(MiscAresTowerProxy.MapID(), -1);
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.GetAresTowerChanllengeData().rank == 2 && World.DungeonResultUIOpener.ResultType == 3), "no tower result");
				Assert.Equal(1, ActivityData.Instance.GetAresTowerChanllengeData().finish_level);
				// AresTowerUI's label: 2 of activity 12's 3 entries left.
				int all;
				// GetCanEnterCount returns the entries left: 3 a day less the one used gives 2.
				Assert.True(LoginTests.PumpUntil(() => Global.activity_mgr.GetCanEnterCount(Global.activity_mgr.GetReference((int)ACTIVE_DUNGEON.ARENS_TOWER), out all) == 2), "the tower entry was not counted");
				mp.RequestAresTowerRankList();
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.GetAresTowerRankList().Count == 2), "no tower ranking");
				Assert.Equal("Taishici", ActivityData.Instance.GetAresTowerRankList()[0].name);
				Assert.Equal(2, ActivityData.Instance.GetAresTowerRankList()[0].finish_level);

				// A wipe of the level cleared costs its WipeCost; a mode never run is not wiped.
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.amount > 0), "no amount");
				int amount = mp.amount;
				// Mode 1's first level was never run, so that wipe is refused. Only the tower
				// wipe, at GetWipCost(0), is charged, as the amount check shows.
				mp.WipeDungeon(MiscRidingProxy.GetFirstLevelDungeon(1), 1);
				mp.WipeDungeon(MiscAresTowerProxy.MapID(), 1);
				Assert.True(LoginTests.PumpUntil(() => mp.amount != amount), "the wipe was not paid");
				Assert.Equal(amount - MiscAresTowerProxy.GetWipCost(0), mp.amount);

				mp.RequestRidingAloneSelfRank(0);
				// Alone in mode 0, the role ranks 1st, and its run reaches the mode's max level.
				mp.EnterDungeon(MiscRidingProxy.GetFirstLevelDungeon(0), -1);
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.GetRidingAloneChallengeData(0).rank == 1), "no riding result");
				Assert.Equal(MiscRidingProxy.GetMaxLevel(0), ActivityData.Instance.GetRidingAloneChallengeData(0).finish_level);
				// RidingAlone's count label hears the entry.
				Assert.True(LoginTests.PumpUntil(() => ridingTold > 0), "the riding entry was not told");
				Assert.True(ActivityData.Instance.CanEnterDungeon(1));
				int told = -1;
				Action<int> onRank = mode => told = mode;
				ActivityData.OnRidingAloneRank += onRank;
				mp.RequestRidingAloneRankList(1);
				bool listed = LoginTests.PumpUntil(() => told == 1);
				// The handler is taken off before the assert, so a failed wait does not leave it
				// on the static event. An empty list for mode 1, which no one has run, is still
				// announced.
				ActivityData.OnRidingAloneRank -= onRank;
				Assert.True(listed, "no riding ranking");
				Assert.Empty(ActivityData.Instance.GetRidingAloneRankList());
			}
		}
		finally
		{
			MainPlayer.OnEvent_RidingEnterCount -= onRiding;
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheContestRanksTheTryoutsEntered_TheSummaryNamesTheChampions()
	{
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("contest-tester", "Xiahoudun"))
			using (OtherRole other = new OtherRole(server, "contest-other", "Xiahouyuan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The other role enters two tryouts against the main player's one, so it holds the
				// better score.
				for (int i = 0; i < 2; i++)
				{
					other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize,
						m => Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.ImperialContestEnter));
					other.Receive(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, m => 0);
				}
				ActivityData.Reset();
				ActivityData a = ActivityData.Instance;
				mp.EnterContest();
				Assert.True(LoginTests.PumpUntil(() => a.mContestScore == 1), "no contest score");
				mp.RequestContestSummary();
				// Both kemp entries come in the same summary; waiting on the week entry is enough
				// to read the daily one too.
				Assert.True(LoginTests.PumpUntil(() => a.mContestSummaryWeekKemp != null), "no contest summary");
				Assert.Equal("Xiahouyuan", a.mContestSummaryDailyKemp.player_name);
				Assert.Equal(other.Sn, a.mContestSummaryWeekKemp.player_sn);
				mp.RequestContestDaily();
				Assert.True(LoginTests.PumpUntil(() => a.mContestDailyData.Count == 2), "no daily medals");
				// Index 1 is the main player with its one medal; the other role, with more, sits
				// at index 0.
				Assert.Equal(mp.Sn, a.mContestDailyData[1].player_sn);
				Assert.Equal(1, a.mContestDailyData[1].medal);
				mp.RequestContestTryout();
				Assert.True(LoginTests.PumpUntil(() => a.mContestRankData.Count == 2), "no tryout ranking");
				Assert.Equal(2, a.mContestRankData[1].rank);
				mp.RequestContestKnockout();
				// The knockout places are waited on by the main player's sn at index 1.
				Assert.True(LoginTests.PumpUntil(() => a.mContestFixturesData[1].player_sn == mp.Sn), "no knockout places");
				Assert.Equal(0, a.mContestFixturesData[0].round);
				Assert.Equal(-1, a.mContestFixturesData[2].round);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheWorldBossTakesEachEntrysDamage_TheRankingArrives()
	{
		int ranked = 0;
		Action onRank = () => ranked++;
		ActivityData.OnWorldBossRank += onRank;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("boss-tester", "Huaxiong"))
			using (OtherRole other = new OtherRole(server, "boss-other", "Panfeng"))
			{
				MainPlayer mp = MainPlayer.Instance;
				other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize,
					m => Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.WorldBossEnter));
				// The other role's entry reports the boss hp left after its own damage; other
				// subids give -1.
				int left = other.Receive(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, m => Proto.C2SActivity.get_subid(m) == (int)Proto.C2SActivity.Action.WorldBoss ? Proto.C2SActivity.get_hp(m) : -1);
				ActivityData.Reset();
				WorldBossData boss = ActivityData.Instance.mWorldBossData;
				mp.EnterWorldBoss();
				Assert.True(LoginTests.PumpUntil(() => boss.mMyScore > 0), "no world boss state");
				// The main player's score equals its damage, so the hp it sees is left less
				// mMyScore. The max hp exceeds left because the other role has already hit the
				// boss.
				Assert.Equal(left - boss.mMyScore, boss.mWorldBossHp);
				Assert.True(boss.mWorldBossMaxHp > left);
				mp.RequestWorldBossRankList();
				Assert.True(LoginTests.PumpUntil(() => ranked == 1), "no world boss ranking");
			}
		}
		finally
		{
			ActivityData.OnWorldBossRank -= onRank;
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheWarlordsPutARoleOnTheSmallerSide_ItsFieldAndRankAreShown()
	{
		LoadTables();
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("warlord-tester", "Yuanshao"))
			using (OtherRole other = new OtherRole(server, "warlord-other", "Yuanshu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The fields are the map IDs of the first LvMap row. The other role enters
				// fields[1] and the main player fields[2].
				int[] fields = MiscWarlords.config.LvMap[0].MapID;
				other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize,
					m => Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.WarlordsData));
				// The other role's data answer puts it in camp 1, so the main player is then
				// placed on the other side, CAMP_ZHUHOU.
				Assert.Equal(1, other.Receive(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, m => Proto.C2SActivity.get_subid(m) == (int)Proto.C2SActivity.Action.WarlordOpen ? Proto.C2SActivity.get_camp(m) : -1));
				other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize, m =>
				{
					Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.WarlordsEnter);
					Proto.C2SDungeon.set_dungeon_id(m, fields[1]);
				});
				other.Receive(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse, m => 0);

				ActivityData.Reset();
				ActivityData a = ActivityData.Instance;
				mp.RequestWarlordData();
				Assert.True(LoginTests.PumpUntil(() => a.WarlordCamp != 0), "no warlords data");
				Assert.Equal((int)Global_Define.CAMP.CAMP_ZHUHOU, a.WarlordCamp);
				Assert.Equal(new[] { 0, 0, 1, 0, 0, 0 }, a.WarlordPlayerCount);
				int scored = 0;
				Action onScore = () => scored++;
				ActivityData.OnWarlordScoreChanged += onScore;
				mp.EnterWarlord(fields[2]);
				bool entered = LoginTests.PumpUntil(() => scored == 1);
				// The handler is taken off before the assert, so a failed wait does not leave it
				// on the static event.
				ActivityData.OnWarlordScoreChanged -= onScore;
				Assert.True(entered, "no warlords score after entering");
				mp.RequestWarlordRank();
				Assert.True(LoginTests.PumpUntil(() => a.WarlordRanksData.Count == 2), "no warlords ranking");
				Assert.Equal(1, a.WarlordRank);
				// The ranking lists the main player first with its field, then the other role with
				// its field.
				Assert.Equal(fields[2], a.WarlordRanksData[0].Field);
				Assert.Equal(fields[1], a.WarlordRanksData[1].Field);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			ActivityData.Reset();
		}
	}

	[Fact]
	public void TheKingDeclaresWar_TheWarIsSummedUpEnteredRankedAndLogged()
	{
		LoadTables();
		int ranked = 0, logged = 0;
		Action onRank = () => ranked++, onLog = () => logged++;
		MainPlayer.OnEventCountryWarRank += onRank;
		MainPlayer.OnEventCountryWarLog += onLog;
		GameObject panel = null;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("war-tester", "Liubiao"))
			using (OtherRole other = new OtherRole(server, "war-other", "Liuzhang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				ChooseCamp(CampType.CT_HELL);
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "the camp was not synced");
				mp.RequestEnterWar();
				// The free vote for itself makes the main player king, so the declare panel acts
				// for it.
				mp.RequestVote(0, mp.Sn);
				// The declare panel's second camp, with the shipped CountryDeclareWarHint.
				PlayerLoop.RunFrame();
				// The panel is wired while inactive and then activated, so it sets up with its
				// labels in place.
				panel = new GameObject("PanelDeclareWar");
				panel.SetActive(false);
				PanelDeclareWar declare = panel.AddComponent<PanelDeclareWar>();
				declare.camp1Label = new GameObject("camp1").AddComponent<UILabel>();
				declare.camp2Label = new GameObject("camp2").AddComponent<UILabel>();
				panel.SetActive(true);
				PlayerLoop.RunFrame();
				// Camp2Click declares war on the panel's second camp. The other role must receive
				// a king_delcarewar whose text is CountryDeclareWarHint filled with the hell
				// camp's name.
				panel.SendMessage("Camp2Click");
				string hint = string.Format(Global.config.client_strings.CountryDeclareWarHint, GlobalFun.GetSpecielCampName(CampType.CT_HELL));
				Assert.Equal(1, other.Receive(Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse,
					m => Proto.GameMessage.get_sub_type(m) != Proto.GameMessage.SubType.king_delcarewar ? -1
						: Proto.GameMessage.Details.get_player_b(Proto.GameMessage.get_details(m)) == hint ? 1 : 0));
				mp.RequestWarSummary();
				// The summary names hell as camp1 and CT_ANGEL_SAC as camp2, and its end comes
				// after its begin.
				Assert.True(LoginTests.PumpUntil(() => mp.warSummary != null && mp.warSummary.camp2 == CampType.CT_ANGEL_SAC), "no war summary");
				Assert.Equal(CampType.CT_HELL, mp.warSummary.camp1);
				Assert.True(mp.warSummary.end_time > mp.warSummary.begin_time);
				mp.RequestEnterWar();
				// A rank of 1 after entering marks the entry taken.
				Assert.True(LoginTests.PumpUntil(() => mp.country_war_my_rank == 1), "the war was not entered");
				mp.RequestCountryWarScoreRank();
				mp.RequestCountryWarLog();
				Assert.True(LoginTests.PumpUntil(() => ranked == 1 && logged == 1), "no war ranking or log");
				Assert.Single(mp.GetCountryWarRankEnumerator());
				// The log holds a single record, with record 1.
				Assert.Equal(1, Assert.Single(mp.GetCountryWarLogEnumerator()).record);
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(panel);
			MainPlayer.OnEventCountryWarRank -= onRank;
			MainPlayer.OnEventCountryWarLog -= onLog;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheWarDeclaredOnTheCamp_ItsRoleSeesItRunningForItsLengthWithTheEnterButtonOn()
	{
		LoadTables();
		GameObject view = null;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("war-defender", "Liuzhang"))
			using (OtherRole king = new OtherRole(server, "war-king", "Liubiao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				ChooseCamp(CampType.CT_ANGEL_SAC);
				// The second role becomes hell's king by choosing its camp and casting the only
				// free vote for itself.
				king.Send(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
				{
					Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ChooseCamp);
					Proto.Misc.set_camp(m, CampType.CT_HELL);
				});
				king.Send(Proto.PROTOCAL_TYPE.COUNTRY, Proto.C2SCountry.Create, Proto.C2SCountry.Free, Proto.C2SCountry.Serialize, m =>
				{
					Proto.C2SCountry.set_subid(m, (int)Proto.C2SCountry.Request.Vote);
					Proto.C2SCountry.set_index(m, 0);
					Proto.C2SCountry.set_sn(m, king.Sn);
				});
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_ANGEL_SAC), "the camp was not synced");
				// The server's clock is held from here: the war begins at the time the client is told.
				uint now = server.PassTime(0);
				// now was read from a clock held in place, so the war's begin_time is the tick the
				// client is told.
				king.Send(Proto.PROTOCAL_TYPE.COUNTRY, Proto.C2SCountry.Create, Proto.C2SCountry.Free, Proto.C2SCountry.Serialize, m =>
				{
					Proto.C2SCountry.set_subid(m, (int)Proto.C2SCountry.Request.DeclareWar);
					Proto.C2SCountry.set_camp(m, CampType.CT_ANGEL_SAC);
					Proto.C2SCountry.set_message(m, string.Empty);
				});
				king.Sync();
				// The view is built only once the client's ServerTick matches, so the countdown
				// starts from the held time.
				Assert.True(LoginTests.PumpUntil(() => XYTime.ServerTick == now), "the server's time was not told");
				// The country war's state view (in the map entered) asks for the war's summary as it opens.
				PlayerLoop.RunFrame();
				// Wired while inactive, like the other views, so its set-up on activation sees the
				// filled fields.
				view = new GameObject("CampBattleStateView");
				view.SetActive(false);
				Module.UICtrl.CampBattleStateView state = UIFrameworkTests.Fill(view.AddComponent<Module.UICtrl.CampBattleStateView>(), 1);
				// Its log, rule and award panels open on their buttons only.
				state.panelWarLog.gameObject.SetActive(false);
				state.panelWarRule.gameObject.SetActive(false);
				state.panelWarAward.gameObject.SetActive(false);
				view.SetActive(true);
				// Activating the view asks for the summary; the extra frame lets the view redraw
				// with the answer.
				Assert.True(LoginTests.PumpUntil(() => mp.warSummary != null), "no war summary");
				PlayerLoop.RunFrame();
				Assert.Equal(CountryWarLogInfo.WarState.Waring, mp.warSummary.warState);
				Assert.True(state.enterBtn.isEnabled);
				// With the clock held, the time left is the war's whole length, end_time -
				// begin_time, written as hours.
				string cd = XYTime.GetCountDownHourStr(mp.warSummary.end_time - mp.warSummary.begin_time);
				Assert.Equal(ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WARING_CD, cd), state.warCDLabel.text);
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(view);
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ADuelRequestOnTheHudTimesOutOnceTheServersTimePassesTheRequestTime()
	{
		LoadTables();
		GameObject hud = null;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("pvp-timeout-tester", "Ganning"))
			using (OtherRole other = new OtherRole(server, "pvp-timeout-other", "Taishici"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The HUD of the map entered.
				PlayerLoop.RunFrame();
				// The HUD is wired while inactive, so the icon can be hidden before the view first
				// updates.
				hud = new GameObject("MianFaceUI");
				hud.SetActive(false);
				MianFaceUI face = UIFrameworkTests.Fill(hud.AddComponent<MianFaceUI>(), 1);
				// Its duel request icon shows while a request waits.
				face.btnPVPIcon.SetActive(false);
				hud.SetActive(true);
				PlayerLoop.RunFrame();
				// The server's clock is held from here: the request comes at the time the client is told.
				uint now = server.PassTime(0);
				// The duel request is sent only after the client's ServerTick matches the held
				// tick, so the request's time is known.
				Assert.True(LoginTests.PumpUntil(() => XYTime.ServerTick == now), "the server's time was not told");
				other.Send(Proto.PROTOCAL_TYPE.PVP, Proto.PVP.Create, Proto.PVP.Free, Proto.PVP.Serialize, m =>
				{
					Proto.PVP.set_subid(m, (int)Proto.PVP.Request.Ask);
					Proto.PVP.set_sn(m, mp.Sn);
				});
				Assert.True(LoginTests.PumpUntil(() => mp.PVPGetInvitedInfo().ContainsKey(other.Sn)), "no duel request");
				Assert.True(face.btnPVPIcon.activeSelf);
				// At the request's time the request stays; a second past it, it is gone.
				now = server.PassTime(MiscPVP.PVP_REQUEST_TIME);
				// After exactly PVP_REQUEST_TIME the icon stays; one more second removes it. The
				// timeout therefore needs the elapsed time to be strictly greater than
				// PVP_REQUEST_TIME.
				Assert.True(LoginTests.PumpUntil(() => XYTime.ServerTick == now), "the server's time was not told");
				PlayerLoop.RunFrame();
				Assert.True(face.btnPVPIcon.activeSelf);
				now = server.PassTime(1);
				Assert.True(LoginTests.PumpUntil(() => XYTime.ServerTick == now), "the server's time was not told");
				PlayerLoop.RunFrame();
				Assert.False(face.btnPVPIcon.activeSelf);
				// The expired request is gone from the invited list as well as from the HUD.
				Assert.Empty(mp.PVPGetInvitedInfo());
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(hud);
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AnArenaChallengerOfEqualFightValueTakesTheRankAbove_EveryoneIsTold()
	{
		LoadTables();
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("arena-tester", "Zhangliao"))
			using (OtherRole other = new OtherRole(server, "arena-other", "Gaoshun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize,
					m => Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.OfflineArenaInfo));
				// The other role's arena info is synced first, so it holds a place in the ranking
				// before the main player asks.
				other.Sync();
				mp.RequestOfflineInfo();
				// Rank 2 is its own: no fight.
				mp.StartOfflineArenaFight(mp.Sn, 2);
				// Rank 1 is held by the other role; the equal fight value lets the challenger take
				// it.
				mp.StartOfflineArenaFight(other.Sn, 1);
				// Takes the rank parameter of an offline_arena_rank notice that names the main
				// player as player_a; any other message gives -1.
				Func<IntPtr, int> rankTaken = m => Proto.GameMessage.get_sub_type(m) == Proto.GameMessage.SubType.offline_arena_rank
					&& Proto.GameMessage.Details.get_player_a(Proto.GameMessage.get_details(m)) == "Zhangliao" ? Proto.GameMessage.Details.get_param(Proto.GameMessage.get_details(m)) : -1;
				Assert.Equal(1, other.Receive(Proto.PROTOCAL_TYPE.GAME_MESSAGE, Proto.GameMessage.Create, Proto.GameMessage.Free, Proto.GameMessage.Parse, rankTaken));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ThePalaceTreasureStartsWithTheConfigsSlideTimeOnceADay_TheItemsPickedGoIntoTheBag()
	{
		LoadTables();
		List<int> slides = new List<int>();
		Action<int> onCd = slides.Add;
		MainPlayer.SlideBottleCDUpdated += onCd;
		bool answered = false;
		Action<QueryPlayer> onAnswer = qp => answered = true;
		QueryPlayer.QueryResult += onAnswer;
		// The game's frames (at most a minute of game time).
		Func<Func<bool>, bool> playUntil = done =>
		{
			// Checks before each frame and once more at the end, for at most 1800 frames; a minute
			// of game time makes that 30 frames a second.
			for (int frame = 0; frame < 1800 && !done(); frame++)
				UnityEngine.PlayerLoop.RunFrame();
			return done();
		};
		try
		{
			using (ServerJobsTests.EnterGame("palace-tester", "Diaochan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestPalaceTreasure();
				Assert.True(LoginTests.PumpUntil(() => slides.Count == 1), "the palace treasure did not start");
				// The slide time handed out equals the config's SlideCD, and the day's palace
				// entry is counted as 1.
				Assert.Equal(Global.config.palace_treasure_config.SlideCD, slides[0]);
				Assert.Equal(1, mp.GetActEnterCount(ActivityDefine.Activity_Box));

				// The game's window (once the map's scene is up) with two bottles: a potion and a sword.
				// Both are broken while sliding, both items taken while selecting.
				UnityEngine.PlayerLoop.RunFrame();
				// The window is given after a frame, so the map's scene is up and does not drop
				// it.
				SlideBottleUI window = UIFrameworkTests.GiveWindow<SlideBottleUI>("SlideBottleUI");
				// The player object gets a collider so that the bottles' trigger handler receives
				// one.
				window.player_.AddComponent<UnityEngine.BoxCollider>();
				// had holds the bag count of each item before the game, to compare with after.
				int[] items = { 1001, 2001 }, had = Array.ConvertAll(items, mp.BagGetAvailableCount);
				foreach (int item in items)
				{
					UnityEngine.GameObject bottle = new UnityEngine.GameObject("Bottle");
					// Bottles are parented under GameObj_ with their item refs set, so the window
					// finds them when it opens.
					bottle.transform.parent = window.GameObj_.transform;
					UIFrameworkTests.Fill(bottle.AddComponent<SlideBottleOper>()).itemRefId = item;
				}
				SlideBottleUI.OpenSlideBottleUI();
				Assert.True(playUntil(SlideBottleUI.GetSlideCd), "no slide phase");
				SlideBottleOper[] shown = UnityEngine.Object.FindObjectsOfType<SlideBottleOper>();
				// The trigger is sent with the player's collider, the way a physics contact would
				// call it.
				Array.ForEach(shown, b => b.SendMessage("OnTriggerEnter", window.player_.GetComponent<UnityEngine.Collider>()));
				Assert.True(playUntil(SlideBottleUI.GetSelectCd), "no select phase");
				Array.ForEach(shown, b => b.SendMessage("OnClick"));
				Assert.True(LoginTests.PumpUntil(() => mp.BagGetAvailableCount(1001) == had[0] + 1 && mp.BagGetAvailableCount(2001) == had[1] + 1), "the items picked are not in the bag");

				// The day's one start is used: no start before the answer that follows.
				mp.RequestPalaceTreasure();
				// The query answer serves as a marker; once it is in, an answer to the second
				// start would have come before it, and slides still holding one shows the start
				// refused.
				QueryPlayer.SendQuery(mp.Sn);
				Assert.True(LoginTests.PumpUntil(() => answered), "no answer after the second start");
				Assert.Single(slides);
			}
		}
		finally
		{
			MainPlayer.SlideBottleCDUpdated -= onCd;
			QueryPlayer.QueryResult -= onAnswer;
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void BorrowedArrowsCaughtScoreByTheirRowAndPayByTheAwardRowOnce_APaidStartIsShown_TheStartsStopAtTheActivitysEntries()
	{
		LoadTables();
		int started = 0;
		Action onStart = () => started++;
		ActivityData.OnStartBorrowArrowEvent += onStart;
		GameObject boat = null;
		try
		{
			using (ServerJobsTests.EnterGame("arrow-tester", "Zhugejin"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The scene entered is up, the game's time past 0 (a round's start time 0 means none).
				PlayerLoop.RunFrame();
				// The boat (its window's object) starts the round when the game starts.
				boat = new GameObject("boat");
				// The boat is added before the start so that the round it starts has a catcher.
				boat.AddComponent<BorrowArrows>();
				int money = mp.Money;
				mp.StartBorrowArrow();
				Assert.True(LoginTests.PumpUntil(() => started == 1), "the game did not start");
				// The transmitters of the boat_arrow row fly arrows once their prefabs are read; 8 scoring ones
				// fall into the boat. While the loader reads the files, frames keep the player's pace, so the
				// round's time does not run out on the reads.
				IntegralArrow[] arrows = new IntegralArrow[0];
				// The loop ends when eight arrows exist or the round stops (StartTime back to 0),
				// in which case the count assert fails.
				while (BorrowArrowManager.Instance.StartTime != 0 && arrows.Length < 8)
				{
					PlayerLoop.RunFrame();
					if (XYSingleAssetLoader.RunningCount + XYSingleAssetLoader.WaitingCount > 0)
						System.Threading.Thread.Sleep(1);
					arrows = BorrowArrowManager.Instance.ArrowContainter.GetComponentsInChildren<IntegralArrow>(true);
				}
				Assert.Equal(8, arrows.Length);
				foreach (IntegralArrow arrow in arrows)
				{
					// The placeholder prefab is inactive: the arrow is shown as the game's prefab would be, in the boat.
					arrow.transform.localPosition = boat.transform.localPosition + new Vector3(0, 10, 0);
					arrow.gameObject.SetActive(true);
				}
				PlayerLoop.RunFrame();
				// Each of the eight arrows scores the first Arrow row's Score.
				Assert.Equal(8 * MiscBorrowArrow.config.Arrow[0].Score, BorrowArrowManager.Instance.Integration);
				BorrowArrowManager.Instance.Stop();

				int award;
				// The award comes back through out. Since 16 = 8 points × 2 money, the first arrow
				// row scores 1.
				MiscBorrowArrow.GetAward(mp.Level, BorrowArrowManager.Instance.Integration, out award);
				// Misc_conf row 10 at level 1: 2 money a point.
				Assert.Equal(16, award);
				// Exchanged twice; the money rises by the award only once.
				mp.ExchangeArrow(BorrowArrowManager.Instance.Integration, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.normal);
				mp.ExchangeArrow(BorrowArrowManager.Instance.Integration, Proto.C2SActivity.BoatArrow.ScoreToMoney.Type.normal);
				Assert.True(LoginTests.PumpUntil(() => mp.Money == money + award), "the arrows were not exchanged");
				// The free start is used: the next costs the row's Amount of the stand-in's starting 100, shown at once.
				mp.StartBorrowArrow();
				// Two starts follow: the first is paid, the second is stopped by the activity's
				// entries, so started ends at 2 and the day's count at 2.
				mp.StartBorrowArrow();
				Assert.True(LoginTests.PumpUntil(() => started == 2 && mp.amount == 100 - MiscBorrowArrow.config.Amount), "the paid start did not come");
				ServerJobsTests.EnterAgain();
				Assert.Equal(money + award, MainPlayer.Instance.Money);
				Assert.Equal(2, MainPlayer.Instance.GetActEnterCount(ActivityDefine.Activity_BorrowArrow));
				Assert.Equal(2, started);
			}
		}
		finally
		{
			ActivityData.OnStartBorrowArrowEvent -= onStart;
			// BorrowArrowManager is a singleton, so the round is stopped and its arrow resources
			// released even when an assert fails.
			BorrowArrowManager.Instance.Stop();
			BorrowArrowManager.Instance.ReleaseArrowResource();
			if (boat != null)
				UnityEngine.Object.DestroyImmediate(boat);
			ServerJobsTests.Leave();
		}
	}

	/// <summary>As SelectCampUI sends it.</summary>
	static void ChooseCamp(int camp)
	{
		// Sends and returns without waiting; callers pump until MainPlayer.Camp changes.
		using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
		{
			packet.SetCamp(camp);
			packet.Send();
		}
	}

	// Maps of res/table/MapReference.txt: the elite dungeon (misc elite_dungeon) and a story dungeon.
	const int EliteMap = 4001, StoryMap = 4003;

	/// <summary>A data folder whose roles (account and name in turn) have the map's NeedLevelMin (ServerJobsTests.RolesAt).</summary>
	static string RolesFor(int map, params string[] accountsAndNames)
	{
		// Needs Global.mapr_mgr loaded, so LoadTables must run before this.
		return ServerJobsTests.RolesAt(Global.mapr_mgr.GetReference(map).NeedLevelMin, accountsAndNames);
	}

	/// <summary>The shipped map, item and misc tables (res/table).</summary>
	static void LoadTables()
	{
		// Maps and items are loaded on every call. The misc rows go through LoadShipped, once per
		// process, since they register their maps only once.
		Global.mapr_mgr.Load(ConfigTests.TableFolder());
		Global.item_mgr.Load(ConfigTests.TableFolder());
		ConfigTests.LoadShipped();
	}

	[Fact]
	public void ThePrestigeRankingsSecondPageNumbersOnFromTheFirst_ReopenedAtOnceItKeepsThePlayersRank()
	{
		ConfigTests.LoadShipped();
		int lists = 0;
		Action onRank = () => lists++;
		MainPlayer.OnEventPrestigeRank += onRank;
		GameObject window = null;
		List<OtherRole> others = new List<OtherRole>();
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("prestige-tester", "Liubei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				ChooseCamp(CampType.CT_HELL);
				// Seven roles of the camp: five on the first page, two on the second.
				foreach (string name in new[] { "Guanyu", "Zhangfei", "Zhaoyun", "Machao", "Huangzhong", "Weiyan" })
				{
					// The six other roles plus the main player make the seven ranked.
					OtherRole other = new OtherRole(server, "prestige-" + name, name);
					others.Add(other);
					other.Send(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
					{
						Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ChooseCamp);
						Proto.Misc.set_camp(m, CampType.CT_HELL);
					});
					// Each role is synced after its choice, so all six are in the camp before the
					// ranking is asked.
					other.Sync();
				}
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "the camp was not synced");
				// The window opens in the map entered.
				PlayerLoop.RunFrame();
				window = new GameObject("PrestigeRankUI");
				window.SetActive(false);
				PrestigeRankUI ui = UIFrameworkTests.Fill(window.AddComponent<PrestigeRankUI>(), 1);
				// Five rank rows, one page's worth.
				for (int i = 0; i < 5; i++)
					ui.rankList.Add(UIFrameworkTests.Fill(new GameObject("rank" + i).AddComponent<PrestigeRankItem>()));
				window.SetActive(true);
				PlayerLoop.RunFrame();
				Assert.True(LoginTests.PumpUntil(() => lists == 1 && mp.prestigeRankCount == 7), "no prestige ranking");
				// The second page shows ranks 6 and 7, so its numbering goes on from the first
				// page's five rows.
				window.SendMessage("NextBtnClick");
				Assert.Equal("6", ui.rankList[0].rankLabel.text);
				Assert.Equal("7", ui.rankList[1].rankLabel.text);
				// The first reopening asks again; a second one within the cooldown keeps what is shown.
				window.SetActive(false);
				// The first reopening asks again, which the list counter reaching 2 shows.
				window.SetActive(true);
				Assert.True(LoginTests.PumpUntil(() => lists == 2), "no prestige ranking on reopening");
				string mine = ui.myRankLabel.text;
				Assert.NotEqual(string.Empty, mine);
				window.SetActive(false);
				window.SetActive(true);
				Assert.Equal(mine, ui.myRankLabel.text);
			}
		}
		finally
		{
			MainPlayer.OnEventPrestigeRank -= onRank;
			// The extra roles are disposed here because they were opened outside any using block.
			others.ForEach(o => o.Dispose());
			UnityEngine.Object.DestroyImmediate(window);
			ServerJobsTests.Leave();
		}
	}
}
