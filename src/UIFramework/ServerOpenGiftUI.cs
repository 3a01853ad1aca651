/// <summary>The server-opening gift window.</summary>
public static class ServerOpenGiftUI
{
    public static void OpenUI()
    {
        // Only asks WindowControl to show WND_SERVER_OPEN_GIFT, passing three true flags.
        WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_SERVER_OPEN_GIFT, true, true, true);
    }
}
