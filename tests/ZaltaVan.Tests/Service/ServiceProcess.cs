/*
 * Prepares a fresh service folder with profiles and an XML settings file, starts the service as a
 * child dotnet process, and drives it with gRPC calls carried over two named pipes, one for
 * control and one for logs. Tests call Prepare and the other static settings helpers before
 * constructing, so the service starts on those files. The helpers then keep reading and editing
 * the same file the service saves, and they retry reads that land on a half-written file. The
 * constructor blocks until a hello call is answered. Dispose sends SIGTERM and waits for the
 * process to exit.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Google.Protobuf;
using Grpc.Core;
using NorroZa;
using Xunit;
using ZaltaVan.Connect.Service;
using ZaltaVan.Core.External.GrpcDotNetNamedPipes;
using Empty = Google.Protobuf.WellKnownTypes.Empty;

// The service runs once per test, in its own process or in this one, and shares the machine's
// folders, pipe names, named mutex and the tunnel library's process-wide state: tests run one at a
// time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZaltaVan.Tests.Service
{
    /// <summary>
    /// Starts the service program as its users do (dotnet ZaltaVanConnectService.dll, as root, with
    /// its folders under /usr/share) and calls it over its named pipes.
    /// </summary>
    public sealed class ServiceProcess : IDisposable
    {
        /// <summary>
        /// Prepare deletes this whole tree recursively, so it holds only files the tests create.
        /// </summary>
        public const string Root = "/usr/share/ZaltaVan/ZaltaVan Secure Connect";
        public static readonly string ConfigFile = Path.Combine(Root, "zaltavan.config");
        public static readonly string LogsFolder = Path.Combine(Root, "VPNService", "Logs");

        public const string SampleProfile = "[Interface]\nPrivateKey = 3B/4jarEbtH/FOWfN33UeuZcM5AulkKwFGIQzEXbFfe=\nAddress = 10.8.0.2/32\n\n" +
                                            "[Peer]\nPublicKey = yir3xlvBk24NMbcx+vVFbfKTI26qxWjtPeo2YR8KDPE=\nAllowedIPs = 0.0.0.0/0, ::/0\nEndpoint = 127.0.0.1:51820\n";

        private readonly Process _process;
        /// <summary>
        /// Both channels are created with the object, before the process starts; calls made before
        /// the service listens fail with RpcException, which the constructor retries.
        /// </summary>
        private readonly CallInvoker _control = new NamedPipeChannel(".", "ZaltaVanControl", new NamedPipeChannelOptions { ConnectionTimeout = 1000 });
        private readonly CallInvoker _logger = new NamedPipeChannel(".", "ZaltaVanLogger", new NamedPipeChannelOptions { ConnectionTimeout = 1000 });

        /// <summary>
        /// A fresh folder holding the profile "sample" and the settings given here; the external
        /// address lookup is off unless they turn it on.
        /// </summary>
        public static void Prepare(params (string Name, object Value)[] settings)
        {
            // Removing the tree also clears logs from earlier tests, which lets a test expect
            // exactly one log file afterwards.
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
            Directory.CreateDirectory(Path.Combine(Root, "Profiles"));
            File.WriteAllText(Path.Combine(Root, "Profiles", "sample.conf"), SampleProfile);
            // Writes an empty settings root so that SetSettings always has a document to load.
            new XDocument(new XElement("settings")).Save(ConfigFile);
            // This default is applied before the caller's settings, so a caller passing
            // DisableGettingExternalIp replaces it.
            SetSettings(("DisableGettingExternalIp", true));
            SetSettings(settings);
        }

        public static void AddProfile(string name, string endpoint) =>
            File.WriteAllText(Path.Combine(Root, "Profiles", name + ".conf"), SampleProfile.Replace("127.0.0.1:51820", endpoint));

        public static void SetSettings(params (string Name, object Value)[] settings)
        {
            var document = XDocument.Load(ConfigFile);
            foreach (var (name, value) in settings)
            {
                // Dropping every element of that name first keeps one entry per name; a name given
                // twice ends with its last value. value.ToString() stores true as "True" and 45 as
                // "45".
                document.Root.Elements("setting").Where(e => (string)e.Attribute("name") == name).Remove();
                document.Root.Add(new XElement("setting", new XAttribute("name", name), value.ToString()));
            }
            document.Save(ConfigFile);
        }

        /// <summary>
        /// The saved value; read again while the service is writing the file.
        /// </summary>
        public static string GetSetting(string name)
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    // Returns null when no setting has that name.
                    return XDocument.Load(ConfigFile).Root.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value;
                }
                catch (System.Xml.XmlException) when (attempt < 50)
                {
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>
        /// Waits up to 10 s for the service to save the value.
        /// </summary>
        public static void WaitForSetting(string name, string value) =>
            Assert.True(SpinWait.SpinUntil(() => GetSetting(name) == value, 10000), $"{name} is {GetSetting(name)}, not {value}");

        public ServiceProcess()
        {
            // Output and error are redirected, then read asynchronously and dropped by empty
            // handlers, so the child never stalls on a full output pipe.
            _process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ZaltaVanConnectService.dll"))
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _process.OutputDataReceived += (_, _) => { };
            _process.ErrorDataReceived += (_, _) => { };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            // Retries the hello every 200 ms for up to 30 s. Once the deadline passes or the
            // process exits, the filter fails and the RpcException escapes the constructor.
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                try
                {
                    Hello();
                    return;
                }
                catch (RpcException) when (DateTime.UtcNow < deadline && !_process.HasExited)
                {
                    Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Builds a unary method descriptor by hand, with protobuf byte marshalling; the service
        /// and name strings must match the server's full names.
        /// </summary>
        private static Method<TRequest, TResponse> Unary<TRequest, TResponse>(string service, string name)
            where TRequest : class, IMessage<TRequest>, new()
            where TResponse : class, IMessage<TResponse>, new()
        {
            return new Method<TRequest, TResponse>(MethodType.Unary, service, name,
                Marshallers.Create<TRequest>(m => m.ToByteArray(), new MessageParser<TRequest>(() => new TRequest()).ParseFrom),
                Marshallers.Create<TResponse>(m => m.ToByteArray(), new MessageParser<TResponse>(() => new TResponse()).ParseFrom));
        }

        private TResponse Control<TRequest, TResponse>(string name, TRequest request)
            where TRequest : class, IMessage<TRequest>, new()
            where TResponse : class, IMessage<TResponse>, new()
        {
            // Each control call gets its own 30 s deadline counted from the moment it is made.
            return _control.BlockingUnaryCall(Unary<TRequest, TResponse>("NorroZa.ZaltaVanGrpc", name), null,
                new CallOptions(deadline: DateTime.UtcNow.AddSeconds(30)), request);
        }

        /// <summary>
        /// Besides its reply, Hello serves as the readiness probe that the constructor polls.
        /// </summary>
        public RpcServerHelloResponse Hello() =>
            Control<RpcClientHelloRequest, RpcServerHelloResponse>("RpcClientHello", new RpcClientHelloRequest { ClientVersion = "1.0", ClientAppName = "tests" });

        public SrvOperationStatus Connect(string profile, bool? killSwitch = null)
        {
            var request = new RpcConnectRequest { Profile = profile };
            // The kill-switch field is set only when a value is given and stays at its default
            // otherwise.
            if (killSwitch.HasValue)
                request.EnableKillSwitch = killSwitch.Value;
            // The numeric status in the reply is cast straight to SrvOperationStatus.
            return (SrvOperationStatus)Control<RpcConnectRequest, RpcConnectResponse>("RpcConnect", request).Status;
        }

        public SrvOperationStatus Disconnect(string profile, string reconnectProfile = null)
        {
            var request = new RpcDisconnectRequest { Profile = profile };
            if (reconnectProfile != null)
                request.ReconnectProfile = reconnectProfile;
            return (SrvOperationStatus)Control<RpcDisconnectRequest, RpcDisconnectResponse>("RpcDisconnect", request).Status;
        }

        public RpcGetConnectionStatusResponse Status() =>
            Control<RpcGetConnectionStatusRequest, RpcGetConnectionStatusResponse>("RpcGetConnectionStatus", new RpcGetConnectionStatusRequest());

        public void ReloadConfig() => Control<Empty, Empty>("RpcReloadConfig", new Empty());

        public void ResetNetworkLock() => Control<Empty, Empty>("RpcResetNetworkLock", new Empty());

        /// <summary>
        /// Unlike the control calls, the log call is made with default CallOptions, so it sets no
        /// deadline.
        /// </summary>
        public IList<string> ReadLog() =>
            _logger.BlockingUnaryCall(Unary<Empty, RpcReadLogResponse>("NorroZa.ZaltaVanGrpcLogger", "RpcReadLog"), null, new CallOptions(), new Empty()).Messages;

        /// <summary>
        /// Polls the status until the state is the one wanted, or fails after 20 s.
        /// </summary>
        public RpcGetConnectionStatusResponse WaitForState(WSTunnelConnectionState state)
        {
            // Status is read at least once. When the deadline passes, the last status read is
            // asserted, so a failure reports the state that was actually reached.
            var deadline = DateTime.UtcNow.AddSeconds(20);
            RpcGetConnectionStatusResponse status;
            while ((status = Status()).ConnectionState != (int)state && DateTime.UtcNow < deadline)
                Thread.Sleep(100);
            Assert.Equal((int)state, status.ConnectionState);
            return status;
        }

        /// <summary>
        /// Binds kill from the Unix C library, so Stop works only where libc exists.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int signal);

        /// <summary>
        /// Stops the service as a service manager does (SIGTERM) and waits for it to exit.
        /// </summary>
        public void Stop()
        {
            if (_process.HasExited)
                return;
            // Sends signal 15 (SIGTERM) and gives the service 60 s for a clean shutdown before a
            // forced kill.
            kill(_process.Id, 15);
            if (!_process.WaitForExit(60000))
                _process.Kill();
        }

        public void Dispose()
        {
            // Stop returns at once if the process has already exited, so Dispose also works after
            // a crash.
            Stop();
            _process.Dispose();
        }
    }
}
