using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test here starts with GivePrefabs, which destroys every window first, so windows left over
/// from an earlier test take no part in the checks.
/// </summary>
public class UIFrameworkTests
{
    /// <summary>A window's prefab as the editor makes it (Fill, three levels down), given as if UIManager had loaded it.</summary>
    internal static T GiveWindow<T>(string name) where T : MonoBehaviour
    {
        // The prefab is kept inactive, as an asset is, and registered under its name, so UIManager
        // makes the shown window from it as if it had been loaded.
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        UIManager.prefabs_[name] = prefab;
        // Depth 3: the game's own components found in the window's fields get their parts too,
        // down to three levels.
        return Fill(prefab.AddComponent<T>(), 3);
    }

    /// <summary>
    /// Each unset GameObject, Transform or component field of a script gets an object of its own
    /// (with that component) in a holder of its own under the script's; an array field each of its
    /// elements (an array not set is empty, as the editor keeps it), a list field four of them. The
    /// game's own components there are filled the same way, depth levels down.
    /// </summary>
    internal static T Fill<T>(T script, int depth = 0) where T : Component
    {
        // Only public instance fields are filled; private ones keep whatever the script sets
        // itself.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool list = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>);
            // The part's type is the element type for a List<T> or an array, else the field's own
            // type; for example, List<UILabel> gives UILabel and UISprite[] gives UISprite.
            System.Type type = list ? f.FieldType.GetGenericArguments()[0] : f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            object value = f.GetValue(script);
            // Skips a non-array field that is already set (a set list included), abstract types,
            // which AddComponent cannot make, and anything that is neither a GameObject nor a
            // Component, such as ints or strings. Arrays go on even when set, so that their null
            // slots get filled.
            if ((value != null && !f.FieldType.IsArray) || type.IsAbstract || (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)))
                continue;
            System.Func<object> part = () =>
            {
                // Each part gets a holder named after the field, under the script's object, and a
                // child of the same name under the holder; the part goes on the child.
                GameObject holder = new GameObject(f.Name), child = new GameObject(f.Name);
                holder.transform.parent = script.transform;
                child.transform.parent = holder.transform;
                // A GameObject field takes the child itself and a Transform field the child's
                // existing transform; any other type gets a new component of that type.
                Component c = type == typeof(GameObject) ? null : type == typeof(Transform) ? child.transform : child.AddComponent(type);
                // Recursion stays inside the game's own assembly, the one that holds MianFaceUI,
                // and stops at depth 0. With GiveWindow's 3, a component found in the window is
                // filled at 2, its own at 1, and theirs at 0 with no further step.
                if (c != null && depth > 0 && type.Assembly == typeof(MianFaceUI).Assembly)
                    Fill(c, depth - 1);
                return c == null ? child : (object)c;
            };
            // An array field keeps its array, or gets an empty one of the element type when it is
            // null. A list field gets a new List<T>, since set lists were skipped above. A single
            // field gets null here and takes its one part directly.
            IList parts = f.FieldType.IsArray ? (IList)value ?? System.Array.CreateInstance(type, 0) : list ? (IList)System.Activator.CreateInstance(f.FieldType) : null;
            if (parts == null)
                f.SetValue(script, part());
            else if (list)
                for (int i = 0; i < 4; i++)
                    parts.Add(part());
            else
                for (int i = 0; i < parts.Count; i++)
                    if (parts[i] == null)
                        parts[i] = part();
            // Writes the array or list back, which replaces a null array with the empty one.
            if (parts != null)
                f.SetValue(script, parts);
        }
        return script;
    }

    // The engine's packed prefabs are not here: a window's prefab is given as if UIManager had
    // already loaded it.
    static void GivePrefabs(params string[] names)
    {
        // Windows from an earlier test are destroyed before the prefabs are replaced; each name
        // has to match the prefab that WindowControl loads for the ids the test uses.
        UIManager.DestroyAllWnd();
        foreach (string name in names)
            UIManager.prefabs_[name] = new GameObject(name);
    }

    [Fact]
    public void NormalWindowsDisplaceEachOtherUnlessTheyCoExist()
    {
        GivePrefabs("MianFaceUI", "MainBagUI", "CompoundUI", "ActivitysUI", "ItemTipUI");
        // The HUD is shown first; its GameObject is kept to check later that displacing windows
        // leave it active.
        GameObject hud = WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_MIANFACEUI, false, false, true);
        GameObject bag = WindowControl.ShowWindowWithCheckCoExist(6, true, true, true);
        WindowControl.ShowWindowWithCheckCoExist(57, true, false, true);
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_ITEMTIP, false, true, true);

        // compound co-exists with the bag; a tip goes over both
        Assert.True(WindowControl.CheckWindowShow(6) && WindowControl.CheckWindowShow(57) && WindowControl.CheckWindowShow(GUIDefine.UI_GAME_ITEMTIP));

        // the activity window hides the bag; the HUD, the tip and the compound window (not autoClose) stay
        WindowControl.ShowWindowWithCheckCoExist(60, true, true, true);
        Assert.False(WindowControl.CheckWindowShow(6));
        Assert.True(WindowControl.CheckWindowShow(60) && WindowControl.CheckWindowShow(57) && WindowControl.CheckWindowShow(GUIDefine.UI_GAME_ITEMTIP));
        Assert.True(hud.activeSelf);

        // opening again shows the same instance; a window that hides itself is no longer shown
        Assert.Same(bag, WindowControl.ShowWindowWithCheckCoExist(6, true, true, true));
        // Hiding the instance by hand, without going through the framework, is enough for
        // CheckWindowShow to report the window as not shown.
        bag.SetActive(false);
        Assert.False(WindowControl.CheckWindowShow(6));
    }

    [Fact]
    public void FullScreenCheckAndCloseAll()
    {
        GivePrefabs("MianFaceUI", "ActivitysUI", "LittleAssistantUI", "VipUI");
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_MIANFACEUI, false, false, true);
        Assert.False(WindowControl.HasFullScreenWindowShow());

        // VipUI.ShowUI finds its prefab among those given above and counts as a full-screen window
        // until CloseAllFullscreenWnd closes it.
        VipUI.ShowUI();
        Assert.True(WindowControl.HasFullScreenWindowShow());
        UIManager.CloseAllFullscreenWnd();
        Assert.False(WindowControl.HasFullScreenWindowShow());

        WindowControl.ShowWindowWithCheckCoExist(47, true, false, true);
        WindowControl.ShowWindowWithCheckCoExist(60, true, true, true);
        Assert.True(WindowControl.CheckWindowShow(47) && WindowControl.CheckWindowShow(60));
        // Closes 47 and 60, which were opened as normal windows; the HUD, opened with other flags,
        // is still shown afterwards.
        WindowControl.CloseAllNormalWindowShow();
        Assert.False(WindowControl.CheckWindowShow(47) || WindowControl.CheckWindowShow(60));
        Assert.True(WindowControl.CheckWindowShow(GUIDefine.UI_GAME_MIANFACEUI));
    }

    [Fact]
    public void MissingPrefabOrUnknownIdFailsWithNull()
    {
        GivePrefabs("MianFaceUI");
        // 113 has no prefab given and 9999 is no window id; each gives null without throwing and
        // leaves nothing shown.
        Assert.Null(WindowControl.ShowWindowWithCheckCoExist(113, true, true, true));
        Assert.False(WindowControl.CheckWindowShow(113));
        Assert.Null(WindowControl.ShowWindowWithCheckCoExist(9999));
        Assert.Null(UIManager.GetUIprefab("DialogueUI"));
        // With no prefab for the gift window, OpenUI shows nothing.
        ServerOpenGiftUI.OpenUI();
        Assert.False(WindowControl.CheckWindowShow((int)WindowControl.ID.WND_SERVER_OPEN_GIFT));
    }

    [Fact]
    public void ShopInitializeOpensTheShopWhenTheStoreListArrives()
    {
        GivePrefabs("ShopUI");
        // Initialize comes first so that the shop is waiting when the store list arrives. A main
        // player made from zero pointers is enough here, because only OnStoreData is called on it.
        ShopUI.Initialize();
        MainPlayer mp = MainPlayer.Create(System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero);
        System.IntPtr msg = Proto.Store.Create();
        try
        {
            // The update and its store entry are reached through msg; only msg is freed in the
            // finally block.
            System.IntPtr update = Proto.Store.get_store_update(msg);
            Proto.Store.StoreUpdate.set_version(update, 7);
            Proto.Store.StoreOne.set_id(Proto.Store.StoreUpdate.add_stores(update), 1);
            Assert.False(WindowControl.CheckWindowShow((int)WindowID.WindowID_Shopping));

            mp.OnStoreData(update);
            Assert.True(WindowControl.CheckWindowShow((int)WindowID.WindowID_Shopping));
        }
        finally
        {
            Proto.Store.Free(msg);
            // Releasing the main player and destroying the windows keeps the shop and the player
            // out of later tests.
            MainPlayer.Release();
            UIManager.DestroyAllWnd();
        }
    }
}

