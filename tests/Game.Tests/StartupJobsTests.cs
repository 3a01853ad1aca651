using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using GameServerStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up and entering the map: the boot's calls, once; entering the game through the
/// loading chain against the server stand-in (server time, the main player's model, the HUD, the
/// day change, the activity open now); the activities' open state from the activity table's time
/// columns.
/// </summary>
[Collection("PlayerLoop")]
public class StartupJobsTests
{
	/// <summary>
	/// The boot and the map run in a load context of their own, with their own copies of the game
	/// and the engine: the windows' static hooks the boot registers and the scene it loads stay
	/// out of the other tests.
	/// </summary>
	sealed class OwnContext : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name.StartsWith("xunit") || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
		}
	}

	internal static void RunInOwnContext(string test, Type type = null)
	{
		Assembly tests = new OwnContext().LoadFromAssemblyPath(typeof(StartupJobsTests).Assembly.Location);
		try
		{
			tests.GetType((type ?? typeof(StartupJobsTests)).FullName).GetMethod(test, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>The start's part: the boot object of the first scene; the log of its boot.</summary>
	internal static List<LogRecord> Boot()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		PlayerLoop.RunFrame();
		return new List<LogRecord>(LogManager.GetEnumerator());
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
		RunInOwnContext(nameof(BootOnce));
	}

	static void BootOnce()
	{
		List<LogRecord> log = Boot();
		Assert.Single(log, r => r.log == "GameManager: start-up");
		Assert.Single(log, r => r.log == "BeginGameInitialization");
		Assert.DoesNotContain(log, r => r.type == LogType.Error || r.type == LogType.Exception || r.log.Contains("no channel platform"));
		// The language paths are set once, by LanguageManager's static constructor at its first use.
		Assert.DoesNotContain(log, r => r.log.StartsWith("ErrorCodes Path="));
	}

	[Fact]
	public void EnteringTheMapMakesTheModelAndTheHud_TheServerTimeOpensTheActivityOfNow()
	{
		RunInOwnContext(nameof(EnterMap));
	}

	static void EnterMap()
	{
		Boot();
		ConfigTests.LoadShipped();
		List<int> opened = new List<int>();
		ActivityManager.OnEvent_ActivityOpen += (ar, left) => opened.Add(ar.ID);
		int dayChanges = 0;
		MainPlayer.OnDayChangeEvent += () => dayChanges++;
		try
		{
			uint before = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			using (GameServer server = ServerJobsTests.EnterGame("map-tester", "Zhangfei"))
			{
				Assert.InRange(XYTime.ServerTick, before, before + 5);

				// The loading scene's part: the level's loaders, then the map scene comes up.
				LogManager.Clear();
				LoadMap();
				Assert.Equal(GameLogin.GameLevel, Application.loadedLevelName);
				Assert.Same(MainPlayer.Instance, RoleObject.mainPlayer.cr);
				Assert.True(WindowControl.CheckWindowShow(GUIDefine.UI_GAME_MIANFACEUI));
				PlayerLoop.RunFrame();
				MianFaceUI hud = UnityEngine.Object.FindObjectOfType<MianFaceUI>();
				Assert.Equal("Zhangfei", hud.MpName.text);
				Assert.Equal(MainPlayer.Instance.Level.ToString(), hud.MpLevel.text);
				Assert.Equal(MainPlayer.Instance.amount.ToString(), hud.MpMoney.text);
				Assert.DoesNotContain(LogManager.GetEnumerator(), r => r.log.Contains("same key"));

				// In the game each frame sets the open state: 36 and the hot 43 run all day, 37 has no time.
				PlayerLoop.RunFrame();
				Assert.Contains(36, opened);
				Assert.DoesNotContain(37, opened);
				Assert.True(Global.activity_mgr.GetReference(36).TimeLeft > 0);
				ActivityUIOpener.GotoActivityByID(36);
				Assert.True(WindowControl.CheckWindowShow(92));
				Assert.Equal(ErrorCodes.ACTIVITY_IS_CLOSED, ActivityManager.CheckEnterCondition(37));
				ActivityUIOpener.GotoActivityByID(37);
				Assert.False(WindowControl.CheckWindowShow(94));
				ActivityUIOpener.GotoActivityByID(43);
				Assert.True(WindowControl.CheckWindowShow(106));

				server.DayChanged();
				Assert.True(LoginTests.PumpUntil(() => dayChanges == 1), "no day change");
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	[Fact]
	public void LeavingToTheRoleListAndToLoginLogsNoException_TheNextRoleKeepsNoChatLineOrActivityData()
	{
		RunInOwnContext(nameof(LeaveTheGame));
	}

	static void LeaveTheGame()
	{
		Boot();
		ConfigTests.LoadShipped();
		List<LoginRole[]> lists = new List<LoginRole[]>();
		GameLogin.RoleList += roles => lists.Add(roles);
		try
		{
			using (GameServer server = ServerJobsTests.EnterGame("leave-tester", "Xiahouyuan"))
			{
				foreach (bool toLogin in new[] { false, true })
				{
					// In the map with a window that reads the main player when it is destroyed, a chat line and warlords data.
					LoadMap();
					GameObject fund = new GameObject("LevelFundUI");
					fund.SetActive(false);
					UnityEngine.Object.DontDestroyOnLoad(fund);
					LevelFundUI ui = fund.AddComponent<LevelFundUI>();
					ui.prompt1Label = new GameObject("prompt").AddComponent<UILabel>();
					ui.fundUIGrid = new GameObject("grid").AddComponent<UIGrid>();
					ui.prompt1Label.transform.parent = ui.fundUIGrid.transform.parent = fund.transform;
					UIManager.prefabs_[fund.name] = fund;
					LevelFundUI.OpenUI();
					Chat.Reset();
					Chat.Instance.SendChat(Chat.WORLD, "farewell", Chat.WORLD);
					MainPlayer.Instance.RequestWarlordData();
					Assert.True(LoginTests.PumpUntil(() => ServerJobsTests.ChatLines().Count == 1 && ActivityData.Instance.WarlordCamp != 0), "no line or warlords data");
					PlayerLoop.RunFrame();
					LogManager.Clear();

					lists.Clear();
					if (toLogin)
						GameManager.Instance.ReturnToLogin();
					else
						GameLogin.ReturnToRoleSelect();
					Assert.True(toLogin || LoginTests.PumpUntil(() => lists.Count == 1), "no role list");
					Run(AsyncLevelLoader.DataLoader);
					Run(AsyncLevelLoader.DataLoader.Next);
					Assert.Equal(toLogin ? GameManager.LoginLevel : GameLogin.RoleSelectionLevel, Application.loadedLevelName);
					if (toLogin)
						Assert.True(GameLogin.LoginToServer("127.0.0.1", ServerSettings.DefaultPort, "leave-tester", "secret"));
					Assert.True(LoginTests.PumpUntil(() => lists.Count == 1), "no role list");
					Assert.DoesNotContain(LogManager.GetEnumerator(), r => r.type == LogType.Exception);
					Assert.Empty(ServerJobsTests.ChatLines());
					Assert.Equal(0, ActivityData.Instance.WarlordCamp);

					// The next role enters.
					string next = toLogin ? "Caohong" : "Caoren";
					Assert.True(GameLogin.CreateRole(next, 0));
					Assert.True(LoginTests.PumpUntil(() => lists.Count == 2), "no role list after create");
					Assert.True(GameLogin.StartGame(Array.FindIndex(lists[1], r => r.Name == next)));
					Assert.True(LoginTests.PumpUntil(() => MainPlayer.Instance != null), "the next role did not enter");
				}
			}
		}
		finally
		{
			ServerJobsTests.Leave();
		}
	}

	/// <summary>The loading scene's part after entering: the level's loaders, with the HUD's prefab and blank ones of its windows, then the map scene.</summary>
	static void LoadMap()
	{
		AsyncDataLoader loader = AsyncLevelLoader.DataLoader;
		Run(loader);
		UIFrameworkTests.GiveWindow<MianFaceUI>("MianFaceUI");
		foreach (string name in new[] { "HotTLFeedback", "HotTLDiscuss", "HotSoulLevelUp" })
			UIManager.prefabs_[name] = new GameObject(name);
		foreach (string name in new[] { "MianFaceUI", "HotTLFeedback", "HotTLDiscuss", "HotSoulLevelUp" })
			UnityEngine.Object.DontDestroyOnLoad(UIManager.prefabs_[name]);
		Run(loader.Next);
	}

	[Fact]
	public void AnActivityOpensInItsTimeWindowOnItsDays_AndClosesAtItsEnd()
	{
		// Every Friday from 23:30 for an hour; from 24 December to 2 January, 10:00 to 22:00.
		ActivityReference boss = new ActivityReference { BeginWeekDay = 5, BeginHour = 23, BeginMinute = 30, TimeLimit = 3600 };
		ActivityReference feast = new ActivityReference { BeginMonth = 12, BeginDay = 24, EndMonth = 1, EndDay = 2, BeginHour = 10, EndHour = 22 };
		DateTime friday = new DateTime(2026, 12, 25);
		Assert.Equal(0, ActivityManager.SecondsLeft(boss, friday.AddHours(23).AddMinutes(29)));
		Assert.Equal(3600, ActivityManager.SecondsLeft(boss, friday.AddHours(23).AddMinutes(30)));
		Assert.Equal(1200, ActivityManager.SecondsLeft(boss, friday.AddDays(1).AddMinutes(10)));
		Assert.Equal(0, ActivityManager.SecondsLeft(boss, friday.AddDays(1).AddHours(23).AddMinutes(40)));
		Assert.Equal(3600, ActivityManager.SecondsLeft(feast, new DateTime(2027, 1, 1, 21, 0, 0)));
		Assert.Equal(0, ActivityManager.SecondsLeft(feast, new DateTime(2027, 1, 3, 12, 0, 0)));
		Assert.Equal(0, ActivityManager.SecondsLeft(feast, new DateTime(2026, 12, 24, 9, 0, 0)));

		// The shipped all-day row, ending at 20:00 here: opened once, closed at the end.
		ActivityManager activities = new ActivityManager();
		activities.Load(Tables());
		ActivityReference ar = activities.GetReference(36);
		ar.EndHour = 20;
		List<string> events = new List<string>();
		Action<ActivityReference, int> onOpen = (a, left) => { if (a == ar) events.Add("open " + a.ID + " " + left); };
		Action<ActivityReference, int> onClose = (a, left) => { if (a == ar) events.Add("close " + a.ID); };
		ActivityManager.OnEvent_ActivityOpen += onOpen;
		ActivityManager.OnEvent_ActivityClose += onClose;
		try
		{
			activities.UpdateOpen(friday.AddHours(19));
			activities.UpdateOpen(friday.AddHours(19.5));
			Assert.True(ar.IsOpen);
			Assert.Equal(1800, ar.TimeLeft);
			activities.UpdateOpen(friday.AddHours(20));
			Assert.False(ar.IsOpen);
			Assert.Equal(new[] { "open 36 3600", "close 36" }, events);
		}
		finally
		{
			ActivityManager.OnEvent_ActivityOpen -= onOpen;
			ActivityManager.OnEvent_ActivityClose -= onClose;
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
