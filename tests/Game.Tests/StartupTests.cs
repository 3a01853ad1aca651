using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up's loading chain: the version decision, and one run from the version check through
/// GameInitLoader to the Login scene's loader, with the data shipped under res/.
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

        Assert.Equal(update, CheckSDKVersionLoader.NeedUpdate(Global.client_version, Global.server_version));
        AsyncDataLoader next = new CheckSDKVersionLoader().Next;
        Assert.IsType(update ? typeof(UpdatingLoader) : typeof(GameInitLoader), next);
    }

    [Fact]
    public void StartupChain_ReadsVersionServerListAndTexts_ThenLoadsTheTargetLevel()
    {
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
        Assert.Equal(0.1f, check.Progress, 3);

        AsyncDataLoader init = check.Next;
        Assert.IsType<GameInitLoader>(init);
        Run(init);
        Assert.NotEmpty(Global.Name);
        Assert.NotEmpty(Global.Male);
        Assert.NotEmpty(Global.Female);
        Assert.NotNull(Global.preload_path);
        Assert.Equal(0.9f, init.Progress, 3);

        Assert.IsType<TargetLevelLoader>(init.Next);
    }

    private static void Run(AsyncDataLoader loader)
    {
        XYCoroutineEngine.Execute(loader.Execute());
        // The loaders read their files on worker threads (WWW): frames run until done, for 10 s at most.
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        while (!loader.IsDone && clock.Elapsed.TotalSeconds < 10)
        {
            PlayerLoop.RunFrame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(loader.IsDone, loader.GetType().Name + " did not finish");
    }

    private static string ProjectRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "res", "version.txt")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }
}
