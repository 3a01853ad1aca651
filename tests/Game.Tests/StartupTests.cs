/*
 * Runs the start-up loaders against the files under res/, found by ProjectRoot, with Unity's
 * streaming and persistent paths set through environment variables. Run drives a loader's Execute
 * coroutine through XYCoroutineEngine and runs PlayerLoop frames until both the coroutine has
 * ended and IsDone holds, giving up after 10 seconds. Each test sets the Global versions, URL
 * config, asset table and update list it needs, and puts back in finally the ones it swapped.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up's loading chain: the version decision, one run from the version check through
/// GameInitLoader to the Login scene's loader with the data shipped under res/, and an update from a
/// local update folder; the asset loader's concurrency limit; World's map-state queries.
/// </summary>
[Collection("PlayerLoop")]
public class StartupTests
{
    [Theory]
    [InlineData("1.0.0", "1.0.1", true)]
    [InlineData("1.0.9", "1.1.0", true)]
    [InlineData("1.0.1", "1.0.1", false)]
    [InlineData("1.2.0", "1.1.9", false)]
    public void VersionCheck_GoesToUpdatingLoaderOnlyWhenTheServerIsNewer(string client, string server, bool update)
    {
        Global.client_version = new ClientVersion { version = client };
        Global.server_version = new ClientVersion { version = server };
        Global.url_config = new UrlConfig { outside = new UpdateUrl { android = "file:///nonexistent" } };

        // Only a strictly newer server version sends the chain to UpdatingLoader; an equal or
        // older one goes straight to GameInitLoader.
        Assert.Equal(update, CheckSDKVersionLoader.NeedUpdate(Global.client_version, Global.server_version));
        AsyncDataLoader next = new CheckSDKVersionLoader().Next;
        Assert.IsType(update ? typeof(UpdatingLoader) : typeof(GameInitLoader), next);
    }

    /// <summary>
    /// In a load context of its own (StartupJobsTests.RunInOwnContext): GameInitLoader loads the
    /// config tables, which the start-up does once in a process.
    /// </summary>
    [Fact]
    public void StartupChain_ReadsVersionServerListAndTexts_ThenLoadsTheTargetLevel()
    {
        // Run in a load context of its own, since the config tables load once per process.
        StartupJobsTests.RunInOwnContext(nameof(StartupChain), typeof(StartupTests));
    }

    static void StartupChain()
    {
        // Streaming assets point at the project root so the shipped res/ is read; the persistent
        // path is a fresh temporary folder.
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", ProjectRoot());
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "startup-tests-" + Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable(CheckSDKVersionLoader.ServerSetting, null);
        XYSingleAssetLoader.SetConcurrenceLimit(10);

        AsyncDataLoader check = new CheckSDKVersionLoader();
        Run(check);
        Assert.Equal("1.0.0", Global.client_version.version);
        Assert.Equal("1.0.0", Global.server_version.version);
        Assert.Equal("127.0.0.1", Global.server_list.parts[0].ServerList[0].IP);
        Assert.True(Global.announce.IsTimeEffective());
        // Each loader ends at its share of overall progress: 0.1 after the check and 0.9 after
        // init.
        Assert.Equal(0.1f, check.Progress, 3);

        AsyncDataLoader init = check.Next;
        Assert.IsType<GameInitLoader>(init);
        Run(init);
        Assert.NotEmpty(Global.Name);
        Assert.NotEmpty(Global.Male);
        Assert.NotEmpty(Global.Female);
        Assert.NotNull(Global.preload_path);
        Assert.Equal(0.9f, init.Progress, 3);

        // Init hands the chain on to the target level's loader.
        Assert.IsType<TargetLevelLoader>(init.Next);
    }

    [Fact]
    public void UpdatingLoader_DownloadsNewerRevisionsUnpacksZipsAndRecordsThem_SkipsOlderOnes()
    {
        string root = Path.Combine(Path.GetTempPath(), "updating-tests-" + Guid.NewGuid().ToString("N"));
        string server = Path.Combine(root, "server");
        string persistent = Path.Combine(root, "persistent");
        Directory.CreateDirectory(Path.Combine(server, "res"));
        File.WriteAllText(Path.Combine(server, "res", "a.txt"), "a, revision 2");
        File.WriteAllText(Path.Combine(server, "res", "b.txt"), "b, revision 1");
        using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(Path.Combine(server, "res", "pack.zip"))))
        {
            zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("c.txt"));
            byte[] data = System.Text.Encoding.UTF8.GetBytes("c, from the zip");
            zip.Write(data, 0, data.Length);
            zip.CloseEntry();
        }
        string oldPersistent = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        LocalAssetTable oldTable = Global.asset_table;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistent);
        try
        {
            Global.url_config = new UrlConfig { outside = new UpdateUrl { android = "file://" + server } };
            Global.client_version = new ClientVersion { version = "1.0.0" };
            Global.server_version = new ClientVersion { version = "1.0.1" };
            // Traced: a's server revision 2 beats the local 1, so it is downloaded; b's 1 is below
            // the local 3, so it is skipped and keeps 3; pack is new, so it is downloaded,
            // unpacked to c.txt and the zip removed.
            Global.server_version.assetlist.Add("a;0;res/a.txt;2;13");
            Global.server_version.assetlist.Add("b;0;res/b.txt;1;13");
            Global.server_version.assetlist.Add("pack;0;res/pack.zip;1;0");
            Global.asset_table = new LocalAssetTable();
            Global.asset_table.Update(Asset("a;0;res/a.txt;1;0"));
            Global.asset_table.Update(Asset("b;0;res/b.txt;3;0"));
            Global.update_list.Clear();

            // Progress starts at 0.1 and the loader adds 0.7, ending at 0.8.
            UpdatingLoader loader = new UpdatingLoader(0.1f, 0.7f);
            Run(loader);

            string res = Application.persistentDataPath + "/res/";
            Assert.Equal("a, revision 2", File.ReadAllText(res + "a.txt"));
            Assert.False(File.Exists(res + "b.txt"));
            Assert.Equal("c, from the zip", File.ReadAllText(res + "c.txt"));
            Assert.False(File.Exists(res + "pack.zip"));
            Assert.Equal(0.8f, loader.Progress, 3);
            // After the update the client takes the server's version.
            Assert.Equal("1.0.1", Global.client_version.version);

            // The table written to the persistent folder: what arrived, the skipped entry as it was.
            LocalAssetTable written = new LocalAssetTable();
            written.Load();
            Assert.Equal("1.0.1", written.CachedVersion);
            Assert.Equal(2, written.GetFromName("a").revision);
            Assert.Equal(3, written.GetFromName("b").revision);
            Assert.Equal(1, written.GetFromName("pack").revision);
            Assert.Equal("res/c.txt", written.GetFromName("c").source);
            // Full names of updated assets point into the persistent folder as file URLs.
            Assert.Equal("file://" + res + "a.txt", written.GetAssetFullName("res/a.txt"));
            Assert.Equal("file://" + res + "c.txt", written.GetAssetFullName("res/c.txt"));
        }
        finally
        {
            Global.asset_table = oldTable;
            Global.update_list.Clear();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", oldPersistent);
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void SingleAssetLoader_RunsAtMostTheLimit_WaitingLoadsStartAsSlotsFreeOrTheLimitRises()
    {
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", ProjectRoot());
        Global.asset_table = new LocalAssetTable();
        string[] paths = { "res/TXT/Name.txt", "res/TXT/Male.txt", "res/TXT/Female.txt", "res/TXT/BadWord.txt", "res/TXT/Warmprompt.txt" };
        System.Collections.Generic.List<object> called = new System.Collections.Generic.List<object>();
        AsyncLoadRequest[] requests = new AsyncLoadRequest[paths.Length];

        // With a limit of 2, five requests leave 2 running and 3 waiting.
        XYSingleAssetLoader.SetConcurrenceLimit(2);
        try
        {
            for (int i = 0; i < paths.Length; i++)
            {
                // The context i is handed back to the callback, so every load can be seen to have
                // called it.
                requests[i] = XYSingleAssetLoader.AsyncLoad(paths[i], (context, asset) => called.Add(context), i);
            }
            Assert.Equal(2, XYSingleAssetLoader.RunningCount);
            Assert.Equal(3, XYSingleAssetLoader.WaitingCount);

            // Each finished load frees its slot for the next waiting one.
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            int done = 0;
            while (done == 0 && clock.Elapsed.TotalSeconds < 10)
            {
                PlayerLoop.RunFrame();
                done = Array.FindAll(requests, r => r.isDone).Length;
                // On every frame the running count is min(2, unfinished): with 1 done, 2 still
                // run.
                Assert.Equal(Math.Min(2, paths.Length - done), XYSingleAssetLoader.RunningCount);
                System.Threading.Thread.Sleep(1);
            }
            Assert.True(done > 0, "no load finished");

            // As AsyncLevelLoader does for a scene's preload: the waiting loads start as the limit rises.
            XYSingleAssetLoader.SetConcurrenceLimit(10);
            // Raising the limit starts every waiting load at once.
            Assert.Equal(0, XYSingleAssetLoader.WaitingCount);
            Assert.Equal(paths.Length - done, XYSingleAssetLoader.RunningCount);
            while (called.Count < paths.Length && clock.Elapsed.TotalSeconds < 10)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
            // Sorted, since the order in which loads finish is not fixed.
            called.Sort();
            Assert.Equal(new object[] { 0, 1, 2, 3, 4 }, called);
            Assert.Equal(File.ReadAllText(Path.Combine(ProjectRoot(), paths[0])), requests[0].text);
            Assert.All(requests, r => Assert.True(r.isDone && string.IsNullOrEmpty(r.error) && r.text.Length > 0, r.path));
        }
        finally
        {
            // Puts the limit back to 1.
            XYSingleAssetLoader.SetConcurrenceLimit(1);
        }
    }

    [Fact]
    public void World_MapTypeQueriesFollowTheEnteredMap_MapStatesAreClearedOnEntryAndReportedOnChange()
    {
        Global.mapr_mgr.Load(Path.Combine(ProjectRoot(), "res", "table"));
        System.Collections.Generic.List<string> changes = new System.Collections.Generic.List<string>();
        // As MianFaceUI's handler does: the new state is read back in the event.
        Action<int, int> onChanged = (index, state) => changes.Add(index + "=" + state + "/" + World.GetMapState(index));
        World.MapStateChanged += onChanged;
        try
        {
            World.EnterMap(1);
            Assert.Equal(1, World.currentMapRefid);
            Assert.Equal("洛阳", World.currentMap.Name);
            Assert.True(World.IsCity() && World.IsNormal());
            Assert.False(World.IsDungeon() || World.IsBorder() || World.IsArena());

            World.SetMapState(2, 1);
            // Setting the same state twice reports only once.
            World.SetMapState(2, 1);
            World.SetMapState(29, 3);
            // MapStateCount is one past the last valid index: the set is ignored, no change is
            // reported and the read gives 0.
            World.SetMapState(World.MapStateCount, 5);
            Assert.Equal(new[] { "2=1/1", "29=3/3" }, changes);
            Assert.Equal(1, World.GetMapState(2));
            Assert.Equal(0, World.GetMapState(World.MapStateCount));

            // Entering a new map records the last map and clears every map state.
            World.EnterMap(101);
            Assert.Equal(1, World.lastMapRefid);
            Assert.True(World.IsDungeon());
            Assert.False(World.IsCity() || World.IsNormal());
            Assert.Equal(0, World.GetMapState(2));
            Assert.Equal(0, World.GetMapState(29));

            // A map missing from the table is no kind of map.
            World.EnterMap(9999);
            Assert.Null(World.currentMap);
            Assert.False(World.IsCity() || World.IsNormal() || World.IsDungeon());
        }
        finally
        {
            World.MapStateChanged -= onChanged;
            // Entering map 0 leaves World without a current map for later tests.
            World.EnterMap(0);
        }
    }

    private static AssetInfo Asset(string info)
    {
        // Built from one line in the same form as the server's asset list.
        AssetInfo ai = new AssetInfo();
        ai.FromString(info);
        return ai;
    }

    /// <summary>
    /// Runs the loader's Execute to its end and until IsDone: the loaders read their files on
    /// worker threads (WWW, the downloader), so frames run for 10 s at most.
    /// </summary>
    private static void Run(AsyncDataLoader loader)
    {
        bool ended = false;
        // RunToEnd sets ended only after Execute has finished, since the loader can still be
        // running once its IsDone flag is set.
        XYCoroutineEngine.Execute(RunToEnd(loader.Execute(), () => ended = true));
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        while (!(ended && loader.IsDone) && clock.Elapsed.TotalSeconds < 10)
        {
            PlayerLoop.RunFrame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(ended && loader.IsDone, loader.GetType().Name + " did not finish");
    }

    private static System.Collections.IEnumerator RunToEnd(System.Collections.IEnumerator execute, Action ended)
    {
        // Yielding the nested engine run waits for Execute to complete before ended is called.
        yield return XYCoroutineEngine.Execute(execute);
        ended();
    }

    private static string ProjectRoot()
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the test binaries' folder to the first one holding res/version.txt; null
        // when none does.
        while (dir != null && !File.Exists(Path.Combine(dir, "res", "version.txt")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    [Fact]
    public void UpdatingLoader_UnpacksAZipsFileIntoAFolderTheZipDoesNotListAndFinishes()
    {
        string root = Path.Combine(Path.GetTempPath(), "updating-tests-" + Guid.NewGuid().ToString("N"));
        string server = Path.Combine(root, "server");
        Directory.CreateDirectory(Path.Combine(server, "res"));
        // The zip lists only the file, with no entry for its folder ui/, so unpacking must make
        // that folder itself.
        using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(Path.Combine(server, "res", "ui.zip"))))
        {
            zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("ui/d.txt"));
            byte[] data = System.Text.Encoding.UTF8.GetBytes("d, in a folder of the zip");
            zip.Write(data, 0, data.Length);
            zip.CloseEntry();
        }
        string oldPersistent = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        LocalAssetTable oldTable = Global.asset_table;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(root, "persistent"));
        try
        {
            Global.url_config = new UrlConfig { outside = new UpdateUrl { android = "file://" + server } };
            Global.client_version = new ClientVersion { version = "1.0.0" };
            Global.server_version = new ClientVersion { version = "1.0.1" };
            Global.server_version.assetlist.Add("ui;0;res/ui.zip;1;0");
            Global.asset_table = new LocalAssetTable();
            Global.update_list.Clear();

            Run(new UpdatingLoader(0.1f, 0.7f));
            Assert.Equal("d, in a folder of the zip", File.ReadAllText(Application.persistentDataPath + "/res/ui/d.txt"));
            // Finishing the update still raises the client's version to the server's.
            Assert.Equal("1.0.1", Global.client_version.version);
        }
        finally
        {
            Global.asset_table = oldTable;
            Global.update_list.Clear();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", oldPersistent);
            Directory.Delete(root, true);
        }
    }
}
