/*
 * Drives a running service through ServiceProcess, one test per job: start and stop, Hello,
 * Connect, Disconnect, Status, ReloadConfig, the network lock reset and ReadLog. Each test calls
 * ServiceProcess.Prepare with the settings it needs before creating the service, which a using
 * block disposes at the end. A Connect returns before the tunnel is up, so tests call WaitForState
 * before checking it.
 */
using Grpc.Core;
using Xunit;
using ZaltaVan.Connect.Service;

namespace ZaltaVan.Tests.Service
{
    /// <summary>
    /// The service's jobs, each through its pipe, its gRPC handlers and the running service.
    /// </summary>
    public class ServiceJobTests
    {
        [Fact]
        public void StartServesBothPipesAndStopRecordsAGracefulShutdown()
        {
            ServiceProcess.Prepare();
            using (var service = new ServiceProcess())
            {
                // GracefulShutdownVPN reads False while the service runs and True only after Stop.
                Assert.Equal("False", ServiceProcess.GetSetting("GracefulShutdownVPN"));
                Assert.NotNull(service.ReadLog());
                service.Stop();
            }

            Assert.Equal("True", ServiceProcess.GetSetting("GracefulShutdownVPN"));
        }

        [Fact]
        public void HelloReportsVersionStateAndPolicy()
        {
            ServiceProcess.Prepare(("ProhibitProfileImport", true));
            using var service = new ServiceProcess();

            var hello = service.Hello();

            // Only ProhibitProfileImport was set in Prepare, so the connect and disconnect
            // prohibition stays false and the lock is off before any connect.
            Assert.Equal("1.0.0.0", hello.ServerVersion);
            Assert.Equal((int)WSTunnelConnectionState.Disconnected, hello.ConnectionState);
            Assert.False(hello.IsNetworkLockActive);
            Assert.True(hello.ProhibitProfileImport);
            Assert.False(hello.ProhibitConnectDisconnect);
        }

        [Fact]
        public void ConnectReachesConnectedAndRefusesUnknownProfilesAndASecondConnect()
        {
            ServiceProcess.Prepare();
            using var service = new ServiceProcess();

            // An unknown profile gives a status code rather than an exception, and a second
            // Connect once connected is refused as an invalid state.
            Assert.Equal(SrvOperationStatus.SrvProfileNotFound, service.Connect("missing"));
            Assert.Equal(SrvOperationStatus.Success, service.Connect("sample"));
            service.WaitForState(WSTunnelConnectionState.Connected);
            Assert.Equal(SrvOperationStatus.SrvInvalidStateConnect, service.Connect("sample"));
        }

        [Fact]
        public void ConnectDisconnectAndReloadArePermissionDeniedWhenProhibited()
        {
            ServiceProcess.Prepare(("ProhibitConnectDisconnect", true), ("ProhibitConfigUpdate", true));
            using var service = new ServiceProcess();

            // Prohibited jobs fail as an RpcException with PermissionDenied instead of returning a
            // status, unlike the state errors in other tests.
            Assert.Equal(StatusCode.PermissionDenied, Assert.Throws<RpcException>(() => service.Connect("sample")).StatusCode);
            Assert.Equal(StatusCode.PermissionDenied, Assert.Throws<RpcException>(() => service.Disconnect("sample")).StatusCode);
            Assert.Equal(StatusCode.PermissionDenied, Assert.Throws<RpcException>(service.ReloadConfig).StatusCode);
        }

        [Fact]
        public void DisconnectEndsTheTunnelAndNeedsOne()
        {
            ServiceProcess.Prepare();
            using var service = new ServiceProcess();

            // Disconnect without a tunnel gives SrvInvalidStateDisconnect; after a real disconnect
            // the status shows an empty profile name.
            Assert.Equal(SrvOperationStatus.SrvInvalidStateDisconnect, service.Disconnect("sample"));
            service.Connect("sample");
            service.WaitForState(WSTunnelConnectionState.Connected);

            Assert.Equal(SrvOperationStatus.Success, service.Disconnect("sample"));
            var status = service.WaitForState(WSTunnelConnectionState.Disconnected);
            Assert.Equal(string.Empty, status.Profile);
        }

        [Fact]
        public void StatusDescribesTheLiveTunnel()
        {
            ServiceProcess.Prepare(("VirtualAdapterMode", true));
            using var service = new ServiceProcess();
            // killSwitch on this connect turns the network lock on; the statistics exist but show
            // nothing sent yet.
            service.Connect("sample", killSwitch: true);

            var status = service.WaitForState(WSTunnelConnectionState.Connected);

            Assert.Equal("sample", status.Profile);
            Assert.True(status.VirtualAdapterMode);
            Assert.Equal(0, status.LastError);
            Assert.True(status.IsNetworkLockActive);
            Assert.NotNull(status.ConnectionStatistics);
            Assert.Equal(0UL, status.ConnectionStatistics.TxBytes);
        }

        [Fact]
        public void ReloadConfigAppliesTheKillSwitchToTheLiveTunnel()
        {
            ServiceProcess.Prepare();
            using var service = new ServiceProcess();
            service.Connect("sample");
            Assert.False(service.WaitForState(WSTunnelConnectionState.Connected).IsNetworkLockActive);

            // The setting changes while connected and takes effect through ReloadConfig, so Status
            // shows the lock on without a reconnect.
            ServiceProcess.SetSettings(("EnableKillSwitch", true));
            service.ReloadConfig();

            Assert.True(service.Status().IsNetworkLockActive);
        }

        [Fact]
        public void ASavedKillSwitchLocksAtStartAndResetNetworkLockReleasesIt()
        {
            // With EnableKillSwitch and KillSwitchPreserveLock saved, the lock is on as soon as
            // the service starts, before any connect.
            ServiceProcess.Prepare(("EnableKillSwitch", true), ("KillSwitchPreserveLock", true));
            using var service = new ServiceProcess();
            Assert.True(service.Hello().IsNetworkLockActive);

            // ResetNetworkLock releases it with no tunnel involved, as the next Hello shows.
            service.ResetNetworkLock();

            Assert.False(service.Hello().IsNetworkLockActive);
        }

        [Fact]
        public void ReadLogDrainsTheTunnelLinesTaggedWithTheProfile()
        {
            ServiceProcess.Prepare(("LogLevel", 1));
            using var service = new ServiceProcess();
            // This first read drains the startup lines, so the later read holds only what the
            // connect logged.
            service.ReadLog();
            service.Connect("sample");
            service.WaitForState(WSTunnelConnectionState.Connected);

            var lines = service.ReadLog();

            Assert.Contains(lines, line => line.Contains("tunnel sample running"));
            // Every line carries the profile name as its logger field.
            Assert.All(lines, line => Assert.Contains("\"logger\":\"sample\"", line));
            // Reading drains the log: a further ReadLog returns none of the lines already read.
            Assert.DoesNotContain(service.ReadLog(), lines.Contains);
        }
    }
}
