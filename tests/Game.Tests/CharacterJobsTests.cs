using System;
using System.Collections.Generic;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The main screen and the character's jobs through the game's own code, with the shipped tables
/// and (where the job asks the server) against the game server's stand-in run in this process:
/// the HUD's misc proxies, feature opening, the little assistant, titles, costumes, inspecting a
/// player, skills and HP bottles.
/// </summary>
[Collection("PlayerLoop")]
public class CharacterJobsTests
{
	[Fact]
	public void TheHudsArenaProxyKnowsTheMatchMapFromTheMiscTable()
	{
		ConfigTests.LoadShipped();
		// As MianFaceUI.OnDetailUIAfterLoadLevel asks of the map entered.
		Assert.True(MiscOnlineArenaProxy.IsMatchMap(4052));
		Assert.False(MiscOnlineArenaProxy.IsMatchMap(1));
		Assert.Equal(30, MiscOnlineArenaProxy.GetMatchInterval());
		Assert.True(MiscDungeon.IsBattleField(4051));
		// Loading the table again (as this process does in several tests) keeps it so.
		ConfigTests.LoadShipped();
		Assert.True(MiscDungeon.IsBattleField(4051));
	}

	[Fact]
	public void TheAssistantListsTheCategoriesOfItsMiscRowWithTheirEntries()
	{
		ConfigTests.LoadShipped();
		List<string> categories = new List<string>();
		// As LittleAssistantUI.InitCategoryItem and InitItemPlus list them.
		AssistConfigManager.ForEachType(c => categories.Add(AssistCategoryDisplay.getAssistCategory2Name(c)));
		Assert.Equal(new[] { "我要经验", "我要变强" }, categories);
		List<AssistConfig> entries = new List<AssistConfig>();
		AssistConfigManager.ForEachCategroy(AssistCategory.LEVELUP, entries.Add);
		Assert.Equal(2, entries.Count);
		Assert.Equal("剧情副本", entries[0].Name);
		Assert.Equal(AssistType.StroyDungeon, entries[0].AType);
		Assert.Equal(1001, entries[0].outputs[0].ItemId);
		Assert.Equal(3, entries[0].outputs[0].stars);
	}

	[Fact]
	public void TheAssistantsStoryDungeonGoesToTheNpcOfChatTypeOne_TheAssistantCloses()
	{
		// The go-to actions are registered by the boot (GameManager.InitWindows).
		StartupJobsTests.RunInOwnContext(nameof(StoryDungeonGoTo), typeof(CharacterJobsTests));
	}

