using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Preloading for the loading screen and the shared assets. Each Preload* call asks
/// XYSingleAssetLoader for its files and counts them: LevelDataLoader shows
/// PreloadCount / PreloadTotalCount and is done when every file has arrived. The common list is
/// Global.preload_path.Preloadpaths (res/TXT/PreloadRespath.txt).
/// </summary>
public static partial class ResourceManager
{
    public const string ButtonAudioPath = "res/audio/button.audio";

    public static int PreloadTotalCount { get; private set; }
    public static int PreloadCount { get; private set; }

    /// <summary>
    /// Set when an update brought new error-code texts; the next ReloadSomeReference reads them.
    /// </summary>
    public static bool ReloadErrorCode { get; set; }

    /// <summary>
    /// The click sound of buttons; null until it has been preloaded.
    /// </summary>
    public static AudioClip ButtonAudioClip { get; private set; }

    /// <summary>
    /// Forgets the preload counts and the kept assets, before a scene change.
    /// </summary>
    public static void ClearAll()
    {
        PreloadTotalCount = 0;
        PreloadCount = 0;
        XYSingleAssetLoader.ClearKept();
    }

    public static void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <param name="restart">true starts the counts anew.</param>
    public static void PreloadSelectRole(bool restart)
    {
        PreloadCommon(restart);
    }

    /// <summary>
    /// Before the Login scene: the error-code texts again when an update changed them.
    /// </summary>
    public static void ReloadSomeReference(bool restart)
    {
        if (restart)
        {
            PreloadTotalCount = 0;
            PreloadCount = 0;
        }
        if (ReloadErrorCode)
        {
            ReloadErrorCode = false;
            ReloadErrorCodeTexts();
        }
    }

    /// <summary>
    /// In ResourceManager.Language.cs.
    /// </summary>
    static partial void ReloadErrorCodeTexts();

    public static void PreloadBorrowArrow(bool restart)
    {
        PreloadCommon(restart);
    }

    public static void PreloadLevelRole(MapReference map, bool restart)
    {
        PreloadCommon(restart);
    }

    private static void PreloadCommon(bool restart)
    {
        if (restart)
        {
            PreloadTotalCount = 0;
            PreloadCount = 0;
        }
        if (!ButtonAudioClip)
        {
            Preload(ButtonAudioPath, (context, res) => ButtonAudioClip = res as AudioClip);
        }
        if (Global.preload_path != null)
        {
            foreach (string path in Global.preload_path.Preloadpaths)
            {
                Preload(path, null);
            }
        }
    }

    /// <summary>
    /// Loads one file, kept, and counts it; done gets the file's text and its asset.
    /// </summary>
    private static void Preload(string path, System.Action<object, Object> done)
    {
        PreloadTotalCount++;
        AsyncLoadRequest request = null;
        request = XYSingleAssetLoader.AsyncLoad(path, (context, res) =>
        {
            if (done != null)
            {
                done(request.text, res);
            }
            PreloadCount++;
        }, null, true);
    }
}
