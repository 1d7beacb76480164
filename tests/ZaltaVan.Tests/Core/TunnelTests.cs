/*
 * Exercises ZaltaVanTunnel through the native WgBooster wrapper: a connect and disconnect with
 * their events, a refused private key with the kill switch on, the static network lock, and
 * whether log lines reach the logger at each level. Profiles are built from text with random keys
 * and a loopback endpoint, and every test class here joins the Tunnel collection so its tests run
 * alone.
 */
using System.Security.Cryptography;
using System.Text.Json;
using Xunit;
using ZaltaVan.Core;
using ZaltaVan.Core.WgBoosterDll;

namespace ZaltaVan.Tests.Core
{
    // ZaltaVanTunnel routes native events through one static instance and the network lock is
    // process-wide: tests that create tunnels join this collection, which runs alone.
    [CollectionDefinition("Tunnel", DisableParallelization = true)]
    public class TunnelCollection
    {
    }

    [Collection("Tunnel")]
    public class TunnelTests
    {
        /// <summary>
        /// 32 random bytes in Base64, the form of a WireGuard key, so each call gives a fresh key.
        /// </summary>
        private static string Key() => Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));

        private static ZaltaVanProfile Profile(string privateKey)
        {
            var profile = new ZaltaVanProfile { ProfileName = "test" };
            // Only the private key varies, so passing text that isn't Base64 lets a test force a
            // configuration error while the rest stays valid.
            profile.LoadFromString($"[Interface]\nPrivateKey = {privateKey}\nAddress = 10.8.0.2/32\n\n" +
                                   $"[Peer]\nPublicKey = {Key()}\nAllowedIPs = 0.0.0.0/0\nEndpoint = 127.0.0.1:51820\n");
            return profile;
        }

        [Fact]
        public void ConnectRaisesConnectedAndDisconnectEndsTheTunnel()
        {
            var events = new List<WgbTunnelEventType>();
            using var tunnel = new ZaltaVanTunnel("test", null, WgbLogLevel.Info, false, false);
            // Only the event type is recorded; the test expects exactly Connected after Connect
            // and then Disconnected, nothing more.
            tunnel.TunnelEvent += (_, type, _) => events.Add(type);

            Assert.True(tunnel.Connect(Profile(Key()), new ZaltaVanConnectionOptions()));
            Assert.True(tunnel.Connected);
            Assert.Equal([WgbTunnelEventType.Connected], events);
            // DropTcpSockets succeeds only while connected, so it returns false once the tunnel is
            // down.
            Assert.True(tunnel.DropTcpSockets());

            Assert.True(tunnel.Disconnect());
            Assert.False(tunnel.Connected);
            Assert.False(tunnel.DropTcpSockets());
            Assert.Equal([WgbTunnelEventType.Connected, WgbTunnelEventType.Disconnected], events);
        }

        [Fact]
        public void BadPrivateKeyFailsWithConfigurationErrorAndKeepsTheKillSwitchLock()
        {
            using var tunnel = new ZaltaVanTunnel("test", null, WgbLogLevel.Info, false, false);
            try
            {
                // Connect fails, LastError holds the InvalidPrivateKey code, and the lock set for
                // the kill switch stays on, which LastConnectPreservedNetworkLock reports.
                Assert.False(tunnel.Connect(Profile("not-a-key"), new ZaltaVanConnectionOptions { KillSwitchEnabled = true }));
                Assert.Equal((int)WgbConfigurationError.InvalidPrivateKey, tunnel.LastError);
                Assert.True(tunnel.LastConnectPreservedNetworkLock);
                Assert.True(WgBoosterWrapper.IsNetworkLockActive());
            }
            finally
            {
                // The lock is process-wide and outlives the tunnel, so it is released in finally
                // even when an assertion fails, or later tests would start locked.
                ZaltaVanTunnel.EnableNetworkLock(false);
            }
        }

        [Fact]
        public void EnableNetworkLockSetsAndReleasesTheProcessWideLock()
        {
            ZaltaVanTunnel.EnableNetworkLock(true);
            Assert.True(WgBoosterWrapper.IsNetworkLockActive());

            ZaltaVanTunnel.EnableNetworkLock(false);
            Assert.False(WgBoosterWrapper.IsNetworkLockActive());
        }

        [Theory]
        [InlineData(WgbLogLevel.Info, true)]
        [InlineData(WgbLogLevel.AppOnly, false)]
        public void TunnelLogLinesReachTheLoggerUnlessAppOnly(WgbLogLevel level, bool expected)
        {
            var lines = new List<string>();
            using var tunnel = new ZaltaVanTunnel("test", new ZaltaVanLogger(m => lines.Add(m.Message)), level, false, false);

            // A refused configuration is logged at the error level, which AppOnly still has the
            // library write.
            Assert.False(tunnel.Connect(Profile("not-a-key"), new ZaltaVanConnectionOptions()));

            // Info forwards at least one line to the logger; AppOnly forwards none.
            Assert.Equal(expected, lines.Count > 0);
            // Each line must be JSON with a message property; GetProperty throws otherwise,
            // failing the test.
            Assert.All(lines, l => JsonDocument.Parse(l).RootElement.GetProperty("message"));
        }
    }
}