/// <summary>Receives the tab a window's tab group reports.</summary>
public class TabWindowProbe : MonoBehaviour
{
    public string lastTab;

    /// <summary>
    /// Nothing here calls this by name; the tab group reaches it on the window's object, as the tab
    /// test shows through lastTab.
    /// </summary>
    void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
    {
        lastTab = checkBox.tabName;
    }
}

/// <summary>
/// These tests run frames with PlayerLoop.RunFrame and share static message queues, so they belong
/// to the PlayerLoop collection.
/// </summary>
[Collection("PlayerLoop")]
public class UIFrameworkLoopTests
{
    /// <summary>The message window, given as its prefab (inactive, as an asset is) with its three lines.</summary>
    static GameMessgeUI GiveMessageWindow()
    {
        UIManager.DestroyAllWnd();
        // Lines queued by another test would otherwise be shown first and upset the timings below.
        GameMessgeUI.prompts_.Clear();
        GameMessgeUI.rolls_.Clear();
        GameMessgeUI.systemMsgs_.Clear();
        GameObject prefab = new GameObject("GameMessgeUI");
        prefab.SetActive(false);
        GameMessgeUI ui = prefab.AddComponent<GameMessgeUI>();
        // The labels and their roots are set on the prefab before it is registered, so the window
        // instance made from it has them.
        ui.promptLabel = AddLine(prefab, "Prompt", out ui.promptRoot);
        ui.rollLabel = AddLine(prefab, "Roll", out ui.rollRoot);
        ui.systemMsgLabel = AddLine(prefab, "System", out ui.systemMsgRoot);
        UIManager.prefabs_["GameMessgeUI"] = prefab;
        return ui;
    }

