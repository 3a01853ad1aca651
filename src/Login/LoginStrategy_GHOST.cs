/// <summary>
/// The login of the GhostUnity channel: the channel's sign-in leaves the account's uid in the
/// platform's parameters (GhostUnity.OnLoginSuccess), and that uid is the login's token. Without a
/// uid (the channel's sign-in did not run) the password is.
/// </summary>
public class LoginStrategy_GHOST : LoginStrategy
{
    public LoginStrategy_GHOST(string ip, ushort port, string account, string pwd)
        : base(ip, port, account, pwd)
    {
    }

    protected override string[] GetTokens()
    {
        string uid = GamePL.GetParamString("uid");
        if (string.IsNullOrEmpty(uid))
            return base.GetTokens();
        return new string[] { uid };
    }
}
