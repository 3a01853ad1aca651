using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the game's windows by id and keeps which ones are open. A window is a prefab (named in the
/// table below) that UIManager loads and instantiates once; later opens show the same instance
/// again. A window closes itself by hiding (SetActive(false)) or being destroyed, so "shown" is
/// read from its GameObject.
/// Rules:
/// - Normal windows displace each other: opening one with checkCoExistWnd hides the shown normal
///   windows that were opened with autoClose, unless the table lets the two co-exist.
/// - Resident windows (the HUD), popups (tips, message boxes, guides) and child panels (hosted in
///   another window) neither displace nor get displaced.
/// - Full-screen windows cover the scene; the HUD asks HasFullScreenWindowShow to dim itself.
/// A window whose prefab is missing is reported by UIManager and the open returns null.
/// </summary>
public static class WindowControl
{
    public enum ID
    {
        WND_EMPERORTASK = 201,
        WND_WING = 204,
        WND_EQUIP_ENCHANCE = 205,
        WND_SKILL = 206,
        WND_SOUL = 207,
        WND_GROUP = 208,
        WND_GROUP_ACTIVITY = 209,
        WND_MAGICWEAPON_INFO = 210,
        WND_MAGICWEAPON_INCREASE = 211,
        WND_SERVER_OPEN_GIFT = 212,
        WND_NPC_QUEST = 213,
    }

    public enum WindowID
    {
        Window_onlinegift = 202,
        Window_pvp_request = 203,
    }

    public enum Layer
    {
        Resident,
        Normal,
        Popup,
        Child,
    }

    public class WindowInfo
    {
        public int id;
        public string prefab;
        public Layer layer;
        public bool fullScreen;
        public int[] coExist;

        public bool CanCoExist(int other)
        {
            if (coExist == null)
                return false;
            return Array.IndexOf(coExist, other) >= 0;
        }
    }

    class OpenWindow
    {
        public WindowInfo info;
        public GameObject gameObject;
        public bool autoClose;
    }

    static Dictionary<int, WindowInfo> windows_ = new Dictionary<int, WindowInfo>();
    static Dictionary<int, OpenWindow> open_ = new Dictionary<int, OpenWindow>();
    // Define ids reported by a window's IUIEntry.GetDefineID, mapped to the window's id.
    static Dictionary<int, int> defineIds_ = new Dictionary<int, int>();
    static List<int[]> delayed_ = new List<int[]>();
    static float frontZ_ = 0f;