    static UILabel AddLine(GameObject window, string name, out GameObject root)
    {
        root = new GameObject(name);
        root.transform.parent = window.transform;
        // Roots start inactive; the tests read activeSelf to tell whether a line is being shown.
        root.SetActive(false);
        GameObject label = new GameObject(name + "Label");
        label.transform.parent = root.transform;
        return label.AddComponent<UILabel>();
    }

    /// <summary>Runs frames for the given seconds of game time (10 s of real time at most).</summary>
    static void RunFor(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        // The stopwatch caps each wait at 10 s of real time, so a clock that stops moving cannot
        // hang the test.
        while (Time.realtimeSinceStartup < end && clock.Elapsed.TotalSeconds < 10)
            PlayerLoop.RunFrame();
    }

    static void DestroyMessageWindow()
    {
        // The shown window is an instance apart from the prefab; both are destroyed, the instance
        // first, so the next test starts without either.
        GameMessgeUI shown = Object.FindObjectOfType<GameMessgeUI>();
        if (shown != null)
            Object.DestroyImmediate(shown.gameObject);
        Object.DestroyImmediate(UIManager.prefabs_["GameMessgeUI"]);
        UIManager.DestroyAllWnd();
    }

    [Fact]
    public void PromptsAndSystemLinesShowInTurnEachForItsTime()
    {
        GiveMessageWindow();
        try
        {
            GameMessgeUI.ShowPrompt("first", false);
            GameMessgeUI.ShowPrompt("", false);
            GameMessgeUI.ShowPrompt("second", false, 0, 40, 3f);
            GameMessgeUI.ShowSystemMsg("war begins", string.Empty);
            GameMessgeUI.ShowSystemMsg("hello", "GM");
            GameMessgeUI ui = Object.FindObjectOfType<GameMessgeUI>();
            Assert.NotNull(ui);
            PlayerLoop.RunFrame();
            Assert.True(ui.promptRoot.activeSelf && ui.systemMsgRoot.activeSelf);
            Assert.Equal("first", ui.promptLabel.text);
            Assert.Equal("war begins", ui.systemMsgLabel.text);

            // Timeline from the first frame: at 1.3 s the prompt is still "first", and by 1.6 s it
            // is "second". The empty prompt queued between them is never seen. "second" asked for
            // 3 s, so by 4.7 s the prompt line is hidden.
            RunFor(1.3f);
            Assert.Equal("first", ui.promptLabel.text);
            RunFor(0.3f);
            Assert.Equal("second", ui.promptLabel.text);
            RunFor(3.1f);
            Assert.False(ui.promptRoot.activeSelf);
            Assert.Equal("war begins", ui.systemMsgLabel.text);

            // At 4.7 s the first system line is still shown; by 5.2 s the next one is shown, with
            // its sender put before the text as "GM: hello". The empty sender before gave the text
            // alone.
            RunFor(0.5f);
            Assert.Equal("GM: hello", ui.systemMsgLabel.text);
            RunFor(GameMessgeUI.SystemMsgTime);
            Assert.False(ui.systemMsgRoot.activeSelf);
        }
        finally
        {
            DestroyMessageWindow();
        }
    }

