/*
 * Runs the service against a local Python lookup server and checks that a connect fetches the
 * external address once, or not at all when disabled. LookupServer finds the script by walking up
 * from the test output folder, starts it with port 0, reads its listening port from the first
 * stdout line and collects each stderr line as a request.
 */
using System.Diagnostics;
using Xunit;
using ZaltaVan.Connect.Service;

namespace ZaltaVan.Tests.Service
{
    public class ExternalAddressTests
    {
        /// <summary>
        /// The lookup server's stand-in from stubs/myip, on a free port of this machine.
        /// </summary>
        private sealed class LookupServer : IDisposable
        {
            private readonly Process _process;
            public readonly List<string> Requests = new();
            public readonly string Url;

            public LookupServer()
            {
                var folder = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(folder.FullName, "stubs", "myip", "myip_server.py")))
                    folder = folder.Parent;
                _process = Process.Start(new ProcessStartInfo("python3", [Path.Combine(folder.FullName, "stubs", "myip", "myip_server.py"), "0"])
                {
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                });
                _process.ErrorDataReceived += (_, e) =>
                {
                    // The handler runs on a reader thread, so additions take the list's lock.
                    lock (Requests)
                        if (e.Data != null)
                            Requests.Add(e.Data);
                };
                _process.BeginErrorReadLine();
                // ReadLine blocks until the server prints its port, so Url is ready when the
                // constructor returns.
                Url = $"http://127.0.0.1:{_process.StandardOutput.ReadLine()}/";
            }

            public void Dispose()
            {
                _process.Kill();
                _process.Dispose();
            }
        }

        [Theory]
        [InlineData(false, "127.0.0.1")]
        [InlineData(true, "")]
        public void AConnectLooksUpTheExternalAddressUnlessDisabled(bool disabled, string expected)
        {
            using var lookup = new LookupServer();
            ServiceProcess.Prepare(("DisableGettingExternalIp", disabled), ("ExternalIpLookupUrl", lookup.Url));
            using var service = new ServiceProcess();
            service.Connect("sample");
            service.WaitForState(WSTunnelConnectionState.Connected);

            // The lookup may finish after Connected, so the test waits up to three seconds for an
            // address; when disabled it stays empty and the wait just runs out.
            SpinWait.SpinUntil(() => service.Status().ExternalAddress != "", 3000);

            Assert.Equal(expected, service.Status().ExternalAddress);
            // Disabled means the server logged no request; enabled means exactly one.
            Assert.Equal(disabled ? 0 : 1, lookup.Requests.Count);
        }
    }
}