    static WindowControl()
    {
        // HUD
        Def(GUIDefine.UI_GAME_MIANFACEUI, "MianFaceUI", Layer.Resident, false);
        Def(1, "FuncUI", Layer.Resident, false);

        // popups: tips, boxes, guides and small prompts shown over the other windows
        Def(GUIDefine.UI_GAME_ITEMTIP, "ItemTipUI", Layer.Popup, false);
        Def(GUIDefine.UI_GAME_EQUIPTIP, "EquipTipUI", Layer.Popup, false);
        Def(GUIDefine.UI_GAME_COMPARETIP, "CompareEquipTipUI", Layer.Popup, false);
        Def((int)WdID.PATH_HINT, "CommonMsgBoxUI", Layer.Popup, false);
        Def((int)WndID.COMMON_MSG_BOX, "ModalDlg1UI", Layer.Popup, false);
        Def((int)WndID.COMMON_MSG_BOX2, "ModalDlg2UI", Layer.Popup, false);
        Def((int)WndID.NOVICE_GUIDE, "NoviceGuideUI", Layer.Popup, false);
        Def((int)WindowID.Window_pvp_request, "PVPRequestUI", Layer.Popup, false);
        Def((int)global::WindowID.WindowID_FuncOpenSystem, "FuncOpenSystemUI", Layer.Popup, false);
        Def((int)global::WindowID.ChatFaceWin, "ChatFaceWin", Layer.Popup, false);
        Def((int)global::WindowID.WindowID_DungeonComplete, "ReliveDialog", Layer.Popup, false);
        Def(WindowType.GROUP_OPERATE_MEMBER, "GroupOperateMemberView", Layer.Popup, false);
        Def(WindowType.GROUP_INVITE, "GroupInviteView", Layer.Popup, false);
        Def((int)ID.WND_NPC_QUEST, "NpcQuestUI", Layer.Popup, false);
        Def(28, "bloodBottle", Layer.Popup, false);
        Def(52, "LogWindow", Layer.Popup, false);
        Def(122, "PVPResultUI", Layer.Popup, false);
        Def(123, "QuickGetItemUI", Layer.Popup, false);
        Def(124, "QuickBuyItemUI", Layer.Popup, false);

        // panels shown inside the hot-activity window (72)
        Def(92, "HotTLFeedback", Layer.Child, false);
        Def(93, "HotDailyAmount", Layer.Child, false);
        Def(94, "HotTLDiscuss", Layer.Child, false);
        Def(106, "HotSoulLevelUp", Layer.Child, false);
        Def(114, "HotTLFightVal", Layer.Child, false);
        Def(117, "HotTLEquipVal", Layer.Child, false);

        // full-screen panels
        Def(2, "MainPlayerUI", Layer.Normal, true);
        Def(6, "MainBagUI", Layer.Normal, true, 57);
        Def(7, "PetUI", Layer.Normal, true);
        Def(29, "WorldMapUI", Layer.Normal, true);
        Def(57, "CompoundUI", Layer.Normal, true, 6);
        Def(60, "ActivitysUI", Layer.Normal, true);
        Def(72, "HotContainer", Layer.Normal, true);
        Def(97, "AstrologyUI", Layer.Normal, true);
        Def(98, "SealedBookUI", Layer.Normal, true);
        Def(129, "EquipComposeUI", Layer.Normal, true);
        Def(130, "ContestView", Layer.Normal, true, 127);
        Def(131, "TaskMianFaceUI", Layer.Normal, true);
        Def(135, "MagicWeaponCastSoulWindow", Layer.Normal, true);
        Def((int)global::WindowID.WindowID_RechargeView, "RechargeView", Layer.Normal, true);
        Def((int)global::WindowID.WindowID_Shopping, "ShopUI", Layer.Normal, true);
        Def((int)WINDOWID_ENUM.NEW_VIP, "VipUI", Layer.Normal, true);
        Def((int)EWindow.WINDOW_COUNTRY, "CountryUI", Layer.Normal, true);
        Def((int)WindowManageFactoryUI.BenLunQiYing, "SoulFactoryUI", Layer.Normal, true);
        Def(FunctionWindows.WINDOW_PLAYER_INFO, "LookPlayerUI", Layer.Normal, true);
        Def((int)ID.WND_WING, "WingUI", Layer.Normal, true);
        Def((int)ID.WND_EQUIP_ENCHANCE, "EquipEnchanceMainUI", Layer.Normal, true);
        Def((int)ID.WND_SKILL, "SkillUI", Layer.Normal, true);
        Def((int)ID.WND_SOUL, "SoulUI", Layer.Normal, true);
        Def((int)ID.WND_GROUP, "GroupView", Layer.Normal, true);
        Def((int)ID.WND_GROUP_ACTIVITY, "GroupActivityView", Layer.Normal, true);
        Def((int)ID.WND_MAGICWEAPON_INFO, "MagicWeaponView", Layer.Normal, true);
        Def((int)ID.WND_MAGICWEAPON_INCREASE, "MagicWeaponIncreaseWindow", Layer.Normal, true);

        // the other panels
        Def(10, "EliteDumplicate", Layer.Normal, false, (int)global::WindowID.WindowID_TeamView);
        Def(16, "DungeonResult", Layer.Normal, false);
        Def(17, "FindPlayerForRelation", Layer.Normal, false);
        Def(25, "EliteDumplicateResult", Layer.Normal, false);
        Def(26, "RidingAlone", Layer.Normal, false);
        Def(47, "LittleAssistantUI", Layer.Normal, false);
        Def(63, "SlideBottleUI", Layer.Normal, false);
        Def(65, "WarlordRankUI", Layer.Normal, false);
        Def(80, "GameCompensationUI", Layer.Normal, false);
        Def(104, "ConsumeView", Layer.Normal, false);
        Def(109, "QuestionUI", Layer.Normal, false);
        Def(113, "AresTowerUI", Layer.Normal, false);
        Def(127, "ContestRank", Layer.Normal, false, 130);
        Def(137, "CountryWarShopUI", Layer.Normal, false);
        Def(142, "PrestigeRankUI", Layer.Normal, false);
        Def(GUIDefine.UI_GAME_ROULETTEAWARD, "RouletteAwardUI", Layer.Normal, false);
        Def(GUIDefine.UI_GAME_TOURNEYENTER, "TourneyEnterUI", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_ActivitySignin, "ActivitySignUI", Layer.Normal, false);
        Def((int)global::WindowID.ID_CDKEY, "CDKeyUI", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_FightValues, "FightValuesUI", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_FirstPayUI, "FirstPayUI", Layer.Normal, false);
        Def((int)global::WindowID.WND_ID_LEVELFUND, "LevelFundUI", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_MysteyShop, "MysteryShopUI", Layer.Normal, false);
        Def((int)global::WindowID.ID_SIGNIN, "SignInUI", Layer.Normal, false);
        Def((int)global::WindowID.ID_GIFT, "SignOrLevelGiftUI", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_TeamView, "TeamView", Layer.Normal, false, 10);
        Def((int)global::WindowID.WindowID_VipIB, "VipIbSacle", Layer.Normal, false);
        Def((int)global::WindowID.WindowID_worldBossChart, "WorldBossRankListUI", Layer.Normal, false);
        Def((int)WndID.MONEYTREE, "MoneyTreeUI", Layer.Normal, false);
        Def((int)WndID.OFFLINE_EXP_WINDOW, "OfflineExpUI", Layer.Normal, false);
        Def((int)WINDOWID_ENUM.NEW_VIPTL, "VipTLAwardView", Layer.Normal, false);
        Def((int)EWindow.WINDOW_TLPAYAMOUNT, "ConsumeIngotUI", Layer.Normal, false);
        Def((int)EWindow.WINDOW_COUNTRY_WAR_SCORE_RANK, "CountryWarScoreRankUI", Layer.Normal, false);
        Def((int)EWindow.WINDOW_COUNTRY_WAR_DEFENCE, "CountryWarDefenceUI", Layer.Normal, false);
        Def((int)EWindow.WINDOW_COUNTRY_TASK, "CountryTaskUI", Layer.Normal, false);
        Def((int)WindowsType.WT_CAMPBUTTON, "SelectCampUI", Layer.Normal, false);
        Def((int)WindowsType.WT_SETTINGUI, "SettingUI", Layer.Normal, false);
        Def(WindowType.GROUP_CONTRIBUTION, "GroupContribution", Layer.Normal, false, (int)ID.WND_GROUP);
        Def(WindowType.GROUPGODFETE, "GroupGodFeteUI", Layer.Normal, false);
        Def((int)UIDefine.M_ENTRY.ENTRY_GAME_TERMS, "GameTermsUI", Layer.Normal, false);
        Def((int)UIDefine.M_ENTRY.ENTRY_HERO_PANEL, "HeroFightView", Layer.Normal, false);
        Def((int)UIDefine.M_ENTRY.GROUP_PRAY_PANEL, "GroupPray", Layer.Normal, false);
        Def((int)UIDefine.M_ENTRY.ENTRY_WAR_RESULT, "WarlordAward", Layer.Normal, false);
        Def((int)ID.WND_EMPERORTASK, "EmperorTaskUI", Layer.Normal, false);
        Def((int)ID.WND_SERVER_OPEN_GIFT, "ServerOpenGiftUI", Layer.Normal, false);
        Def((int)WindowID.Window_onlinegift, "OnlineGiftUI", Layer.Normal, false);
    }

