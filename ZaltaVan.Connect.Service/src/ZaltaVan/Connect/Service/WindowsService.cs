/*
 * Runs the connect service as a Windows service. A lifetime subclass passes suspend and resume
 * power events to ZaltaVanConnectService, and a background service exposes a connect service over
 * two gRPC named pipe servers, one for control and one for logging. StartAsync starts the base
 * service, registers OnShutdown on ApplicationStopping, and then builds both pipe servers with a
 * shared access list and exception interceptor. ExecuteAsync waits in five-second steps until it
 * is cancelled or the shutdown flag is set. StopAsync kills both servers and then shuts the
 * connect service down.
 */
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Versioning;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.ServiceProcess;
using ZaltaVan.Connect.Service.Grpc;
using ZaltaVan.Connect.Service.Nlog;
using ZaltaVan.Core.External.GrpcDotNetNamedPipes;
using ZaltaVan.Core.Native;
using NorroZa;

namespace ZaltaVan.Connect.Service
{
    /// <summary>
    /// Custom Windows Service lifetime implementation that handles power events
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class ZaltaVanServiceLifetime : WindowsServiceLifetime
    {
        /// <summary>
        /// Receives the suspend and resume callbacks from OnPowerEvent.
        /// </summary>
        private readonly ZaltaVanConnectService _connectService;

        public ZaltaVanServiceLifetime(
            IHostEnvironment environment,
            IHostApplicationLifetime applicationLifetime,
            ILoggerFactory loggerFactory,
            IOptions<HostOptions> optionsAccessor,
            IOptions<WindowsServiceLifetimeOptions> windowsServiceOptionsAccessor,
            ZaltaVanConnectService connectService)
            : base(environment, applicationLifetime, loggerFactory, optionsAccessor, windowsServiceOptionsAccessor)
        {
            _connectService = connectService;
            // Without this flag the service control manager does not deliver power broadcasts, so
            // OnPowerEvent would never be called.
            CanHandlePowerEvent = true;
        }

        /// <summary>
        /// Handle Windows power management events
        /// </summary>
        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            CommonLoggers.LogInfo($"[ZaltaVanServiceLifetime] OnPowerEvent: {powerStatus}");

            // Only suspend and the two resume kinds are acted on; other statuses are logged and
            // passed to the base unchanged. Windows can deliver both resume kinds for one wake, so
            // OnSystemResume may run twice in a row.
            switch (powerStatus)
            {
                case PowerBroadcastStatus.Suspend:
                    CommonLoggers.LogInfo($"[ZaltaVanServiceLifetime] System suspend detected");
                    _connectService.OnSystemSuspend();
                    break;

                case PowerBroadcastStatus.ResumeSuspend:
                case PowerBroadcastStatus.ResumeAutomatic:
                    CommonLoggers.LogInfo($"[ZaltaVanServiceLifetime] System resume detected");
                    _connectService.OnSystemResume();
                    break;
            }

            return base.OnPowerEvent(powerStatus);
        }
    }

    public sealed class WindowsBackgroundService : BackgroundService
    {
        private readonly ZaltaVanConnectService _connectService;
        private readonly ILogger<WindowsBackgroundService> _logger;
        private readonly IHostApplicationLifetime _lifetime;
        /// <summary>
        /// Set by OnShutdown and checked by ExecuteAsync, so the wait loop can end even before the
        /// stopping token fires.
        /// </summary>
        private bool _shutdownRequested;
        /// <summary>
        /// Both servers stay null until StartAsync builds them, and are set back to null if the
        /// start fails; StopAsync uses ?. to cope with that.
        /// </summary>
        private NamedPipeServer _controlServer;
        private NamedPipeServer _loggingServer;

        public WindowsBackgroundService(
            IHostApplicationLifetime lifetime,
            ZaltaVanConnectService connectService, 
            ILogger<WindowsBackgroundService> logger)
        {
            _connectService = connectService;
            _logger = logger;
            _lifetime = lifetime;
        }


        /// <summary>
        /// Builds the access list shared by both pipes. Built-in users may read and write data,
        /// attributes and extended attributes and read permissions, but get no other rights; the
        /// creator owner and LocalSystem get full control.
        /// </summary>
        private static PipeSecurity CreateSystemIoPipeSecurity()
        {
            var pipeSecurity = new PipeSecurity();

            pipeSecurity.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), PipeAccessRights.ReadWrite | PipeAccessRights.ReadExtendedAttributes | PipeAccessRights.WriteExtendedAttributes | PipeAccessRights.ReadAttributes | PipeAccessRights.WriteAttributes | PipeAccessRights.ReadPermissions, AccessControlType.Allow));
            pipeSecurity.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.CreatorOwnerSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));
            pipeSecurity.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null), PipeAccessRights.FullControl, AccessControlType.Allow));

            return pipeSecurity;
        }

        public override async Task StartAsync(CancellationToken cancellationToken)
        {
            CommonLoggers.LogInfo("WindowsBackgroundService entering StartAsync");

            try
            {
                // The base start launches ExecuteAsync before the pipes exist, so the wait loop is
                // already running if the pipe setup below throws.
                await base.StartAsync(cancellationToken);

                // Register lifetime handler for graceful shutdown (handles sc stop, system shutdown, logoff)
                CommonLoggers.LogInfo("WindowsBackgroundService: Registering ApplicationStopping callback (this handles system shutdown)");
                // When the host begins stopping, this callback runs before StopAsync. It
                // disconnects through OnSystemShutdown and sets the flag while the pipe servers
                // are still up.
                _lifetime.ApplicationStopping.Register(OnShutdown);

                // Start gRPC servers with proper error handling and shared security
                try
                {
                    var namedPipeServerOptions = new NamedPipeServerOptions();
                    // The access list is built only on Windows; on other systems a null
                    // PipeSecurity is passed.
                    var pipeSecurity = OperatingSystem.IsWindows() ? CreateSystemIoPipeSecurity() : null;

                    namedPipeServerOptions.PipeSecurity = pipeSecurity;
                    // Both servers are given this same options object, so they share the access
                    // list and this interceptor.
                    namedPipeServerOptions.Interceptors.Add(new GrpcExceptionInterceptor());

                    _controlServer = new NamedPipeServer("ZaltaVanControl", namedPipeServerOptions);
                    // The control pipe serves ZaltaVanGrpc and the logging pipe below serves
                    // ZaltaVanGrpcLogger; both adapters wrap the same connect service and logger.
                    ZaltaVanGrpc.BindService(_controlServer.ServiceBinder, new ZaltaVanConnectServiceGrpc(_connectService, _logger));
                    _controlServer.Start();

                    _loggingServer = new NamedPipeServer("ZaltaVanLogger", namedPipeServerOptions);
                    ZaltaVanGrpcLogger.BindService(_loggingServer.ServiceBinder, new ZaltaVanConnectLoggerGrpc(_connectService, _logger));
                    _loggingServer.Start();

                    CommonLoggers.LogInfo("WindowsBackgroundService: Named pipe servers started successfully");
                }
                catch (Exception ex)
                {
                    CommonLoggers.LogError($"WindowsBackgroundService: Failed to start named pipe servers: {ex.Message}");

                    // Clean up on failure
                    try
                    {
                        // Either server can still be null if its constructor or binding threw.
                        // Errors from Kill are ignored so that the exception rethrown below is the
                        // original one.
                        _controlServer?.Kill();
                        _loggingServer?.Kill();
                    }
                    catch
                    {
                        // Ignore cleanup errors
                    }
                    finally
                    {
                        _controlServer = null;
                        _loggingServer = null;
                    }

                    // Rethrowing fails the host start; the outer catch logs the error a second
                    // time and rethrows again.
                    throw;
                }
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"WindowsBackgroundService: StartAsync exception: {ex.Message}");
                throw;
            }
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            CommonLoggers.LogInfo("WindowsBackgroundService entering StopAsync");

            try
            {
                // The pipes are killed first, then the connect service is shut down. An exception
                // in any of these three calls skips the rest but is only logged, so base.StopAsync
                // below still runs.
                _controlServer?.Kill();
                _loggingServer?.Kill();
                _connectService.Shutdown();
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"WindowsBackgroundService: Error during StopAsync: {ex.Message}");
            }

            try
            {
                // The base stop cancels the stopping token and waits until ExecuteAsync finishes
                // or the token passed here is cancelled.
                await base.StopAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"WindowsBackgroundService: Error in base.StopAsync: {ex.Message}");
            }
        }


        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            CommonLoggers.LogInfo("WindowsBackgroundService entering ExecuteAsync");

            try
            {
                // The loop does no work of its own. It keeps ExecuteAsync alive until the stopping
                // token fires or OnShutdown sets the flag; the flag is checked at most every five
                // seconds.
                while (!stoppingToken.IsCancellationRequested)
                {
                    if (_shutdownRequested)
                    {
                        // Throwing here sends a flag-triggered exit through the same cancellation
                        // path as a token-triggered one.
                        throw new OperationCanceledException();
                    }

                    // Passing the token makes the delay throw TaskCanceledException, which is an
                    // OperationCanceledException, as soon as stopping is requested.
                    await Task.Delay(TimeSpan.FromSeconds(5), stoppingToken);
                }

                CommonLoggers.LogInfo("WindowsBackgroundService exiting ExecuteAsync");
            }
            catch (OperationCanceledException)
            {
                CommonLoggers.LogInfo("WindowsBackgroundService OperationCanceledException, exiting ExecuteAsync");
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"[WindowsBackgroundService.ExecuteAsync] exception {ex.Message}");
                _logger.LogError(ex, "{Message}", ex.Message);
                // Any other failure ends the whole process with exit code 1.
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Windows shutdown handler (triggered by ApplicationStopping)
        /// Handles: sc stop, system shutdown, system restart, logoff
        /// </summary>
        private void OnShutdown()
        {
            CommonLoggers.LogInfo("[OnShutdown] Service shutdown requested (ApplicationStopping triggered)");
            CommonLoggers.LogInfo("[OnShutdown] This handles: sc stop, system shutdown, system restart, and logoff");
            CommonLoggers.LogInfo("[OnShutdown] Calling OnSystemShutdown to perform graceful disconnect");

            // Cancellation callbacks run synchronously when the host signals ApplicationStopping,
            // so this disconnect finishes before the flag is set and before StopAsync kills the
            // pipes.
            _connectService.OnSystemShutdown();
            _shutdownRequested = true;

            CommonLoggers.LogInfo("[OnShutdown] OnShutdown completed");
        }
    }
}
