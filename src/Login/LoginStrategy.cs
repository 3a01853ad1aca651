using System;

/// <summary>
/// How the login to a game server is made: connect, then send LOGIN (Proto.DBPlayerList with the
/// account and its tokens). This plain one signs in with account and password; a channel platform
/// makes its own (GamePlatform.CreateLoginStrategy), whose token is the channel's.
/// </summary>
public class LoginStrategy
{
    public readonly string IP;
    public readonly ushort Port;
    public readonly string Account;
    public readonly string Password;

    public LoginStrategy(string ip, ushort port, string account, string pwd)
    {
        IP = ip;
        Port = port;
        Account = account;
        Password = pwd;
    }

    /// <summary>False when the server cannot be reached.</summary>
    public bool Login()
    {
        if (!NetworkManager.Connect(IP, Port))
            return false;
        IntPtr msg = Proto.DBPlayerList.Create();
        try
        {
            Proto.DBPlayerList.set_account(msg, Account);
            foreach (string token in GetTokens())
                Proto.DBPlayerList.add_tokens(msg, token);
            NetworkManager.Send(Proto.PROTOCAL_TYPE.LOGIN, msg);
        }
        finally
        {
            Proto.DBPlayerList.Free(msg);
        }
        return true;
    }

    /// <summary>What proves the account: here its password.</summary>
    protected virtual string[] GetTokens()
    {
        return new string[] { Password ?? string.Empty };
    }
}
