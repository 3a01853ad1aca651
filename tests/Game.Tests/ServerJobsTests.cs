/*
 * Drives in-game requests through the client's own MainPlayer, Chat and GameLogin code against a
 * server run in this process, and pumps frames until each answer has been read back. EnterGame
 * logs a fresh account in, optionally from a folder RolesAt wrote, and returns the server so the
 * test's using block disposes it. Leave then runs in every test's finally, after that disposal, so
 * kept folders, the connection, the port setting and the main player don't carry into the next
 * test. Handlers added to static events are always removed in finally, since those events outlive
 * the test. EnterAgain goes back to role select on the same server, which shows what the server
 * kept. Being in the PlayerLoop collection keeps these tests from running in parallel with the
 * others in it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GameServerStandIn;
using Xunit;

/// <summary>
/// In-game jobs through the game's own code against the game server's stand-in, run in this
/// process on a free loopback port: chat, quests, the bag, teams and groups.
/// </summary>
[Collection("PlayerLoop")]
public class ServerJobsTests
{
	/// <summary>Logs a new account in, makes a role and enters the game with it (its amount, told at entering, read; with a data folder: enters with the account's role kept there).</summary>
	internal static GameServer EnterGame(string account, string roleName, string folder = null)
	{
		// Each role list the login sends is appended, so the count tells which list has arrived:
		// one after logging in, a second after CreateRole.
		List<LoginRole[]> lists = new List<LoginRole[]>();
		Action<LoginRole[]> onList = roles => lists.Add(roles);
		// Subscribed before logging in so the first list can't be missed, and removed in finally
		// so a failed assert leaves no handler on the static event.
		GameLogin.RoleList += onList;
		try
		{
			GameServer server = LoginTests.LoginToNewServer(account, lists, folder);
			// Without a folder the new account holds no role yet, so one is made, and the second
			// role list (count 2) confirms it before the game is started.
			if (folder == null)
			{
				Assert.True(GameLogin.CreateRole(roleName, 0));
				Assert.True(LoginTests.PumpUntil(() => lists.Count == 2), "no role list after create");
			}
			// Index 0 is the first role in the list, whether it was just made or kept in the data
			// folder.
			Assert.True(GameLogin.StartGame(0));
			// Waiting on amount > 0 rather than only on Instance goes past the player's creation
			// to the point where the amount sent at entering has been read.
			Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null && MainPlayer.Instance.amount > 0), "no main player after StartGame");
			return server;
		}
		finally
		{
			GameLogin.RoleList -= onList;
		}
	}

	/// <summary>
	/// A server's data folder holding, for each account and role name given in turn, a role of that
	/// level (as if earned before; OtherRole enters with such a role).
	/// </summary>
	internal static string RolesAt(int level, params string[] accountsAndNames)
	{
		// A GUID-named folder per call, so repeated or concurrent runs never share account files.
		string folder = Path.Combine(Path.GetTempPath(), "ServerJobsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		List<string> accounts = new List<string>();
		// Walks the arguments two at a time, account then role name; i + 1 must be in range, so an
		// odd last argument is dropped. Serials count from 1001: with ("a", "A", "b", "B") the
		// roles get 1001 and 1002.
		for (int i = 0; i + 1 < accountsAndNames.Length; i += 2)
			accounts.Add("{\"Account\":\"" + accountsAndNames[i] + "\",\"Password\":\"secret\",\"Roles\":[{\"Sn\":" + (1001 + i / 2) + ",\"Name\":\"" + accountsAndNames[i + 1]
				+ "\",\"Level\":" + level + ",\"Camp\":100,\"MapId\":1,\"X\":100,\"Y\":120,\"SaveTime\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}]}");
		// NextSn is one past the last serial handed out: two accounts give 1001 and 1002, so
		// NextSn is 1003.
		File.WriteAllText(Path.Combine(folder, "accounts.json"), "{\"NextSn\":" + (1001 + accounts.Count) + ",\"Accounts\":[" + string.Join(",", accounts) + "]}");
		// Kept so Leave can delete it once the test is over.
		keptFolders_.Add(folder);
		return folder;
	}

	/// <summary>
	/// Folders written by RolesAt since the last Leave; static, so it is shared by every test in
	/// the class.
	/// </summary>
	static readonly List<string> keptFolders_ = new List<string>();

	internal static void Leave()
	{
		// Folders go first, then the connection, the port setting and the main player.
		foreach (string folder in keptFolders_)
			Directory.Delete(folder, true);
		keptFolders_.Clear();
		NetworkManager.Disconnect();
		Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, null);
		MainPlayer.Release();
	}

	internal static List<MaintainChat> ChatLines()
	{
		List<MaintainChat> lines = new List<MaintainChat>();
		// A fresh snapshot on each call across all channels, so polling it inside PumpUntil sees
		// lines as they arrive.
		Chat.ForEach((chat, channel) => lines.Add(chat));
		return lines;
	}

	[Fact]
	public void AWorldLineComesBackFromTheServerWithTheSendersName()
	{
		try
		{
			using (EnterGame("chat-tester", "Huangzhong"))
			{
				// Reset after entering, so the count polled below starts from zero.
				Chat.Reset();
				// The line is shown in Chat only once the server sends it back, hence the pump
				// rather than an immediate read.
				Chat.Instance.SendChat(Chat.WORLD, "hello all", Chat.WORLD);
				Assert.True(LoginTests.PumpUntil(() => ChatLines().Count == 1), "no world line back");
				MaintainChat line = ChatLines()[0];
				Assert.Equal(Chat.WORLD, line.channelType);
				Assert.Equal("hello all", line.content);
				Assert.Equal("Huangzhong", line.senderName);
				// The returned line carries both the sender's name and its serial, which must
				// match the main player's.
				Assert.Equal(MainPlayer.Instance.Sn, line.senderSN);
			}
		}
		finally
		{
			Leave();
			Chat.Reset();
		}
	}

	[Fact]
	public void AQuestAcceptedIsHeld_HandedInItLeavesTheListAndCountsOnce()
	{
		// The shipped quest 5001 (res/table): no conditions, it only waits to be handed in.
		Global.quest_mgr.Load(ConfigTests.TableFolder());
		try
		{
			using (EnterGame("quest-tester", "Machao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(7, 5001);
				// The quest is held only once the server's answer has been read, so
				// GetCurrentQuest is polled instead of checked at once.
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null), "the accepted quest is not held");
				Assert.True(mp.IsQuestAlreadyAccepted(5001));

				mp.RequestQuestSubmit(7, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) == null), "the handed-in quest is still held");
				// Handing the quest in both removes it from the held list and counts exactly one
				// completion.
				Assert.Equal(1, mp.GetCompleteCount(5001));
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void TheBagComesAtEntering_UseArrangeAndSellChangeIt()
	{
		LoadItems();
		try
		{
			using (EnterGame("bag-tester", "Weiyan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The starter items: 5 and 3 potions (1001), a sword (2001).
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				Assert.Equal(5, mp.Bag[0].count);
				Assert.Equal(3, mp.Bag[1].count);
				Assert.Equal(2001, mp.Bag[2].refid);

				// Using slot 0 takes one potion from the server's side: 5 becomes 4.
				mp.SendUseItem(0);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[0].count == 4), "the use did not take one potion");

				// GetStackItemsIndex fills order and stacks, which are then sent as the wanted
				// layout. Traced: 4 and 3 potions of 1001 merge into one stack of 7 (under the 99
				// limit), so two slots stay filled and slot 2 empties.
				int[] order = new int[mp.bagSize];
				Dictionary<int, ArrayList> stacks = new Dictionary<int, ArrayList>();
				MainPlayer.GetStackItemsIndex(mp.Bag, mp.bagSize, ref order, ref stacks);
				mp.SendArrangeBagRequestToServer(order, stacks, BagType.BAG);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] == null), "the bag was not arranged");
				Assert.Equal(2, mp.curBagSize);
				ClientItem potions = mp.BagGetByRefid(1001);
				Assert.Equal(7, potions.count);
				// The sword's slot after arranging depends on the order produced above, so it is
				// looked up rather than assumed.
				int sword = mp.Bag[0].refid == 2001 ? 0 : 1;
				Assert.Equal(2001, mp.Bag[sword].refid);

				mp.BagQuickSellItems(new[] { sword });
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[sword] == null), "the sold sword is still in the bag");
				Assert.Equal(1, mp.curBagSize);
				// Money then equals the sword's sell price alone, so this role enters with none.
				Assert.Equal(Global.item_mgr.GetReference(2001).SellPrice, mp.Money);
				// Assert.Same shows the sale replaced only the sword's slot and left the potion
				// stack's ClientItem object in place.
				Assert.Same(potions, mp.BagGetByRefid(1001));
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void AnItemStoredLeavesTheBagForTheStorehouse_FetchedItComesBack()
	{
		LoadItems();
		try
		{
			using (EnterGame("store-tester", "Guanping"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// The storehouse list is waited on before storing, so StoreItem finds it already
				// filled.
				mp.StorehouseCheckPassWord();
				Assert.True(LoginTests.PumpUntil(() => mp.CheckStoreHouseItemListInit()), "no storehouse list");
				mp.StoreItem(2);
				// Both sides are polled together: bag slot 2 empties and storehouse slot 0 fills,
				// each on the server's answer.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] == null && mp.storeHouseItem_[0] != null), "the sword was not stored");
				Assert.Equal(2001, mp.storeHouseItem_[0].refid);
				mp.FetchItem(0);
				// Fetching storehouse slot 0 brings the sword back to bag slot 2, the slot it
				// left.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null && mp.storeHouseItem_[0] == null), "the sword did not come back");
				Assert.Equal(2001, mp.Bag[2].refid);
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void ATeamRoomMadeHasThePlayerAsCaptain_TeamChatReachesIt_LeavingEndsIt()
	{
		try
		{
			using (EnterGame("team-tester", "Guanyu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Reset after entering, so the single team line is the only one counted.
				Chat.Reset();
				mp.CreateDungeon(-1, 7, null);
				// A teamID above zero is the first sign the created room's team info has arrived.
				Assert.True(LoginTests.PumpUntil(() => mp.teamID > 0), "no team info after creating a room");
				Assert.True(mp.IsTeamCaptain());

				Chat.Instance.SendChat(Chat.TEAM, "to the gate", Chat.TEAM);
				Assert.True(LoginTests.PumpUntil(() => ChatLines().Count == 1), "no team line back");
				Assert.Equal("to the gate", ChatLines()[0].content);
				Assert.Equal(mp.Sn, ChatLines()[0].senderSN);

				mp.ExitDungeonRoom(7);
				// After leaving, teamID reads -1 and the player is no longer captain.
				Assert.True(LoginTests.PumpUntil(() => mp.teamID == -1), "still in the team after leaving");
				Assert.False(mp.IsTeamCaptain());
			}
		}
		finally
		{
			Leave();
			Chat.Reset();
		}
	}

	[Fact]
	public void AGroupMadeIsTheLeadersAndListed_GroupChatReachesIt_LeavingEmptiesIt()
	{
		// Counts GroupEnterSucces raises; exactly one must follow creating the group.
		int entered = 0;
		Action onEnter = () => entered++;
		MainPlayer.GroupEnterSucces += onEnter;
		try
		{
			using (EnterGame("group-tester", "Zhangfei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Chat.Reset();
				mp.CreateGroup("Shuhan", "peach garden");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no join result after creating a group");
				Assert.True(mp.GroupSn > 0);
				Assert.Equal("Shuhan", mp.GroupName);
				Assert.Equal("peach garden", mp.GroupNoice);
				Assert.Equal(1, mp.GetGroupMemberCount());
				// As the only member, the creator is listed with the leader's post.
				Assert.Equal(GroupMemberType.LEADER, mp.GetGroupMemberBySn(mp.Sn).Post);

				mp.RequestGroupList(0);
				Assert.True(LoginTests.PumpUntil(() => mp.groupsInfo.Count == 1), "the group is not listed");
				// The listed group is the one just made: same serial, this role as leader, one
				// member.
				Assert.Equal(mp.GroupSn, mp.groupsInfo[0].Sn);
				Assert.Equal("Zhangfei", mp.groupsInfo[0].LeaderName);
				Assert.Equal(1, mp.groupsInfo[0].MemberCount);

				Chat.Instance.SendChat(Chat.GROUP, "drink", Chat.GROUP);
				Assert.True(LoginTests.PumpUntil(() => ChatLines().Count == 1), "no group line back");
				Assert.Equal("drink", ChatLines()[0].content);

				mp.ExitGroup();
				// Leaving must clear both the member list and the in-group state; each is polled
				// in turn.
				Assert.True(LoginTests.PumpUntil(() => mp.GetGroupMemberCount() == 0), "still a member after leaving");
				Assert.True(LoginTests.PumpUntil(() => !mp.IsInGroup()), "still in the group after leaving");
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			Leave();
			Chat.Reset();
		}
	}

	[Fact]
	public void TheMailboxHoldsTheWelcomeMail_UnreadAndListed()
	{
		int total = -1;
		// Only a successful digest list sets total, so -1 stands for no answer yet.
		MainPlayer.MailDigestListResultEventHandler onList = (ec, count) => { if (ec == Mail.ErrorCode.kSuccess) total = count; };
		MainPlayer.MailDigestListResultEvent += onList;
		try
		{
			using (EnterGame("mail-tester", "Zhugeliang"))
			{
				// The unread count is told at entering, before any mail request is sent.
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.mail_unreadcount == 1), "no unread count at entering");
				// The client has no mail request of its own (its mail window is not in the tree):
				// the requests go as the Proto.Mail its handler reads back.
				foreach (Proto.Mail.Action action in new[] { Proto.Mail.Action.HasUnread, Proto.Mail.Action.DigestList })
				{
					// Each request is its own Proto.Mail: made, its action set, sent, then freed
					// before the next one.
					IntPtr msg = Proto.Mail.Create();
					Proto.Mail.set_action(msg, action);
					NetworkManager.Send(Proto.PROTOCAL_TYPE.MAIL, msg);
					Proto.Mail.Free(msg);
				}
				// A total of 1 means the mailbox lists exactly one mail, which is still unread.
				Assert.True(LoginTests.PumpUntil(() => total == 1), "no mailbox list");
				Assert.Equal(1, MainPlayer.Instance.mail_unreadcount);
			}
		}
		finally
		{
			MainPlayer.MailDigestListResultEvent -= onList;
			Leave();
		}
	}

	[Fact]
	public void TheStoreListsTheTablesGoods_ABuyTakesTheAmountAndFillsTheBag()
	{
		LoadItems();
		try
		{
			using (EnterGame("store-tester", "Zhaoyun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0 && mp.amount > 0), "no store list or amount");
				StoreReference potion = null;
				// Finds the goods that sell item 1001; if several do, the last one seen wins.
				foreach (StoreReference goods in mp.storeData.Values)
				{
					if (goods.Item == 1001)
						potion = goods;
				}
				Assert.NotNull(potion);
				int before = mp.amount;
				mp.BuyStoreItem(potion.ID, 3);
				// Three bought take 3 × Price: at a price of 10 the amount falls by 30.
				Assert.True(LoginTests.PumpUntil(() => mp.amount == before - 3 * potion.Price), "the amount was not taken");
				// The potions land in slot 3, the first free slot after the starter items, as a
				// new stack of 3 rather than onto the existing ones.
				Assert.Equal(1001, mp.Bag[3].refid);
				Assert.Equal(3, mp.Bag[3].count);
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void MiscShortcutGuideFlagSignInAndRankingAreKeptAndAnswered()
	{
		// -1 and -2 stand for no answer yet; onSign keeps the count only when the answer is about
		// today.
		int signCount = -1;
		Action<bool, int> onSign = (today, count) => { if (today) signCount = count; };
		int selfRank = -2;
		Action<Proto.RankInfo.Type, PlayerRankInfo[], int> onRank = (type, rows, self) => selfRank = self;
		MainPlayer.SignInChangedEvent += onSign;
		MainPlayer.OnUpdateRankEvent += onRank;
		try
		{
			using (EnterGame("misc-tester", "Zhaoyun"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.ShortcutSet(3, 0, 1234);
				Assert.True(LoginTests.PumpUntil(() => mp.GetShortCut(3).refid == 1234), "the shortcut was not set");
				mp.TellServerToSetFlag(77, false);
				Assert.True(LoginTests.PumpUntil(() => mp.IsGuideFlagSet(77)), "the guide flag was not set");
				mp.OnSignInSet();
				Assert.True(LoginTests.PumpUntil(() => signCount == 1), "no sign-in answer");
				mp.QueryRankInfo((Proto.RankInfo.Type)2);
				// With this the only role on the server, its own rank comes back as 0, the first
				// place.
				Assert.True(LoginTests.PumpUntil(() => selfRank == 0), "the only role is not first in the ranking");
			}
		}
		finally
		{
			MainPlayer.SignInChangedEvent -= onSign;
			MainPlayer.OnUpdateRankEvent -= onRank;
			Leave();
		}
	}

	[Fact]
	public void ARankingAnswersByItsTypesValue_ASoulLeadsByFightValueTheSellerByMoney_AnUnknownTypeIsNotAnswered()
	{
		LoadItems();
		// Collects each ranking answer's type and rows in the order they arrive.
		List<KeyValuePair<int, PlayerRankInfo[]>> answers = new List<KeyValuePair<int, PlayerRankInfo[]>>();
		Action<Proto.RankInfo.Type, PlayerRankInfo[], int> onRank = (type, rows, self) => answers.Add(new KeyValuePair<int, PlayerRankInfo[]>((int)type, rows));
		MainPlayer.OnUpdateRankEvent += onRank;
		try
		{
			using (GameServer server = EnterGame("rank-tester", "Liubiao"))
			using (OtherRole other = new OtherRole(server, "rank-other", "Liuzhang"))
			{
				// The younger role's soul adds its fight_value_config part.
				other.Send(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
				{
					Proto.Misc.set_subid(m, (int)Proto.Misc.Request.ObtainSoul);
					Proto.Misc.set_soul_ref(m, 1);
				});
				other.Sync();
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag");
				// Selling the sword gives this role money, which makes it lead the money ranking.
				mp.BagQuickSellItems(new[] { 2 });
				// Three types are asked but only two answers are awaited: type 9 gets none, and 3
				// and 4 answer in the order asked.
				mp.QueryRankInfo((Proto.RankInfo.Type)9);
				mp.QueryRankInfo((Proto.RankInfo.Type)3);
				mp.QueryRankInfo((Proto.RankInfo.Type)4);
				Assert.True(LoginTests.PumpUntil(() => answers.Count == 2), "no rankings");
				Assert.Equal(3, answers[0].Key);
				Assert.Equal(other.Sn, answers[0].Value[0].sn);
				// Rows are ordered by fight value, highest first, so the other role's soul puts it
				// on top.
				Assert.True(answers[0].Value[0].fightvalue > answers[0].Value[1].fightvalue);
				Assert.Equal(4, answers[1].Key);
				Assert.Equal(mp.Sn, answers[1].Value[0].sn);
				Assert.True(answers[1].Value[0].money > 0);
				// The same soul gives the role the same fight value, told at once.
				mp.ObtainSoul(1);
				// The role's own fight value is polled until it equals the other role's ranked
				// value, since both obtained the same soul.
				Assert.True(LoginTests.PumpUntil(() => mp.FightValue == answers[0].Value[0].fightvalue), "the fight value was not told");
			}
		}
		finally
		{
			MainPlayer.OnUpdateRankEvent -= onRank;
			Leave();
		}
	}

	[Fact]
	public void AVoteForACandidateCountsAndMakesTheKing()
	{
		ConfigTests.LoadShipped();
		int updated = -1;
		// Keeps the score from the last OnEventUpdateCandidate raise; -1 means none yet.
		Action<int, int> onUpdate = (sn, score) => updated = score;
		bool listed = false, officials = false;
		Action onList = () => listed = true, onOfficials = () => officials = true;
		MainPlayer.OnEventUpdateCandidate += onUpdate;
		MainPlayer.OnEventKingCandList += onList;
		MainPlayer.OnEventOfficialList += onOfficials;
		try
		{
			using (EnterGame("country-tester", "Liubei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestCandidateList();
				Assert.True(LoginTests.PumpUntil(() => listed), "no candidate list");
				// Before any vote the role is itself a candidate, with score 0.
				Assert.Equal(0, mp.GetCandidateBySN(mp.Sn).score);
				Assert.Equal(mp.Sn, mp.GetCandidateBySN(mp.Sn).player_sn);

				mp.RequestVote(0, mp.Sn);
				// The update event carries the new score: one vote gives 1.
				Assert.True(LoginTests.PumpUntil(() => updated == 1), "the vote was not counted");
				// Cleared so the wait below sees a fresh list, not the one already read.
				listed = false;
				mp.RequestCandidateList();
				Assert.True(LoginTests.PumpUntil(() => listed), "no candidate list after the vote");
				Assert.Equal(1, mp.GetCandidateBySN(mp.Sn).score);

				mp.RequestOfficialList();
				Assert.True(LoginTests.PumpUntil(() => officials), "no official list");
				// After the vote this role's prestige rank reads 1.
				Assert.Equal(1, mp.my_prestige_rank);
			}
		}
		finally
		{
			MainPlayer.OnEventUpdateCandidate -= onUpdate;
			MainPlayer.OnEventKingCandList -= onList;
			MainPlayer.OnEventOfficialList -= onOfficials;
			Leave();
		}
	}

	[Fact]
	public void EnhancingTheSwordAndAdvancingTheHorseTakePotionsFromTheBag()
	{
		LoadItems();
		try
		{
			using (EnterGame("forge-tester", "Huangyueying"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				// A star costs 2 potions (misc_conf 7), from the smaller stack first.
				mp.SendEnchanceLevelUp(2, 0, new[] { 1 }, false);
				// The sword is slot 2 and slot 1 supplies the potions: slot 1's 3 potions fall to
				// 1.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2].stars == 1), "the sword got no star");
				Assert.Equal(1, mp.Bag[1].count);

				// Two advances are sent at once; the wait is on the horse reaching level 2, with
				// its luck back at 0.
				mp.SendHorseAdvance();
				mp.SendHorseAdvance();
				Assert.True(LoginTests.PumpUntil(() => mp.horse.AdvanceLevel_ == 2), "the horse did not advance");
				Assert.Equal(0, mp.horse.horseAdvanceLucky);
				// Potions left across the bag: 5 in slot 0 plus 1 in slot 1 is 6, and the two
				// advances leave 4.
				Assert.Equal(4, mp.BagGetAvailableCount(1001));

				// Entering again reads these values from what the server kept, not from local
				// state.
				EnterAgain();
				Assert.Equal(2, MainPlayer.Instance.horse.AdvanceLevel_);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering again");
				Assert.Equal(1, MainPlayer.Instance.Bag[2].stars);
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void RushBuyingListsItsTimedGoods_OneIsSoldAtItsDiscountWhileOpen_AnEndedOneIsRefused()
	{
		LoadItems();
		ConfigTests.LoadShipped();
		try
		{
			using (EnterGame("rush-tester", "Sunquan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.LootRefCount > 0 && mp.amount > 0), "no rush buying list");
				List<StoreReference> rush = new List<StoreReference>(mp.GetShopLootRefEnumerator());
				// An open good's end countdown is still running and its begin countdown is over;
				// an ended good's end countdown is zero.
				StoreReference open = rush.Find(r => mp.GetLootEndCD(r.end_tick) > 0 && mp.GetLootBeginCD(r.begin_tick) == 0);
				StoreReference ended = rush.Find(r => mp.GetLootEndCD(r.end_tick) == 0);
				Assert.True(open.DiscountPrice > 0 && open.DiscountPrice < open.Price);
				Assert.True(open.limited_count > 0);
				// Before any buy, all of the open good's limited count is still left.
				Assert.Equal(open.limited_count, open.current_count);
				int amount = mp.amount;
				// The ended good is bought first and refused, so only the open buy moves the
				// amount: down by the discount price, with one fewer left.
				mp.BuyStoreItem(ended.ID, 1);
				mp.BuyStoreItem(open.ID, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.amount == amount - open.DiscountPrice && open.current_count == open.limited_count - 1), "the rush good was not sold at its discount");
				// None of the ended good's item reached the bag.
				Assert.Equal(0, mp.BagGetAvailableCount(ended.Item));
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void AVipAwardIsTakenOnce_ItsFlagComesBackAndStaysAfterEnteringAgain()
	{
		int answers = 0;
		// Counts every answer, whether the award was given or refused.
		Action onAward = () => answers++;
		MainPlayer.actionRcvVipUpTLAward += onAward;
		try
		{
			using (EnterGame("vip-tester", "Huangzhong"))
			{
				MainPlayer.Instance.RcvVipTLAward(0);
				Assert.True(LoginTests.PumpUntil(() => answers == 1), "no answer to the VIP award");
				Assert.True(MainPlayer.Instance.IsRcvdVipTLAward(0));
				MainPlayer.Instance.RcvVipTLAward(1);
				Assert.True(LoginTests.PumpUntil(() => answers == 2), "no answer to the refused VIP award");
				// Award 1 is answered but not marked as taken.
				Assert.False(MainPlayer.Instance.IsRcvdVipTLAward(1));

				EnterAgain();
				// The taken award's flag is read again from the entering data.
				Assert.True(MainPlayer.Instance.IsRcvdVipTLAward(0));
			}
		}
		finally
		{
			MainPlayer.actionRcvVipUpTLAward -= onAward;
			Leave();
		}
	}

	[Fact]
	public void EnteringAndWipingADungeonCountTodaysEntries_ReadAtTheNextEntering()
	{
		try
		{
			// Dungeon 101 needs level 10 (its NeedLevelMin).
			Global.mapr_mgr.Load(ConfigTests.TableFolder());
			// The folder's role is made at the dungeon's NeedLevelMin, so it may enter dungeon
			// 101.
			using (EnterGame("dungeon-tester", "Machao", RolesAt(Global.mapr_mgr.GetReference(101).NeedLevelMin, "dungeon-tester", "Machao")))
			{
				// Entering 101 once and wiping it with 2 should count 3 entries for it; map 1 is
				// entered but counts 0.
				MainPlayer.Instance.EnterDungeon(101, -1);
				MainPlayer.Instance.WipeDungeon(101, 2);
				MainPlayer.Instance.EnterDungeon(1, -1);
				// The counts are read only after entering again, so they come from the entering
				// data.
				EnterAgain();
				Assert.Equal(3, MainPlayer.Instance.GetDungeonEnterCount(101, out _, out _));
				Assert.Equal(0, MainPlayer.Instance.GetDungeonEnterCount(1, out _, out _));
			}
		}
		finally
		{
			Leave();
		}
	}

	[Fact]
	public void AShortcutAndAGuideFlagSetComeBackAtTheNextEntering()
	{
		try
		{
			using (EnterGame("ext-tester", "Weiyan"))
			{
				MainPlayer.Instance.ShortcutSet(5, 0, 4321);
				MainPlayer.Instance.SetGuideFlag(42);
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.GetShortCut(5).refid == 4321), "the shortcut was not set");
				EnterAgain();
				Assert.Equal(4321, MainPlayer.Instance.GetShortCut(5).refid);
				Assert.True(MainPlayer.Instance.IsGuideFlagSet(42));
				// Flag 43 was never set, so only the flag set comes back.
				Assert.False(MainPlayer.Instance.IsGuideFlagSet(43));
			}
		}
		finally
		{
			Leave();
		}
	}

	/// <summary>Back to the role list and into the game again with the first role.</summary>
	internal static void EnterAgain()
	{
		bool listed = false;
		// Raised by the next role list, which signals the return to role select.
		Action<LoginRole[]> onList = roles => listed = true;
		GameLogin.RoleList += onList;
		try
		{
			GameLogin.ReturnToRoleSelect();
			Assert.True(LoginTests.PumpUntil(() => listed), "the role list did not come back");
		}
		finally
		{
			GameLogin.RoleList -= onList;
		}
		// Entering again waits only for the main player, not for its amount.
		Assert.True(GameLogin.StartGame(0));
		Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "no main player after entering again");
	}

	/// <summary>The shipped item table (res/table): 1001 a stackable potion (99), 2001 a sword.</summary>
	static void LoadItems()
	{
		Global.item_mgr.Load(ConfigTests.TableFolder());
	}
}
