using Xunit;
using ZaltaVan.Connect.Service.Extensions;

namespace ZaltaVan.Tests.Service
{
    public class DnsExtensionsTests
    {
        // localhost goes through the system resolver; here it gives 127.0.0.1 alone, and this
        // machine has a routable IPv4 network, so IPv4 would be preferred anyway.
        [Theory]
        [InlineData("127.0.0.1:51820", "127.0.0.1")]
        [InlineData("[::1]:51820", "::1")]
        [InlineData("localhost:51820", "127.0.0.1")]
        [InlineData("localhost", null)]
        [InlineData("127.0.0.1:0", null)]
        public async Task EndpointResolvesToTheAddressOfItsHost(string endpoint, string expected)
        {
            Assert.Equal(expected, DnsExtensions.GetHostByEndpoint(endpoint));
            Assert.Equal(expected, await DnsExtensions.GetHostByEndpointAsync(endpoint, CancellationToken.None));
        }
    }
}
