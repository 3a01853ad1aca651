using System;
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
}
