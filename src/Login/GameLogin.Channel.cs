/// <summary>
/// GameLogin: when a channel platform is up (GamePL), its login strategy makes the login;
/// without one GameLogin uses the plain account one.
/// </summary>
public static partial class GameLogin
{
    static partial void ChannelLoginStrategy(string ip, ushort port, string account, string password, ref LoginStrategy strategy)
    {
        strategy = GamePL.OnCreateLoginStrategy(ip, port, account, password);
    }
}