    static void Def(int id, string prefab, Layer layer, bool fullScreen, params int[] coExist)
    {
        WindowInfo info = new WindowInfo();
        info.id = id;
        info.prefab = prefab;
        info.layer = layer;
        info.fullScreen = fullScreen;
        info.coExist = coExist;
        windows_[id] = info;
    }

    /// <summary>The table entry of a window id, or null when the id is unknown.</summary>
    internal static WindowInfo GetWindowInfo(int id)
    {
        WindowInfo info;
        windows_.TryGetValue(id, out info);
        return info;
    }

    public static GameObject ShowWindowWithCheckCoExist(global::WindowID id, bool bringToFront = true, bool autoClose = true, bool checkCoExistWnd = true)
    {
        return ShowWindowWithCheckCoExist((int)id, bringToFront, autoClose, checkCoExistWnd);
    }

    public static GameObject ShowWindowWithCheckCoExist(ID id, bool bringToFront = true, bool autoClose = true, bool checkCoExistWnd = true)
    {
        return ShowWindowWithCheckCoExist((int)id, bringToFront, autoClose, checkCoExistWnd);
    }

    /// <summary>
    /// Shows window id (loading it the first time) and returns its GameObject, or null when the id
    /// is unknown or its prefab is missing.
    /// bringToFront: drawn in front of the windows already shown.
    /// autoClose: other windows may hide this one when they open.
    /// checkCoExistWnd: hide the shown windows that cannot co-exist with this one.
    /// </summary>
    public static GameObject ShowWindowWithCheckCoExist(int id, bool bringToFront = true, bool autoClose = true, bool checkCoExistWnd = true)
    {
        WindowInfo info = GetWindowInfo(id);
        if (info == null)
        {
            Debug.LogError(string.Format("WindowControl: no window has id {0}", id));
            return null;
        }

        OpenWindow ow;
        if (!open_.TryGetValue(id, out ow) || !ow.gameObject)
        {
            GameObject go = UIManager.CreateWindow(info.prefab);
            if (go == null)
            {
                open_.Remove(id);
                return null;
            }
            ow = new OpenWindow();
            ow.info = info;
            ow.gameObject = go;
            open_[id] = ow;
            go.SetActive(false);
            RegisterDefineIds(id, go);
        }
        ow.autoClose = autoClose;

        if (checkCoExistWnd)
            CloseNotCoExist(info);

        if (bringToFront)
            BringToFront(ow.gameObject);

        if (!ow.gameObject.activeSelf)
            ow.gameObject.SetActive(true);
        return ow.gameObject;
    }

