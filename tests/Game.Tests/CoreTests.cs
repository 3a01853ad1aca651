/*
 * Checks that XYIntegerToChinese.General turns 12, 105, 20000, 10010 and -3 into the expected
 * numeral strings, covering inner zeros and a negative.
 */
using Xunit;

public class CoreTests
{
    // Pet and soul levels are shown in Chinese numerals.
    [Fact]
    public void LevelsAreWrittenInChineseNumerals()
    {
        Assert.Equal("十二", XYIntegerToChinese.General.Execute(12));
        Assert.Equal("一百零五", XYIntegerToChinese.General.Execute(105));
        Assert.Equal("二万", XYIntegerToChinese.General.Execute(20000));
        Assert.Equal("一万零一十", XYIntegerToChinese.General.Execute(10010));
        Assert.Equal("负三", XYIntegerToChinese.General.Execute(-3));
    }
}
