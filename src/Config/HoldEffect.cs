/// <summary>
/// Captions and enhancement bonuses of hold effects (HoldEffectType codes).
/// </summary>
public static class HoldEffect
{
    // Enhancement functions of EquipHoldEffectConfig.enchanceFuncId (0: none).

    /// <summary>
    /// fp1 added per star.
    /// </summary>
    public const int ENCHANCE_FLAT = 1;
    /// <summary>
    /// fp1 ten-thousandths of the base value added per star.
    /// </summary>
    public const int ENCHANCE_RATE = 2;

    /// <summary>
    /// The effect's name ("最大生命", ...); empty for an unknown code.
    /// </summary>
    public static string GetDisplayCaption(int funcid)
    {
        return EditorEnumDescribe<HoldEffectType>.GetName(funcid);
    }

    /// <summary>
    /// What stars of enhancement add to an effect of base value; 0 without stars or function.
    /// fp2 to fp5 are not used by these functions.
    /// </summary>
    public static int GetEnchanceAddValue(int value, int stars, int enchance_func, int fp1, int fp2, int fp3, int fp4, int fp5)
    {
        if (stars <= 0)
            return 0;
        switch (enchance_func)
        {
            case ENCHANCE_FLAT:
                return fp1 * stars;
            case ENCHANCE_RATE:
                return (int)((long)value * fp1 * stars / 10000);
            default:
                return 0;
        }
    }
}