    /// <summary>Opens the window at the next frame, after the click that asked for it is handled.</summary>
    public static void ShowWindowWithCheckCoExistDelay(int id, bool bringToFront, bool autoClose, bool checkCoExistWnd)
    {
        delayed_.Add(new int[] { id, bringToFront ? 1 : 0, autoClose ? 1 : 0, checkCoExistWnd ? 1 : 0 });
        if (runner_ == null)
        {
            GameObject go = new GameObject("WindowControl");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner_ = go.AddComponent<DelayRunner>();
        }
    }

    /// <summary>Opens the windows asked for with ShowWindowWithCheckCoExistDelay, in order.</summary>
    internal static void ShowDelayedWindows()
    {
        if (delayed_.Count == 0)
            return;
        int[][] pending = delayed_.ToArray();
        delayed_.Clear();
        foreach (int[] d in pending)
            ShowWindowWithCheckCoExist(d[0], d[1] != 0, d[2] != 0, d[3] != 0);
    }

    static DelayRunner runner_;

    class DelayRunner : MonoBehaviour
    {
        void Update()
        {
            ShowDelayedWindows();
        }
    }

    /// <summary>Is window id (or the window reporting id as its define id) shown?</summary>
    public static bool CheckWindowShow(int id)
    {
        OpenWindow ow;
        if (!open_.TryGetValue(id, out ow))
        {
            int owner;
            if (!defineIds_.TryGetValue(id, out owner) || !open_.TryGetValue(owner, out ow))
                return false;
        }
        return IsShown(ow);
    }