	static void StoryDungeonGoTo()
	{
		StartupJobsTests.Boot();
		ConfigTests.LoadShipped();
		try
		{
			using (ServerJobsTests.EnterGame("assistant-tester", "Machao"))
			{
				UnityEngine.PlayerLoop.RunFrame();
				LittleAssistantUI window = UIFrameworkTests.GiveWindow<LittleAssistantUI>("LittleAssistantUI");
				window.itemCateTemplate.AddComponent<UICheckbox>();
				UIFrameworkTests.Fill(window.itemCateTemplate.AddComponent<FuncTypeButtonUI>());
				UIFrameworkTests.Fill(window.itemTemplate.AddComponent<LittleAssistantItem>());
				window.dragObject.AddComponent<UIDraggablePanel>();
				LittleAssistantUI.OpenUI();
				LittleAssistantItem story = Array.Find(UnityEngine.Object.FindObjectsOfType<LittleAssistantItem>(), i => i.lblTaskDesc.text == "剧情副本");
				story.Clicked();
				Assert.False(WindowControl.CheckWindowShow(47));
				Assert.Equal(ChatNpcPosTable.mgr.GetReference(1).NpcId, AutoMove.Current.npcId);
			}
		}
		finally
		{
			AutoMove.Stop();
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void InspectingASecondRoleBySnShowsItsInfo_AnUnknownSnIsNotAnswered()
	{
		ConfigTests.LoadShipped();
		List<QueryPlayer> answers = new List<QueryPlayer>();
		Action<QueryPlayer> onAnswer = qp => answers.Add(qp);
		List<LoginRole[]> lists = new List<LoginRole[]>();
		Action<LoginRole[]> onList = roles => lists.Add(roles);
		QueryPlayer.QueryResult += onAnswer;
		GameLogin.RoleList += onList;
		try
		{
			using (ServerJobsTests.EnterGame("inspect-tester", "Xuhuang"))
			{
				// A second role of the account, then back into the game with the first.
				lists.Clear();
				GameLogin.ReturnToRoleSelect();
				Assert.True(LoginTests.PumpUntil(() => lists.Count == 1), "no role list");
				Assert.True(GameLogin.CreateRole("Zhanghe", 1));
				Assert.True(LoginTests.PumpUntil(() => lists.Count == 2), "no role list after create");
				LoginRole[] roles = lists[1];
				int first = roles[0].Name == "Xuhuang" ? 0 : 1;
				Assert.True(GameLogin.StartGame(first));
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "not in the game again");
				LookPlayerUI window = UIFrameworkTests.GiveWindow<LookPlayerUI>("LookPlayerUI");
				window.playerPet.gameObject.SetActive(false);
				window.soul.gameObject.SetActive(false);

				QueryPlayer.SendQuery(999999);
				QueryPlayer.SendQuery(roles[1 - first].Sn);
				Assert.True(LoginTests.PumpUntil(() => answers.Count == 1), "no answer to the query");
				QueryPlayer qp = answers[0];
				Assert.Equal(roles[1 - first].Sn, qp.sn_);
				Assert.Equal("Zhanghe", qp.name_);
				Assert.Equal(1, qp.occupation_);
				Assert.Equal(1, qp.level_);
				Assert.True(qp.maxHp_ > 0);
				// Its window (as LookPlayerUI.Initialize hooks the answer): the role's first horse, on the mount tab.
				Assert.Equal(1, qp.horse.AdvanceLevel_);
				LookPlayerUI.ShowUI(qp);
				Assert.True(UnityEngine.Object.FindObjectOfType<LookPlayerUI>().petButton.activeSelf);
			}
		}
		finally
		{
			QueryPlayer.QueryResult -= onAnswer;
			GameLogin.RoleList -= onList;
			ServerJobsTests.Leave();
			UIManager.DestroyAllWnd();
		}
	}

	[Fact]
	public void ASkillLearnedIsListedAndSetOnAShortcut_OneItCannotAffordIsNot()
	{
		ConfigTests.LoadShipped();
		Global.sr_mgr.Load(ConfigTests.TableFolder());
		List<SkillReference> learned = new List<SkillReference>();
		try
		{
			using (ServerJobsTests.EnterGame("skill-tester", "Ganning"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.AddNewSkillEvent += learned.Add;
				// Level 1, one point: the warrior's second skill costs two.
				Assert.Equal(1, mp.SkillPoint);
				LearnSkill[] list = Global.config.learn_skill.warrior;
				mp.LearnSkill(list[1].SkillRef, Global.sr_mgr.GetReference(list[1].SkillRef));
				mp.LearnSkill(list[0].SkillRef, Global.sr_mgr.GetReference(list[0].SkillRef));
				Assert.True(LoginTests.PumpUntil(() => learned.Count == 1), "no new skill");
				Assert.Equal(list[0].SkillRef, learned[0].ID);
				Assert.Equal(0, mp.SkillPoint);
				ClientSkill skill = mp.GetSkillArray()[1];
				Assert.Equal(list[0].SkillRef, skill.refid);
				Assert.Equal(1, skill.level);
				Assert.Null(mp.GetSkillArray()[2]);

				mp.ShortcutSetSkill((short)skill.refid, 2);
				Assert.True(LoginTests.PumpUntil(() => mp.GetShortCut(2).refid == skill.refid), "the skill is not on the shortcut");

				// Its next level needs role level 5: refused. The skill and the point spent come back at the next entering.
				mp.SkillUpgrade(skill.refid, 1);
				ServerJobsTests.EnterAgain();
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.GetSkillArray()[1] != null), "the skill did not come back");
				Assert.Equal(1, MainPlayer.Instance.GetSkillArray()[1].level);
				Assert.Equal(0, MainPlayer.Instance.SkillPoint);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void ASkillCastComesBackToThePlayersModelWithItsCooldown()
	{
		ConfigTests.LoadShipped();
		Global.sr_mgr.Load(ConfigTests.TableFolder());
		try
		{
			using (ServerJobsTests.EnterGame("cast-tester", "Taishici"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// As a map scene's load does (GameManager.OnLevelWasLoaded): in the game, the player's model.
				GameManager.isInGame = true;
				RoleObject ro = RoleObject.CreateGameObject(mp);
				mp.LearnSkill(10101, Global.sr_mgr.GetReference(10101));
				Assert.True(LoginTests.PumpUntil(() => mp.GetSkillArray()[1] != null), "no skill learned");
				ClientSkill skill = mp.GetSkillArray()[1];
				Assert.True(ErrorCodes.IsOK(mp.IsSkillReady(skill)));
				mp.UseSkillOnTarget(skill, mp.Sn);
				Assert.True(LoginTests.PumpUntil(() => ro.mActionPerformer.RunningCount == 1), "the cast is not played");
				Assert.True(LoginTests.PumpUntil(() => skill.cdremain > 0), "no cooldown");
				Assert.InRange(skill.cdremain, 1, 3000);
				Assert.Equal(ErrorCodes.SKILL_IN_CD, mp.IsSkillReady(skill));
			}
		}
		finally
		{
			GameManager.isInGame = false;
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void HpBottlesBoughtAreCountedAndOneDrunk_AReviveOnTheSpotPaysTheMapsCost()
	{
		ConfigTests.LoadShipped();
		try
		{
			using (ServerJobsTests.EnterGame("bottle-tester", "Dianwei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The amount comes at entering, as the HUD and bloodBottle read it.
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100), "no amount at entering");
				// As bloodBottle's two buttons ask: the offer of ten, then again (its price is more than is left).
				HpBottleSuit ten = Global.config.hp_bottle.suits[1];
				mp.BuyHpBottle(ten.count);
				Assert.True(LoginTests.PumpUntil(() => mp.amount == 100 - ten.price), "no amount after the buy");
				Assert.Equal(ten.count, mp.HpBottle);
				int left = mp.amount;
				mp.BuyHpBottle(ten.count);
				mp.ReliveSitu();
				Assert.True(LoginTests.PumpUntil(() => mp.amount == left - 10), "the revive did not pay the city's cost");
				Assert.Equal(ten.count, mp.HpBottle);

				// A bottle drunk counts down and starts its cooldown, in which the client drinks none.
				mp.UseHpBottle();
				Assert.True(LoginTests.PumpUntil(() => mp.HpBottle == ten.count - 1 && mp.CDGetHpBottle(0).remain > 0), "the bottle was not drunk");
				mp.UseHpBottle();
				ServerJobsTests.EnterAgain();
				Assert.Equal(ten.count - 1, MainPlayer.Instance.HpBottle);
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void TheCharacterReadsItsRoleRowAndItsTitlesNames_ACostumeWornAndTakenOffMovesThroughTheWardrobe()
	{
		Global.item_mgr.Load(ConfigTests.TableFolder());
		Global.role_mgr.Load(ConfigTests.TableFolder());
		Global.title_mgr.Load(ConfigTests.TableFolder());
		try
		{
			using (ServerJobsTests.EnterGame("costume-tester", "Sunquan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The occupation's player rows: its level's (as FuncUI's exp bar reads it) and level 2's.
				Assert.Equal(100, mp.RoleRef.nextlevelexp);
				Assert.Equal(250, Global.player_property[mp.Occupation, 2].nextlevelexp);
				// The level-1 title is the role's, the level-10 one not; their names are the table's.
				Assert.True(mp.HasTitle(101));
				Assert.False(mp.HasTitle(102));
				Assert.Equal("初出茅庐", Global.title_mgr.GetReference(101).Name);

				// Two costumes from the store, each used from the bag: it goes to the wardrobe and is worn.
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] != null), "no bag after entering");
				mp.GetStoreData();
				Assert.True(LoginTests.PumpUntil(() => mp.storeData.Count > 0), "no store list");
				foreach (int costume in new[] { 3001, 3002 })
					foreach (StoreReference goods in mp.storeData.Values)
						if (goods.Item == costume)
							mp.BuyStoreItem(goods.ID, 1);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[4] != null), "the costumes were not bought");
				mp.SendUseItem(3);
				Assert.True(LoginTests.PumpUntil(() => mp.Equip[ItemKind3.EQUIP_AV] != null), "the first costume is not worn");
				Assert.Equal(3001, mp.Equip[ItemKind3.EQUIP_AV].refid);
				Assert.Null(mp.Bag[3]);
				mp.SendUseItem(4);
				Assert.True(LoginTests.PumpUntil(() => mp.Equip[ItemKind3.EQUIP_AV].refid == 3002), "the second costume is not worn");
				Assert.Equal(3001, mp.ClothesStore[0].refid);

				Assert.Equal(ErrorCodes.NONE, mp.UnEquipAVItem());
				Assert.True(LoginTests.PumpUntil(() => mp.Equip[ItemKind3.EQUIP_AV] == null), "the costume was not taken off");
				Assert.Equal(3002, mp.ClothesStore[1].refid);
				Assert.Equal(ErrorCodes.ITEM_NOTEXISTS, mp.UnEquipAVItem());
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void OpenSystemGivesAFeatureItsOpeningQuest_NotYetHandedInItIsRefused()
	{
		try
		{
			// The shipped opening quests that open_system names.
			Global.quest_mgr.Load(ConfigTests.TableFolder());
			ConfigTests.LoadShipped();
			using (ServerJobsTests.EnterGame("open-tester", "Liaohua"))
			{
				// As GameManager does when the game is entered.
				FuncOpenDefine.Init();
				Assert.Null(Global.config.open_system.all);
				Assert.Equal(5102, FuncOpenDefine.GetOpenQuest(FuncOpenDefine.Func_Pet).ID);
				// Both set: the quest handed in wins.
				Assert.Equal(5103, FuncOpenDefine.GetOpenQuest(FuncOpenDefine.Tab_EquipForge).ID);
				GameMessgeUI.prompts_.Clear();
				Assert.False(FuncOpenDefine.CheckFuncOpenWithNotice(FuncOpenDefine.Tab_EquipForge, "锻造"));
				Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.COMPLETE_QUEST_PROMPT), "锻造", "锻造"), GameMessgeUI.prompts_.Dequeue().text);
			}
		}
		finally
		{
			GameMessgeUI.prompts_.Clear();
			ServerJobsTests.Leave();
		}
	}
}
