/*
 * Checks small core helpers by feeding literal inputs to static or extension methods and comparing
 * the result: endpoint fallback selection and host replacement, the catch-all AllowedIPs test,
 * profile flags, base-36 decoding, the Win7 fix's report and the Sentry process snapshot. No test
 * shares state with another.
 */
using ZaltaVan.Core;
using ZaltaVan.Core.Extensions;
using ZaltaVan.Core.Native;
using ZaltaVan.Core.Sentry;
using Xunit;

namespace ZaltaVan.Tests.Core;

public class CoreRulesTests
{
    [Theory]
    [InlineData("127.0.0.2", "localhost:51820", "LOCALHOST:51820", false, "127.0.0.2")]
    [InlineData("127.0.0.2", "localhost:51820", "127.0.0.1:51820", true, null)]
    [InlineData("127.0.0.2", "", "localhost:51820", true, "127.0.0.2")]
    [InlineData("127.0.0.2", "", "localhost:51820", false, null)]
    [InlineData("", "localhost:51820", "localhost:51820", true, null)]
    public void EndpointFallbackSelectKeepsOnlyAddressesOfTheCurrentEndpoint(string address, string source, string endpoint, bool restore, string expected)
    {
        // The rows give the rule: the address is kept when its source matches the endpoint
        // ignoring case, or when there is no source and restore is set; a different source, an
        // empty address, or no source without restore gives null.
        Assert.Equal(expected, EndpointFallback.Select(address, source, endpoint, restore));
    }

    [Theory]
    [InlineData("localhost:51820", "127.0.0.2", "127.0.0.2:51820")]
    [InlineData("localhost:51820", "::1", "[::1]:51820")]
    [InlineData("[::1]:1080", "127.0.0.2", "127.0.0.2:1080")]
    [InlineData("localhost:51820", null, "localhost:51820")]
    public void EndpointFallbackWithAddressReplacesTheHostAndKeepsThePort(string endpoint, string address, string expected)
    {
        // An IPv6 address gains brackets (::1 becomes [::1]:51820), a bracketed host is replaced
        // too, and a null address leaves the endpoint as it was.
        Assert.Equal(expected, EndpointFallback.WithAddress(endpoint, address));
    }

    [Theory]
    [InlineData("0.0.0.0/0, ::/0", true)]
    [InlineData("::/0,0.0.0.0/0", true)]
    [InlineData("0.0.0.0/0", false)]
    [InlineData("10.0.0.0/8, ::/0", false)]
    [InlineData(null, false)]
    public void IsDefaultAllowedIpsMatchesOnlyTheCatchAllList(string allowedIps, bool expected)
    {
        Assert.Equal(expected, ZaltaVanConfigValidator.IsDefaultAllowedIps(allowedIps));
    }

    [Theory]
    [InlineData("true", true)]
    [InlineData("True", true)]
    [InlineData(" 1 ", true)]
    [InlineData("0", false)]
    [InlineData("false", false)]
    [InlineData(null, false)]
    public void IsTrueReadsProfileFlags(string value, bool expected)
    {
        Assert.Equal(expected, value.IsTrue());
    }

    [Fact]
    public void FromBase36ReadsDigitsAndLettersAndRefusesOthers()
    {
        // Spaces are trimmed and letters read in either case: z is 35, so zZ is 35 × 36 + 35 =
        // 1295; a minus sign is no digit and throws.
        Assert.Equal(1295, (int)Base36.FromBase36(" zZ "));
        Assert.Throws<ArgumentException>(() => Base36.FromBase36("z-1"));
    }

    [Fact]
    public void Win7CoreClrFixIsNotApplicableOnThisMachine()
    {
        Win7CoreClrFix.Install();

        Assert.Equal("not applicable", Win7CoreClrFix.Describe());
    }

    [Fact]
    public void SentrySnapshotDescribesThisProcess()
    {
        // The figures come from the live test process, so only ranges are checked.
        var snapshot = SentryDiagnostics.CaptureProcessSnapshot();

        Assert.True(snapshot.WorkingSetMb > 0);
        Assert.True(snapshot.ThreadCount > 0);
        Assert.True(snapshot.GcTotalMemoryMb > 0);
        Assert.InRange(snapshot.GcFragmentationPercent, 0, 100);
    }
}
