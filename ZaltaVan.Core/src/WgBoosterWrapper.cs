using System;
using System.Runtime.InteropServices;
using ZaltaVan.Core.WgBoosterDll;

namespace ZaltaVan.Core
{
    /// <summary>
    /// Calls into the native tunnel library. Calls that fail return false (or a zero handle) and
    /// leave their code in Marshal.GetLastWin32Error; a configuration CreateTunnelEx can't use
    /// gives one of WgbConfigurationError.
    /// </summary>
    public class WgBoosterWrapper
    {
        private const string DllName = "wgbooster";

        public enum WgTunnelMode
        {
            Default = 0,
            VirtualAdapter = 1
        }

        public WgTunnelMode TunnelMode { get; set; }

        [DllImport(DllName, SetLastError = true)]
        private static extern IntPtr WgbGetHandleEx(WgbLogPrinter logPrinter, WgbLogLevel logLevel, WgbEventLoggerPtr eventLogger, WgTunnelMode tunnelMode, bool debug, bool useAnalytics);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbReleaseHandle(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbSetNetworkLockMode(IntPtr handle, WgbNetworkLockMode mode);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbTunnelState(IntPtr handle, out WgbStats stats);

        // Called on a wrapper object as well as by ZaltaVanTunnel, so these are instance methods.
        public IntPtr GetHandleEx(WgbLogPrinter logPrinter, WgbLogLevel logLevel, WgbEventLoggerPtr eventLogger, bool debug, bool useAnalytics)
            => WgbGetHandleEx(logPrinter, logLevel, eventLogger, TunnelMode, debug, useAnalytics);

        public bool ReleaseHandle(IntPtr handle) => WgbReleaseHandle(handle);

        public bool SetNetworkLockMode(IntPtr handle, WgbNetworkLockMode mode) => WgbSetNetworkLockMode(handle, mode);

        public WgbStats TunnelState(IntPtr handle)
        {
            WgbTunnelState(handle, out var stats);
            return stats;
        }

        [DllImport(DllName, EntryPoint = "WgbSetLogVerbosity", SetLastError = true)]
        public static extern void SetLogVerbosity(WgbLogVerbosity verbosity);

        [DllImport(DllName, EntryPoint = "WgbSetLogLevel", SetLastError = true)]
        public static extern bool SetLogLevel(IntPtr handle, WgbLogLevel logLevel);

        [DllImport(DllName, EntryPoint = "WgbSetGlobalOption", SetLastError = true)]
        public static extern bool SetGlobalOption([MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        [DllImport(DllName, EntryPoint = "WgbTunnelActive", SetLastError = true)]
        public static extern bool TunnelActive(IntPtr handle);

        [DllImport(DllName, EntryPoint = "WgbGetNetworkLockMode", SetLastError = true)]
        public static extern WgbNetworkLockMode GetNetworkLockMode(IntPtr handle);

        [DllImport(DllName, EntryPoint = "WgbCreateTunnelEx", SetLastError = true)]
        public static extern bool CreateTunnelEx(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string tunnelName, ref WgbInterfaceEx wgInterface, ref WgbPeer wgPeer, ref WgbExtraEx wgExtra);

        [DllImport(DllName, EntryPoint = "WgbStartTunnel", SetLastError = true)]
        public static extern bool StartTunnel(IntPtr handle);

        [DllImport(DllName, EntryPoint = "WgbStopTunnel", SetLastError = true)]
        public static extern bool StopTunnel(IntPtr handle);

        [DllImport(DllName, EntryPoint = "WgbDropTunnel", SetLastError = true)]
        public static extern bool DropTunnel(IntPtr handle, bool preserveNetworkLock);

        [DllImport(DllName, EntryPoint = "WgbTunnelDropTcpSockets", SetLastError = true)]
        public static extern bool TunnelDropTcpSockets(IntPtr handle);

        [DllImport(DllName, EntryPoint = "WgbResetNetworkLock", SetLastError = true)]
        public static extern bool ResetNetworkLock();

        [DllImport(DllName, EntryPoint = "WgbIsNetworkLockActive", SetLastError = true)]
        public static extern bool IsNetworkLockActive();
    }
}
