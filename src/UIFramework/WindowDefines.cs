// Window ids. Every id is a key of WindowControl's window table, which names the prefab and the
// rules of each window. The plain numbers used by the callers (1, 2, 6, 57 ...) are ids too; the
// named ids below take the numbers from 150 up, so no two windows share one.

/// <summary>Ids of the main-screen windows (HUD, tips, gift and VIP panels).</summary>
public static class GUIDefine
{
    public const int UI_GAME_MIANFACEUI = 150;
    public const int UI_GAME_ITEMTIP = 151;
    public const int UI_GAME_EQUIPTIP = 152;
    public const int UI_GAME_COMPARETIP = 153;
    public const int UI_GAME_GIFT = (int)WindowID.ID_GIFT;
    public const int UI_GAME_ROULETTEAWARD = 155;
    public const int UI_GAME_VIP = (int)WINDOWID_ENUM.NEW_VIP;
    public const int UI_GAME_TOURNEYENTER = 156;
}

public enum WindowID
{
    WindowID_ActivitySignin = 160,
    ID_CDKEY = 161,
    ChatFaceWin = 162,
    WindowID_FightValues = 163,
    WindowID_FirstPayUI = 164,
    WindowID_FuncOpenSystem = 165,
    WND_ID_LEVELFUND = 166,
    WindowID_MysteyShop = 167,
    WindowID_DungeonComplete = 168,
    WindowID_RechargeView = 169,
    WindowID_Shopping = 170,
    ID_SIGNIN = 171,
    ID_GIFT = 172,
    WindowID_TeamView = 173,
    WindowID_VipIB = 174,
    WindowID_worldBossChart = 175,
}

public enum WndID
{
    COMMON_MSG_BOX = 176,
    COMMON_MSG_BOX2 = 177,
    MONEYTREE = 178,
    NOVICE_GUIDE = 179,
    OFFLINE_EXP_WINDOW = 180,
}

/// <summary>Callers pass these as byte, so they stay below 256.</summary>
public enum WdID
{
    PATH_HINT = 181,
}

public enum WINDOWID_ENUM
{
    NEW_VIP = 182,
    NEW_VIPTL = 183,
}

public enum EWindow
{
    WINDOW_TLPAYAMOUNT = 184,
    WINDOW_COUNTRY_WAR_SCORE_RANK = 185,
    WINDOW_COUNTRY_WAR_DEFENCE = 186,
    WINDOW_COUNTRY = 187,
    WINDOW_COUNTRY_TASK = 188,
}

public enum WindowsType
{
    WT_CAMPBUTTON = 189,
    WT_SETTINGUI = 190,
}

public static class WindowType
{
    public const int GROUP_CONTRIBUTION = 191;
    public const int GROUPGODFETE = 192;
    public const int GROUP_INVITE = 193;
    public const int GROUP_OPERATE_MEMBER = 194;
}

public static class FunctionWindows
{
    public const int WINDOW_PLAYER_INFO = 195;
}

public static class UIDefine
{
    public enum M_ENTRY
    {
        ENTRY_GAME_TERMS = 196,
        ENTRY_HERO_PANEL = 197,
        GROUP_PRAY_PANEL = 198,
        ENTRY_WAR_RESULT = 199,
    }
}

public enum WindowManageFactoryUI
{
    BenLunQiYing = 200,
}

/// <summary>Window ids by window name, as the activity table writes them ("1,winId,tab").</summary>
public enum UIWindowName
{
    BagUI = 6,
    MainActivityUI = 60,
    ContestMainUI = 130,
}
