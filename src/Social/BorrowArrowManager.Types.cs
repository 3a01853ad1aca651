/// <summary>
/// The kinds of arrow a round's config lists (ArrowConfig.Type), each made by its own factory.
/// </summary>
public partial class BorrowArrowManager
{
    public enum Type
    {
        /// <summary>Scores its points when hit.</summary>
        Integral = ArrowsFactory.ArrowsFactoryType_Integraltion,
        /// <summary>Multiplies the points scored for a while.</summary>
        IntegralBuff = ArrowsFactory.ArrowsFactoryType_Integraltion_Buff,
        /// <summary>Makes the transmitters fire faster for a while.</summary>
        CountBuff = ArrowsFactory.ArrowsFactoryType_Count_Buff,
    }
}
