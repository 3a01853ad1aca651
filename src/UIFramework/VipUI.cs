/// <summary>The VIP privileges window.</summary>
public static class VipUI
{
    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(GUIDefine.UI_GAME_VIP, true, true, true);
    }
}
