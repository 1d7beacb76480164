/*
 * Installs a native runtime patch at most once per process and keeps its outcome for later reads.
 * Install first checks an atomic flag, then on Windows 7 adds a flag to the process error mode,
 * then calls the native install export only in 32-bit x86 Windows processes. The result is mapped
 * into Status, RawResult and FailureReason. FixedCalls and Describe read that stored state
 * afterwards. Only Install writes these properties, so values read before it runs are defaults.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZaltaVan.Core.Native;

/// <summary>
/// Installs the SafeSEH fix for coreclr.dll through the native fix library
/// in 32-bit processes on Windows.
/// </summary>
public static class Win7CoreClrFix
{
    // The native fix returns these values.
    private const int ResultInstalled = 1;
    /// <summary>
    /// Any result other than these two maps to Failed.
    /// </summary>
    private const int ResultNotNeeded = 0;

    /// <summary>The native library that carries the fix.</summary>
    private const string FixDll = "coreclr-fix.dll";

    /// <summary>
    /// Suppresses the system's critical-error dialogs
    /// (kernel32!SetErrorMode(SEM_FAILCRITICALERRORS)).
    /// </summary>
    private const uint SEM_FAILCRITICALERRORS = 0x0001;

    /// <summary>
    /// Holds 0 until the first Install call, then 1 for the rest of the process; it is never reset.
    /// </summary>
    private static int s_started;

    /// <summary>
    /// Gets a value indicating whether the loader dialogs were
    /// suppressed; a rejected load then fails quietly instead of raising
    /// a dialog to the user.
    /// </summary>
    public static bool LoaderDialogsSuppressed { get; private set; }

    /// <summary>
    /// Search is limited to System32, so kernel32 is not resolved from the application folder.
    /// </summary>
    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "GetErrorMode")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    private static extern uint GetErrorMode();

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "SetErrorMode")]
    [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
    private static extern uint SetErrorMode(uint mode);

    /// <summary>
    /// The library is resolved by name on the first call; if the file is absent the call throws
    /// DllNotFoundException, which Install maps to DllMissing.
    /// </summary>
    [DllImport(FixDll, CallingConvention = CallingConvention.StdCall)] // WsCopyContextFixInstall
    private static extern int WsCopyContextFixInstall(
        int flags);

    [DllImport(FixDll, CallingConvention = CallingConvention.StdCall)] // WsCopyContextFixMaskedCalls
    private static extern int WsCopyContextFixMaskedCalls();

    /// <summary>
    /// Gets the outcome of the install run.
    /// </summary>
    public static Win7CoreClrFixStatus Status { get; private set; }

    /// <summary>
    /// Gets the raw <c>WsCopyContextFixInstall</c> result (or exception
    /// HResult when the fix failed outright).
    /// </summary>
    public static int RawResult { get; private set; }

    /// <summary>
    /// Gets the exception type name when the fix failed.
    /// </summary>
    public static string? FailureReason { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this process runs on Windows 7.
    /// </summary>
    public static bool IsWindows7

    {
        get
        {
            // Windows 7 reports 6.1: for example 6.1.7601 gives Major 6 and Minor 1, so the result
            // is true, while 6.2 gives false.
            var version = Environment.OSVersion.Version;
            return OperatingSystem.IsWindows()
                && version.Major == 6 && version.Minor == 1;
        }
    }

    /// <summary>
    /// Gets a value indicating whether, on Windows 7, the fix failed or
    /// its DLL could not be found.
    /// </summary>
    public static bool NeedsAttention
        => IsWindows7 && (Status is Win7CoreClrFixStatus.Failed
            or Win7CoreClrFixStatus.DllMissing);

    /// <summary>
    /// Gets the masked-call count reported by the native fix, or 0 when
    /// the fix is not installed.
    /// </summary>
    public static int FixedCalls
    {
        get
        {
            // Returning early keeps the native library from being called unless the install
            // succeeded.
            if (Status != Win7CoreClrFixStatus.Installed)
            {
                return 0;
            }

            try
            {
                return WsCopyContextFixMaskedCalls();
            }
            catch (Exception)
            {
                // Any failure of the native query yields 0, so this getter never throws.
                return 0;
            }
        }
    }

    /// <summary>
    /// Applies the SafeSEH fix through the native fix library.
    /// </summary>
    /// <remarks>
    /// Runs once per process; later calls return at once. Outside a
    /// 32-bit Windows process the fix is not applied.
    /// </remarks>
    public static void Install()
    {
        // Exchange sets the flag and returns its old value, so only the first caller on any thread
        // proceeds. A concurrent second caller returns at once, possibly before Status is set.
        if (Interlocked.Exchange(ref s_started, 1) != 0)
        {
            return; // already ran in this process
        }

        // On Windows 7, suppress the critical-error dialogs process-wide so
        // that a failing load does not raise a visible dialog; the failing
        // call still gets its failure status.
        SuppressLoaderDialogsOnWindows7();

        if (!OperatingSystem.IsWindows()
            || RuntimeInformation.ProcessArchitecture != Architecture.X86)
        {
            Status = Win7CoreClrFixStatus.NotApplicable;
            return;
        }

        try
        {
            // A throw here leaves RawResult at its earlier value and falls to the catch blocks
            // below.
            RawResult = WsCopyContextFixInstall(0);
            // For example, 1 gives Installed, 0 gives NotNeeded, and -5 gives Failed with
            // RawResult -5 and FailureReason left null.
            Status = RawResult switch
            {
                ResultInstalled => Win7CoreClrFixStatus.Installed,
                ResultNotNeeded => Win7CoreClrFixStatus.NotNeeded,
                _ => Win7CoreClrFixStatus.Failed,
            };
        }
        catch (DllNotFoundException)
        {
            // RawResult and FailureReason are left unchanged here, so Describe shows only "DLL
            // missing".
            Status = Win7CoreClrFixStatus.DllMissing;
        }
        catch (Exception ex)
        {
            // The exception's HResult replaces the raw result, so Describe prints it as eight hex
            // digits after the type name.
            RawResult = ex.HResult;
            FailureReason = ex.GetType().Name;
            Status = Win7CoreClrFixStatus.Failed;
        }
    }

    private static void SuppressLoaderDialogsOnWindows7()
    {
        if (!IsWindows7)
        {
            return;
        }

        try
        {
            // Reading the current mode and OR-ing in the flag keeps any mode bits already set; the
            // previous mode that SetErrorMode returns is discarded.
            SetErrorMode(GetErrorMode() | SEM_FAILCRITICALERRORS);
            // This is set only if both calls returned without throwing.
            LoaderDialogsSuppressed = true;
        }
        catch (Exception)
        {
            // Dialog suppression is best effort.
        }
    }

    /// <summary>
    /// Creates a human-readable description of the current status, for
    /// logs and diagnostics.
    /// </summary>
    public static string Describe()
        => Describe(Status, RawResult, FailureReason)
            + (LoaderDialogsSuppressed ? ", loader dialogs off" : string.Empty);

    /// <summary>
    /// Creates a human-readable description, for logs and diagnostics.
    /// </summary>
    public static string Describe(
        Win7CoreClrFixStatus status,
        int rawResult,
        string? failureReason = null)
        => status switch
        {
            Win7CoreClrFixStatus.Installed => "installed",
            Win7CoreClrFixStatus.NotNeeded => "not needed",
            Win7CoreClrFixStatus.NotApplicable => "not applicable",
            Win7CoreClrFixStatus.DllMissing => "DLL missing",
            Win7CoreClrFixStatus.Failed => failureReason is null
                ? $"error {rawResult}"
                : $"error {failureReason} 0x{rawResult:X8}",
            _ => "not run",
        };
}
