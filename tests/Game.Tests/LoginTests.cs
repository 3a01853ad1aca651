using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The login through the game's GameLogin against the game server's stand-in, run in this process
/// on a free loopback port (the setting GAME_SERVER_PORT points the server list's 7000 at it).
/// </summary>
[Collection("PlayerLoop")]
public class LoginTests
{
	const int TimeoutMs = 5000;

	/// <summary>
	/// Pumps the network until done() holds or the time is up; a held dispatch is let go at once,
	/// as the scene being up would (GameManager.LevelReady).
	/// </summary>
	internal static bool PumpUntil(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < TimeoutMs)
		{
			NetworkManager.SetHolding(false);
			NetworkManager.Process();
			Thread.Sleep(5);
		}
		return done();
	}

	/// <summary>Starts the server and logs the account in; the first role list has come.</summary>
	internal static GameServer LoginToNewServer(string account, List<LoginRole[]> lists, string folder = null)
	{
		GameServer server = new GameServer(new ServerSettings { Port = 0, DataFolder = folder });
		server.Start();
		Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, server.Port.ToString());
		Assert.True(GameLogin.LoginToServer("127.0.0.1", ServerSettings.DefaultPort, account, "secret"));
		Assert.True(PumpUntil(() => lists.Count == 1), "no role list after login");
		return server;
	}

	[Fact]
	public void LoginGivesTheRoleList_CreateGivesZeroThenTheNewRole_ASameNameGivesThree()
	{
		List<LoginRole[]> lists = new List<LoginRole[]>();
		List<int> results = new List<int>();
		Action<LoginRole[]> onList = roles => lists.Add(roles);
		Action<int> onResult = result => results.Add(result);
		GameLogin.RoleList += onList;
		GameLogin.CreateResult += onResult;
		try
		{
			using (LoginToNewServer("login-tester", lists))
			{
				Assert.Equal("login-tester", GameLogin.Account);
				Assert.Empty(GameLogin.GetRoles());

				Assert.True(GameLogin.CreateRole("关羽", 2));
				Assert.True(PumpUntil(() => lists.Count == 2), "no role list after create");
				Assert.Equal(new[] { 0 }, results);
				LoginRole role = Assert.Single(GameLogin.GetRoles());
				Assert.Equal("关羽", role.Name);
				Assert.Equal(2, role.Occupation);
				Assert.Equal(1, role.Level);
				Assert.NotEqual(0, role.Sn);
				Assert.NotEqual(0u, role.saveTime);

				Assert.True(GameLogin.CreateRole("关羽", 0));
				Assert.True(GameLogin.CreateRole("", 0));
				Assert.True(PumpUntil(() => results.Count == 3), "no result for the refused creates");
				Assert.Equal(new[] { 0, 3, 4 }, results);
				Assert.Equal(2, lists.Count);
				Assert.Single(GameLogin.GetRoles());
			}
		}
		finally
		{
			GameLogin.RoleList -= onList;
			GameLogin.CreateResult -= onResult;
			NetworkManager.Disconnect();
			Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, null);
		}
	}
}
