using System;
using System.Collections.Generic;
using GameServerStandIn;
using Xunit;

/// <summary>
/// Entering the game through GameLogin.StartGame against the game server's stand-in: the server's
/// PlayerInfo/PlayerBase/ExtData make the main player of the chosen role.
/// </summary>
[Collection("PlayerLoop")]
public class EnterGameTests
{
	[Fact]
	public void StartGameMakesTheMainPlayerOfTheChosenRole()
	{
		// Collects every role list the client raises. The login's list is the first, so the
		// create's reply brings the count to two.
		List<LoginRole[]> lists = new List<LoginRole[]>();
		Action<LoginRole[]> onList = roles => lists.Add(roles);
		GameLogin.RoleList += onList;
		try
		{
			using (LoginTests.LoginToNewServer("enter-tester", lists))
			{
				Assert.True(GameLogin.CreateRole("Zhaoyun", 1));
				Assert.True(LoginTests.PumpUntil(() => lists.Count == 2), "no role list after create");

				Assert.True(GameLogin.StartGame(0));
				Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "no main player after StartGame");
				Assert.Equal("Zhaoyun", MainPlayer.Instance.Name);
				// StartGame(0) picked the first role, so the main player must carry that role's
				// sn.
				Assert.Equal(GameLogin.GetRoles()[0].Sn, MainPlayer.Instance.Sn);
				Assert.Equal(1, MainPlayer.Instance.Occupation);
				Assert.Equal(1, MainPlayer.Instance.Level);
				Assert.Equal(100f, MainPlayer.Instance.X);
				Assert.Equal(120f, MainPlayer.Instance.Z);
			}
		}
		finally
		{
			// The teardown undoes each piece of shared state, so later tests in the PlayerLoop
			// collection start without it: the handler, the connection, the port setting and the
			// main player.
			GameLogin.RoleList -= onList;
			NetworkManager.Disconnect();
			Environment.SetEnvironmentVariable(GameLogin.ServerPortSetting, null);
			MainPlayer.Release();
		}
	}
}
