using System;
using UnityEngine;

/// <summary>
/// The boot object of the first scene, kept across scene loads. On Awake it makes the start-up
/// calls once (the log records, settings, the channel platform, the windows' static hooks; the
/// language paths are set by LanguageManager's static constructor), and when the platform is ready
/// it starts the loading chain (AsyncLevelLoader.BeginGameInitialization). It then follows the
/// scene loads: the game is entered when a map scene has loaded (each map scene then gets the main
/// player's model and the HUD), and left at the Login or RoleSelection scene. In the game, each
/// frame sets the activities' open state from server time and beats the statistics' heart.
/// The start-up calls that need other parts of the game live in the GameManager.*.cs files beside
/// this one, as partial methods, so this file does not wait on them.
/// </summary>
public partial class GameManager : MonoBehaviour
{
    public const string LoaderLevel = "AsyncLevelLoader";
    public const string LoginLevel = "Login";
    public const string RoleSelectionLevel = "RoleSelection";

    public static GameManager Instance { get; private set; }

    /// <summary>
    /// True while a map scene of the game is up (not the loading, Login or RoleSelection scene).
    /// </summary>
    public static bool isInGame = false;

    public const string MusicTag = "music";

    private bool started_ = false;

    void Awake()
    {
        if (Instance && Instance != this)
        {
            // A second boot object (the first scene loaded again) is not needed.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        if (started_)
        {
            return;
        }
        started_ = true;

        LogManager.Start();
        Debug.Log("GameManager: start-up");
        LoadSettings();
        InitSystems();
        InitWindows();

        bool waiting = false;
        InitPlatform(ref waiting);
        if (!waiting)
        {
            OnPlatformReady(true);
        }
    }

    /// <summary>
    /// The channel platform has set up: the loading chain starts, or the game quits when it
    /// failed.
    /// </summary>
    void OnPlatformReady(bool success)
    {
        if (!success)
        {
            OnQuit(ErrorCodes.GetText(ErrorCodes.SIGN_CHECK_SDK_FAILED));
            return;
        }
        AsyncLevelLoader.BeginGameInitialization();
    }

    void Update()
    {
        PumpNetwork();
        if (isInGame)
        {
            Global.activity_mgr.UpdateOpen(XYTime.Now);
            GamePL.StatisticsHeartBeat();
        }
    }

    void OnLevelWasLoaded(int level)
    {
        string name = Application.loadedLevelName;
        Debug.Log("GameManager: level loaded " + name);
        if (name == LoaderLevel)
        {
            return;
        }
        LevelReady();
        ApplySettings();
        if (name == LoginLevel || name == RoleSelectionLevel)
        {
            isInGame = false;
        }
        else
        {
            if (!isInGame)
            {
                isInGame = true;
                EnteredGame();
            }
            EnteredMap();
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Leaves the game or the role list for the Login scene.
    /// </summary>
    public void ReturnToLogin()
    {
        isInGame = false;
        LeavingToLogin();
        AsyncLevelLoader.LoadLevel(LoginLevel, new LevelDataLoader());
    }

    /// <summary>
    /// A fatal start-up error: the message is shown (logged) and the program ends.
    /// </summary>
    public static void OnQuit(string message)
    {
        Debug.LogError("GameManager.OnQuit: " + message);
        Application.Quit();
    }

    /// <summary>
    /// Makes the background music object (tagged "music", kept across loads) if there is none,
    /// and plays or pauses it after the settings. A map's music is res/audio/{map id}.audio.
    /// </summary>
    public static void CreateAudio()
    {
        GameObject music = GameObject.FindGameObjectWithTag(MusicTag);
        if (!music)
        {
            music = new GameObject("Music");
            music.tag = MusicTag;
            DontDestroyOnLoad(music);
            AudioSource source = music.AddComponent<AudioSource>();
            source.loop = true;
        }
        AudioSource audio = music.GetComponent<AudioSource>();
        if (World.currentMap != null)
        {
            string path = string.Format("res/audio/{0}.audio", World.currentMap.ID);
            XYSingleAssetLoader.AsyncLoad(path, (context, res) =>
            {
                if (audio && res is AudioClip)
                {
                    audio.clip = (AudioClip)res;
                    ApplyMusicSetting(audio);
                }
            });
        }
        ApplyMusicSetting(audio);
    }

    // Implemented in the GameManager.*.cs files; a call to one that is not there does nothing.
    partial void LoadSettings();
    partial void ApplySettings();
    static partial void ApplyMusicSetting(AudioSource music);
    partial void InitSystems();
    partial void InitWindows();
    partial void InitPlatform(ref bool waiting);
    partial void PumpNetwork();
    partial void LevelReady();
    partial void LeavingToLogin();
    partial void EnteredGame();
    partial void EnteredMap();
}