    [Fact]
    public void RollingNoticeCrossesInItsTimeAndAnUrgentOneGoesBeforeTheWaiting()
    {
        GiveMessageWindow();
        try
        {
            // speed 4: a crossing takes RollTime / 4 = 2 s; twice, 1 s apart: 6 s
            GameMessgeUI.ShowPromptRoll("sale", 4f, 2f, 1f);
            // "rain" crosses once at speed 4, which takes 2 s, and waits behind "sale".
            GameMessgeUI.ShowPromptRoll("rain", 4f, 1f, 0f);
            GameMessgeUI ui = Object.FindObjectOfType<GameMessgeUI>();
            PlayerLoop.RunFrame();
            Assert.Equal("sale", ui.rollLabel.text);
            // The urgent notice goes before the waiting "rain" but does not cut the running
            // "sale": "sale" still shows at 5.8 s, "king crowned" at 6.1 s, "rain" at 8.2 s, and
            // nothing by 10.3 s.
            GameMessgeUI.ShowPromptRoll("king crowned", true, 4f, 1f, 0f);

            RunFor(5.8f);
            Assert.Equal("sale", ui.rollLabel.text);
            RunFor(0.3f);
            Assert.Equal("king crowned", ui.rollLabel.text);
            RunFor(2.1f);
            Assert.Equal("rain", ui.rollLabel.text);
            RunFor(2.1f);
            Assert.False(ui.rollRoot.activeSelf);
        }
        finally
        {
            DestroyMessageWindow();
        }
    }

