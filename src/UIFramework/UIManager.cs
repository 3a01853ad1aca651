using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads and creates the UI: window prefabs from "UI/Prefab/&lt;name&gt;", atlases from
/// "UI/Atlas/&lt;name&gt;" (engine assets, under a Resources folder). A prefab that is not there is
/// reported and gives null. Also the icon-name rules, the shared colours and the switches that
/// hide the UI for cut scenes.
/// </summary>
public static partial class UIManager
{
    public const string PrefabPath = "UI/Prefab/";
    public const string AtlasPath = "UI/Atlas/";
    /// <summary>Atlas of icons whose IconFile names no atlas.</summary>
    public const string DefaultIconAtlas = "Icon";
    public const string MainFaceAtlas = "MainFace";

    // Colours of the NGUI colour codes the game's texts use ([ffde00] ...).
    public static Color color_1 = new Color(1f, 222f / 255f, 0f);           // yellow: stars, first rank
    public static Color color_4 = new Color(1f, 1f, 1f);                    // white: plain rows
    public static Color color_9 = new Color(0f, 1f, 0f);                    // green: step reached
    public static Color color_E = new Color(128f / 255f, 128f / 255f, 128f / 255f); // grey: step not reached
    public static Color color_Chart = new Color(0f, 198f / 255f, 1f);       // blue: own row in a chart

    // Prefabs and atlases loaded so far, by name.
    internal static Dictionary<string, GameObject> prefabs_ = new Dictionary<string, GameObject>();
    static Dictionary<string, UIAtlas> atlases_ = new Dictionary<string, UIAtlas>();

    // Windows hidden by CloseSpecielUIFace, shown again by OpenSpecielUIFace.
    static List<int> specielHidden_ = new List<int>();

    /// <summary>Common windows loaded when a game scene is entered.</summary>
    static readonly string[] commonUI_ = { "GameMessgeUI", "ItemTipUI", "EquipTipUI", "CompareEquipTipUI", "CommonMsgBoxUI" };

    /// <summary>Counts DestroyAllWnd calls, so holders of UI objects can tell a new scene's UI.</summary>
    public static int Generation { get; private set; }

    /// <summary>The prefab of a window, loaded once; null (and reported) when it is missing.</summary>
    public static GameObject LoadUIPrefab(string name)
    {
        GameObject prefab;
        if (prefabs_.TryGetValue(name, out prefab) && prefab)
            return prefab;
        prefab = Resources.Load(PrefabPath + name) as GameObject;
        if (prefab == null)
        {
            Debug.LogError(string.Format("UIManager: the prefab of window \"{0}\" is missing ({1}{0})", name, PrefabPath));
            return null;
        }
        prefabs_[name] = prefab;
        return prefab;
    }

    /// <summary>A new instance of a window prefab, under the UI root; null when the prefab is missing.</summary>
    public static GameObject CreateWindow(string name)
    {
        GameObject prefab = LoadUIPrefab(name);
        if (prefab == null)
            return null;
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = name;
        UIRoot root = Object.FindObjectOfType<UIRoot>();
        if (root != null)
        {
            Vector3 pos = go.transform.localPosition;
            Vector3 scale = go.transform.localScale;
            go.transform.parent = root.transform;
            go.transform.localPosition = pos;
            go.transform.localScale = scale;
        }
        return go;
    }

    /// <summary>Creates the window of prefab name (windows that are not in WindowControl's table).</summary>
    public static GameObject GetUIprefab(string name)
    {
        GameObject go = CreateWindow(name);
        if (go != null)
            go.SetActive(true);
        return go;
    }

    public static UIAtlas GetUIAtlas(string atlasName)
    {
        if (string.IsNullOrEmpty(atlasName))
            return null;
        UIAtlas atlas;
        if (atlases_.TryGetValue(atlasName, out atlas) && atlas)
            return atlas;
        GameObject go = Resources.Load(AtlasPath + atlasName) as GameObject;
        atlas = go != null ? go.GetComponent<UIAtlas>() : null;
        if (atlas == null)
        {
            Debug.LogWarning(string.Format("UIManager: atlas \"{0}\" is missing", atlasName));
            return null;
        }
        atlases_[atlasName] = atlas;
        return atlas;
    }

    public static UIAtlas GetMainFaceAtlas()
    {
        return GetUIAtlas(MainFaceAtlas);
    }

    /// <summary>
    /// The atlas an icon file is in. An icon file is "atlas/sprite" (a longer path keeps its last
    /// two parts); a bare sprite name is in the default icon atlas.
    /// </summary>
    public static string Getatlaname(string iconFile)
    {
        if (string.IsNullOrEmpty(iconFile))
            return string.Empty;
        string[] parts = iconFile.Replace('\\', '/').Split('/');
        if (parts.Length < 2)
            return DefaultIconAtlas;
        return parts[parts.Length - 2];
    }

    /// <summary>The sprite name of an icon file: its last part, without an extension.</summary>
    public static string GetUISprintname(string iconFile)
    {
        if (string.IsNullOrEmpty(iconFile))
            return string.Empty;
        string[] parts = iconFile.Replace('\\', '/').Split('/');
        string sprite = parts[parts.Length - 1];
        int dot = sprite.LastIndexOf('.');
        if (dot > 0)
            sprite = sprite.Substring(0, dot);
        return sprite;
    }

    /// <summary>Drops the atlases and textures the widgets under go hold, so they can be unloaded.</summary>
    public static void ClearAllUIWidget(GameObject go)
    {
        if (go == null)
            return;
        foreach (UISprite sprite in go.GetComponentsInChildren<UISprite>(true))
            sprite.atlas = null;
        foreach (UITexture tex in go.GetComponentsInChildren<UITexture>(true))
            tex.mainTexture = null;
    }

    /// <summary>
    /// Hides the HUD for a cut scene (a dialogue, a slow-motion kill); with closeWindows the shown
    /// windows are hidden too. OpenSpecielUIFace shows them again.
    /// </summary>
    public static void CloseSpecielUIFace(bool closeWindows)
    {
        specielHidden_.AddRange(WindowControl.HideShownWindows(WindowControl.Layer.Resident));
        if (closeWindows)
            specielHidden_.AddRange(WindowControl.HideShownWindows(WindowControl.Layer.Normal));
    }

    public static void OpenSpecielUIFace(bool showWindows = true)
    {
        List<int> hidden = new List<int>(specielHidden_);
        specielHidden_.Clear();
        if (!showWindows)
        {
            hidden.RemoveAll(id => WindowControl.GetWindowInfo(id).layer != WindowControl.Layer.Resident);
        }
        WindowControl.ReshowWindows(hidden);
    }

    public static void CloseAllFullscreenWnd()
    {
        WindowControl.CloseAllFullScreenWindowShow();
    }

    /// <summary>Destroys every window and forgets the loaded prefabs (before a scene change).</summary>
    public static void DestroyAllWnd()
    {
        WindowControl.DestroyAllWindow();
        prefabs_.Clear();
        specielHidden_.Clear();
        Generation++;
    }

    /// <summary>On entering a game scene: loads the common windows' prefabs.</summary>
    public static void PreloadCommonUI()
    {
        foreach (string name in commonUI_)
            LoadUIPrefab(name);
    }
}
