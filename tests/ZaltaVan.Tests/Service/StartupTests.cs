/*
 * Covers what the service does unprompted. Two tests start it as a process on prepared files and
 * check that it connects at start and writes a log on exit. The third hosts the service in this
 * process with settings and profiles under a temp folder, drives suspend and resume directly, and
 * reads its log messages.
 */
using Microsoft.Extensions.Logging.Abstractions;
using System.Xml.Linq;
using Xunit;
using ZaltaVan.Connect.Service;
using ZaltaVan.Connect.Service.PortableSettings;
using ZaltaVan.Core.Native;

namespace ZaltaVan.Tests.Service
{
    /// <summary>
    /// What the service does on its own: at start, on suspend and resume, and in its logs.
    /// </summary>
    public class StartupTests
    {
        /// <summary>
        /// Two cases: auto-connect after a graceful shutdown, and no auto-connect after an
        /// ungraceful shutdown whose last state was Connected; both must end connected to "sample".
        /// </summary>
        [Theory]
        [InlineData(true, true, WSTunnelConnectionState.Disconnected)]
        [InlineData(false, false, WSTunnelConnectionState.Connected)]
        public void StartConnectsOnAutoConnectOrRestoresAfterACrash(bool autoConnect, bool graceful, WSTunnelConnectionState lastState)
        {
            // The last state is stored as its integer value, the same form the service reads back.
            ServiceProcess.Prepare(("AutoConnect", autoConnect), ("ActiveConfig", "sample"),
                ("GracefulShutdownVPN", graceful), ("ConnectionStatus", (int)lastState));
            using var service = new ServiceProcess();

            Assert.Equal("sample", service.WaitForState(WSTunnelConnectionState.Connected).Profile);
        }

        [Fact]
        public void TheServiceLogIsWrittenUnderTheLogsFolder()
        {
            ServiceProcess.Prepare();
            // The empty block starts the service and then disposes it with SIGTERM, so the exit
            // path has run before the log is read.
            using (new ServiceProcess())
            {
            }

            // Exactly one .log file is expected, which relies on Prepare having deleted the old
            // logs folder.
            var log = Assert.Single(Directory.GetFiles(ServiceProcess.LogsFolder, "*.log"));
            Assert.Contains("The service is exiting", File.ReadAllText(log));
        }

        [Fact]
        public void ResumeAfterSuspendReconnectsTheLiveTunnel()
        {
            var folder = Path.Combine(Path.GetTempPath(), "zaltavan-suspend");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            // Both the app data path and the settings directory point at the temp folder, and they
            // are set before the service is created so it reads the files written here.
            ApplicationEx.SetAppdataFolderPath(folder);
            PortableSettingsProviderBase.SettingsDirectory = folder;
            Directory.CreateDirectory(ApplicationEx.AppProfilesFolderPath);
            File.WriteAllText(Path.Combine(ApplicationEx.AppProfilesFolderPath, "sample.conf"), ServiceProcess.SampleProfile);
            new XDocument(new XElement("settings",
                new XElement("setting", new XAttribute("name", "LogLevel"), "1"),
                new XElement("setting", new XAttribute("name", "DisableGettingExternalIp"), "True")))
                .Save(Path.Combine(folder, PortableSettingsProviderBase.SettingsFileName));

            // With a null logger factory, messages can only be seen through GetLogMessages.
            var service = new ZaltaVanConnectService(NullLoggerFactory.Instance, new GracefulShutdownOptions());
            try
            {
                var lines = new List<string>();
                // Adds what GetLogMessages returns to lines, then finds the first line at or after
                // from that contains text. A negative from returns -1 at once, so a nested search
                // whose inner call found nothing also fails.
                int Logged(string text, int from = 0)
                {
                    lines.AddRange(service.GetLogMessages().Select(m => m.Message));
                    return from < 0 ? -1 : lines.FindIndex(from, line => line.Contains(text));
                }

                service.Connect("sample", false);
                Assert.True(SpinWait.SpinUntil(() => service.ConnectionState == WSTunnelConnectionState.Connected, 10000));

                // A resume with no suspend before it must not stop the tunnel.
                service.OnSystemResume();
                Assert.Equal(-1, Logged("tunnel sample stopped"));

                service.OnSystemSuspend();
                service.OnSystemResume();
                // A "running" line has to appear after the "stopped" line. For example, with
                // "stopped" at index 4, the search for "running" starts at 4.
                Assert.True(SpinWait.SpinUntil(() => Logged("tunnel sample running", Logged("tunnel sample stopped")) > 0, 10000));
                Assert.True(SpinWait.SpinUntil(() => service.ConnectionState == WSTunnelConnectionState.Connected, 10000));
            }
            finally
            {
                // Shutdown runs even when an assertion fails, so the in-process tunnel does not
                // outlive the test.
                service.Shutdown();
            }
        }
    }
}
