/// <summary>Texts of a player's head (the name over a player, and the lists that repeat it).</summary>
public static class HeadUI_Player
{
    /// <summary>
    /// The VIP mark of a VIP level, as the font's symbol "[vN]" that labels draw as the icon;
    /// empty below level 1.
    /// </summary>
    public static string GetVipIconStr(int vipLevel)
    {
        if (vipLevel <= 0)
            return string.Empty;
        return string.Format("[v{0}]", vipLevel);
    }
}
