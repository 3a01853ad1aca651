using System;
using System.IO;
using Xunit;

/// <summary>
/// Shops, payment, VIP and welfare through the game's own code against the game server's
/// stand-in, run in this process, with the shipped tables (res/table).
/// </summary>
[Collection("PlayerLoop")]
public class WelfareJobsTests
{
	static void LoadTables()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "res", "table")))
			dir = Path.GetDirectoryName(dir);
		Global.item_mgr.Load(Path.Combine(dir, "res", "table"));
		Global.misc_mgr.Load(Path.Combine(dir, "res", "table"));
	}

	/// <summary>Leaves the game; the scene load that entering asked for is done now, not in the next test's first frame.</summary>
	static void Leave()
	{
		ServerJobsTests.Leave();
		UnityEngine.PlayerLoop.RunFrame();
	}

	[Fact]
	public void SigningInTwiceADayCountsOnceAndGivesTheDaysAwardOnce()
	{
		LoadTables();
		int answers = 0, lastCount = -1;
		Action<bool, int> onSign = (today, count) => { answers++; lastCount = count; };
		MainPlayer.SignInChangedEvent += onSign;
		try
		{
			using (ServerJobsTests.EnterGame("sign-tester", "Sunquan"))
			{
				MainPlayer mp = MainPlayer.Instance;
				// The sign-in window makes a slot of each of the week's days.
				for (int i = 0; i < 7; i++)
					Assert.NotNull(Global.config.sign_manager.sign_setting[i].items);
				mp.OnSignInSet();
				Assert.True(LoginTests.PumpUntil(() => answers == 1 && mp.BagGetAvailableCount(3600) == 1), "no sign-in or its award");
				mp.OnSignInSet();
				Assert.True(LoginTests.PumpUntil(() => answers == 2), "no answer to the second sign-in");
				Assert.Equal(1, lastCount);
				Assert.Equal(1, mp.BagGetAvailableCount(3600));
			}
		}
		finally
		{
			MainPlayer.SignInChangedEvent -= onSign;
			Leave();
		}
	}
}
