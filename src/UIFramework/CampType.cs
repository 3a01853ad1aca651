/// <summary>
/// The camps (countries) a player can join, by the numbers the server gives them (MainPlayer.Camp):
/// 0, 1 and 2 are the three camps (蜀, 魏, 吴); CT_NO_CAMP (100) is a player who has picked none yet,
/// and is what the camp picker sends to let the server pick one.
/// </summary>
public class CampType
{
    public const int CT_MUMIAN = 0;
    public const int CT_HELL = 1;
    public const int CT_ANGEL_SAC = 2;
    public const int CT_NO_CAMP = 100;

    /// <summary>The camp's name; the "none" text for a player of no camp.</summary>
    public static string GetCampName(int camp)
    {
        switch (camp)
        {
            case CT_MUMIAN: return ErrorCodes.GetText(ErrorCodes.CAMP_SHU);
            case CT_HELL: return ErrorCodes.GetText(ErrorCodes.CAMP_WEI);
            case CT_ANGEL_SAC: return ErrorCodes.GetText(ErrorCodes.CAMP_WU);
        }
        return ErrorCodes.GetText(ErrorCodes.NONE);
    }

    /// <summary>The camp's country name in the camp's colour (for system messages); empty for no camp.</summary>
    public static string GetSpecielCampColorName(int camp)
    {
        switch (camp)
        {
            case CT_MUMIAN: return ErrorCodes.GetText(ErrorCodes.CAMP_SHU_GUO_COLOR);
            case CT_HELL: return ErrorCodes.GetText(ErrorCodes.CAMP_WEI_GUO_COLOR);
            case CT_ANGEL_SAC: return ErrorCodes.GetText(ErrorCodes.CAMP_WU_GUO_COLOR);
        }
        return string.Empty;
    }
}
