/*
 * Sets up error reporting through the Sentry SDK, prepares its cache folders on disk, and hooks
 * process-wide handlers for unhandled exceptions and unobserved task exceptions. InitSentrySupport
 * must run first. ReleaseSentry closes the SDK only when initialization finished, then clears the
 * flag. IsEnabled is read by the before-send callbacks for each event, so changing it after
 * initialization affects later sends without re-initializing. Out-of-memory failures anywhere in
 * an unobserved task exception's tree are not reported.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Sentry;
using ZaltaVan.Connect.Service.Nlog;
using ZaltaVan.Core.Native;
using ZaltaVan.Core.Sentry;

namespace ZaltaVan.Connect.Service.Sentry
{
    public static class SentrySupport
    {
        public static bool IsEnabled { get; set; }

        /// <summary>
        /// Set only at the end of InitSentrySupport and used by ReleaseSentry to decide whether
        /// Close is called.
        /// </summary>
        private static bool _isSentryInitialized;

        public static void InitSentrySupport()
        {
            var serviceSentryCacheFolder = Path.Combine(ApplicationEx.AppConfigFolderPath, ApplicationEx.InternalName, "Sentry");
            var wgboosterSentryCacheFolder = Path.Combine(ApplicationEx.AppConfigFolderPath, "wgbooster", "Sentry");
            // A folder failure is logged and initialization continues, so the SDK is still set up.
            try
            {
                if (!Directory.Exists(serviceSentryCacheFolder))
                {
                    Directory.CreateDirectory(serviceSentryCacheFolder);
                }

                // The wgbooster folder is deleted with all its contents and then recreated,
                // leaving it empty after each successful run.
                if (Directory.Exists(wgboosterSentryCacheFolder))
                {
                    Directory.Delete(wgboosterSentryCacheFolder, true);
                }

                if (!Directory.Exists(wgboosterSentryCacheFolder))
                {
                    Directory.CreateDirectory(wgboosterSentryCacheFolder);
                }
            }
            catch (Exception ex)
            {
                CommonLoggers.LogError($"Failed to re-create Sentry cache error={ex.Message}");
            }

            SentrySdk.Init(o =>
            {
                o.Dsn = "<SENTRY_DSN>";
                o.Environment = "production";
                o.Release = $"zaltavan-secure-connect@{ApplicationEx.AppVersionString}";
                o.Debug = false;          // Enable if troubleshooting only
                o.SendDefaultPii = false; // No personal data
                o.IsGlobalModeEnabled = false;
                o.CacheDirectoryPath = Path.Combine(ApplicationEx.AppConfigFolderPath, ApplicationEx.InternalName);
                // Returning null drops the event, so nothing is sent while IsEnabled is false.
                o.SetBeforeSend((sentryEvent, hint) =>
                {
                    return IsEnabled ? sentryEvent : null;
                });
                o.SetBeforeSendTransaction((sentryTransaction, hint) =>
                {
                    return IsEnabled ? sentryTransaction : null;
                });
            });

            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // Thrown objects that are not Exception instances are ignored.
                if (e.ExceptionObject is not Exception exception)
                {
                    return;
                }

                SentryDiagnostics.AttachToCurrentScope(exception);
                SentrySdk.CaptureException(exception);
                // Waits up to two seconds so the event can be sent before the process may end.
                SentrySdk.Flush(TimeSpan.FromSeconds(2));
            };

            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                if (!IsSystemOutOfMemoryException(e.Exception))
                {
                    SentryDiagnostics.AttachToCurrentScope(e.Exception);
                    SentrySdk.CaptureException(e.Exception);
                }
                // Marked observed whether or not it was reported, including out-of-memory cases.
                e.SetObserved(); // Prevent finalizer thread crash
            };

            _isSentryInitialized = true;
        }
        private static bool IsSystemOutOfMemoryException(AggregateException aggregateException)
        {
            foreach (var inner in aggregateException.InnerExceptions)
            {
                if (ContainsOutOfMemoryException(inner))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the InnerException chain. At an AggregateException it checks each inner
        /// exception recursively and stops there. For example, an exception wrapping an aggregate
        /// of an IOException and an OutOfMemoryException returns true.
        /// </summary>
        private static bool ContainsOutOfMemoryException(Exception? ex)
        {
            while (ex is not null)
            {
                if (ex is OutOfMemoryException)
                {
                    return true;
                }

                if (ex is AggregateException aggregateException)
                {
                    foreach (var inner in aggregateException.InnerExceptions)
                    {
                        if (ContainsOutOfMemoryException(inner))
                        {
                            return true;
                        }
                    }

                    return false;
                }

                ex = ex.InnerException;
            }

            return false;
        }

        public static void ReleaseSentry()
        {
            if (_isSentryInitialized)
            {
                SentrySdk.Close();
            }

            // Cleared even when initialization never ran, so a later InitSentrySupport starts
            // fresh.
            _isSentryInitialized = false;
        }
    }
}