    public static bool HasFullScreenWindowShow()
    {
        foreach (OpenWindow ow in open_.Values)
        {
            if (ow.info.fullScreen && IsShown(ow))
                return true;
        }
        return false;
    }

    /// <summary>Hides every shown normal window (the HUD, popups and child panels stay).</summary>
    public static void CloseAllNormalWindowShow()
    {
        foreach (OpenWindow ow in new List<OpenWindow>(open_.Values))
        {
            if (ow.info.layer == Layer.Normal && IsShown(ow))
                ow.gameObject.SetActive(false);
        }
    }

    /// <summary>Hides every shown full-screen window.</summary>
    public static void CloseAllFullScreenWindowShow()
    {
        foreach (OpenWindow ow in new List<OpenWindow>(open_.Values))
        {
            if (ow.info.fullScreen && IsShown(ow))
                ow.gameObject.SetActive(false);
        }
    }

    /// <summary>Hides the shown windows of a layer and returns their ids.</summary>
    internal static List<int> HideShownWindows(Layer layer)
    {
        List<int> ids = new List<int>();
        foreach (OpenWindow ow in new List<OpenWindow>(open_.Values))
        {
            if (ow.info.layer == layer && IsShown(ow))
            {
                ids.Add(ow.info.id);
                ow.gameObject.SetActive(false);
            }
        }
        return ids;
    }

    /// <summary>Hides window id if it is shown.</summary>
    internal static void HideWindow(int id)
    {
        OpenWindow ow;
        if (open_.TryGetValue(id, out ow) && IsShown(ow))
            ow.gameObject.SetActive(false);
    }

    /// <summary>Shows again the windows of ids that are still loaded.</summary>
    internal static void ReshowWindows(List<int> ids)
    {
        foreach (int id in ids)
        {
            OpenWindow ow;
            if (open_.TryGetValue(id, out ow) && ow.gameObject)
                ow.gameObject.SetActive(true);
        }
    }

    /// <summary>Destroys every window instance now (their OnDestroy runs here); the next open loads the window again.</summary>
    public static void DestroyAllWindow()
    {
        foreach (OpenWindow ow in new List<OpenWindow>(open_.Values))
        {
            if (ow.gameObject)
                UnityEngine.Object.DestroyImmediate(ow.gameObject);
        }
        open_.Clear();
        defineIds_.Clear();
        delayed_.Clear();
        frontZ_ = 0f;
    }

    static bool IsShown(OpenWindow ow)
    {
        return ow.gameObject && ow.gameObject.activeInHierarchy;
    }

    static void CloseNotCoExist(WindowInfo info)
    {
        if (info.layer != Layer.Normal)
            return;
        foreach (OpenWindow ow in new List<OpenWindow>(open_.Values))
        {
            if (ow.info.id == info.id || ow.info.layer != Layer.Normal || !ow.autoClose || !IsShown(ow))
                continue;
            if (info.CanCoExist(ow.info.id) || ow.info.CanCoExist(info.id))
                continue;
            ow.gameObject.SetActive(false);
        }
    }

    static void BringToFront(GameObject go)
    {
        // NGUI draws the panel nearer the camera (smaller z) in front.
        frontZ_ -= 1f;
        Vector3 p = go.transform.localPosition;
        go.transform.localPosition = new Vector3(p.x, p.y, frontZ_);
    }

    static void RegisterDefineIds(int id, GameObject go)
    {
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            IUIEntry entry = mb as IUIEntry;
            if (entry == null)
                continue;
            int define = entry.GetDefineID();
            if (define != 0 && define != id)
                defineIds_[define] = id;
        }
    }
}
