namespace ZaltaVan.Core.Native;

/// <summary>
/// Outcome of <see cref="Win7CoreClrFix.Install"/>; NotRun until it runs.
/// </summary>
public enum Win7CoreClrFixStatus
{
    NotRun,
    Installed,
    NotNeeded,
    NotApplicable,
    DllMissing,
    Failed,
}
