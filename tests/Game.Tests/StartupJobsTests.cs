using System;
using System.Collections.Generic;
using System.IO;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up and entering the map: the boot's calls, once; entering the game through the
/// loading chain against the server stand-in (server time, the main player's model, the HUD, the
/// day change).
/// </summary>
[Collection("PlayerLoop")]
public class StartupJobsTests
{
	// The boot object is made once in the test process, as the start makes it once.
	static List<LogRecord> bootLog_;

	static List<LogRecord> Boot()
	{
		if (bootLog_ == null)
		{
			LogManager.Clear();
			new GameObject("GameManager").AddComponent<GameManager>();
			PlayerLoop.RunFrame();
			bootLog_ = new List<LogRecord>(LogManager.GetEnumerator());
		}
		return bootLog_;
	}

	static string Tables()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "res", "version.txt")))
			dir = Path.GetDirectoryName(dir);
		return Path.Combine(dir, "res", "table");
	}

	[Fact]
	public void TheBootMakesEachStartUpCallOnce_WithoutAFailure()
	{
		List<LogRecord> log = Boot();
		Assert.Single(log, r => r.log == "GameManager: start-up");
		Assert.Single(log, r => r.log == "BeginGameInitialization");
		Assert.DoesNotContain(log, r => r.type == LogType.Error || r.type == LogType.Exception || r.log.Contains("no channel platform"));
		// The language paths are set once, by LanguageManager's static constructor at its first use.
		Assert.DoesNotContain(log, r => r.log.StartsWith("ErrorCodes Path="));
	}

	[Fact]
	public void EnteringTheMapMakesTheModelAndTheHud_AndSetsTheServerTime()
	{
		Boot();
		ConfigTables.LoadAll(Tables());
		int dayChanges = 0;
		Action onDay = () => dayChanges++;
		MainPlayer.OnDayChangeEvent += onDay;
		try
		{
			XYTime.OnServerNotifyTime(0);
			uint before = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			using (GameServer server = ServerJobsTests.EnterGame("map-tester", "Zhangfei"))
			{
				Assert.InRange(XYTime.ServerTick, before, before + 5);

				// The loading scene's part: the level's loaders, then the map scene comes up.
				LogManager.Clear();
				AsyncDataLoader loader = AsyncLevelLoader.DataLoader;
				Run(loader);
				foreach (string name in new[] { "MianFaceUI" })
				{
					UIManager.prefabs_[name] = new GameObject(name);
					UnityEngine.Object.DontDestroyOnLoad(UIManager.prefabs_[name]);
				}
				Run(loader.Next);
				Assert.Equal(GameLogin.GameLevel, Application.loadedLevelName);
				Assert.Same(MainPlayer.Instance, RoleObject.mainPlayer.cr);
				Assert.True(WindowControl.CheckWindowShow(GUIDefine.UI_GAME_MIANFACEUI));
				Assert.DoesNotContain(LogManager.GetEnumerator(), r => r.log.Contains("same key"));

				server.DayChanged();
				Assert.True(LoginTests.PumpUntil(() => dayChanges == 1), "no day change");
			}
		}
		finally
		{
			MainPlayer.OnDayChangeEvent -= onDay;
			GameManager.isInGame = false;
			ServerJobsTests.Leave();
		}
	}

	/// <summary>
	/// Runs a loader as the loading scene does: its Execute, and its Progress read each frame,
	/// until it is done (10 s at most).
	/// </summary>
	static void Run(AsyncDataLoader loader)
	{
		XYCoroutineEngine.Execute(loader.Execute());
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (!loader.IsDone && clock.Elapsed.TotalSeconds < 10)
		{
			PlayerLoop.RunFrame();
			float progress = loader.Progress;
			System.Threading.Thread.Sleep(1);
		}
		Assert.True(loader.IsDone, loader.GetType().Name + " did not finish");
	}
}
