/// <summary>
/// GameLogin: a failed login (no account, no server, refused) closes the loading overlay, says why
/// in a message box and lets the Login scene's connect button be pressed again.
/// </summary>
public static partial class GameLogin
{
    static partial void LoginFailed(int errorCode)
    {
        if (GameMessgeUI.isDoLoading())
            GameMessgeUI.DoLoading(false, false);
        if (GameLoginUI.instance_)
            GameLoginUI.instance_.ConnectBtn.isEnabled = true;
        CommonMsgBoxUI.CreateCommonMsgBox(
            null, ErrorCodes.GetText(ErrorCodes.COMMON_LOGIN),
            ErrorCodes.GetText(errorCode), ErrorCodes.GetText(ErrorCodes.COMMON_OK),
            string.Empty, 0, UIWidget.Pivot.Center);
    }
}
