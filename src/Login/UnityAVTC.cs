/// <summary>
/// Stand-in for the sign-in channel's Unity bridge. Sign-in through a sales channel is not rebuilt
/// here: there is no channel on this machine, so no channel platform object is made, and GamePL
/// goes on as without a channel (the account and password form of the Login scene).
/// </summary>
static class UnityAVTC
{
    /// <summary>The channel's platform object; null: no channel.</summary>
    public static GamePlatform CreateGameAVTCObject()
    {
        return null;
    }
}
