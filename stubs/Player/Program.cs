// The start: stands in for the engine's player. Unity has no Main; its player opens the first
// scene, whose boot object (a GameObject with GameManager) starts the game, and then runs frames.
// This program does that part: it makes the boot object and runs frames through the engine
// stand-in's loop (UnityEngine.PlayerLoop) until Application.Quit, or for the frames or seconds
// given:
//     Player [--frames N] [--seconds S] [--until-level NAME]
// --until-level ends the run once the named scene has loaded (e.g. Login).
// Scenes are engine assets and are not rebuilt, with one exception: the loading scene
// "AsyncLevelLoader" holds the AsyncLevelLoader object with its bar, percent and tip labels and five
// backgrounds; without it no scene change of the game can run, so this program places it when
// that scene loads, as the scene asset would. Progress and tips are written to the console.
using System;
using System.Diagnostics;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int maxFrames = 0;
        double maxSeconds = 0;
        string untilLevel = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--frames": maxFrames = int.Parse(args[i + 1]); break;
                case "--seconds": maxSeconds = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
                case "--until-level": untilLevel = args[i + 1]; break;
                default:
                    Console.Error.WriteLine("usage: Player [--frames N] [--seconds S] [--until-level NAME]");
                    return 2;
            }
        }

        // The first scene: its boot object.
        GameObject boot = new GameObject("GameManager");
        boot.AddComponent<GameManager>();

        Stopwatch clock = Stopwatch.StartNew();
        string level = Application.loadedLevelName;
        LoadingScreen screen = null;
        int frames = 0;
        while (!PlayerLoop.IsQuitting)
        {
            PlayerLoop.Run(1);
            frames++;
            if (Application.loadedLevelName != level)
            {
                level = Application.loadedLevelName;
                Console.WriteLine("[player] scene " + level + " (frame " + frames + ")");
                if (level == "AsyncLevelLoader")
                {
                    screen = new LoadingScreen();
                }
                else
                {
                    screen = null;
                }
                if (level == untilLevel)
                {
                    break;
                }
            }
            if (screen != null)
            {
                screen.Report();
            }
            if ((maxFrames > 0 && frames >= maxFrames) || (maxSeconds > 0 && clock.Elapsed.TotalSeconds >= maxSeconds))
            {
                break;
            }
        }
        Console.WriteLine("[player] ended after " + frames + " frames in scene " + Application.loadedLevelName);
        return 0;
    }

    /// <summary>
    /// The content of the loading scene: the AsyncLevelLoader object and the widgets it is wired to.
    /// </summary>
    sealed class LoadingScreen
    {
        readonly UILabel percent;
        readonly UILabel warmprompt;
        string lastPercent;
        string lastPrompt;
        string lastTips;
        AsyncDataLoader lastLoader;

        public LoadingScreen()
        {
            GameObject root = new GameObject("AsyncLevelLoader");
            root.SetActive(false);
            AsyncLevelLoader loader = root.AddComponent<AsyncLevelLoader>();
            loader.loadingbareffect = Child(root, "loadingbareffect").transform;
            warmprompt = Child(root, "Warmprompt").AddComponent<UILabel>();
            percent = Child(root, "percent").AddComponent<UILabel>();
            loader.Warmprompt = warmprompt;
            loader.percent = percent;
            for (int i = 0; i < loader.loadtexs.Length; i++)
            {
                loader.loadtexs[i] = Child(root, "loadtex" + i).AddComponent<UITexture>();
            }
            root.SetActive(true);
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        public void Report()
        {
            AsyncDataLoader loader = AsyncLevelLoader.DataLoader;
            if (loader != lastLoader && loader != null)
            {
                lastLoader = loader;
                Console.WriteLine("[loading] " + loader.GetType().Name);
            }
            if (loader != null && loader.Tips != lastTips)
            {
                lastTips = loader.Tips;
                if (!string.IsNullOrEmpty(lastTips))
                {
                    Console.WriteLine("[loading] " + lastTips);
                }
            }
            if (percent.text != lastPercent)
            {
                lastPercent = percent.text;
                Console.WriteLine("[loading] " + lastPercent);
            }
            if (warmprompt.text != lastPrompt)
            {
                lastPrompt = warmprompt.text;
                Console.WriteLine("[loading] tip: " + lastPrompt);
            }
        }
    }
}