    static UITabCheckbox AddTab(GameObject window, string name, bool startsChecked)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = window.transform;
        GameObject page = new GameObject(name + "Page");
        UITabCheckbox tab = go.AddComponent<UITabCheckbox>();
        tab.tabName = name;
        // Every tab names the window as its radio root, so checking one unchecks the others under
        // that window.
        tab.radioButtonRoot = window.transform;
        tab.startsChecked = startsChecked;
        tab.tabPage = page;
        return tab;
    }

    [Fact]
    public void CheckingATabShowsItsPageHidesTheOtherAndTellsTheWindow()
    {
        GameObject window = new GameObject("Window");
        TabWindowProbe probe = window.AddComponent<TabWindowProbe>();
        UITabCheckbox property = AddTab(window, "property", true);
        UITabCheckbox soul = AddTab(window, "soul", false);
        // The first frame lets the tab that starts checked report itself and show its page.
        PlayerLoop.RunFrame();
        Assert.Equal("property", probe.lastTab);
        Assert.True(property.tabPage.activeSelf);

        // Setting isChecked acts at once, with no frame run: the probe, the other tab and both
        // pages change before the asserts.
        soul.isChecked = true;
        Assert.Equal("soul", probe.lastTab);
        Assert.False(property.isChecked);
        Assert.False(property.tabPage.activeSelf);
        Assert.True(soul.tabPage.activeSelf);
        Object.DestroyImmediate(window);
    }

    [Fact]
    public void PageScrollPanelTurnsPagesInsideItsPageCount()
    {
        GameObject go = new GameObject("Pages");
        // The clip width of 300 is the page step: page 2 moves the panel to -600 and the clip
        // range to 600, so the visible window follows the content.
        go.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 300f, 200f);
        UIPageScrollPanel pages = go.AddComponent<UIPageScrollPanel>();
        System.Collections.Generic.List<int> reported = new System.Collections.Generic.List<int>();
        pages.OnPageIndexChange += reported.Add;
        pages.PageCount = 3;
        pages.ReSet();
        Assert.True(pages.isFirstPage && !pages.isLastPage);

        // Reported indexes trace the moves: backwardPage goes from 0 to 1, and SetPageDirect(2)
        // gives 2. SetPageDirect(3) and backwardPage on the last page change nothing. forwardPage
        // goes back to 1.
        pages.backwardPage();
        pages.SetPageDirect(2);
        Assert.True(pages.isLastPage);
        Assert.Equal(-600f, go.transform.localPosition.x);
        Assert.Equal(600f, go.GetComponent<UIPanel>().clipRange.x);
        pages.SetPageDirect(3);
        pages.backwardPage();
        Assert.Equal(2, pages.CurPageIndex);
        pages.forwardPage();
        Assert.Equal(new[] { 1, 2, 1 }, reported.ToArray());

        // fewer pages keep the current one inside them
        pages.PageCount = 1;
        Assert.Equal(0, pages.CurPageIndex);
        Assert.True(pages.isFirstPage && pages.isLastPage);
        Object.DestroyImmediate(go);
    }

    [Fact]
    public void AVerticalPropGridWithNoLineLimitStacksItsChildrenAndSizesItsBackgroundToOneColumn()
    {
        GameObject go = new GameObject("Goods");
        PropGrid grid = go.AddComponent<PropGrid>();
        grid.arrangement = PropGrid.Arrangement.Vertical;
        grid.backGroundBoxCollider = go.AddComponent<BoxCollider>();
        for (int i = 0; i < 2; i++)
            new GameObject("goods" + i).transform.parent = go.transform;
        // As the asserts expect, the second child sits one cell down at y -400, and the background
        // collider spans a single column 200 wide, centered at 100.
        grid.Reposition();
        Assert.Equal(-400f, go.transform.GetChild(1).localPosition.y);
        Assert.Equal(200f, grid.backGroundBoxCollider.size.x);
        Assert.Equal(100f, grid.backGroundBoxCollider.center.x);
        Object.DestroyImmediate(go);
    }
}
