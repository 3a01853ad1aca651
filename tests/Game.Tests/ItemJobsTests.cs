using System;
using System.IO;
using GameServerStandIn;
using Xunit;

/// <summary>
/// Item, equipment and horse jobs through the game's own code against the game server's stand-in,
/// run in this process: the role carries the starter items (5 and 3 potions 1001, a sword 2001).
/// </summary>
[Collection("PlayerLoop")]
public class ItemJobsTests
{
	/// <summary>The shipped tables (res/table), loaded as the start-up loads them; enters with a new role.</summary>
	static GameServer Enter(string account, string roleName)
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "res", "table")))
			dir = Path.GetDirectoryName(dir);
		ConfigTables.LoadAll(Path.Combine(dir, "res", "table"));
		GameServer server = ServerJobsTests.EnterGame(account, roleName);
		Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance.Bag[2] != null), "no bag after entering");
		return server;
	}

	[Fact]
	public void AQualityUpRaisesTheSwordFromItsTableQuality_WithoutMaterialItFails()
	{
		try
		{
			using (Enter("quality-tester", "Zhangfei"))
			{
				MainPlayer mp = MainPlayer.Instance;
				Assert.Equal(2, mp.Bag[2].quality);
				mp.SendQualityLevelUp(2, 0, new int[0]);
				mp.SendQualityLevelUp(2, 0, new[] { 1 });
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[1].count == 2), "no material was taken");
				Assert.True(LoginTests.PumpUntil(() => mp.Bag[2].quality == 3), "the sword's quality did not rise one from its table's");
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}
}
