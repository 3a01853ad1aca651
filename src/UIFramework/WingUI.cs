/// <summary>The wing window.</summary>
public static class WingUI
{
    public static void OpenWingUI()
    {
        // Only asks WindowControl to show WND_WING, passing three true flags.
        WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_WING, true, true, true);
    }
}
