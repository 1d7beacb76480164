/*
 * Checks service rules end to end. The first two tests run the service process on prepared files;
 * the third runs the connection manager inside the test process while holding the connection
 * mutex, and in every case clears the network lock before it ends.
 */
using Xunit;
using ZaltaVan.Connect.Service;
using ZaltaVan.Core;

namespace ZaltaVan.Tests.Service
{
    /// <summary>
    /// The rules the service's jobs rest on, through the running service.
    /// </summary>
    public class ServiceRuleTests
    {
        /// <summary>
        /// Settings are checked only after a connection reaches Connected. By then the service is
        /// expected to have saved corrected values: LogLevel 3 reads back as 0, LogLimit 5000 as
        /// 1000, ConnectionTimeout 45 as 0, and Ip and Ib hold the listed values although only Id
        /// was given.
        /// </summary>
        [Fact]
        public void OutOfRangeSettingsAreNormalisedAndSaved()
        {
            ServiceProcess.Prepare(("LogLevel", 3), ("LogLimit", 5000), ("ConnectionTimeout", 45), ("Id", "masking"));
            using var service = new ServiceProcess();
            service.Connect("sample");
            service.WaitForState(WSTunnelConnectionState.Connected);

            Assert.Equal("0", ServiceProcess.GetSetting("LogLevel"));
            Assert.Equal("1000", ServiceProcess.GetSetting("LogLimit"));
            Assert.Equal("0", ServiceProcess.GetSetting("ConnectionTimeout"));
            Assert.Equal("quic", ServiceProcess.GetSetting("Ip"));
            Assert.Equal("chrome", ServiceProcess.GetSetting("Ib"));
        }

        [Fact]
        public void DisconnectWithAReconnectProfileKeepsItsAddressForTheSwitch()
        {
            ServiceProcess.Prepare(("EnableKillSwitch", true), ("LogLevel", 1));
            // The second profile names its endpoint by host name, so the test can tell the
            // resolved address apart from the source text.
            ServiceProcess.AddProfile("other", "localhost:51821");
            using var service = new ServiceProcess();
            service.Connect("sample");
            service.WaitForState(WSTunnelConnectionState.Connected);

            service.Disconnect("sample", reconnectProfile: "other");
            service.WaitForState(WSTunnelConnectionState.Disconnected);
            // ReconnectIP is polled because the service saves it after the disconnect; it must
            // hold the resolved address, while ReconnectIPSource keeps the endpoint as written.
            ServiceProcess.WaitForSetting("ReconnectIP", "127.0.0.1");
            Assert.Equal("localhost:51821", ServiceProcess.GetSetting("ReconnectIPSource"));

            // The result of this first read is dropped. The later check expects the connection to
            // "other" to log the resolved address with the profile's port, 51821.
            service.ReadLog();
            service.Connect("other");
            service.WaitForState(WSTunnelConnectionState.Connected);
            Assert.Contains(service.ReadLog(), line => line.Contains("endpoint 127.0.0.1:51821"));
        }

        [Fact]
        public void ALockReleasedByAnEarlierConnectionDoesNotRefusePreservationOnTheNext()
        {
            // Builds a profile named "sample" from raw profile text, so each connection below can
            // use a modified body.
            ZaltaVanProfile Profile(string body)
            {
                var profile = new ZaltaVanProfile { ProfileName = "sample" };
                profile.LoadFromString(body);
                return profile;
            }

            // Creating the mutex here lets the manager run inside this process with no service;
            // the process-wide tunnel state is why tests run one at a time.
            using var mutex = new ConnectionMutex();
            mutex.CreateMutex();
            using var manager = new ZaltaVanConnectionManager();
            try
            {
                // A refused key ends the first connection, which releases the lock it kept.
                manager.ConnectTunnel(new TunnelConnectionRequest { Profile = Profile(ServiceProcess.SampleProfile.Replace("3B/5", "!")), KillSwitchEnabled = true });
                // The refused key has to end in Quarantined before the second connection starts.
                Assert.True(SpinWait.SpinUntil(() => manager.ConnectionState == WSTunnelConnectionState.Quarantined, 10000));

                manager.ConnectTunnel(new TunnelConnectionRequest { Profile = Profile(ServiceProcess.SampleProfile), KillSwitchEnabled = true });
                Assert.True(SpinWait.SpinUntil(() => manager.ConnectionState == WSTunnelConnectionState.Connected, 10000));

                // The disconnect that preserves the lock must succeed, end in Quarantined and
                // leave the network lock active, even though the first connection released its own
                // lock.
                Assert.True(manager.DisconnectTunnel(preserveNetworkLock: true));
                Assert.True(SpinWait.SpinUntil(() => manager.ConnectionState == WSTunnelConnectionState.Quarantined, 10000));
                Assert.True(WgBoosterWrapper.IsNetworkLockActive());
            }
            finally
            {
                // The lock is turned off whatever the outcome, since it belongs to the process and
                // would otherwise reach later tests.
                ZaltaVanTunnel.EnableNetworkLock(false);
            }
        }
    }
}
