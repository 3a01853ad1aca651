using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GameServerStandIn;
using Xunit;

/// <summary>
/// In-game jobs through the game's own code against the game server's stand-in, run in this
/// process on a free loopback port: chat, quests and the bag.
/// </summary>
[Collection("PlayerLoop")]
public class ServerJobsTests
{
	/// <summary>Logs a new account in, makes a role and enters the game with it.</summary>
	static GameServer EnterGame(string account, string roleName)
	{
		List<LoginRole[]> lists = new List<LoginRole[]>();
		Action<LoginRole[]> onList = roles => lists.Add(roles);
		GameLogin.RoleList += onList;
		try
		{
			GameServer server = LoginTests.LoginToNewServer(account, lists);
			Assert.True(GameLogin.CreateRole(roleName, 0));
			Assert.True(LoginTests.PumpUntil(() => lists.Count == 2), "no role list after create");
			Assert.True(GameLogin.StartGame(0));
			Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "no main player after StartGame");
			return server;
		}
		finally
		{
			GameLogin.RoleList -= onList;
		}
	}

	static void Leave()
	{
		NetworkManager.Disconnect();
		Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, null);
		MainPlayer.Release();
	}

	static List<MaintainChat> ChatLines()
	{
		List<MaintainChat> lines = new List<MaintainChat>();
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
				Chat.Reset();
				Chat.Instance.SendChat(Chat.WORLD, "hello all", Chat.WORLD);
				Assert.True(LoginTests.PumpUntil(() => ChatLines().Count == 1), "no world line back");
				MaintainChat line = ChatLines()[0];
				Assert.Equal(Chat.WORLD, line.channelType);
				Assert.Equal("hello all", line.content);
				Assert.Equal("Huangzhong", line.senderName);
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
		string folder = Path.Combine(Path.GetTempPath(), "ServerJobsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		try
		{
			// A quest without conditions: it only waits to be handed in.
			File.WriteAllText(Path.Combine(folder, "QuestReference.txt"),
				"ID\tName\tQuestId\tQuestGroup\tMinPlayerLevel\tConditionCfg\tCompleteDesc\n" +
				"5101\t送信\t5101\t5\t1\t\t\n");
			Global.quest_mgr.Load(folder);
			using (EnterGame("quest-tester", "Machao"))
			{
				MainPlayer mp = MainPlayer.Instance;
				mp.RequestQuestAccept(7, 5101);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5101) != null), "the accepted quest is not held");
				Assert.True(mp.IsQuestAlreadyAccepted(5101));

				mp.RequestQuestSubmit(7, 5101);
				Assert.True(LoginTests.PumpUntil(() => mp.GetCurrentQuest(5101) == null), "the handed-in quest is still held");
				Assert.Equal(1, mp.GetCompleteCount(5101));
			}
		}
		finally
		{
			Leave();
			Directory.Delete(folder, true);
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

				mp.SendUseItem(0);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[0].count == 4), "the use did not take one potion");

				int[] order = new int[mp.bagSize];
				Dictionary<int, ArrayList> stacks = new Dictionary<int, ArrayList>();
				MainPlayer.GetStackItemsIndex(mp.Bag, mp.bagSize, ref order, ref stacks);
				mp.SendArrangeBagRequestToServer(order, stacks, BagType.BAG);
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2] == null), "the bag was not arranged");
				Assert.Equal(2, mp.curBagSize);
				ClientItem potions = mp.BagGetByRefid(1001);
				Assert.Equal(7, potions.count);
				int sword = mp.Bag[0].refid == 2001 ? 0 : 1;
				Assert.Equal(2001, mp.Bag[sword].refid);

				mp.BagQuickSellItems(new[] { sword });
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[sword] == null), "the sold sword is still in the bag");
				Assert.Equal(1, mp.curBagSize);
				Assert.Same(potions, mp.BagGetByRefid(1001));
			}
		}
		finally
		{
			Leave();
		}
	}

	/// <summary>The shipped item table (res/table): 1001 a stackable potion (99), 2001 a sword.</summary>
	static void LoadItems()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "res", "table")))
			dir = Path.GetDirectoryName(dir);
		Global.item_mgr.Load(Path.Combine(dir, "res", "table"));
	}
}
