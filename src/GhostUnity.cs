/*
 * Channel platform that reports setup success at once, logs in through LoginStrategy_GHOST and
 * forwards its login, cancel and pay callbacks to GamePL. A login result is stored as the uid
 * parameter after earlier parameters are cleared.
 */
using UnityEngine;

class GhostUnity : GamePlatform
{
    private const string AppKey = "YOUR_APP_KEY";
    public GhostUnity()
    {
    }
    /// <summary>
    /// Returned by GetPayChannel, so the pay channel can differ from the fixed gh account type.
    /// </summary>
    public static AccountType payAccountType = AccountType.zw;
    /// <summary>
    /// Creates a GameObject carrying this component; DontDestroyOnLoad keeps it alive across scene
    /// changes.
    /// </summary>
    public static GamePlatform CreateGameKRObject()
    {
        GameObject MsgObj = new GameObject("MsgObj");
        DontDestroyOnLoad(MsgObj);
        return MsgObj.AddComponent<GhostUnity>();
    }

    public override AccountType GetAccountType()
    {
        return AccountType.gh;
    }
    public override AccountType GetPayChannel()
    {
        return payAccountType;
    }

    public override string GetAppKey()
    {
        return AppKey;
    }

    public override void Setup()
    {
        // Runs synchronously: GamePL.OnInit has already stored the callback, so the callback fires
        // during Setup.
        GamePL.OnSetupDone(true);
    }
    public override void ShowLoginWindow()
    {
    }

    public override void LogOut()
    {
        // Clears the parameters, then returns to the login screen through GamePL.
        base.LogOut();
        GamePL.OnCancelLogin();
    }

    public override void PlayerLogin()
    {
    }

    public override void Exit()
    {
    }

    public override LoginStrategy CreateLoginStrategy(string IP, ushort port, string account, string pwd)
    {
        return new LoginStrategy_GHOST(IP, port, account, pwd);
    }

    public override void PayAsyn(string order_id, int amount, int yuanbao, string server_id)
    {
        string productid = MiscPayConfig.Amount2ProductId(amount);
    }


    public void OnLoginSuccess(string result)
    {
        // base.LogOut only clears the parameters, whereas the override would also send the game
        // back to login. Clearing first keeps uid single, since Add would otherwise join old and
        // new values with a comma.
        base.LogOut();
        AddParamString("uid", result);
        GamePL.OnLoginSuccess();
    }

    public void OnCancelLogin(string result)
    {
        GamePL.OnCancelLogin();
    }

    public void OnPaySuccess(string result)
    {
    }

    public void OnPayFailed(string result)
    {
        // Cancels the order remembered by GamePL.OnStartOrder.
        GamePL.OnPayCanceled();
    }

    public void OnApplicationPause(bool paused)
    {
        // The loading indicator is hidden when the app resumes.
        if (!paused)
        {
            GameMessgeUI.DoLoading(false, false);
        }
    }
}
