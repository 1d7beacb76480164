/*
 * Sets up the service's NLog loggers the first time the class is used, and runs a background loop
 * that trims the logs folder. The static constructor creates the folder, publishes its path, loads
 * the embedded configuration and starts the cleanup task. LogInfo and LogError write JSON-style
 * fields through AppLogger, and Shutdown stops the loop.
 */
using NLog;
using NLog.Config;
using System.Reflection;
using ZaltaVan.Core;
using ZaltaVan.Core.Native;
using static ZaltaVan.Core.ZaltaVanLogger;

namespace ZaltaVan.Connect.Service.Nlog
{
    internal static class CommonLoggers
    {
        private static readonly CancellationTokenSource LogsCleanupCts;
        private static readonly Task LogsCleanupTask;
        private static readonly ISetupBuilder? NlogBuilder;

        static CommonLoggers()
        {
            LogsCleanupCts = new CancellationTokenSource();
            // The loop waits before its first pass, so starting it before the folder exists does
            // no harm.
            LogsCleanupTask = Task.Run(() => CleanupLogs(LogsCleanupCts.Token));

            NlogBuilder = null;

            var svcLogsPath = ApplicationEx.SvcLogsFolderPath;

            if (!Directory.Exists(svcLogsPath))
            {
                Directory.CreateDirectory(svcLogsPath);
            }

            // This is set before the configuration is loaded, so NLog can already use the value
            // when it reads the configuration.
            GlobalDiagnosticsContext.Set("logsBasePath", svcLogsPath);

            // GetEntryAssembly can return null, so the running assembly is used instead to find
            // the embedded NLog.config.
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            NlogBuilder = LogManager.Setup().LoadConfigurationFromAssemblyResource(assembly, "NLog.config");
            AppLogger = NlogBuilder.GetLogger("VPN");
            ZaltaVanLogger = NlogBuilder.GetLogger("ZALTAVAN");
        }

        public static NLog.ILogger AppLogger { get; private set; }

        public static void LogInfo(string message, string? logger = null)
        {
            // This writes a list of JSON fields with no enclosing braces, and the message is
            // inserted as given.
            if (logger != null) 
                AppLogger.Info($"\"logger\":\"{logger}\",\"log_level\":\"info\",\"message\":\"{message}\"");
            else
                AppLogger.Info($"\"log_level\":\"info\",\"message\":\"{message}\"");

        }
        public static void LogError(string message, string? logger = null)
        {
            if (logger != null)
                AppLogger.Error($"\"logger\":\"{logger}\",\"log_level\":\"error\",\"message\":\"{message}\"");
            else
                AppLogger.Error($"\"log_level\":\"error\",\"message\":\"{message}\"");
        }

        public static NLog.ILogger ZaltaVanLogger { get; private set; }
        public static Action<LogMessage>? ZaltaVanLogCallback { get; set; }


        public static void LogZaltaVanMessage(string message)
        {
            // The message goes only to the callback and never to ZaltaVanLogger, so it is dropped
            // when no callback is set.
            ZaltaVanLogCallback?.Invoke(new LogMessage()
            {
                Message = $"\"log_level\":\"info\",\"message\":\"{message}\""
            });
        }


        private static void CleanupLogs(CancellationToken cancellationToken)
        {
            var svcLogsPath = ApplicationEx.SvcLogsFolderPath;

            var dirInfo = new DirectoryInfo(svcLogsPath);
            // WaitOne returns true once the token is cancelled, which ends the loop; each
            // 30-minute timeout runs one pass.
            while (!cancellationToken.WaitHandle.WaitOne(TimeSpan.FromMinutes(30)))
            {
                var files = dirInfo.EnumerateFiles("*.log", SearchOption.TopDirectoryOnly).OrderByDescending(x => x.CreationTime);
                // Files are ordered newest first, so Skip keeps the 30 most recently created: with
                // 35 files, the 5 oldest are deleted.
                foreach (var fileInfo in files.Skip(30).ToArray())
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch { }
                }
            }
        }

        public static void Shutdown()
        {
            // Cancelling wakes the pending wait at once, so Wait returns without the half-hour
            // delay.
            LogsCleanupCts.Cancel();

            try
            {
                LogsCleanupTask.Wait();
            }
            catch (AggregateException e) when (e.InnerExceptions.All(x => x is OperationCanceledException))
            {
            }
        }
    }
}
