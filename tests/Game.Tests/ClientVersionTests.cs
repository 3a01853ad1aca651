/*
 * Checks ClientVersion.ToValue: "1.2.3" gives 10203 (two digits a part), so 1.10.0 outranks 1.9.9;
 * a part of 200, or a missing third part, gives 0.
 */
using Xunit;

public class ClientVersionTests
{
    [Fact]
    public void VersionTextBecomesComparableNumber()
    {
        Assert.Equal(10203, new ClientVersion { version = "1.2.3" }.ToValue());
        Assert.True(new ClientVersion { version = "1.10.0" }.ToValue() > new ClientVersion { version = "1.9.9" }.ToValue());
        Assert.Equal(0, new ClientVersion { version = "1.200.0" }.ToValue());
        Assert.Equal(0, new ClientVersion { version = "1.2" }.ToValue());
    }
}
