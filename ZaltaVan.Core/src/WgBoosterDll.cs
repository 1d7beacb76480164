/*
 * Declares the types passed between this code and the native tunnel library through P/Invoke. It
 * covers enums for log levels, network lock, tunnel events and configuration errors. Sequential
 * structs carry the interface, peer, proxy, extra options and statistics. Two cdecl callbacks
 * deliver events and log lines. Fields are laid out in declaration order and strings cross as
 * UTF-8 pointers, so order and types must match the native side exactly.
 */
using System.Runtime.InteropServices;

namespace ZaltaVan.Core.WgBoosterDll
{
    /// <summary>
    /// Values are not contiguous (Trace is 4, All 255), so code must not step from one level to the
    /// next by adding one.
    /// </summary>
    public enum WgbLogLevel
    {
        AppOnly = -1,
        Error = 0,
        Info = 1,
        Debug = 2,
        Trace = 4,
        All = 255
    }

    public enum WgbLogVerbosity
    {
        // Each log line carries its level.
        level = 1
    }

    public enum WgbNetworkLockMode
    {
        WgbNetworkLockDisabled = 0,
        WgbNetworkLockEnabled = 1
    }

    /// <summary>
    /// The DLL_ names alias other members, so a switch can use only one name per value, and
    /// ToString may yield either name.
    /// </summary>
    public enum WgbTunnelEventType
    {
        HandshakeSent = 1,
        HandshakeResponseReceived = 2,
        Connected = 3,
        DLL_TUNNEL_RUNNING = Connected,
        Disconnected = 4,
        DLL_TUNNEL_DISCONNECTED = Disconnected,
        TunnelError = 5,
        DLL_TUNNEL_ERROR = TunnelError,
        NetworkConfigChange = 6,
        Socks5Connected = 7,
        Socks5Disconnected = 8,
        Socks5Error = 9,
        DLL_TUNNEL_ERROR_SOCKS5 = Socks5Error
    }

    // Codes CreateTunnelEx reports through the last error when the configuration it is handed
    // can't be used; no retry with the same profile can succeed.
    public enum WgbConfigurationError
    {
        /// <summary>
        /// unchecked turns these high-bit codes into negative ints (0xC0010001 becomes
        /// -1073676287), matching the int that IsTerminalConfigurationError receives. Adding a
        /// member makes that code terminal.
        /// </summary>
        InvalidPrivateKey = unchecked((int)0xC0010001),
        InvalidPublicKey = unchecked((int)0xC0010002),
        MissingAddress = unchecked((int)0xC0010003),
        MissingEndpoint = unchecked((int)0xC0010004)
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbTunnelEvent
    {
        /// <summary>
        /// The enum crosses as a 32-bit int, followed by a 32-bit unsigned status.
        /// </summary>
        public WgbTunnelEventType type;
        public uint status;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbAmnesia
    {
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Jc;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Jmin;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Jmax;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Jd;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Id;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Ip;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string Ib;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string S1;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string S2;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string S3;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string S4;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string H1;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string H2;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string H3;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string H4;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbInterfaceEx
    {
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string private_key;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string address;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string dns;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string mtu;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string listen_port;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string script_timeout;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string pre_up;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string post_up;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string pre_down;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string post_down;
        /// <summary>
        /// Embedded inline, not by pointer, so its fifteen string pointers follow post_down
        /// directly in memory.
        /// </summary>
        public WgbAmnesia amnesia;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbPeer
    {
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string public_key;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string preshared_key;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string allowed_ips;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string endpoint;
        /// <summary>
        /// The only numeric peer field; the others are UTF-8 strings.
        /// </summary>
        public uint persistent_keep_alive;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbSocks5
    {
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string proxy;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string username;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string password;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string all_traffic;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbExtraEx
    {
        public int size;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string allowed_apps;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string ignored_ips;
        [MarshalAs(UnmanagedType.LPUTF8Str)] public string disallowed_apps;
        /// <summary>
        /// Nested by value, so the four proxy strings count toward this struct's size.
        /// </summary>
        public WgbSocks5 socks5;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WgbStats
    {
        public ulong tx_bytes;
        public ulong rx_bytes;
        public float estimated_loss;
        public int estimated_rtt;
    }

    /// <summary>
    /// The library calls back through a native pointer, so the managed delegate must stay
    /// referenced while the library may call it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void WgbEventLoggerPtr(WgbTunnelEvent tunnelEvent);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void WgbLogPrinter([MarshalAs(UnmanagedType.LPUTF8Str)] string message);
}
