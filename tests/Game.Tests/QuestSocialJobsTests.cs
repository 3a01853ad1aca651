using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// Quests, the quiz, chat item links, friends and guilds through the game's own code against the
/// game server's stand-in (run in this process, as ServerJobsTests does), with the shipped tables.
/// </summary>
[Collection("PlayerLoop")]
public class QuestSocialJobsTests
{
	/// <summary>The shipped tables (res/table at the project root), loaded as start-up loads them.</summary>
	static void LoadTables()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "res", "table")))
			dir = Path.GetDirectoryName(dir);
		ConfigTables.LoadAll(Path.Combine(dir, "res", "table"));
	}

	/// <summary>Back to the role list; a new role of the same account is made and enters the game.</summary>
	static void EnterAsNewRole(string name)
	{
		LoginRole[] listed = null;
		Action<LoginRole[]> onList = roles => listed = roles;
		GameLogin.RoleList += onList;
		try
		{
			GameLogin.ReturnToRoleSelect();
			Assert.True(LoginTests.PumpUntil(() => listed != null), "the role list did not come back");
			listed = null;
			Assert.True(GameLogin.CreateRole(name, 1));
			Assert.True(LoginTests.PumpUntil(() => listed != null), "no role list after create");
		}
		finally
		{
			GameLogin.RoleList -= onList;
		}
		int index = Array.FindIndex(GameLogin.GetRoles(), r => r.Name == name);
		Assert.True(GameLogin.StartGame(index));
		Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null && MainPlayer.Instance.Name == name), "the new role did not enter");
	}

	[Fact]
	public void AnItemLinkedInChatIsShownToAnotherRoleFromItsOwnersBag()
	{
		LoadTables();
		Chat.QueryEquip shown = null;
		int button = -1;
		Action<Chat.QueryEquip, int> onShown = (qe, bt) => { shown = qe; button = bt; };
		Chat.OnQueryEquip += onShown;
		try
		{
			using (ServerJobsTests.EnterGame("link-tester", "Lvbu"))
			{
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering");
				int owner = MainPlayer.Instance.Sn;
				long sword = MainPlayer.Instance.Bag[2].sn;
				EnterAsNewRole("Diaochan");
				Chat.Instance.sendEquipRequest(owner, sword, 3);
				Assert.True(LoginTests.PumpUntil(() => shown != null), "the linked item was not shown");
				Assert.Equal(owner, shown.playerSn);
				Assert.Equal(2001, shown.ci.refid);
				Assert.Equal(sword, shown.ci.sn);
				Assert.Equal(3, button);
			}
		}
		finally
		{
			Chat.OnQueryEquip -= onShown;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ARoleFoundByNameIsAddedAsFriend_ListedOffline_BlacklistedThenRemoved()
	{
		LoadTables();
		bool? found = null;
		ClientRelationMem foundMem = null;
		Action<bool, ClientRelationMem> onFound = (ok, mem) => { found = ok; foundMem = mem; };
		int changes = 0;
		Action onChanged = () => changes++;
		MainPlayer.FindPlayerInfoBack += onFound;
		MainPlayer.RelationShipChanged += onChanged;
		try
		{
			using (ServerJobsTests.EnterGame("friend-tester", "Sunquan"))
			{
				int sunquan = MainPlayer.Instance.Sn;
				EnterAsNewRole("Zhouyu");
				MainPlayer mp = MainPlayer.Instance;
				mp.FindPlayerInfo("Nobody");
				Assert.True(LoginTests.PumpUntil(() => found != null), "no answer to the search");
				Assert.False(found);
				found = null;
				mp.FindPlayerInfo("sunquan");
				Assert.True(LoginTests.PumpUntil(() => found != null), "no answer to the search");
				Assert.True(found);
				Assert.Equal(sunquan, foundMem.YourSN);

				mp.SendAddRelationMsg(foundMem.YourSN, foundMem.YourName, Relation.RS_FRIEND);
				Assert.True(LoginTests.PumpUntil(() => mp.Friends.ContainsKey(sunquan)), "the friend was not added");
				mp.Friends.Clear();
				changes = 0;
				Assert.False(mp.RequestRelationships());
				Assert.True(LoginTests.PumpUntil(() => changes == 1), "no relation list");
				Assert.Equal("Sunquan", mp.Friends[sunquan].YourName);
				Assert.False(mp.Friends[sunquan].OnLine);

				mp.SendAddRelationMsg(sunquan, "Sunquan", Relation.RS_BLACKLIST);
				Assert.True(LoginTests.PumpUntil(() => mp.Blacks.ContainsKey(sunquan)), "not blacklisted");
				Assert.False(mp.Friends.ContainsKey(sunquan));
				mp.SendRemoveRelationMsg(sunquan, Relation.RS_BLACKLIST);
				Assert.True(LoginTests.PumpUntil(() => mp.Blacks.Count == 0), "still blacklisted");
			}
		}
		finally
		{
			MainPlayer.FindPlayerInfoBack -= onFound;
			MainPlayer.RelationShipChanged -= onChanged;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TwoShippedQuestsAreAcceptedAndHandedInForTheirMoney_OneAboveTheLevelIsRefused_AQuestQuestionIsJudged()
	{
		LoadTables();
		List<int> accepts = new List<int>();
		EventHandler<MainPlayer.QuestEventArgs> onAccept = (o, e) => accepts.Add(e.ServerResult);
		List<int> judged = new List<int>();
		Action<MainPlayer, Quest.QuestionInfo> onQuestion = (mp, info) => judged.Add(info.State);
		MainPlayer.OnQuestAcceptEvent += onAccept;
		MainPlayer.OnQuestQuestionEvent += onQuestion;
		try
		{
			using (ServerJobsTests.EnterGame("quest-chain-tester", "Sunce"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// 5001 only waits to be handed in; 5002 (the nation task) waits for a camp, which a new role has.
				mp.RequestQuestAccept(2001, 5001);
				mp.RequestQuestAccept(2001, 5002);
				Assert.True(LoginTests.PumpUntil(() => accepts.Count == 2), "the quests were not accepted");
				Assert.True(mp.IsQuestCompleted(5002));
				mp.RequestQuestSubmit(2001, 5001);
				mp.RequestQuestSubmit(2001, 5002);
				Assert.True(LoginTests.PumpUntil(() => mp.Money == 300), "the quests' award money did not come");
				Assert.Equal(1, mp.GetCompleteCount(5002));

				// 5003 needs level 30: the client does not ask, and the server refuses it too.
				mp.RequestQuestAccept(2001, 5003);
				using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.Accept))
				{
					pkt.SetQuestId(5003);
					pkt.Send();
				}
				Assert.True(LoginTests.PumpUntil(() => accepts.Count == 3), "no answer to the quest above the level");
				Assert.Equal((int)AcceptQuestResult.NoLevel, accepts[2]);
				Assert.Null(mp.GetCurrentQuest(5003));

				mp.RequestQuestAnswer(2001, 5001, 5001, 3);
				mp.RequestQuestAnswer(2001, 5001, 5002, 2);
				Assert.True(LoginTests.PumpUntil(() => judged.Count == 2), "the quest questions were not judged");
				Assert.Equal(new[] { 2, 64 }, judged);
			}
		}
		finally
		{
			MainPlayer.OnQuestAcceptEvent -= onAccept;
			MainPlayer.OnQuestQuestionEvent -= onQuestion;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheOfferedEmperorTaskGetsAStar_IsTakenCompletedForAmountAndHandedInForTheStarsMoney()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("emperor-tester", "Sunjian"))
			{
				MainPlayer mp = MainPlayer.Instance;
				EmperorConfig config = Global.config.emperor_config;
				Assert.Equal(5010, mp.curEmperorQuestID);
				using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshEmperorLevel))
					pkt.Send();
				Assert.True(LoginTests.PumpUntil(() => mp.curEmperorlevel == 1), "the star did not rise");
				Assert.Equal(1, mp.curRefreshEmperorQuestTimes);

				mp.RequestQuestAccept(config.EmperorNpcId, mp.curEmperorQuestID);
				Assert.True(LoginTests.PumpUntil(() => mp.curEmperorTimes == 1), "the emperor task was not taken");
				Assert.False(mp.IsQuestCompleted(5010));
				using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.CompleteEmperor))
				{
					pkt.SetQuestId(mp.curEmperorQuestID);
					pkt.SetNpcSN(config.EmperorNpcId);
					pkt.Send();
				}
				Assert.True(LoginTests.PumpUntil(() => mp.IsQuestCompleted(5010)), "the emperor task was not completed");
				Assert.Equal(100 - config.CompleteRightNowPrice, mp.amount);

				mp.RequestQuestSubmit(config.EmperorNpcId, 5010);
				Assert.True(LoginTests.PumpUntil(() => mp.curEmperorQuestID == 5011), "no next emperor task");
				Assert.Equal(300 * config.Times[1] / 10000, mp.Money);
				Assert.Equal(0, mp.curEmperorlevel);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TwoQuizQuestionsComeFromTheTable_ARightAnswerPaysItsMoney_AWrongOneShowsTheRightAnswer()
	{
		LoadTables();
		List<int> asked = new List<int>();
		Action<int> onAsked = id => asked.Add(id);
		List<string> judged = new List<string>();
		Action<int, int, bool> onJudged = (id, answer, right) => judged.Add(id + ":" + answer + ":" + right);
		ActivityData.OnQuestionRequest += onAsked;
		ActivityData.OnQuestionAnswerResult += onJudged;
		try
		{
			using (ServerJobsTests.EnterGame("quiz-tester", "Lusu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				foreach (int answer in new[] { 3, 2 })
				{
					using (MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
					{
						om.QuestionRequest();
						om.Send();
					}
					Assert.True(LoginTests.PumpUntil(() => asked.Count == judged.Count + 1), "no question came");
					Assert.Equal(asked[asked.Count - 1], mp.QuestionCurRefid);
					QuestionUI.SendQuestionAnswer(answer);
					Assert.True(LoginTests.PumpUntil(() => judged.Count == asked.Count), "the answer was not judged");
				}
				Assert.Equal(new[] { 5001, 5002 }, asked);
				Assert.Equal(new[] { "5001:3:True", "5002:1:False" }, judged);
				Assert.Equal(2, mp.QuestionCurCount);
				Assert.Equal(1, mp.QuestionRightCount);
				Assert.Equal(100, mp.Money);
			}
		}
		finally
		{
			ActivityData.OnQuestionRequest -= onAsked;
			ActivityData.OnQuestionAnswerResult -= onJudged;
			ServerJobsTests.Leave();
		}
	}
}
