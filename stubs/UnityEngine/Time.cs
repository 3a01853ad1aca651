// Stand-in for the Unity engine (UnityEngine.Time): time as driven by the player loop.
// By default every frame advances a fixed 1/30 s (so runs are repeatable); the setting
//   UNITY_FRAMERATE = frames per second of game time per frame (default 30); 0 = follow the real clock
// chooses it, and Time.captureFramerate may change it while running.
// realtimeSinceStartup follows the same clock: the summed frame steps, or the real clock when 0.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static int s_CaptureFramerate = ReadFramerate();
        static float s_Time;
        static float s_DeltaTime;
        static float s_Realtime;
        static double s_LastRealFrame;
        static int s_FrameCount;
        static float s_FixedTime;

        static int ReadFramerate()
        {
            string s = Environment.GetEnvironmentVariable("UNITY_FRAMERATE");
            int fps;
            if (!string.IsNullOrEmpty(s) && int.TryParse(s, out fps) && fps >= 0) return fps;
            return 30;
        }

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float realtimeSinceStartup
        {
            get { return s_CaptureFramerate > 0 ? s_Realtime : (float)s_Clock.Elapsed.TotalSeconds; }
        }
        public static int frameCount { get { return s_FrameCount; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.333333343f;
        public static int captureFramerate
        {
            get { return s_CaptureFramerate; }
            set { s_CaptureFramerate = value < 0 ? 0 : value; }
        }

        internal static void BeginFrame()
        {
            float step;
            if (s_CaptureFramerate > 0)
            {
                step = 1f / s_CaptureFramerate;
                s_Realtime += step;
            }
            else
            {
                double now = s_Clock.Elapsed.TotalSeconds;
                step = s_FrameCount == 0 ? 0.0333333f : (float)(now - s_LastRealFrame);
                s_LastRealFrame = now;
                if (step > maximumDeltaTime) step = maximumDeltaTime;
            }
            s_FrameCount++;
            s_DeltaTime = step;
            s_Time += s_DeltaTime;
        }

        // one more FixedUpdate step is due
        internal static bool NextFixedStep()
        {
            if (fixedDeltaTime <= 0f || s_FixedTime + fixedDeltaTime > s_Time) return false;
            s_FixedTime += fixedDeltaTime;
            return true;
        }
    }
}
