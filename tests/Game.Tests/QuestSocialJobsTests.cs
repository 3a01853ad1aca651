using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using GameServerStandIn;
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
		// Only the shipped config is loaded here; the item table is not.
		ConfigTests.LoadShipped();
	}

	/// <summary>Back to the role list; the account's role of that name (made now when make) enters the game.</summary>
	static void EnterAs(string name, bool make)
	{
		LoginRole[] listed = null;
		// The RoleList handler records the latest list. The wait below treats any non-null list as
		// the answer.
		Action<LoginRole[]> onList = roles => listed = roles;
		GameLogin.RoleList += onList;
		try
		{
			GameLogin.ReturnToRoleSelect();
			Assert.True(LoginTests.PumpUntil(() => listed != null), "the role list did not come back");
			if (make)
			{
				// The list is reset to null so the next wait sees the list sent after creation,
				// not the one that came back before it.
				listed = null;
				Assert.True(GameLogin.CreateRole(name, 1));
				Assert.True(LoginTests.PumpUntil(() => listed != null), "no role list after create");
			}
		}
		finally
		{
			GameLogin.RoleList -= onList;
		}
		// The role is matched by its exact name among the listed roles, and its index is what
		// StartGame takes.
		int index = Array.FindIndex(GameLogin.GetRoles(), r => r.Name == name);
		Assert.True(GameLogin.StartGame(index));
		// Checking the name as well as non-null tells the new role apart from the
		// MainPlayer.Instance left by the previous role.
		Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null && MainPlayer.Instance.Name == name), "the role did not enter");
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
				// The test waits until bag slot 2 is filled before reading it.
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering");
				int owner = MainPlayer.Instance.Sn;
				// The owner's sn and the item's sn are captured before EnterAs, because EnterAs
				// replaces MainPlayer.Instance.
				long sword = MainPlayer.Instance.Bag[2].sn;
				// A second role is created on the same account, so the link request comes from a
				// role other than the item's owner.
				EnterAs("Diaochan", true);
				Chat.Instance.sendEquipRequest(owner, sword, 3);
				Assert.True(LoginTests.PumpUntil(() => shown != null), "the linked item was not shown");
				Assert.Equal(owner, shown.playerSn);
				Assert.Equal(2001, shown.ci.refid);
				Assert.Equal(sword, shown.ci.sn);
				// The button value passed to sendEquipRequest comes back unchanged with the
				// answer.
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
		// found is a nullable bool, so "no answer yet" (null) stays distinct from "not found"
		// (false).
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
				EnterAs("Zhouyu", true);
				MainPlayer mp = MainPlayer.Instance;
				mp.FindPlayerInfo("Nobody");
				Assert.True(LoginTests.PumpUntil(() => found != null), "no answer to the search");
				Assert.False(found);
				found = null;
				// The lowercase search still finds "Sunquan", so the name search matches
				// regardless of case.
				mp.FindPlayerInfo("sunquan");
				Assert.True(LoginTests.PumpUntil(() => found != null), "no answer to the search");
				Assert.True(found);
				Assert.Equal(sunquan, foundMem.YourSN);

				mp.SendAddRelationMsg(foundMem.YourSN, foundMem.YourName, Relation.RS_FRIEND);
				Assert.True(LoginTests.PumpUntil(() => mp.Friends.ContainsKey(sunquan)), "the friend was not added");
				// The local friend list is emptied, so the entry checked below can only come from
				// the relation list that RequestRelationships brings back.
				mp.Friends.Clear();
				changes = 0;
				Assert.False(mp.RequestRelationships());
				Assert.True(LoginTests.PumpUntil(() => changes == 1), "no relation list");
				Assert.Equal("Sunquan", mp.Friends[sunquan].YourName);
				// Sunquan is shown offline because the client now plays Zhouyu, so Sunquan is not
				// in the game.
				Assert.False(mp.Friends[sunquan].OnLine);

				mp.SendAddRelationMsg(sunquan, "Sunquan", Relation.RS_BLACKLIST);
				Assert.True(LoginTests.PumpUntil(() => mp.Blacks.ContainsKey(sunquan)), "not blacklisted");
				// Blacklisting a friend also removes it from the friend list.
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
	public void AnAddedRoleIsTold_AFriendAndTeamMateLeavingIsShownOffline_EnteringAgainOnline()
	{
		LoadTables();
		int changes = 0;
		Action onChanged = () => changes++;
		MainPlayer.RelationShipChanged += onChanged;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("peer-tester", "Caocao"))
			using (OtherRole dianwei = new OtherRole(server, "peer-other", "Dianwei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// Chat is reset so that ServerJobsTests.ChatLines holds only this test's lines.
				Chat.Reset();
				dianwei.Send(Proto.PROTOCAL_TYPE.RELATE, Proto.Relation.Create, Proto.Relation.Free, Proto.Relation.Serialize, m =>
				{
					Proto.Relation.set_action(m, Proto.Relation.Action.Add);
					Proto.Relation.set_sn(m, mp.Sn);
					Proto.Relation.set_rs(m, Relation.RS_FRIEND);
				});
				string told = string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_WHO_ADD_YOU), "Dianwei");
				// The notice that Dianwei added this role arrives as a chat line, which contains
				// the formatted RELATION_WHO_ADD_YOU text.
				Assert.True(LoginTests.PumpUntil(() => ServerJobsTests.ChatLines().Exists(l => l.content.Contains(told))), "the added role was not told");

				mp.SendAddRelationMsg(dianwei.Sn, "Dianwei", Relation.RS_FRIEND);
				Assert.True(LoginTests.PumpUntil(() => mp.Friends.ContainsKey(dianwei.Sn)), "the friend was not added");
				changes = 0;
				Assert.False(mp.RequestRelationships());
				Assert.True(LoginTests.PumpUntil(() => changes == 1), "no relation list");
				// Dianwei is shown online because its OtherRole connection is still in the game.
				Assert.True(mp.Friends[dianwei.Sn].OnLine);
				mp.CreateDungeon(-1, 7, null);
				Assert.True(LoginTests.PumpUntil(() => mp.teamID > 0), "no team made");
				// The other role joins the team by sending the teamID the client received.
				dianwei.Send(Proto.PROTOCAL_TYPE.TEAM_DUNGEON, Proto.TeamDungeon.Create, Proto.TeamDungeon.Free, Proto.TeamDungeon.Serialize, m =>
				{
					Proto.TeamDungeon.set_subid(m, Proto.TeamDungeon.ClientMessageType.Join);
					Proto.TeamDungeon.set_index(m, mp.teamID);
				});
				Assert.True(LoginTests.PumpUntil(() => mp.GetTeamMember(dianwei.Sn) != null), "the mate did not join");

				// Back to the role list: shown offline; entering again: online.
				dianwei.Send(Proto.PROTOCAL_TYPE.ROLE_LIST, Proto.DBPlayerList.Create, Proto.DBPlayerList.Free, Proto.DBPlayerList.Serialize, m => { });
				// A single wait requires both the friend entry and the team member to turn
				// offline.
				Assert.True(LoginTests.PumpUntil(() => !mp.Friends[dianwei.Sn].OnLine && !mp.GetTeamMember(dianwei.Sn).online), "still shown online");
				dianwei.Send(Proto.PROTOCAL_TYPE.ENTER_GAME, Proto.SN.Create, Proto.SN.Free, Proto.SN.Serialize, m => Proto.SN.set_sn(m, dianwei.Sn));
				Assert.True(LoginTests.PumpUntil(() => mp.Friends[dianwei.Sn].OnLine && mp.GetTeamMember(dianwei.Sn).online), "not shown online again");
			}
		}
		finally
		{
			MainPlayer.RelationShipChanged -= onChanged;
			ServerJobsTests.Leave();
			Chat.Reset();
			// The dungeon member list is static, so it is emptied to keep this team out of later
			// tests.
			EliteDungeonData.s_memberList.Clear();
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
				// 5001 only waits to be handed in; 5002 (the nation task) waits for a camp, chosen first.
				using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
				{
					packet.SetCamp(CampType.CT_HELL);
					packet.Send();
				}
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "no camp chosen");
				mp.RequestQuestAccept(2001, 5001);
				mp.RequestQuestAccept(2001, 5002);
				Assert.True(LoginTests.PumpUntil(() => accepts.Count == 2), "the quests were not accepted");
				// 5002 completes as soon as it is accepted, because the camp was already chosen.
				Assert.True(mp.IsQuestCompleted(5002));
				mp.RequestQuestSubmit(2001, 5001);
				mp.RequestQuestSubmit(2001, 5002);
				// The 300 is the combined award money of the two quests, counted from the role's
				// starting money.
				Assert.True(LoginTests.PumpUntil(() => mp.Money == 300), "the quests' award money did not come");
				// 50 and 80 experience: level 1's 100 is reached, 30 left.
				Assert.True(LoginTests.PumpUntil(() => mp.Level == 2 && mp.Exp == 30), "the quests' award experience did not come");
				// After the hand-in, the completion count of 5002 is 1.
				Assert.Equal(1, mp.GetCompleteCount(5002));

				// 5003 needs level 30: the client does not ask, and the server refuses it too.
				mp.RequestQuestAccept(2001, 5003);
				// This raw Accept packet bypasses the client's own level check, so the server
				// itself answers. The client's request above sent nothing, which is why the answer
				// count rises from 2 only to 3.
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
				// One judged state is recorded per answer, and the list is compared in arrival
				// order.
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
	public void ChoosingACampFinishesTheNationTaskHeld()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("camp-quest-tester", "Chengpu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(2001, 5002);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5002) != null), "the nation task was not accepted");
				// Before the camp is chosen, the nation task is held but not completed.
				Assert.False(mp.IsQuestCompleted(5002));
				// As SelectCampUI sends it: the server's CAMP sync goes through MainPlayer.Camp.
				using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
				{
					packet.SetCamp(CampType.CT_HELL);
					packet.Send();
				}
				Assert.True(LoginTests.PumpUntil(() => mp.Camp == CampType.CT_HELL), "no camp chosen");
				Assert.True(mp.IsQuestCompleted(5002));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheQuestJournalShowsTheQuestsAward_WithNoQuestChosenItsExpAndMoneyAreCleared()
	{
		LoadTables();
		// The window is given the checkboxes it reads: one on playquestitem, and the two
		// quest-type boxes parented under the window.
		TaskMianFaceUI window = UIFrameworkTests.GiveWindow<TaskMianFaceUI>("TaskMianFaceUI");
		window.playquestitem.gameObject.AddComponent<UICheckbox>();
		UnityEngine.GameObject accepted = new UnityEngine.GameObject("accepted"), missed = new UnityEngine.GameObject("missed");
		accepted.transform.parent = missed.transform.parent = window.transform;
		window.QuestTypeCheck = new[] { accepted.AddComponent<UICheckbox>(), missed.AddComponent<UICheckbox>() };
		try
		{
			using (ServerJobsTests.EnterGame("journal-tester", "Handang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(2001, 5001);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null), "the quest was not accepted");
				TaskMianFaceUI.OpenTaskMianFace();
				TaskMianFaceUI shown = UnityEngine.Object.FindObjectOfType<TaskMianFaceUI>();
				// The journal opens on the accepted quest and shows its 100 award money in the
				// Task_Money format.
				Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.Task_Money), 100), shown.Money.text);
				// Choosing index -1 (no quest) empties both award labels instead of keeping the
				// old values.
				shown.setQuest(-1);
				Assert.Equal(string.Empty, shown.Exp.text);
				Assert.Equal(string.Empty, shown.Money.text);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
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
				// At entering, the role is already offered emperor task 5010, at star level 0.
				Assert.Equal(5010, mp.curEmperorQuestID);
				using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshEmperorLevel))
					pkt.Send();
				// One refresh raises the star to 1 and is counted as one refresh.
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
				// Completing at once takes CompleteRightNowPrice from the role's amount, which
				// starts at 100.
				Assert.Equal(100 - config.CompleteRightNowPrice, mp.amount);

				mp.RequestQuestSubmit(config.EmperorNpcId, 5010);
				Assert.True(LoginTests.PumpUntil(() => mp.curEmperorQuestID == 5011), "no next emperor task");
				// The award is the task's 300 money scaled by Times at the star level, in
				// ten-thousandths, with integer division. For example, a Times[1] of 15000 gives
				// 300 × 15000 / 10000 = 450.
				Assert.Equal(300 * config.Times[1] / 10000, mp.Money);
				// After the hand-in, the next task is offered and the star goes back to 0.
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
				// The first round answers 3 and the second answers 2. The judgments below show
				// which of these was right.
				foreach (int answer in new[] { 3, 2 })
				{
					using (MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
					{
						om.QuestionRequest();
						om.Send();
					}
					// Each round first adds a question and then its judgment. Waiting for one more
					// question than judgments waits only for this round's question.
					Assert.True(LoginTests.PumpUntil(() => asked.Count == judged.Count + 1), "no question came");
					Assert.Equal(asked[asked.Count - 1], mp.QuestionCurRefid);
					QuestionUI.SendQuestionAnswer(answer);
					Assert.True(LoginTests.PumpUntil(() => judged.Count == asked.Count), "the answer was not judged");
				}
				Assert.Equal(new[] { 5001, 5002 }, asked);
				// The wrong answer is reported with 1 rather than the 2 that was sent. The
				// judgment event therefore carries the right option when the answer is wrong.
				Assert.Equal(new[] { "5001:3:True", "5002:1:False" }, judged);
				Assert.Equal(2, mp.QuestionCurCount);
				Assert.Equal(1, mp.QuestionRightCount);
				// Only the one right answer paid money.
				Assert.Equal(100, mp.Money);

				// Re-entering the same role keeps the day's quiz counts, but clears the open
				// question to -1.
				EnterAs("Lusu", false);
				Assert.Equal(2, MainPlayer.Instance.QuestionCurCount);
				Assert.Equal(1, MainPlayer.Instance.QuestionRightCount);
				Assert.Equal(-1, MainPlayer.Instance.QuestionCurRefid);
			}
		}
		finally
		{
			ActivityData.OnQuestionRequest -= onAsked;
			ActivityData.OnQuestionAnswerResult -= onJudged;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AfterALevelUpThePropertyPanelShowsTheExperienceAgainstTheNewLevelsNeed()
	{
		LoadTables();
		// The holder is inactive when the component is added. Fill therefore sets the panel's
		// fields before Unity runs its start-up callbacks on activation.
		UnityEngine.GameObject holder = new UnityEngine.GameObject("MianPlayerProperty");
		holder.SetActive(false);
		try
		{
			using (ServerJobsTests.EnterGame("level-tester", "Zhangliao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				MianPlayerProperty panel = UIFrameworkTests.Fill(holder.AddComponent<MianPlayerProperty>());
				holder.SetActive(true);
				// 5001, 5102 and 5103 only wait to be handed in: 150 experience, level 1's 100 reached, 50 left.
				int[] quests = { 5001, 5102, 5103 };
				Array.ForEach(quests, q => mp.RequestQuestAccept(2001, q));
				Assert.True(LoginTests.PumpUntil(() => Array.TrueForAll(quests, q => mp.GetCurrentQuest(q) != null)), "the quests were not accepted");
				Array.ForEach(quests, q => mp.RequestQuestSubmit(2001, q));
				Assert.True(LoginTests.PumpUntil(() => mp.Level == 2 && mp.Exp == 50), "the quests' experience did not come");
				// Against level 2's need (the role table's row of the occupation at level 2).
				Assert.Equal(ErrorCodes.GetTextFormat(ErrorCodes.COMMON_EXP_VALUE, "50/250"), panel.MPexp.text);
				// The panel is destroyed inside the using block, so it no longer listens when the
				// session ends.
				UnityEngine.Object.DestroyImmediate(holder);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	/// <summary>The quiz window (QuestionUI) as the game opens it, its four options given.</summary>
	static QuestionUI OpenQuiz()
	{
		QuestionUI prefab = UIFrameworkTests.GiveWindow<QuestionUI>("QuestionUI");
		// The window is given four option slots before Fill, for the four options of a question.
		prefab.AnswerOption_ = new QuestionItem[4];
		UIFrameworkTests.Fill(prefab, 2);
		QuestionUI.OpenQuestionUI();
		QuestionUI shown = UnityEngine.Object.FindObjectOfType<QuestionUI>();
		// The "start" button, then the question the server asks.
		shown.SendMessage("OnStartAnswer");
		// A non-zero AnswerId on the first option is the sign that the server's question has
		// reached the window.
		Assert.True(LoginTests.PumpUntil(() => shown.AnswerOption_[0].AnswerId > 0), "no question shown");
		return shown;
	}

	[Fact]
	public void AtLevelThreeTheQuizWindowShowsTheQuestionsOptionsAndTheLevelsReward()
	{
		LoadTables();
		try
		{
			// RolesAt gives the account this role at level 3, so the window shows that level's
			// reward.
			using (ServerJobsTests.EnterGame("quiz-level-tester", "Zhouyu", ServerJobsTests.RolesAt(3, "quiz-level-tester", "Zhouyu")))
			{
				QuestionUI shown = OpenQuiz();
				QuestionReference asked = Global.question_mgr.GetReference(MainPlayer.Instance.QuestionCurRefid);
				string[] options = Array.ConvertAll(shown.AnswerOption_, o => o.AnswerLabel.text);
				// Both sides are sorted because the window may show the options in a different
				// order from A to D.
				Array.Sort(options);
				string[] expected = { asked.OptionA, asked.OptionB, asked.OptionC, asked.OptionD };
				Array.Sort(expected);
				Assert.Equal(expected, options);
				// Misc row 8's level-3 entry at the first question's rate and RightRate (both 1): 70 experience, 140 money,
				// under the labels QuestionUI gives them.
				Assert.Equal(ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + " 70", shown.rewardExp_.text);
				Assert.Equal(ErrorCodes.GetText(ErrorCodes.COMMON_MONEY) + " 140", shown.rewardMoney_.text);
				UIManager.DestroyAllWnd();
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void ARightAnswerInTheQuizWindowGivesTheExperienceAndMoneyItShows()
	{
		LoadTables();
		try
		{
			using (ServerJobsTests.EnterGame("quiz-exp-tester", "Huanggai"))
			{
				MainPlayer mp = MainPlayer.Instance;
				QuestionUI shown = OpenQuiz();
				// Experience and money are recorded before the click, so the assertions below
				// compare the window's reward with the actual gain.
				float exp = mp.Exp;
				int money = mp.Money;
				int right = Global.question_mgr.GetReference(mp.QuestionCurRefid).Answer;
				// The option whose AnswerId equals the table's Answer is clicked, just as a player
				// would click it.
				Array.Find(shown.AnswerOption_, o => o.AnswerId == right).SendMessage("OnClick");
				Assert.True(LoginTests.PumpUntil(() => mp.QuestionRightCount == 1 && mp.Exp > exp), "the right answer gave no experience");
				Assert.Equal(shown.rewardExp_.text, ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + " " + (mp.Exp - exp));
				Assert.Equal(shown.rewardMoney_.text, ErrorCodes.GetText(ErrorCodes.COMMON_MONEY) + " " + (mp.Money - money));
				UIManager.DestroyAllWnd();
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	/// <summary>A GROUP request of the other role.</summary>
	static void Group(OtherRole role, Proto.Group.Request request, Action<IntPtr> fill)
	{
		role.Send(Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Serialize, m =>
		{
			Proto.Group.set_subid(m, (int)request);
			fill(m);
		});
	}

	[Fact]
	public void ALeadersGroupGetsMoneyByContribution_RisesALevel_TakesItsWelfareAndOpensAnActivity_ItsLeaderCannotBeRemoved()
	{
		LoadTables();
		// results starts at -1, which no create result is expected to be, so the wait below only
		// passes on a real answer.
		int entered = 0, weal = 0, results = -1;
		Action onEnter = () => entered++;
		Action onWeal = () => weal++;
		Action<int> onResult = r => results = r;
		MainPlayer.GroupEnterSucces += onEnter;
		GameLogin.CreateResult += onResult;
		try
		{
			using (ServerJobsTests.EnterGame("guild-tester", "Yuanshao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.OnReceiveGroupWalfare += onWeal;
				mp.CreateGroup("Hebei", "four generations");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				// Without the group's money the level-up is refused; ten amount give 1000 group money.
				mp.UpgradeGroup();
				mp.GroupContribute(Proto.Group.GroupContribution.Type.Amount, 10);
				Assert.True(LoginTests.PumpUntil(() => mp.GroupMoney == 1000), "the contribution did not reach the group");
				Assert.Equal(1, mp.GroupLevel);
				// One contribution of 10 amount: the group gains 1000 money, the member's
				// contribution is 500, and the role's amount falls from 100 to 90.
				Assert.Equal(1, mp.GroupContributionCount);
				Assert.Equal(500, mp.MyGroupContribution);
				Assert.Equal(90, mp.amount);
				// The level-up costs what the group list shows (misc groupConfig's LevelUpMoney).
				int need;
				bool hasNext;
				// The cost is read the way the group list reads it, so the money left must be
				// exactly 1000 minus need.
				GroupView.NextLevelNeedMoney(1, out need, out hasNext);
				Assert.True(hasNext && need > 0);
				mp.UpgradeGroup();
				Assert.True(LoginTests.PumpUntil(() => mp.GroupLevel == 2), "the group did not rise");
				Assert.Equal(1000 - need, mp.GroupMoney);

				mp.ReceiveGroupWalfare();
				Assert.True(LoginTests.PumpUntil(() => weal == 1), "no welfare answer");
				Assert.True(mp.IsReceiveGroupWalfare);
				mp.OpenGroupActivity(3);
				// Opening activity 3 sets bit 3 of the group's activity flags.
				Assert.True(LoginTests.PumpUntil(() => mp.GroupActFlag.IsSet(3)), "the activity was not opened");

				// The day's welfare and contribution count come back at the next entering.
				int leader = mp.Sn;
				EnterAs("Yuanshao", false);
				// The welfare and contribution count are read from the newly entered
				// MainPlayer.Instance, not from the mp captured earlier.
				Assert.True(MainPlayer.Instance.IsReceiveGroupWalfare);
				Assert.Equal(1, MainPlayer.Instance.GroupContributionCount);

				GameLogin.ReturnToRoleSelect();
				GameLogin.SendRemoveRole(new List<int> { leader });
				// The removal of the group leader's role is refused. CreateResult reports this
				// with the code the wait expects, and the role is still listed.
				Assert.True(LoginTests.PumpUntil(() => results == 5), "the leader's removal was not refused");
				Assert.Single(GameLogin.GetRoles());
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			GameLogin.CreateResult -= onResult;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheGuildDungeonAnswersAMemberWithItsConfigsGoals_ARoleInNoGroupIsNotLetIn()
	{
		LoadTables();
		int entered = 0;
		Action onEnter = () => entered++;
		MainPlayer.GroupEnterSucces += onEnter;
		try
		{
			using (ServerJobsTests.EnterGame("guild-dungeon-tester", "Dongzhuo"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The group dungeon data is reset to empty first, so any count found later comes
				// from this test.
				ActivityData.Instance.SetGroupDungeon(null, 0);
				// This request is made while the role is in no group. The count still being 0
				// after the group is made shows that no dungeon data came back for it.
				mp.EnterGroupDungeon();
				mp.CreateGroup("Xiliang", "the pass");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				Assert.Equal(0, ActivityData.Instance.mGroupDungeonMonsterCount);
				mp.EnterGroupDungeon();
				GroupDungeonConfig config = MiscGroupDungeonPorxy.config;
				// A member's answer carries the config's kill count and the count of its second
				// gathered item.
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.mGroupDungeonMonsterCount == config.killcount), "no guild dungeon answer");
				Assert.Equal(config.GatItems[1].count, ActivityData.Instance.mGroupDungeonData[1]);
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AnInvitationRefusedThenAgreedBringsThePlayerIntoTheGroup_TheLeaderAppointsIt()
	{
		LoadTables();
		int entered = 0;
		Action onEnter = () => entered++;
		MainPlayer.GroupEnterSucces += onEnter;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("invitee-tester", "Liubiao"))
			using (OtherRole leader = new OtherRole(server, "inviter-tester", "Caocao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Group(leader, Proto.Group.Request.CreateGroup, m => Proto.Group.set_req_name(m, "Wei"));
				foreach (bool agree in new[] { false, true })
				{
					Group(leader, Proto.Group.Request.Invite, m => Proto.Group.set_target_sn(m, mp.Sn));
					// Each round waits for exactly one invitation; the list is emptied at the end
					// of the round.
					Assert.True(LoginTests.PumpUntil(() => mp.GroupInviteInfo.Count == 1), "no invitation came");
					Assert.Equal("Wei", mp.GroupInviteInfo[0].GroupName);
					Assert.Equal("Caocao", mp.GroupInviteInfo[0].GroupInviteName);
					if (agree)
						mp.GroupInviteAgree(mp.GroupInviteInfo[0].GroupSn);
					else
					{
						mp.GroupInviteRefuse();
						// The leader's connection reads the invite-result reply, so the refusal
						// has reached it before the second invitation goes out.
						leader.Receive(Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Parse,
							m => Proto.Group.get_subid(m) == (int)SubID_Group.GROUP_REPLY_INVITE_RESULT ? 0 : -1);
					}
					mp.GroupInviteInfo.Clear();
				}
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "the invited player did not join");
				Assert.Equal("Wei", mp.GroupName);
				// The group now has two members: the leader and this role.
				Assert.Equal(2, mp.GetGroupMemberCount());

				Group(leader, Proto.Group.Request.Appointment, m => { Proto.Group.set_player_sn(m, mp.Sn); Proto.Group.set_appoint_type(m, GroupMemberType.VICE_LEADER); });
				Assert.True(LoginTests.PumpUntil(() => mp.GroupType == GroupMemberType.VICE_LEADER), "the appointment did not come");
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AMemberPaysItsContributionForTheGodFeteABlessingAndAPrayer_TakesThePrize_WatersTheTree()
	{
		LoadTables();
		int entered = 0;
		Action onEnter = () => entered++;
		GroupFeteData fete = null;
		List<GroupFeteHistory> history = null;
		Action<GroupFeteData, List<GroupFeteHistory>> onFete = (d, h) => { fete = d; history = h; };
		// prayed starts at -2, so that it differs both from the -1 "no prayer" index and from the
		// 0 that is waited for.
		int prayed = -2;
		Action<int, int> onPray = (count, index) => prayed = index;
		MainPlayer.GroupEnterSucces += onEnter;
		ActivityData.OnReceivedGroupFeteData += onFete;
		ActivityData.OnGroupPrayEvent += onPray;
		try
		{
			using (ServerJobsTests.EnterGame("fete-tester", "Dongzhuo"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.CreateGroup("Xiliang", "west");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				mp.GroupContribute(Proto.Group.GroupContribution.Type.Amount, 10);
				mp.UpgradeGroup();
				Assert.True(LoginTests.PumpUntil(() => mp.GroupLevel == 2 && mp.MyGroupContribution == 500), "no contribution or level");

				mp.GroupFeteDataReq();
				Assert.True(LoginTests.PumpUntil(() => fete != null), "no fete data");
				// A new group's idol starts at level 1.
				Assert.Equal(1, fete.ikonLevel);
				// Two gatherings (10 exp each) raise the idol to level 2 (at 20).
				mp.GroupFeteBeginFete(0);
				mp.GroupFeteBeginFete(0);
				Assert.True(LoginTests.PumpUntil(() => fete.ikonLevel == 2), "the idol did not rise");
				// Two offerings of 10 exp each reach the 20 needed exactly, so after the rise the
				// idol's exp is 0.
				Assert.Equal(0, fete.ikonExp);
				Assert.Equal(2, history.Count);
				Assert.Equal("Dongzhuo", history[0].name);
				mp.GroupFeteGetBlessing();
				// The two offerings and the blessing together cost 250 of the 500 contribution.
				Assert.True(LoginTests.PumpUntil(() => mp.MyGroupContribution == 250), "the offerings and the blessing were not paid");
				Assert.Equal(2, mp.FetedCount);
				Assert.Equal(1, mp.WishedCount);

				using (MsgPacket.GroupPrayMsg send = new MsgPacket.GroupPrayMsg())
				{
					send.PrayRequest(0);
					send.Send();
				}
				Assert.True(LoginTests.PumpUntil(() => prayed == 0), "no prayer answer");
				Assert.Equal(0, mp.Pray_Index);
				Assert.Equal(1, mp.Pray_Count);
				// The prayer costs another 100 contribution, which takes it from 250 to 150.
				Assert.True(LoginTests.PumpUntil(() => mp.MyGroupContribution == 150), "the prayer was not paid");
				using (MsgPacket.GroupPrayMsg send = new MsgPacket.GroupPrayMsg())
				{
					send.GetRequest();
					send.Send();
				}
				// Taking the prize puts the first prize item of group_pray into bag slot 3 and
				// resets the prayer index to -1.
				Assert.True(LoginTests.PumpUntil(() => mp.Pray_Index == -1 && mp.Bag[3] != null), "the prize did not come");
				Assert.Equal(Global.config.group_pray.Items[0].id, mp.Bag[3].refid);

				mp.GroupTreeWater();
				mp.GroupTreeWater();
				Assert.True(LoginTests.PumpUntil(() => ActivityData.Instance.group_tree_exp == 1), "the tree was not watered");

				// The day's offerings, blessings and prayers come back at the next entering.
				EnterAs("Dongzhuo", false);
				Assert.Equal(2, MainPlayer.Instance.FetedCount);
				Assert.Equal(1, MainPlayer.Instance.WishedCount);
				Assert.Equal(1, MainPlayer.Instance.Pray_Count);
				Assert.Equal(-1, MainPlayer.Instance.Pray_Index);
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ActivityData.OnReceivedGroupFeteData -= onFete;
			ActivityData.OnGroupPrayEvent -= onPray;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TwoGroupsMembersEnterATerritory_TheRankReachesTheTopThreeInOrder_AnotherMapIsNotCounted()
	{
		LoadTables();
		int entered = 0, ranks = 0;
		Action onEnter = () => entered++;
		Action onRank = () => ranks++;
		MainPlayer.GroupEnterSucces += onEnter;
		ActivityData.OnGroupTerritoryThreeRank += onRank;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("territory-tester", "Liubei"))
			using (OtherRole other = new OtherRole(server, "territory-other", "Sunce"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The first territory map of group_territory is where both groups compete.
				int map = Global.config.group_territory.Maps[0].MapId;
				mp.CreateGroup("Shu", "west");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				// A map that is no territory of group_territory counts nothing.
				mp.EnterGroupTerritory(1);
				mp.RequestTerritotyRank();
				Assert.True(LoginTests.PumpUntil(() => ranks == 1), "no territory rank");
				// With no group ranked, the first place stays null.
				Assert.Null(ActivityData.Instance.TerritoryTopThree[0]);

				Group(other, Proto.Group.Request.CreateGroup, m => Proto.Group.set_req_name(m, "Wu"));
				other.Send(Proto.PROTOCAL_TYPE.DUNGEON, Proto.C2SDungeon.Create, Proto.C2SDungeon.Free, Proto.C2SDungeon.Serialize, m =>
				{
					Proto.C2SDungeon.set_subid(m, (int)Proto.C2SDungeon.Request.EnterGroupTerritory);
					Proto.C2SDungeon.set_id(m, map);
				});
				// The other role's connection reads the TerritoryOccupy message, so its entry has
				// been counted before this role enters.
				other.Receive(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Parse,
					m => Proto.C2SActivity.get_subid(m) == (int)Proto.C2SActivity.Action.TerritoryOccupy ? 0 : -1);
				// This role enters twice, so Shu scores 2 against Wu's 1 and is ranked first.
				mp.EnterGroupTerritory(map);
				mp.EnterGroupTerritory(map);
				mp.RequestTerritotyRank();
				Assert.True(LoginTests.PumpUntil(() => ranks == 2), "no territory rank");
				TerritoryGroupRanInfo[] top = ActivityData.Instance.TerritoryTopThree;
				Assert.Equal(new[] { "Shu", "Wu" }, new[] { top[0].GroupName, top[1].GroupName });
				Assert.Equal(new[] { 1, 2 }, new[] { top[0].Rank, top[1].Rank });
				Assert.Equal(new[] { 2, 1 }, new[] { top[0].Score, top[1].Score });
				Assert.Null(top[2]);
				// The group with the higher score is the one shown as the current occupier.
				Assert.Equal("Shu", ActivityData.Instance.CurrentTerritoryOccupyName);
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ActivityData.OnGroupTerritoryThreeRank -= onRank;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void AWorldLineWithAWordInTheQualityPlaceOfALinkIsShown()
	{
		try
		{
			using (ServerJobsTests.EnterGame("bracket-tester", "Huatuo"))
			{
				Chat.Reset();
				// The message is bracketed and split by colons like a link. A plain word sits
				// where a link would have its quality.
				Chat.Instance.SendChat(Chat.WORLD, "[LFG:Ares Tower:need:two:healers]", Chat.WORLD);
				Assert.True(LoginTests.PumpUntil(() => ServerJobsTests.ChatLines().Count == 1), "no world line back");
				// As the chat window shows a line.
				string text = null;
				ChatMiddle.OnChatContent(ServerJobsTests.ChatLines()[0], Chat.WORLD, ref text);
				Assert.Contains("Huatuo", text);
				Assert.Contains("Ares Tower", text);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			Chat.Reset();
		}
	}

	[Fact]
	public void ALeaderTicksAnotherPostInTheAppointmentPanel_TheMemberIsAppointedToIt()
	{
		LoadTables();
		int entered = 0;
		Action onEnter = () => entered++;
		MainPlayer.GroupEnterSucces += onEnter;
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("appointer-tester", "Sunquan"))
			using (OtherRole member = new OtherRole(server, "appointee-tester", "Zhouyu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.CreateGroup("Wu", "the river");
				Assert.True(LoginTests.PumpUntil(() => entered == 1), "no group made");
				// The leader invites the other role. That role then reads the invite-result reply
				// and agrees, using the group's sn.
				mp.GroupInviteRequest(member.Sn);
				member.Receive(Proto.PROTOCAL_TYPE.GROUP, Proto.Group.Create, Proto.Group.Free, Proto.Group.Parse,
					m => Proto.Group.get_subid(m) == (int)SubID_Group.GROUP_REPLY_INVITE_RESULT ? 0 : -1);
				Group(member, Proto.Group.Request.InviteAgree, m => Proto.Group.set_req_group_sn(m, mp.GroupSn));
				Assert.True(LoginTests.PumpUntil(() => mp.GetGroupMemberCount() == 2), "the member did not join");

				// The popup's post boxes report to their handlers, as the prefab wires them.
				UnityEngine.PlayerLoop.RunFrame();
				GroupOperateMemberView prefab = UIFrameworkTests.GiveWindow<GroupOperateMemberView>("GroupOperateMemberView");
				foreach (string post in new[] { "ViceLeader", "Recruited", "Elite", "Member" })
				{
					// The four post boxes are found by reflection under the names ViceLeader,
					// Recruited, Elite and Member with "Box" added. Each is wired to the view's
					// matching OnHandleCheck handler.
					UICheckbox box = (UICheckbox)typeof(GroupOperateMemberView).GetField(post + "Box").GetValue(prefab);
					// Every box starts unchecked, so only the view's own code checks one.
					box.startsChecked = false;
					box.eventReceiver = prefab.gameObject;
					box.functionName = "OnHandleCheck" + post;
				}
				// The member to appoint is chosen before the view opens.
				GroupView.SelectMemberSn = member.Sn;
				GroupOperateMemberView.OpenGroupOperateMemberView();
				// One frame is run so the opened view is in place before its Instance is read.
				UnityEngine.PlayerLoop.RunFrame();
				GroupOperateMemberView view = GroupOperateMemberView.Instance;
				view.SendMessage("OnHandleAppointment");
				// Opening the appointment shows the member's current post, Member, as checked.
				Assert.True(view.MemberBox.isChecked);
				// Ticking the elite box while the member box is checked leaves only the elite box checked.
				view.EliteBox.SendMessage("OnClick");
				Assert.True(view.EliteBox.isChecked);
				Assert.False(view.MemberBox.isChecked);
				// Confirming sends the appointment for the single box that is checked.
				view.SendMessage("OnHandleConfirm");
				Assert.True(LoginTests.PumpUntil(() => mp.GetGroupMemberBySn(member.Sn).Post == GroupMemberType.ELITE), "the member was not appointed");
			}
		}
		finally
		{
			MainPlayer.GroupEnterSucces -= onEnter;
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void TheHudMadeAgainTracksTheQuestsInTheSameOrder()
	{
		LoadTables();
		List<UnityEngine.GameObject> huds = new List<UnityEngine.GameObject>();
		// The HUD of the map entered, as its prefab makes it.
		Func<MianFaceUI> makeHud = () =>
		{
			UnityEngine.GameObject hud = new UnityEngine.GameObject("MianFaceUI");
			huds.Add(hud);
			// The HUD is filled while inactive, and then one frame is run after activation. Its
			// start-up code therefore sees filled fields and lists the tracked quests.
			hud.SetActive(false);
			MianFaceUI face = UIFrameworkTests.Fill(hud.AddComponent<MianFaceUI>(), 1);
			hud.SetActive(true);
			UnityEngine.PlayerLoop.RunFrame();
			return face;
		};
		try
		{
			using (ServerJobsTests.EnterGame("trace-order-tester", "Lusu"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(2001, 5001);
				mp.RequestQuestAccept(2001, 5002);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null && mp.GetCurrentQuest(5002) != null), "the quests were not accepted");
				MianFaceUI first = makeHud();
				// The labels of the first HUD are captured, to compare with those of the HUD made
				// later.
				string[] shown = Array.ConvertAll(first.questTypes, l => l.text);
				// The tracking indexes follow the order in which the quests were accepted.
				Assert.Equal(new[] { 1, 2 }, new[] { mp.GetCurrentQuest(5001).TraceIndex, mp.GetCurrentQuest(5002).TraceIndex });

				// A scene change destroys the HUD; the new one lists the tracked quests as the old one did.
				UnityEngine.Object.DestroyImmediate(first.gameObject);
				MianFaceUI second = makeHud();
				Assert.Equal(shown, Array.ConvertAll(second.questTypes, l => l.text));
				Assert.Equal(new[] { 1, 2 }, new[] { mp.GetCurrentQuest(5001).TraceIndex, mp.GetCurrentQuest(5002).TraceIndex });
			}
		}
		finally
		{
			huds.ForEach(UnityEngine.Object.DestroyImmediate);
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheJournalCancelsTheQuestConfirmed_EvenWhenAQuestAcceptedMeanwhileResetsTheChoice()
	{
		LoadTables();
		TaskMianFaceUI window = UIFrameworkTests.GiveWindow<TaskMianFaceUI>("TaskMianFaceUI");
		window.playquestitem.gameObject.AddComponent<UICheckbox>();
		UnityEngine.GameObject accepted = new UnityEngine.GameObject("accepted"), missed = new UnityEngine.GameObject("missed");
		accepted.transform.parent = missed.transform.parent = window.transform;
		window.QuestTypeCheck = new[] { accepted.AddComponent<UICheckbox>(), missed.AddComponent<UICheckbox>() };
		// The message box is given so the cancel can ask for confirmation.
		UIFrameworkTests.GiveWindow<CommonMsgBoxUI>("CommonMsgBoxUI");
		try
		{
			using (ServerJobsTests.EnterGame("journal-cancel-tester", "Handang"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(2001, 5001);
				mp.RequestQuestAccept(2001, 5102);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5001) != null && mp.GetCurrentQuest(5102) != null), "the quests were not accepted");
				TaskMianFaceUI.OpenTaskMianFace();
				TaskMianFaceUI shown = UnityEngine.Object.FindObjectOfType<TaskMianFaceUI>();
				// The journal's second row is chosen and its cancel asked; a quest accepted before the OK puts the choice back on the first row.
				int chosen = mp.GetSortCurrentQuestList()[1].QuestId, other = mp.GetSortCurrentQuestList()[0].QuestId;
				shown.setQuest(1);
				shown.SendMessage("CancelQuestClick");
				mp.RequestQuestAccept(2001, 5103);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5103) != null), "the third quest was not accepted");
				// FirstClick on the message box stands for OK. Only the quest chosen before the
				// reset must be cancelled.
				UnityEngine.Object.FindObjectOfType<CommonMsgBoxUI>().SendMessage("FirstClick");
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(chosen) == null), "the confirmed quest was not cancelled");
				Assert.NotNull(mp.GetCurrentQuest(other));
				Assert.NotNull(mp.GetCurrentQuest(5103));
			}
		}
		finally
		{
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}
}
