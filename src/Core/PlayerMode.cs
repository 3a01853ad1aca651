/// <summary>How a player stands in the world.</summary>
public static class PlayerMode
{
    /// <summary>The player's camp (country), by the numbers the server gives (see CampType).</summary>
    public enum CAMP
    {
        SHU = CampType.CT_MUMIAN,
        WEI = CampType.CT_HELL,
        WU = CampType.CT_ANGEL_SAC,
        /// <summary>A player who has picked no camp yet.</summary>
        NONE = CampType.CT_NO_CAMP,
    }
}
