/*
 * Owns one native tunnel handle from WgBoosterWrapper. The constructor obtains the handle and
 * registers a static event callback. Connect builds interface, peer and extra structs from a
 * profile and connection options, sets the network lock mode, creates the tunnel and starts it,
 * undoing earlier steps when a later one fails. Disconnect and Dispose take it down. The native
 * callback reaches instances only through the static _this, so only the most recently constructed
 * live instance raises TunnelEvent. LastError holds the reason for the latest failure, and
 * LastCleanupError holds the first cleanup error recorded since the last successful Connect.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using ZaltaVan.Core.Extensions;

using SentryLibrary = global::Sentry;

namespace ZaltaVan.Core
{
    public class ZaltaVanTunnel : WgBoosterWrapper, IDisposable
    {
        /// <summary>
        /// Set as the last step of the constructor and cleared in Dispose; the static callback
        /// reads it to find which instance receives events.
        /// </summary>
        private static ZaltaVanTunnel _this;

        public delegate void TunnelEventHandler(ZaltaVanTunnel sender, WgBoosterDll.WgbTunnelEventType type, uint status);
        public event TunnelEventHandler TunnelEvent;
        
        /// <summary>
        /// Zero means there is no handle, either because construction failed or because Dispose
        /// ran; members test it before every native call.
        /// </summary>
        private volatile IntPtr _hTunnel;
        private WgBoosterDll.WgbLogLevel _logLevel;
        private ZaltaVanLogger _logger;
        private const String AdapterName = "ZaltaVan Virtual Adapter";

        private const int ErrorSuccess = 0;
        /// <summary>
        /// Fallback code used when a failure left no Win32 error, so a failure is never reported as
        /// 0.
        /// </summary>
        private const int ErrorGenFailure = 31;
        /// <summary>
        /// Cleanup error code that RecordCleanupFailure and Disconnect never record.
        /// </summary>
        private const int IgnoredCleanupError = -1073676286;

        public int LastError { get; set; }

        /// <summary>
        /// Keeps the first cleanup error only; a successful Connect resets it to 0.
        /// </summary>
        public int LastCleanupError { get; private set; }

        /// <summary>
        /// Reads the last Win32 error of the preceding native call, or returns 31 if that error is
        /// 0.
        /// </summary>
        static int NativeFailure()
        {
            int error = Marshal.GetLastWin32Error();
            return error == 0 ? ErrorGenFailure : error;
        }

        /// <summary>
        /// For example, cleanup errors 5 and then 87 leave LastCleanupError at 5 until Connect
        /// succeeds.
        /// </summary>
        void RecordCleanupFailure(int error)
        {
            if (error != IgnoredCleanupError && LastCleanupError == 0)
                LastCleanupError = error;
        }

        /// <summary>
        /// Keeps the callback delegate reachable so the garbage collector cannot collect it while
        /// native code holds the function pointer made from it.
        /// </summary>
        GCHandle _eventLoggerHandle;

        /// <summary>
        /// Static, so the native side needs no instance reference. Only the listed event types are
        /// forwarded; others are dropped. Any exception from a handler is sent to Sentry so that
        /// none escapes into the native caller.
        /// </summary>
        private static void WgboosterEventLog(WgBoosterDll.WgbTunnelEvent tunnelEvent)
        {
            try
            {
                switch (tunnelEvent.type)
                {
                    case WgBoosterDll.WgbTunnelEventType.HandshakeSent:
                    case WgBoosterDll.WgbTunnelEventType.HandshakeResponseReceived:
                    case WgBoosterDll.WgbTunnelEventType.TunnelError:
                    case WgBoosterDll.WgbTunnelEventType.NetworkConfigChange:
                    case WgBoosterDll.WgbTunnelEventType.Connected:
                    case WgBoosterDll.WgbTunnelEventType.Disconnected:
                    case WgBoosterDll.WgbTunnelEventType.Socks5Connected:
                    case WgBoosterDll.WgbTunnelEventType.Socks5Disconnected:
                    case WgBoosterDll.WgbTunnelEventType.Socks5Error:
                        _this?.NotifyTunnelEvent(tunnelEvent.type, tunnelEvent.status);                                               
                        break;
                }
            }
            catch (Exception e)
            {
                SentryLibrary::SentrySdk.CaptureException(e);
            }
        }

        public bool IsAdapterMode => TunnelMode == WgTunnelMode.VirtualAdapter;

        /// <summary>
        /// Serializes the body of Dispose.
        /// </summary>
        private readonly Lock _disposeLock = new Lock();
        private bool _useAnalytics;

        /// <summary>
        /// The delegate is created and pinned before GetHandleEx registers it. If no handle comes
        /// back, the pin is freed and TypeLoadException is thrown, and _this is never set, so a
        /// failed instance receives no events.
        /// </summary>
        public ZaltaVanTunnel(string tunnelName, ZaltaVanLogger logger, WgBoosterDll.WgbLogLevel logLevel, bool adapterMode, bool useAnalytics)
        {
            TunnelName = tunnelName;
            _logger = logger;
            _useAnalytics = useAnalytics;
            
            if (adapterMode)
            {
                TunnelMode = WgTunnelMode.VirtualAdapter;
            }

            WgBoosterDll.WgbEventLoggerPtr eventLoggerPtr = WgboosterEventLog;

            _eventLoggerHandle = GCHandle.Alloc(eventLoggerPtr);

            _logLevel = logLevel;
            if (_logger != null)
                _logger.Enabled = logLevel != WgBoosterDll.WgbLogLevel.AppOnly;
            // With AppOnly, the app logger is disabled and the native side gets level Error; any
            // other level goes to both sides unchanged.
            _hTunnel = GetHandleEx(_logger?.LogPrinter, _logLevel == WgBoosterDll.WgbLogLevel.AppOnly ? WgBoosterDll.WgbLogLevel.Error : _logLevel, eventLoggerPtr, false, _useAnalytics);
            
            if (_hTunnel == IntPtr.Zero) 
            {
                _eventLoggerHandle.Free();
                throw new TypeLoadException();
            }

            SetLogVerbosity(WgBoosterDll.WgbLogVerbosity.level);

            _this = this;
        }

        /// <summary>
        /// The setter repeats the constructor's AppOnly mapping. It does nothing when the value is
        /// unchanged, and it sends nothing to native code when there is no handle.
        /// </summary>
        public WgBoosterDll.WgbLogLevel LogLevel
        {
            get => _logLevel;
            set
            {
                if (_logLevel == value) return;
                _logLevel = value;
                if (_logger != null)
                    _logger.Enabled = value != WgBoosterDll.WgbLogLevel.AppOnly;
                if (_hTunnel != 0)
                    SetLogLevel(_hTunnel, value == WgBoosterDll.WgbLogLevel.AppOnly ? WgBoosterDll.WgbLogLevel.Error : value);
            }
        }

        public bool UseAnalytics
        {
            get => _useAnalytics;
            set
            {
                _useAnalytics = value;
                // Sent on every set, even when the value is unchanged, as a global option rather
                // than one tied to this handle.
                SetGlobalOption("sentry", _useAnalytics ? "on" : "off");
            }
        }

        /// <summary>
        /// Used both as the native tunnel name and as the adapter name while connected.
        /// </summary>
        private string TunnelName { get; }

        public bool Connected => _hTunnel != IntPtr.Zero && TunnelActive(_hTunnel);

        /// <summary>
        /// The getter is false without a handle. Without a handle the setter does nothing; with
        /// one, a native failure throws Win32Exception carrying NativeFailure's code.
        /// </summary>
        public bool NetworkLockEnabled
        {
            get => _hTunnel != 0 && GetNetworkLockMode(_hTunnel) == WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockEnabled;

            set
            {
                if (_hTunnel != 0 &&
                    !SetNetworkLockMode(_hTunnel, value 
                        ? WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockEnabled 
                        : WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockDisabled))
                {
                    throw new Win32Exception(NativeFailure());
                }
            }
        }

        /// <summary>
        /// Works without an instance. Enabling opens a temporary handle just to set the mode and
        /// releases it in finally, even when the call throws. Disabling uses ResetNetworkLock and
        /// needs no handle.
        /// </summary>
        public static void EnableNetworkLock(bool enable)
        {
            if (enable)
            {
                var wrapper = new WgBoosterWrapper();
                IntPtr h = wrapper.GetHandleEx(null, WgBoosterDll.WgbLogLevel.Error, null, false, false);
                if (h == IntPtr.Zero)
                    throw new Win32Exception(NativeFailure());

                try
                {
                    if (!wrapper.SetNetworkLockMode(h, enable
                        ? WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockEnabled
                        : WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockDisabled))
                    {
                        throw new Win32Exception(NativeFailure());
                    }
                }
                finally
                {
                    wrapper.ReleaseHandle(h);
                }
            }
            else if (!ResetNetworkLock())
            {
                throw new Win32Exception(NativeFailure());
            }
        }

        /// <summary>
        /// True when a failed Connect with the kill switch on dropped the tunnel successfully,
        /// which asked native code to keep the lock. Reset at the start of every Connect.
        /// </summary>
        public bool LastConnectPreservedNetworkLock { get; private set; }

        /// <summary>
        /// Returns false on failure with LastError set. The profile may be null, so every field
        /// falls back to null, but connectionOptions is read directly and must not be null.
        /// </summary>
        public bool Connect(ZaltaVanProfile profile, ZaltaVanConnectionOptions connectionOptions)
        {
            LastError = ErrorSuccess;
            LastConnectPreservedNetworkLock = false;
            if (_logger != null)
                _logger.Enabled = _logLevel != WgBoosterDll.WgbLogLevel.AppOnly;
            var wgInterface = new WgBoosterDll.WgbInterfaceEx
            {
                private_key = profile?.PrivateKey,
                address = profile?.Address,
                dns = profile?.Dns,
                mtu = profile?.Mtu,
                listen_port = profile?.ListenPort,
                script_timeout = profile?.ScriptExecTimeout,
                pre_up = profile?.PreUpScript,
                post_up = profile?.PostUpScript,
                pre_down = profile?.PreDownScript,
                post_down = profile?.PostDownScript
            };

            // Profile values are filled in first so the junk-packet options below can replace
            // them.
            wgInterface.amnesia.Jc = profile?.Jc;
            wgInterface.amnesia.Jmin = profile?.Jmin;
            wgInterface.amnesia.Jmax = profile?.Jmax;
            wgInterface.amnesia.Jd = profile?.Jd;
            wgInterface.amnesia.Id = profile?.Id;
            wgInterface.amnesia.Ip = profile?.Ip;
            wgInterface.amnesia.Ib = profile?.Ib;

            // With override on, all seven values come from the options. Otherwise each group is
            // replaced only when the profile leaves every member of it empty. For example, a
            // profile with only Jc = "4" keeps Jc, Jmin, Jmax and Jd from the profile, where Jmin,
            // Jmax and Jd stay empty.
            if (connectionOptions.EnableJunkPackets)
            {
                if (connectionOptions.OverrideJunkPackets)
                {
                    wgInterface.amnesia.Jc = connectionOptions.Jc.ToString();
                    wgInterface.amnesia.Jmin = connectionOptions.Jmin.ToString();
                    wgInterface.amnesia.Jmax = connectionOptions.Jmax.ToString();
                    wgInterface.amnesia.Jd = connectionOptions.Jd.ToString();
                    wgInterface.amnesia.Id = connectionOptions.Id;
                    wgInterface.amnesia.Ip = connectionOptions.Ip;
                    wgInterface.amnesia.Ib = connectionOptions.Ib;
                }
                else
                {
                    if (string.IsNullOrEmpty(profile?.Jc) && string.IsNullOrEmpty(profile?.Jmin) && string.IsNullOrEmpty(profile?.Jmax) && string.IsNullOrEmpty(profile?.Jd))
                    {
                        wgInterface.amnesia.Jc = connectionOptions.Jc.ToString();
                        wgInterface.amnesia.Jmin = connectionOptions.Jmin.ToString();
                        wgInterface.amnesia.Jmax = connectionOptions.Jmax.ToString();
                        wgInterface.amnesia.Jd = connectionOptions.Jd.ToString();
                    }

                    if (string.IsNullOrEmpty(profile?.Id) && string.IsNullOrEmpty(profile?.Ip) && string.IsNullOrEmpty(profile?.Ib))
                    {
                        wgInterface.amnesia.Id = connectionOptions.Id;
                        wgInterface.amnesia.Ip = connectionOptions.Ip;
                        wgInterface.amnesia.Ib = connectionOptions.Ib;
                    }
                }
            }

            // These values always come from the profile; no option replaces them.
            wgInterface.amnesia.S1 = profile?.S1;
            wgInterface.amnesia.S2 = profile?.S2;
            wgInterface.amnesia.S3 = profile?.S3;
            wgInterface.amnesia.S4 = profile?.S4;
            wgInterface.amnesia.H1 = profile?.H1;
            wgInterface.amnesia.H2 = profile?.H2;
            wgInterface.amnesia.H3 = profile?.H3;
            wgInterface.amnesia.H4 = profile?.H4;

            var endpoint = EndpointFallback.WithAddress(profile?.Endpoint, connectionOptions.FallbackIpAddress);
            // A keep-alive value that is missing or not a number becomes 0; a negative value wraps
            // when cast, so -1 becomes 4294967295.
            var wgPeer = new WgBoosterDll.WgbPeer
            {
                public_key = profile?.PeerKey,
                preshared_key = profile?.PresharedKey,
                allowed_ips = profile?.AllowedIPs,
                endpoint = endpoint,
                persistent_keep_alive = (uint)(int.TryParse(profile?.PersistentKeepAlive, out var keepAlive) ? keepAlive : 0)
            };
            // The size field carries the marshaled size of the struct.
            var wgExtra = new WgBoosterDll.WgbExtraEx
            {
                size = Marshal.SizeOf(typeof(WgBoosterDll.WgbExtraEx)),
                allowed_apps = profile?.AllowedApps,
                ignored_ips = profile?.DisallowedIPs,
                disallowed_apps = profile?.DisallowedApps
            };

            if (connectionOptions.EnableSplitTunneling)
            {
                // The options replace all four routing values when override is on, or when the
                // profile has no app lists and no disallowed IPs and its AllowedIPs passes
                // IsDefaultAllowedIps.
                if (connectionOptions.OverrideSplitTunneling || (string.IsNullOrEmpty(profile?.AllowedApps) && string.IsNullOrEmpty(profile?.DisallowedIPs) && string.IsNullOrEmpty(profile?.DisallowedApps) && ZaltaVanConfigValidator.IsDefaultAllowedIps(profile?.AllowedIPs)))
                {
                    wgPeer.allowed_ips = connectionOptions.AllowedIPs;
                    wgExtra.allowed_apps = connectionOptions.AllowedApps;
                    wgExtra.ignored_ips = connectionOptions.DisallowedIPs;
                    wgExtra.disallowed_apps = connectionOptions.DisallowedApps;
                }
            }

            if (connectionOptions.BypassLanTraffic || (profile != null && profile.BypassLanTraffic.IsTrue()))
            {
                // A comma is added only between existing entries and the LAN networks, so an empty
                // list becomes just the LAN networks.
                if (!string.IsNullOrEmpty(wgExtra.ignored_ips))
                    wgExtra.ignored_ips += ",";

                wgExtra.ignored_ips += connectionOptions.BypassLanNetworks;
            }

            // An empty app list is left empty; a non-empty one always has the service and this
            // application appended.
            if (!string.IsNullOrEmpty(wgExtra.allowed_apps))
            {
                wgExtra.allowed_apps += ",ZaltaVanConnectService," + Native.ApplicationEx.AppName;
            }

            wgExtra.socks5.proxy = profile?.Socks5Proxy;
            wgExtra.socks5.username = profile?.Socks5ProxyUsername;
            wgExtra.socks5.password = profile?.Socks5ProxyPassword;
            wgExtra.socks5.all_traffic = profile?.Socks5ProxyAllTraffic;
            wgExtra.socks5.proxy = EndpointFallback.WithAddress(wgExtra.socks5.proxy,
                connectionOptions.FallbackSocks5ProxyAddress);
            
            try
            {
                // The adapter takes the tunnel name before creation, and every failure path below
                // restores AdapterName.
                if (IsAdapterMode)
                {
                    SetAdapterFriendlyName(TunnelName);
                }

                // The lock mode is set before the tunnel exists; if it fails, nothing has been
                // created, so the method returns without DropTunnel.
                if (!SetNetworkLockMode(_hTunnel, connectionOptions.KillSwitchEnabled
                        ? WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockEnabled
                        : WgBoosterDll.WgbNetworkLockMode.WgbNetworkLockDisabled))
                {
                    LastError = Marshal.GetLastWin32Error();

                    if (IsAdapterMode)
                    {
                        SetAdapterFriendlyName(AdapterName);
                    }

                    return false;
                }

                if (!CreateTunnelEx(
                        _hTunnel,
                        TunnelName,
                        ref wgInterface,
                        ref wgPeer,
                        ref wgExtra))
                {
                    // The error is captured right after the failed call, before the cleanup calls
                    // overwrite the thread's last Win32 error.
                    LastError = Marshal.GetLastWin32Error();

                    // The kill-switch setting is passed as the preserve flag, so an enabled lock
                    // is kept when the failed tunnel is dropped.
                    if (!DropTunnel(_hTunnel, connectionOptions.KillSwitchEnabled))
                    {
                        RecordCleanupFailure(NativeFailure());
                    }
                    else
                    {
                        LastConnectPreservedNetworkLock |= connectionOptions.KillSwitchEnabled;
                    }

                    if (IsAdapterMode)
                    {
                        SetAdapterFriendlyName(AdapterName);
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the renaming, lock or create steps become a failed result; the
                // HResult is used, or 31 when it is 0.
                LastError = e.HResult != 0 ? e.HResult : ErrorGenFailure;

                if (!DropTunnel(_hTunnel, connectionOptions.KillSwitchEnabled))
                {
                    RecordCleanupFailure(NativeFailure());
                }
                else
                {
                    LastConnectPreservedNetworkLock |= connectionOptions.KillSwitchEnabled;
                }

                if (IsAdapterMode)
                {
                    SetAdapterFriendlyName(AdapterName);
                }
                return false;
            } 

            // StartTunnel is outside the try, so an exception from it or from the cleanup below
            // propagates to the caller.
            if (!StartTunnel(_hTunnel))
            {
                LastError = Marshal.GetLastWin32Error();

                // Stop comes before drop, and the drop is attempted even if the stop fails.
                if (!StopTunnel(_hTunnel))
                {
                    RecordCleanupFailure(NativeFailure());
                }

                if (!DropTunnel(_hTunnel, connectionOptions.KillSwitchEnabled))
                    RecordCleanupFailure(NativeFailure());
                else
                    LastConnectPreservedNetworkLock |= connectionOptions.KillSwitchEnabled;
                
                if (IsAdapterMode)
                {
                    SetAdapterFriendlyName(AdapterName);
                }

                return false;
            }

            // Only a fully successful Connect clears older cleanup errors.
            LastCleanupError = ErrorSuccess;
            return true;
        }

        /// <summary>
        /// Each step has its own try, so one failure does not skip the others. With no handle it
        /// returns true. The first recorded error goes to both LastCleanupError and LastError, and
        /// the logger is disabled whatever the outcome.
        /// </summary>
        public bool Disconnect(bool bForce = false, bool preserveNetworkLock = false)
        {
            int firstError = ErrorSuccess;
            void Failed(int error)
            {
                if (error != IgnoredCleanupError && firstError == 0)
                    firstError = error;
            }

            if (_hTunnel != IntPtr.Zero)
            {
                try { if (!StopTunnel(_hTunnel)) Failed(NativeFailure()); }
                catch (Exception e) { Failed(e.HResult != 0 ? e.HResult : ErrorGenFailure); }

                try { if (!DropTunnel(_hTunnel, preserveNetworkLock)) Failed(NativeFailure()); }
                catch (Exception e) { Failed(e.HResult != 0 ? e.HResult : ErrorGenFailure); }

                try
                {
                    if (IsAdapterMode)
                    {
                        SetAdapterFriendlyName(AdapterName);
                    }
                }
                catch (Exception e)
                {
                    Failed(e.HResult != 0 ? e.HResult : ErrorGenFailure);
                }
            }

            if (firstError != ErrorSuccess)
            {
                RecordCleanupFailure(firstError);
                LastError = firstError;
            }
            if (_logger != null) _logger.Enabled = false;
            return firstError == ErrorSuccess;
        }

        protected virtual void NotifyTunnelEvent(WgBoosterDll.WgbTunnelEventType type, uint status)
        {
            TunnelEvent?.Invoke(this, type, status);
        }

        /// <summary>
        /// Returns a default-valued stats struct when there is no handle, instead of calling native
        /// code.
        /// </summary>
        public WgBoosterDll.WgbStats GetState()
        {
            if (_hTunnel == IntPtr.Zero)
            {
                return new WgBoosterDll.WgbStats();
            }

            return TunnelState(_hTunnel);
        }

        public bool DropTcpSockets()
        {
            return _hTunnel != IntPtr.Zero && TunnelDropTcpSockets(_hTunnel);
        }
                       
        /// <summary>
        /// Backslashes and single quotes are escaped for the WQL string literal; for example, a'b
        /// becomes a\'b. Only adapters that already have a non-empty NetConnectionID are renamed,
        /// and Put writes each change back.
        /// </summary>
        static void ChangeNetConnectionIdByAdapterName(string adapterFriendlyName, string newName)
        {
            var escapedName = adapterFriendlyName?.Replace("\\", "\\\\").Replace("'", "\\'");
            using var networkAdapterSearcher = new ManagementObjectSearcher(new SelectQuery("Win32_NetworkAdapter", $"Name = '{escapedName}'"));
            var networkAdapters = networkAdapterSearcher.Get();
            foreach (ManagementObject mo in networkAdapters)
            {
                if (mo["NetConnectionID"] != null && !string.IsNullOrEmpty(mo["NetConnectionID"].ToString()))
                {
                    mo["NetConnectionID"] = newName;
                    mo.Put();
                }
            }
        }

        /// <summary>
        /// Always searches for the adapter named AdapterName and gives its connection the passed
        /// name. The rename runs on a background task with every exception swallowed, so callers
        /// return before it finishes and never see it fail.
        /// </summary>
        static void SetAdapterFriendlyName(string adapterName)
        {
            Task.Run(() =>
            {
                try
                {
                    ChangeNetConnectionIdByAdapterName(AdapterName, adapterName);
                }
                catch (Exception)
                {
                }
            });
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        bool _disposed;

        /// <summary>
        /// A second call returns early. The logger is disposed first; the native handle is
        /// disconnected, released and zeroed next; the callback pin is freed last, after a 100 ms
        /// pause, because once it is freed the delegate can be collected.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed || !disposing) return;

            using (_disposeLock.EnterScope())
            {
                if (disposing)
                {
                    _logger?.Dispose();
                }

                if (_hTunnel != IntPtr.Zero)
                {
                    Disconnect();
                    ReleaseHandle(_hTunnel);
                    _hTunnel = IntPtr.Zero;
                }

                if (_eventLoggerHandle.IsAllocated)
                {
                    Thread.Sleep(100);

                    _eventLoggerHandle.Free();
                }

                // Cleared whether or not _this still points here, so after any instance is
                // disposed no instance receives events until another is constructed.
                _this = null;

                _disposed = true;
            }
        }
    }
}
