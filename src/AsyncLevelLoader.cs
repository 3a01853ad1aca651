/*
 * Moves between scenes through an intermediate "AsyncLevelLoader" scene. LoadLevel stores the
 * source scene, the target scene and the first AsyncDataLoader in static properties, then loads
 * that scene, whose component reads them back. Awake sets up the loading screen and the asset
 * loader's concurrency limit. Start runs each loader's Execute and follows Next until it is null,
 * while Update eases the bar toward the current loader's Progress. The Is* flags compare the same
 * stored scene pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsyncLevelLoader : MonoBehaviour
{
    #region statics

    public static string SourceLevel
    {
        get;
        private set;
    }

    public static string TargetLevel
    {
        get;
        private set;
    }

    public static string LoadedLevelName
    {
        get;
        private set;
    }

    public static AsyncDataLoader DataLoader
    {
        get;
        private set;
    }

    public static void BeginGameInitialization()
    {
        Debug.Log("BeginGameInitialization");
        LoadLevel("Login", new CheckSDKVersionLoader());
    }

    public static void LoadLevel(string targetLevel, AsyncDataLoader loader)
    {
        NetworkManager.SetHolding(true);

        ResourceManager.ClearAll();
        ResourceManager.UnloadUnusedAssets();

        // These statics must be set before LoadLevelAsync, because the loading scene's Awake and
        // Start read TargetLevel and DataLoader. LoadedLevelName names the loading scene until
        // Awake replaces it with the target.
        SourceLevel = Application.loadedLevelName;
        TargetLevel = targetLevel;
        DataLoader = loader;
        LoadedLevelName = "AsyncLevelLoader";

        Application.LoadLevelAsync("AsyncLevelLoader");
    }

    public static bool IsEnteringGame
    {
        get
        {
            // Never true together with IsExitingGame: both need Login as the target, but this one
            // needs Main as the source and the other needs any other source.
            if (SourceLevel == "Main"
                && TargetLevel == "Login")
            {
                return true;
            }
            return false;
        }
    }

    public static bool IsEnteringRoleList
    {
        get
        {
            if (TargetLevel == "RoleSelection")
            {
                return true;
            }
            return false;
        }
    }

    public static bool IsExitingGame
    {
        get
        {
            if (SourceLevel != "Main" && TargetLevel == "Login")
            {
                return true;
            }
            return false;
        }
    }

    #endregion statics

    #region messages

    void Awake()
    {
        LOG.TraceRed("****** XYCoroutineEngine.Load");
        XYCoroutineEngine.Load();

        LOG.TraceRed("****** XYSingleAssetLoader.Init");
        XYSingleAssetLoader.Init();

        // Random.Range with int bounds excludes the maximum, so exactly one texture is shown, at
        // any index from 0 to Length − 1.
        int sqrindex = UnityEngine.Random.Range(0, loadtexs.Length);
        for (int i = 0; i < loadtexs.Length; i++)
        {
            loadtexs[i].gameObject.SetActive(i == sqrindex);
        }

        // The prompt file is read only once, and its non-empty lines are cached in
        // Global.Warmprompt; later loading screens just pick a cached line.
        if (Global.Warmprompt.Count == 0)
        {//第一次加载读取
            StartCoroutine(LoadWarmprompt("res/TXT/Warmprompt.txt"));
        }
        else
        {//之后都使用
            Warmprompt.text = Global.Warmprompt[UnityEngine.Random.Range(0, Global.Warmprompt.Count)];
        }

        loadingbareffectLength = loadingbareffect.transform.localScale;
        LoadedLevelName = TargetLevel;

        if (TargetLevel == "Login")
        {
            XYSingleAssetLoader.SetConcurrenceLimit(10);
        }
        else
        {
            XYSingleAssetLoader.SetConcurrenceLimit(3);
        }
    }

    IEnumerator LoadWarmprompt(string path)
    {
        yield return null;
        AsyncLoadRequest ar = XYSingleAssetLoader.AsyncLoad(path, null, null, false);
        while (!ar.isDone)
        {
            yield return null;
        }
        string[] texts = ar.text.Split(new char[] { '\n' });
        foreach (string s in texts)
        {
            if (!string.IsNullOrEmpty(s))
            {
                Global.Warmprompt.Add(s);
            }
        }
        Warmprompt.text = Global.Warmprompt[UnityEngine.Random.Range(0, Global.Warmprompt.Count)]; // 随机文本
    }

    void OnDestroy()
    {
        XYSingleAssetLoader.SetConcurrenceLimit(1); // 切换回正常状态，防止后续加载受影响
    }

    float progress
    {
        get;
        set;
    }

    void Update()
    {
        // The shown value climbs at 10 per second, so 0 to 1 takes 0.1 s. It is clamped down to
        // the target and never shows 0, so the bar is never empty; e.g. 0.5 gives "50%" and half
        // the width recorded in Awake.
        float progress_target = DataLoader.Progress;

        if (progress < progress_target)
        {
            progress += UnityEngine.Time.deltaTime * 10;
        }
        if (progress > progress_target)
        {
            progress = progress_target;
        }
        if (progress == 0)
        {
            progress = 0.01f;
        }

        percent.text = string.Format("{0}%", (int)(progress * 100));
        Vector3 temp = loadingbareffectLength;
        temp.x *= progress;
        loadingbareffect.localScale = temp;

        if (!string.IsNullOrEmpty(DataLoader.Tips))
        {
            GameMessgeUI.ShowPrompt(DataLoader.Tips, false, 0, 40, 1.5f);
        }
    }

    IEnumerator Start()
    {
        yield return null;
        while (true)
        {
            // A loader may still be working after Execute returns, so IsDone is polled each frame
            // before moving to Next; a null Next ends the chain.
            yield return StartCoroutine(DataLoader.Execute());
            while (!DataLoader.IsDone)
            {
                yield return null;
            }
            AsyncDataLoader loader = DataLoader.Next;
            if (loader != null)
            {
                DataLoader = loader;
            }
            else
            {
                break;
            }
        }
    }

    #endregion messages

    public Transform loadingbareffect;
    public UILabel Warmprompt;
    public UILabel percent;

    private Vector3 loadingbareffectLength;

    public UITexture[] loadtexs = new UITexture[5];
}
