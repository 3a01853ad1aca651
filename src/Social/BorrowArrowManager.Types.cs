/// <summary>
/// The kinds of arrow a round's config lists (ArrowConfig.Type, the first commit's ArrowType
/// numbers), each made by its own factory.
/// </summary>
public partial class BorrowArrowManager
{
    public enum Type
    {
        /// <summary>Scores its points when hit.</summary>
        Integral = ArrowType.INTERGRAL,
        /// <summary>Multiplies the points scored for a while.</summary>
        IntegralBuff = ArrowType.BUFF_INTERGRAL,
        /// <summary>Makes the transmitters fire faster for a while.</summary>
        CountBuff = ArrowType.BUFF_COUNT,
    }
}
