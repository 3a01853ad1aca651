using UnityEngine;
using Xunit;

public class UIFrameworkTests
{
    // The engine's packed prefabs are not here: a window's prefab is given as if UIManager had
    // already loaded it.
    static void GivePrefabs(params string[] names)
    {
        UIManager.DestroyAllWnd();
        foreach (string name in names)
            UIManager.prefabs_[name] = new GameObject(name);
    }

    [Fact]
    public void NormalWindowsDisplaceEachOtherUnlessTheyCoExist()
    {
        GivePrefabs("MianFaceUI", "MainBagUI", "CompoundUI", "ActivitysUI", "ItemTipUI");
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
        bag.SetActive(false);
        Assert.False(WindowControl.CheckWindowShow(6));
    }

    [Fact]
    public void FullScreenCheckAndCloseAll()
    {
        GivePrefabs("MianFaceUI", "ActivitysUI", "LittleAssistantUI", "VipUI");
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_MIANFACEUI, false, false, true);
        Assert.False(WindowControl.HasFullScreenWindowShow());

        VipUI.ShowUI();
        Assert.True(WindowControl.HasFullScreenWindowShow());
        UIManager.CloseAllFullscreenWnd();
        Assert.False(WindowControl.HasFullScreenWindowShow());

        WindowControl.ShowWindowWithCheckCoExist(47, true, false, true);
        WindowControl.ShowWindowWithCheckCoExist(60, true, true, true);
        Assert.True(WindowControl.CheckWindowShow(47) && WindowControl.CheckWindowShow(60));
        WindowControl.CloseAllNormalWindowShow();
        Assert.False(WindowControl.CheckWindowShow(47) || WindowControl.CheckWindowShow(60));
        Assert.True(WindowControl.CheckWindowShow(GUIDefine.UI_GAME_MIANFACEUI));
    }

    [Fact]
    public void MissingPrefabOrUnknownIdFailsWithNull()
    {
        GivePrefabs("MianFaceUI");
        Assert.Null(WindowControl.ShowWindowWithCheckCoExist(113, true, true, true));
        Assert.False(WindowControl.CheckWindowShow(113));
        Assert.Null(WindowControl.ShowWindowWithCheckCoExist(9999));
        Assert.Null(UIManager.GetUIprefab("DialogueUI"));
        ServerOpenGiftUI.OpenUI();
        Assert.False(WindowControl.CheckWindowShow((int)WindowControl.ID.WND_SERVER_OPEN_GIFT));
    }
}

/// <summary>Receives the tab a window's tab group reports.</summary>
public class TabWindowProbe : MonoBehaviour
{
    public string lastTab;

    void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
    {
        lastTab = checkBox.tabName;
    }
}

[Collection("PlayerLoop")]
public class UIFrameworkLoopTests
{
    static UITabCheckbox AddTab(GameObject window, string name, bool startsChecked)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = window.transform;
        GameObject page = new GameObject(name + "Page");
        UITabCheckbox tab = go.AddComponent<UITabCheckbox>();
        tab.tabName = name;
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
        PlayerLoop.RunFrame();
        Assert.Equal("property", probe.lastTab);
        Assert.True(property.tabPage.activeSelf);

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
        go.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 300f, 200f);
        UIPageScrollPanel pages = go.AddComponent<UIPageScrollPanel>();
        System.Collections.Generic.List<int> reported = new System.Collections.Generic.List<int>();
        pages.OnPageIndexChange += reported.Add;
        pages.PageCount = 3;
        pages.ReSet();
        Assert.True(pages.isFirstPage && !pages.isLastPage);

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
}
