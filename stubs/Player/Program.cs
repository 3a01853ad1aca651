// The start: stands in for the engine's player. Unity has no Main; its player opens the first
// scene, whose boot object (a GameObject with GameManager) starts the game, and then runs frames.
// This program does that part: it makes the boot object and runs frames through the engine
// stand-in's loop (UnityEngine.PlayerLoop), paced to the frame rate in real time, until
// Application.Quit, or for the frames or seconds given:
//     Player [--frames N] [--seconds S] [--until-level NAME]
// --until-level ends the run once the named scene has loaded (e.g. Login).
// Scenes are engine assets and are not rebuilt: a scene the game loads comes up empty (the loading
// scene "AsyncLevelLoader" too, so the loading chain stops there; the tests run the chain's loaders
// themselves). Scene changes are written to the console.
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
        int frames = 0;
        while (!PlayerLoop.IsQuitting)
        {
            PlayerLoop.Run(1);
            frames++;
            if (Application.loadedLevelName != level)
            {
                level = Application.loadedLevelName;
                Console.WriteLine("[player] scene " + level + " (frame " + frames + ")");
                if (level == untilLevel)
                {
                    break;
                }
            }
            if ((maxFrames > 0 && frames >= maxFrames) || (maxSeconds > 0 && clock.Elapsed.TotalSeconds >= maxSeconds))
            {
                break;
            }
        }
        Console.WriteLine("[player] ended after " + frames + " frames in scene " + Application.loadedLevelName);
        return 0;
    }
}
