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
        private static extern void WgbSetLogVerbosity(WgbLogVerbosity verbosity);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbSetLogLevel(IntPtr handle, WgbLogLevel logLevel);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbSetGlobalOption([MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbTunnelActive(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern WgbNetworkLockMode WgbGetNetworkLockMode(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbSetNetworkLockMode(IntPtr handle, WgbNetworkLockMode mode);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbCreateTunnelEx(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string tunnelName, ref WgbInterfaceEx wgInterface, ref WgbPeer wgPeer, ref WgbExtraEx wgExtra);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbStartTunnel(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbStopTunnel(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbDropTunnel(IntPtr handle, bool preserveNetworkLock);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbTunnelState(IntPtr handle, out WgbStats stats);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbTunnelDropTcpSockets(IntPtr handle);

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbResetNetworkLock();

        [DllImport(DllName, SetLastError = true)]
        private static extern bool WgbIsNetworkLockActive();

        public IntPtr GetHandleEx(WgbLogPrinter logPrinter, WgbLogLevel logLevel, WgbEventLoggerPtr eventLogger, bool debug, bool useAnalytics)
            => WgbGetHandleEx(logPrinter, logLevel, eventLogger, TunnelMode, debug, useAnalytics);

        public bool ReleaseHandle(IntPtr handle) => WgbReleaseHandle(handle);

        public void SetLogVerbosity(WgbLogVerbosity verbosity) => WgbSetLogVerbosity(verbosity);

        public bool SetLogLevel(IntPtr handle, WgbLogLevel logLevel) => WgbSetLogLevel(handle, logLevel);

        public bool SetGlobalOption(string name, string value) => WgbSetGlobalOption(name, value);

        public bool TunnelActive(IntPtr handle) => WgbTunnelActive(handle);

        public WgbNetworkLockMode GetNetworkLockMode(IntPtr handle) => WgbGetNetworkLockMode(handle);

        public bool SetNetworkLockMode(IntPtr handle, WgbNetworkLockMode mode) => WgbSetNetworkLockMode(handle, mode);

        public bool CreateTunnelEx(IntPtr handle, string tunnelName, ref WgbInterfaceEx wgInterface, ref WgbPeer wgPeer, ref WgbExtraEx wgExtra)
            => WgbCreateTunnelEx(handle, tunnelName, ref wgInterface, ref wgPeer, ref wgExtra);

        public bool StartTunnel(IntPtr handle) => WgbStartTunnel(handle);

        public bool StopTunnel(IntPtr handle) => WgbStopTunnel(handle);

        public bool DropTunnel(IntPtr handle, bool preserveNetworkLock) => WgbDropTunnel(handle, preserveNetworkLock);

        public WgbStats TunnelState(IntPtr handle)
        {
            WgbTunnelState(handle, out var stats);
            return stats;
        }

        public bool TunnelDropTcpSockets(IntPtr handle) => WgbTunnelDropTcpSockets(handle);

        public static bool ResetNetworkLock() => WgbResetNetworkLock();

        public static bool IsNetworkLockActive() => WgbIsNetworkLockActive();
    }
}
