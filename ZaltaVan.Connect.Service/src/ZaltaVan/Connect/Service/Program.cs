/*
 * Runs as the entry point of a Windows service: it installs global exception logging, points the
 * settings store at a portable config file, logs every setting, then builds and runs a generic
 * host. The previous run's shutdown flag and connection state are copied into a
 * GracefulShutdownOptions singleton for the hosted services. The stored values are then reset to
 * "not graceful" and "Disconnected" and saved, so a run that dies early leaves that mark behind.
 * After host.Run returns, the real outcome is written back. Settings.Default is the shared state,
 * read and saved at several points in Main.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Configuration;
using System.IO;
using System.Reflection;
using ZaltaVan.Connect.Service.Nlog;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Hosting.WindowsServices;
using Microsoft.Extensions.DependencyInjection;
using ZaltaVan.Connect.Service.Properties;
using ZaltaVan.Connect.Service.Sentry;
using ZaltaVan.Connect.Service.PortableSettings;
using ZaltaVan.Core.Native;
using System.Linq;
using System.Net.Sockets;
using NLog.Targets;
using ZaltaVan.Core.Extensions;

namespace ZaltaVan.Connect.Service
{
    /// <summary>
    /// Its only member is the static entry point.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Set before anything else in Main, so the later calls that read ApplicationEx already
            // see the service identity.
            ApplicationEx.IsWindowsService = true;
            ApplicationEx.InternalName = "VPNService";
            // Exceptions from faulted tasks that nothing awaited are logged and marked observed,
            // so they are recorded rather than silently dropped.
            TaskScheduler.UnobservedTaskException += (_, e) =>
            {
                CommonLoggers.LogError($"Unobserved task exception: {e.Exception}");
                e.SetObserved();
            };
            
            // This handler can only log; it does not stop termination when IsTerminating is true.
            // ExceptionObject need not be an Exception, so the cast may give null, and then only
            // "Unknown" is written.
            AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            {
                var ex = e.ExceptionObject as Exception;
                CommonLoggers.LogError($"Unhandled AppDomain exception (IsTerminating={e.IsTerminating}): {(ex?.Message ?? "Unknown")}");
                if (ex != null) 
                    CommonLoggers.LogError($"Exception details: {ex}");
            };
            
            CommonLoggers.LogInfo(
                "Starting ZaltaVan Secure Connect VPN Service v=" +
                ApplicationEx.AppVersionString);

            // Surface whether the Win7 CoreCLR hosting fix is active - without it the .NET 10
            // runtime fails to initialize on Win7 SP1 with 0x80131506 (no managed code at all).
            CommonLoggers.LogInfo("Win7 CoreCLR fix: " + Win7CoreClrFix.Describe());
            // Logs the same state as an error when NeedsAttention is set, so it stands out from
            // the info line above.
            if (Win7CoreClrFix.NeedsAttention)
                CommonLoggers.LogError("Win7 CoreCLR fix is not active: the service can crash with 0x80131506 (WRS-235).");

            // These static properties must be set before ApplyProvider and Reload, because the
            // reload reads from the file they describe: zaltavan.config in the app config folder,
            // in the non-legacy format.
            PortableSettingsProviderBase.AllRoaming = true;
            PortableSettingsProviderBase.LegacyFormat = false;
            PortableSettingsProvider.SettingsFileName = "zaltavan.config";
            PortableSettingsProviderBase.SettingsDirectory = ApplicationEx.AppConfigFolderPath;
            PortableSettingsProvider.ApplyProvider(Settings.Default);

            Settings.Default.Reload();
            // Guid.Empty means no ID has been stored yet. A new one is generated and saved once,
            // so every later start reuses the same value.
            if (Settings.Default.InstanceID == Guid.Empty)
            {
                Settings.Default.InstanceID = Guid.NewGuid();
                Settings.Default.Save();
            }

            var configFolder = ApplicationEx.AppConfigFolderPath;
            // A failure to create the folder is logged and rethrown, so Main ends before the host
            // is built.
            if (!Directory.Exists(configFolder))
            {
                CommonLoggers.LogInfo("Creating appconfig folder " + configFolder);
                try
                {
                    Directory.CreateDirectory(configFolder);
                }
                catch (Exception e)
                {
                    CommonLoggers.LogError("Failed to create directory " + configFolder + " error=" + e.Message);
                    throw;
                }
            }

            // Dumps the loaded values as stored, so a log shows exactly what configuration the
            // service started with.
            CommonLoggers.LogInfo("Config dump:");
            CommonLoggers.LogInfo($"AutoConnect={Settings.Default.AutoConnect}");
            CommonLoggers.LogInfo("ActiveConfig=" + Settings.Default.ActiveConfig);
            CommonLoggers.LogInfo($"VirtualAdapterMode={Settings.Default.VirtualAdapterMode}");
            CommonLoggers.LogInfo("ProfileDirectory=" + Settings.Default.ProfileDirectory);
            CommonLoggers.LogInfo($"ConnectionTimeout={Settings.Default.ConnectionTimeout}");
            CommonLoggers.LogInfo($"AutoUpdate={Settings.Default.AutoUpdate}");
            CommonLoggers.LogInfo($"LogLevel={Settings.Default.LogLevel}");
            CommonLoggers.LogInfo($"Reconnect={Settings.Default.Reconnect}");
            CommonLoggers.LogInfo($"LastUpdateCheck={Settings.Default.LastUpdateCheck}");
            CommonLoggers.LogInfo($"InstanceID={Settings.Default.InstanceID}");
            CommonLoggers.LogInfo($"UpdateCheckSchedule={Settings.Default.UpdateCheckSchedule}");
            CommonLoggers.LogInfo($"EnableJunkPackets={Settings.Default.EnableJunkPackets}");
            CommonLoggers.LogInfo($"OverrideJunkPacketsSettings={Settings.Default.OverrideJunkPacketsSettings}");
            CommonLoggers.LogInfo($"Jc={Settings.Default.Jc}");
            CommonLoggers.LogInfo($"Jd={Settings.Default.Jd}");
            CommonLoggers.LogInfo($"Jmin={Settings.Default.Jmin}");
            CommonLoggers.LogInfo($"Jmax={Settings.Default.Jmax}");
            CommonLoggers.LogInfo($"TCPSocketTermination={Settings.Default.TCPSocketTermination}");
            CommonLoggers.LogInfo($"BypassLanTraffic={Settings.Default.BypassLanTraffic}");
            CommonLoggers.LogInfo($"LogLimit={Settings.Default.LogLimit}");
            CommonLoggers.LogInfo($"ConfigVersion={Settings.Default.ConfigVersion}");
            CommonLoggers.LogInfo($"EnableSplitTunnelingGlobally={Settings.Default.EnableSplitTunnelingGlobally}");
            CommonLoggers.LogInfo("AllowedIPs=" + Settings.Default.AllowedIPs);
            CommonLoggers.LogInfo("DisallowedIPs=" + Settings.Default.DisallowedIPs);
            CommonLoggers.LogInfo("AllowedApps=" + Settings.Default.AllowedApps);
            CommonLoggers.LogInfo("DisallowedApps=" + Settings.Default.DisallowedApps);
            CommonLoggers.LogInfo($"OverrideSplitTunnelingSettings={Settings.Default.OverrideSplitTunnelingSettings}");
            CommonLoggers.LogInfo("ActiveLicenseID=" + Settings.Default.ActiveLicenseID);
            CommonLoggers.LogInfo("Id=" + Settings.Default.Id);
            CommonLoggers.LogInfo("Ip=" + Settings.Default.Ip);
            CommonLoggers.LogInfo("Ib=" + Settings.Default.Ib);
            CommonLoggers.LogInfo($"EnableSentry={Settings.Default.EnableAnalytics}");
            CommonLoggers.LogInfo($"DisableGettingExternalIp={Settings.Default.DisableGettingExternalIp}");
            CommonLoggers.LogInfo($"EncryptProfiles={Settings.Default.EncryptProfiles}");
            CommonLoggers.LogInfo($"EnableKillSwitch={Settings.Default.EnableKillSwitch}");
            CommonLoggers.LogInfo($"KillSwitchPreserveLock={Settings.Default.KillSwitchPreserveLock}");
            CommonLoggers.LogInfo($"GracefulShutdownVPN={Settings.Default.GracefulShutdownVPN}");
            CommonLoggers.LogInfo($"ConnectionStatus={Settings.Default.ConnectionStatus}");
            CommonLoggers.LogInfo("EndpointAddress=" + Settings.Default.EndpointAddress);
            CommonLoggers.LogInfo("Socks5ProxyAddress=" + Settings.Default.Socks5ProxyAddress);
            CommonLoggers.LogInfo("ReconnectIP=" + Settings.Default.ReconnectIP);
            CommonLoggers.LogInfo("ReconnectSocks5ProxyIP=" + Settings.Default.ReconnectSocks5ProxyIP);
            CommonLoggers.LogInfo($"ProhibitProfileReading={Settings.Default.ProhibitProfileReading}");
            CommonLoggers.LogInfo($"ProhibitProfileSaving={Settings.Default.ProhibitProfileSaving}");
            CommonLoggers.LogInfo($"ProhibitProfileListing={Settings.Default.ProhibitProfileListing}");
            CommonLoggers.LogInfo($"ProhibitProfileImport={Settings.Default.ProhibitProfileImport}");
            CommonLoggers.LogInfo($"ProhibitProfileExport={Settings.Default.ProhibitProfileExport}");
            CommonLoggers.LogInfo($"ProhibitConnectDisconnect={Settings.Default.ProhibitConnectDisconnect}");
            CommonLoggers.LogInfo($"ProhibitFeedback={Settings.Default.ProhibitFeedback}");
            CommonLoggers.LogInfo($"DisableLogsCollection={Settings.Default.DisableLogsCollection}");
            CommonLoggers.LogInfo($"ProhibitConfigUpdate={Settings.Default.ProhibitConfigUpdate}");

            var gracefulShutdownOptions = new GracefulShutdownOptions
            {
                GracefulShutdown =
                    Settings.Default.GracefulShutdownVPN,
                LastConnectionState =
                    Settings.Default.ConnectionStatus,
            };

            // Reset and saved right away. If the process dies before the end of Main, the file
            // still holds GracefulShutdownVPN=false and Disconnected, and the next start treats
            // the run as ungraceful.
            Settings.Default.GracefulShutdownVPN =
                false;
            Settings.Default.ConnectionStatus =
                (int)WSTunnelConnectionState.Disconnected;

            Settings.Default.Save();

            if (!gracefulShutdownOptions.GracefulShutdown)
            {
                CommonLoggers.LogError("Previous service shutdown was not graceful");
            }

            // A Sentry setup failure is logged and swallowed, and the service carries on without
            // crash reporting. IsEnabled follows the EnableAnalytics setting.
            try
            {
                SentrySupport.InitSentrySupport();
                SentrySupport.IsEnabled = Settings.Default.EnableAnalytics;
                
                // Report crashes/shutdowns caused by a missing/old Win7 CoreCLR hosting fix (VPN Service runs on SYSTEM).
                ZaltaVan.Core.Sentry.Win7CoreClrFixReport.ReportIfNeeded("zaltavan-connect-service");
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError("Failed to initialize Sentry: " + ex.Message);
            }


            var builder = Host.CreateDefaultBuilder(args);

            // The loop walks backwards so RemoveAt does not shift entries not yet visited. The
            // result is that no JSON settings files are read, and only the builder's other default
            // sources, such as environment variables and command-line arguments, remain.
            builder.ConfigureAppConfiguration((_, config) =>
            {
                var sources = config.Sources;
                for (int i = sources.Count - 1; i >= 0; i--)
                {
                    if (sources[i] is Microsoft.Extensions.Configuration.Json.JsonConfigurationSource)
                        sources.RemoveAt(i);
                }
            });

            //Prepare the host builder to our Windows service
            builder.ConfigureServices((hostContext, services) =>
            {
                services.Configure<HostOptions>(options =>
                {
                    // Gives hosted services up to two minutes to stop before the host stops
                    // waiting for them.
                    options.ShutdownTimeout = TimeSpan.FromSeconds(120);
                });

                // Check if this is running as a Windows Service
                if (WindowsServiceHelpers.IsWindowsService())
                {
                    // Registered after the builder's default lifetime, so this is the
                    // IHostLifetime the host resolves.
                    services.AddSingleton<IHostLifetime, ZaltaVanServiceLifetime>();
                    services.Configure<WindowsServiceLifetimeOptions>(options =>
                    {
                        options.ServiceName = "ZaltaVan Secure Connect VPN Service";
                    });
                }

                services.AddSingleton(gracefulShutdownOptions);
                
                // ConsoleLifetimeOptions only matter when the console lifetime is in use;
                // suppressing its status messages keeps the startup banner out of the output.
                services.AddSingleton<ZaltaVanConnectService>().Configure<ConsoleLifetimeOptions>(options =>
                {
                    options.SuppressStatusMessages = true;
                });
                
                // Started by host.Run and stopped within the shutdown timeout set above.
                services.AddHostedService<WindowsBackgroundService>();
            });

            const string serviceControllerAssembly = "System.ServiceProcess.ServiceController";
            const int maxLoadAttempts = 5;
            // Up to five attempts, 3 seconds apart. A FileNotFoundException on attempts 1 to 4 is
            // logged and retried. On attempt 5 the filter is false, so the exception leaves Main.
            // Any other exception leaves at once. Example: if the assembly appears 7 seconds in,
            // loads at 0, 3 and 6 seconds fail and the load at 9 seconds succeeds.
            for (int attempt = 1; attempt <= maxLoadAttempts; attempt++)
            {
                try
                {
                    Assembly.Load(serviceControllerAssembly);
                }
                catch (FileNotFoundException) when (attempt < maxLoadAttempts)
                {
                    CommonLoggers.LogError($"Assembly not found, waiting for MSI deployment (attempt {attempt}/{maxLoadAttempts}): {serviceControllerAssembly}");
                    Thread.Sleep(3000);
                    continue;
                }
                break;
            }

            // Building resolves the registrations above; the options read next come from the built
            // container.
            var host = builder.Build();

            // Log the configured shutdown timeout
            var hostOptions = host.Services.GetService<Microsoft.Extensions.Options.IOptions<HostOptions>>();
            // GetService returns null rather than throwing when nothing is registered, so the log
            // line is simply skipped.
            if (hostOptions != null)
            {
                CommonLoggers.LogInfo($"Host ShutdownTimeout configured: {hostOptions.Value.ShutdownTimeout.TotalSeconds} seconds");
            }

            // Starts as true. Only a general exception from Run clears it; the "Stopped without
            // starting" case is logged but still counts as graceful.
            var gracefulShutdown = true;
            try
            {
                host.Run();
            }
            catch (InvalidOperationException ex) when (ex.Message.Contains("Stopped without starting"))
            {
                CommonLoggers.LogError("Service failed during startup/shutdown cycle: " + ex.Message);
                // Don't rethrow - let the service exit cleanly
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"Service terminated with error: {ex}"); //basic logging should be initialized already by now
                gracefulShutdown = false;
            }

            Settings.Default.GracefulShutdownVPN =
                gracefulShutdown;
            Settings.Default.Save();

            CommonLoggers.LogInfo("The service is exiting");
            
            // Sentry is released last, after the final log entry, so any events from shutdown are
            // still sent.
            SentrySupport.ReleaseSentry();
        }
    }
}
