/*
 * Checks the error-code table: a described code fills its arguments into its text, and an unknown
 * code falls back to a name with its number.
 */
using Xunit;

public class ErrorCodesTests
{
    [Fact]
    public void DescribedCodeGivesItsFormattedText()
    {
        Assert.Equal("成功领取500离线经验", ErrorCodes.GetTextFormat(ErrorCodes.ACTIVE_OFFLINE_GET_SUCCESS, 500));
        Assert.True(ErrorCodes.IsOK(ErrorCodes.NONE));
        Assert.True(ErrorCodes.IsError(ErrorCodes.ACTIVE_OFFLINE_GET_SUCCESS));
    }

    [Fact]
    public void UnknownCodeIsNamedAndSetTextAddsNoCode()
    {
        // SetText on a code the table lacks adds nothing, so the lookup still gives the fallback.
        ErrorCodes.SetText(-12345, "x");
        Assert.Equal("Undefined：#-12345", ErrorCodes.GetText(-12345));
    }
}
