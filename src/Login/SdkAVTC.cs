/// <summary>
/// Stand-in for the sign-in channel's SDK session. Sign-in through a sales channel is not rebuilt
/// here: no channel session is ever opened, so there is nothing to sign out of.
/// </summary>
public static class SdkAVTC
{
    /// <summary>Ends the channel's session (before returning to the Login scene); none is open.</summary>
    public static void Logout()
    {
    }
}
