// Stand-in for the Unity engine (UnityEngine.Application, RuntimePlatform).
// Settings (environment variables), each with a default under the working folder:
//   UNITY_DATA_PATH               Application.dataPath             (default <working folder>/Data)
//   UNITY_STREAMING_ASSETS_PATH   Application.streamingAssetsPath  (default <dataPath>/StreamingAssets)
//   UNITY_PERSISTENT_DATA_PATH    Application.persistentDataPath   (default <working folder>/PersistentData)
//   UNITY_PLATFORM                Application.platform, a RuntimePlatform name (default LinuxPlayer)
//   UNITY_FRAMERATE               game time per frame, see Time.cs
//   UNITY_SCREEN_WIDTH, UNITY_SCREEN_HEIGHT   Screen.width / Screen.height (default 1280 x 720)
// The persistent folder is created when first asked for.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string s_LoadedLevelName = "";
        static LogCallback s_LogCallback;

        static string Setting(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return Path.GetFullPath(string.IsNullOrEmpty(v) ? fallback : v).Replace('\\', '/').TrimEnd('/');
        }

        static string Folder(string name, string fallback)
        {
            string path = Setting(name, fallback);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string dataPath { get { return Setting("UNITY_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "Data")); } }
        public static string streamingAssetsPath { get { return Setting("UNITY_STREAMING_ASSETS_PATH", Path.Combine(dataPath, "StreamingAssets")); } }
        public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "PersistentData")); } }

        public static RuntimePlatform platform
        {
            get
            {
                string v = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                RuntimePlatform p;
                if (!string.IsNullOrEmpty(v) && Enum.TryParse(v, true, out p)) return p;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        internal static void SetLoadedLevel(string name)
        {
            s_LoadedLevelName = name;
        }

        // The named scene is loaded at the start of the next frame: every object not kept by
        // DontDestroyOnLoad is destroyed; the scene's own content is not made here.
        public static void LoadLevel(string name) { PlayerLoop.RequestLoad(name, null); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            PlayerLoop.RequestLoad(levelName, op);
            return op;
        }

        // no browser here: the address is logged
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        // ends the loop at the end of the current frame
        public static void Quit() { PlayerLoop.RequestQuit(); }

        public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }

        internal static void DispatchLog(string condition, string stackTrace, LogType type)
        {
            LogCallback cb = s_LogCallback;
            if (cb != null) cb(condition, stackTrace, type);
        }
    }
}
