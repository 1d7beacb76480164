using Sentry;
using ZaltaVan.Core.Native;

namespace ZaltaVan.Core.Sentry;

/// <summary>
/// Surfaces a degraded Win7 CoreCLR state to Sentry. It fires only when
/// <see cref="Win7CoreClrFix.NeedsAttention"/> is true — otherwise it is a
/// no-op and captures nothing.
///
/// Best-effort and self-contained: any failure here is swallowed — a telemetry
/// call must never be a new failure mode for the caller.
/// </summary>
public static class Win7CoreClrFixReport
{
    public static void ReportIfNeeded(string component)
    {
        if (!Win7CoreClrFix.NeedsAttention)
            return;

        try
        {
            SentrySdk.CaptureMessage(
                "Win7 CoreCLR fix not active: " + Win7CoreClrFix.Describe(),
                scope =>
                {
                    scope.SetTag("os", "win7");
                    scope.SetTag("arch", "x86");
                    scope.SetTag("component", component);
                    scope.SetExtra("install_result", Win7CoreClrFix.RawResult);
                    if (Win7CoreClrFix.FailureReason != null)
                        scope.SetExtra("failure_reason", Win7CoreClrFix.FailureReason);
                },
                SentryLevel.Warning);
        }
        catch (Exception)
        {
            // Never let telemetry mask the underlying Win7 startup problem.
        }
    }
}
