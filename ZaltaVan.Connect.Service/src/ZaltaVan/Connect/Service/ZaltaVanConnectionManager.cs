/*
 * Runs one tunnel connection at a time for the service. ConnectTunnel replaces the tunnel object
 * and its settings, then ConnectAsync starts a background loop that owns every connect attempt,
 * the native cleanup and the final Quarantined state. That loop acquires a ConnectionMutex,
 * resolves the endpoint and SOCKS5 addresses, and calls Connect with growing waits. It also
 * applies kill-switch changes by version number and samples statistics while connected. Native
 * tunnel events arrive on another thread and update the same state, while DisconnectTunnel, the
 * kill-switch setter and Dispose only change flags and set _tunnelEvent to wake the loop.
 * _syncLock guards the tunnel reference and kill-switch policy, _stateLock guards the published
 * state fields, and _preservationGate orders preserving the network lock against releasing it.
 */
using System.ComponentModel;
using Sentry;
using ZaltaVan.Connect.Service.Extensions;
using ZaltaVan.Connect.Service.Nlog;

namespace ZaltaVan.Connect.Service;

using ZaltaVan.Core;
using ZaltaVan.Core.Extensions;
using ZaltaVan.Core.Native;
using ZaltaVan.Core.WgBoosterDll;

public class ZaltaVanConnectionManager : IDisposable
{
    /// <summary>
    /// Zero means no connection timeout: both timeout checks in the loop are skipped when
    /// ConnectionTimeout equals this value. Any other value is a limit in seconds, counted from
    /// connectionTimeStamp.
    /// </summary>
    internal const uint ZALTAVAN_DEFAULT_CONNECTION_TIMEOUT = 0;
    /// <summary>
    /// Seconds the loop stays in the Disconnecting state, measured from the _disconnectTimestamp
    /// set by DisconnectTunnel, before it forces a hard tunnel.Disconnect and exits.
    /// </summary>
    internal const uint ZALTAVAN_DEFAULT_DISCONNECT_TIMEOUT = 30;
    public const int WSAHOST_NOT_FOUND = 11001; // no such host is known

    /// <summary>
    /// Native status that the TunnelEvent handler treats as a retryable DNS apply failure.
    /// ClearRetryableTunnelErrorOnRecovery clears LastError while it still holds this code, even
    /// after the LastError setter has already cleared the retryable flag.
    /// </summary>
    private const int ERROR_NO_SUCH_USER_SITE = unchecked((int)0xC0010009);
    /// <summary>
    /// Stored in both LastError and LastTerminalError when connecting runs past ConnectionTimeout.
    /// </summary>
    private const int ERROR_SEM_TIMEOUT = unchecked((int)0xC001000A);
    /// <summary>
    /// Published as LastError while the loop cannot acquire the ConnectionMutex, and reset to zero
    /// once it is acquired.
    /// </summary>
    private const int ERROR_NO_ACCESS = 10013;

    /// <summary>
    /// Replaced only by ConnectTunnel, and cleared by its failure path or by Dispose, always under
    /// _syncLock. The worker copies the reference once and keeps using that copy.
    /// </summary>
    private ZaltaVanTunnel _tunnel;
    private string _profileName = string.Empty;
    /// <summary>
    /// Auto-reset, so one Set wakes one wait and is then used up. Both the between-attempt wait and
    /// the 200 ms poll of the loop wait on this event.
    /// </summary>
    private readonly AutoResetEvent _tunnelEvent;
    private WgbLogLevel _logLevel;
    private const uint _disconnectTimeout = ZALTAVAN_DEFAULT_DISCONNECT_TIMEOUT;
    private DateTime _connectionStartTime;
    private DateTime _disconnectTimestamp;
    /// <summary>
    /// Set by DisconnectTunnel and cleared by ConnectTunnel. The worker and the native event
    /// handler read it without locks, to suppress reconnects and to end the loop.
    /// </summary>
    private volatile bool _bDisconnecting;
    private ZaltaVanStatistics _tunnelStatistics;
    /// <summary>
    /// Time of the last statistics sample. GetTunnelStatistics divides byte deltas by the seconds
    /// elapsed since this value.
    /// </summary>
    private DateTime _statisticsTimestamp;
    private WSTunnelConnectionState _connectionState;
    private int _lastError;
    private WgbTunnelEventType? _currentTunnelEventType;
    private readonly Lock _syncLock = new();
    private readonly Lock _stateLock = new();
    /// <summary>
    /// True between OnSystemSuspend and OnSystemResume. While it is set, a tunnel drop does not
    /// reconnect, disconnects made by the loop ask to keep the network lock, and the
    /// retry-preserved lock is not released.
    /// </summary>
    private volatile bool _suspending;
    /// <summary>
    /// Monitor that serialises writes of _killSwitchPreserveLock, _suspending and
    /// _preservedLockReleased, so a release decision and a preservation request cannot interleave.
    /// </summary>
    private readonly object _preservationGate = new();
    /// <summary>
    /// Set once a lock preserved by failed attempts has actually been released. ConnectTunnel
    /// resets it because the new tunnel sets its own lock.
    /// </summary>
    private bool _preservedLockReleased;
    private CancellationTokenSource _dnsCancellationTokenSource;
    private CancellationTokenSource _connectionLoopCts;
    private Task _connectionLoopTask;
    /// <summary>
    /// True while LastError holds a transient native configuration error that the loop keeps
    /// retrying. Both the LastError setter and recovery clear it.
    /// </summary>
    private bool _retryableTunnelError;
    private volatile bool _killSwitchPreserveLock;
    /// <summary>
    /// Read and written with Volatile. Holds the error that ended the last loop, and is reset to
    /// zero after a successful Connect.
    /// </summary>
    private int _lastTerminalError;
    /// <summary>
    /// OR-ed in from each failed attempt's LastConnectPreservedNetworkLock, so it stays true once
    /// any attempt has preserved the lock. It is cleared on success or after a release.
    /// </summary>
    private bool _retryLockPreserved;
    private volatile bool _killSwitchEnabled;
    /// <summary>
    /// Bumped on every accepted KillSwitchEnabled change. The loop compares it with the version it
    /// last applied to decide whether to push the policy to the tunnel.
    /// </summary>
    private int _killSwitchVersion;

    public event ZaltaVanConnectionEventHandler OnConnectionEvent;

    /// <summary>
    /// The AutoResetEvent starts unsignalled, so the first wait in the loop blocks until a timeout
    /// or a Set.
    /// </summary>
    public ZaltaVanConnectionManager()
    {
        _tunnelStatistics = new ZaltaVanStatistics();
        ConnectionState = default;
        _tunnelEvent = new AutoResetEvent(false);
        _dnsCancellationTokenSource = new CancellationTokenSource();
    }

    /// <summary>
    /// Returns a field-by-field copy taken under _stateLock, the same lock GetTunnelStatistics
    /// holds while updating. A caller therefore never sees a half-written sample and cannot change
    /// the stored totals.
    /// </summary>
    public ZaltaVanStatistics TunnelStatistics
    {
        get
        {
            using (_stateLock.EnterScope())
            {
                return new ZaltaVanStatistics
                {
                    tx_bytes = _tunnelStatistics.tx_bytes,
                    rx_bytes = _tunnelStatistics.rx_bytes,
                    tx_bytes_sec = _tunnelStatistics.tx_bytes_sec,
                    rx_bytes_sec = _tunnelStatistics.rx_bytes_sec,
                    estimated_loss = _tunnelStatistics.estimated_loss,
                    estimated_rtt = _tunnelStatistics.estimated_rtt,
                    connection_time = _tunnelStatistics.connection_time
                };
            }
        }
    }

    public WSTunnelConnectionState ConnectionState
    {
        get
        {
            using (_stateLock.EnterScope())
            {
                return _connectionState;
            }
        }
        private set
        {
            using (_stateLock.EnterScope())
            {
                _connectionState = value;
            }
        }
    }

    public bool VirtualAdapterMode { get; set; } = false;

    public int LastError
    {
        get
        {
            using (_stateLock.EnterScope())
            {
                return _lastError;
            }
        }
        // RecordRetryableTunnelError writes _lastError directly instead of going through this
        // setter, because this setter would clear the retryable flag that method is trying to set.
        set
        {
            using (_stateLock.EnterScope())
            {
                _lastError = value;
                // Every error not flagged retryable is terminal; clear any stale flag.
                _retryableTunnelError = false;
            }
        }
    }

    public string ProfileName
    {
        get
        {
            using (_stateLock.EnterScope())
            {
                return _profileName;
            }
        }
        set
        {
            using (_stateLock.EnterScope())
            {
                _profileName = value;
            }
        }
    }

    public WgbTunnelEventType? CurrentTunnelEventType
    {
        get
        {
            using (_stateLock.EnterScope())
            {
                return _currentTunnelEventType;
            }
        }
        set
        {
            using (_stateLock.EnterScope())
            {
                _currentTunnelEventType = value;
            }
        }
    }

    /// <summary>
    /// Reads under _syncLock because ConnectTunnel and Dispose can swap or clear _tunnel. With no
    /// tunnel the answer is false.
    /// </summary>
    public bool Connected
    {
        get
        {
            using (_syncLock.EnterScope())
            {
                return _tunnel?.Connected ?? false;
            }
        }
    }

    public uint ConnectionTimeout { get; set; }

    public bool AutoReconnect { get; set; }

    public string EndpointAddress { get; private set; }

    public string EndpointName { get; private set; }

    public string Socks5ProxyName { get; private set; }

    public string Socks5ProxyAddress { get; private set; }

    public string ReconnectEndpoint { get; private set; }

    public string ReconnectEndpointAddress { get; private set; }

    public string ReconnectSocks5Proxy { get; private set; }

    public string ReconnectSocks5ProxyAddress { get; private set; }

    /// <summary>
    /// A changed level is pushed to the current tunnel at once, while ConnectTunnel passes the
    /// request's level to the new tunnel's constructor instead. Any int is cast to WgbLogLevel as
    /// it is.
    /// </summary>
    public int LogLevel
    {
        get
        {
            using (_syncLock.EnterScope())
            {
                return (int)_logLevel;
            }
        }
        set
        {
            using (_syncLock.EnterScope())
            {
                if ((int)_logLevel != value)
                {
                    _logLevel = (WgbLogLevel)value;
                    if (_tunnel != null)
                    {
                        _tunnel.LogLevel = _logLevel;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The value lives only on the tunnel: with no tunnel the setter does nothing and the getter
    /// returns false. A new tunnel takes UseAnalytics from the connect request.
    /// </summary>
    public bool UseAnalytics
    {
        get
        {
            using (_syncLock.EnterScope())
            {
                return _tunnel?.UseAnalytics ?? false;
            }
        }
        set
        {
            using (_syncLock.EnterScope())
            {
                if (_tunnel != null)
                {
                    _tunnel.UseAnalytics = value;
                }
            }
        }
    }

    /// <summary>
    /// The setter discards the result of TrySetKillSwitchPreserveLock, so a refused request can
    /// only be seen by calling that method.
    /// </summary>
    public bool KillSwitchPreserveLock
    {
        get => _killSwitchPreserveLock;
        set => TrySetKillSwitchPreserveLock(value);
    }

    /// <summary>
    /// The flag is stored even when the request is refused. The method returns false only when
    /// preservation is asked for after the preserved lock was already released. For example, after
    /// ReleasePreservedLockUnderGate succeeds, passing true yields false, while passing false
    /// always yields true.
    /// </summary>
    public bool TrySetKillSwitchPreserveLock(bool value)
    {
        lock (_preservationGate)
        {
            _killSwitchPreserveLock = value;
            return !value || !_preservedLockReleased;
        }
    }

    /// <summary>
    /// Can be read after the loop ends to learn why it gave up, without taking _stateLock.
    /// </summary>
    public int LastTerminalError
    {
        get => Volatile.Read(ref _lastTerminalError);
        private set => Volatile.Write(ref _lastTerminalError, value);
    }

    /// <summary>
    /// Zero means the cleanup succeeded, and nothing is recorded. A nonzero code fills
    /// LastTerminalError and LastError only while they are still zero, so an earlier cause of
    /// failure is kept. Writing LastError also clears the retryable flag.
    /// </summary>
    private void RecordCleanupFailure(int error)
    {
        if (error == 0)
        {
            return;
        }

        if (LastTerminalError == 0)
        {
            LastTerminalError = error;
        }
        if (LastError == 0)
        {
            LastError = error;
        }
        // Preservation decisions are made in managed state before native cleanup, so a failed
        // release is operator-visible data rather than an automatic reconnect reason.
        LogBestEffort(isError: true, "[ConnectionLoop] network cleanup incomplete, error={0}", error.ToString());
    }

    /// <summary>Records a transient native configuration error while the loop keeps retrying.</summary>
    private void RecordRetryableTunnelError(int error)
    {
        // Zero is ignored, so a successful native call never marks a retryable error.
        if (error == 0)
        {
            return;
        }

        // The comparison and the write happen in one _stateLock scope, and the event is raised
        // only when the code changes. Repeated reports of the same error therefore produce one
        // notification.
        bool changed;
        using (_stateLock.EnterScope())
        {
            changed = _lastError != error;
            _lastError = error;
            // Cleared only when the native config is applied (Running/Connected).
            _retryableTunnelError = true;
        }

        if (changed)
        {
            NotifyConnectionEvent(this);
        }
    }

    /// <summary>
    /// Clears the transient retryable-error flag (and that error code) once the native
    /// configuration has been applied and the tunnel is Running. A late
    /// ERROR_NO_SUCH_USER_SITE can still be delivered after DLL_TUNNEL_RUNNING.
    /// </summary>
    private void ClearRetryableTunnelErrorOnRecovery()
    {
        bool changed;
        using (_stateLock.EnterScope())
        {
            // Returns early when LastError is not the DNS apply code and no retryable error is
            // flagged, leaving a terminal error or a zero LastError untouched. Otherwise both the
            // code and the flag are cleared.
            if (_lastError != ERROR_NO_SUCH_USER_SITE && !_retryableTunnelError)
            {
                return;
            }

            _lastError = 0;
            _retryableTunnelError = false;
            changed = true;
        }

        CommonLoggers.LogInfo("[ConnectionLoop] native configuration recovered on retry");
        // The notification is raised only while Connected. During Connecting, the later Connected
        // transition notifies anyway.
        if (changed && ConnectionState == WSTunnelConnectionState.Connected)
        {
            // The tunnel can become Connected before the native loop clears the transient
            // ERROR_NO_SUCH_USER_SITE event. Publish the recovered state so a last-error
            // snapshot taken at the Connected transition cannot remain stale.
            NotifyConnectionEvent(this);
        }
    }

    /// <summary>
    /// The unlocked check of _retryLockPreserved only skips the common case where no failed attempt
    /// preserved the lock. Preservation and suspend are checked again under the gate.
    /// </summary>
    private void ReleaseRetryNetworkLock(string reason)
    {
        if (!_retryLockPreserved)
        {
            return;
        }

        lock (_preservationGate)
        {
            // Checked under the gate so suspend/disconnect paths cannot race the release.
            if (KillSwitchPreserveLock || _suspending)
            {
                return;
            }

            ReleasePreservedLockUnderGate(reason);
        }
    }

    /// <summary>
    /// Must be called with _preservationGate held. On success both flags change together, so later
    /// TrySetKillSwitchPreserveLock(true) and OnSystemSuspend report the lock as gone. On failure
    /// _retryLockPreserved stays true, and the error goes through RecordCleanupFailure: the native
    /// code of a Win32Exception, or else the HResult.
    /// </summary>
    private void ReleasePreservedLockUnderGate(string reason)
    {
        LogBestEffort(isError: false, "[ConnectionLoop] releasing preserved network lock ({0})", reason);
        try
        {
            ZaltaVanTunnel.EnableNetworkLock(false);
            _retryLockPreserved = false;
            _preservedLockReleased = true;
        }
        catch (Exception ex)
        {
            RecordCleanupFailure(
                ex is Win32Exception win32 ? win32.NativeErrorCode : ex.HResult);
            LogBestEffort(isError: true, "[ConnectionLoop] network lock release failed: {0}", ex.Message);
        }
    }

    /// <summary>
    /// Logging a dead worker's teardown failure must never crash the service, so any
    /// exception thrown while logging is swallowed.
    /// </summary>
    private static void LogBestEffort(bool isError, string format, string argument)
    {
        // Formats with string.Format, using the single argument as {0}, and writes at error or
        // info level.
        try
        {
            var message = string.Format(format, argument);
            if (isError)
            {
                CommonLoggers.LogError(message);
            }
            else
            {
                CommonLoggers.LogInfo(message);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Both values are read in one _syncLock scope, so Enabled always matches Version. The loop
    /// records a Version only together with the Enabled value it applied.
    /// </summary>
    private (bool Enabled, int Version) KillSwitchPolicy()
    {
        using (_syncLock.EnterScope())
        {
            return (_killSwitchEnabled, _killSwitchVersion);
        }
    }

    public bool KillSwitchEnabled
    {
        get => _killSwitchEnabled;
        set
        {
            using (_syncLock.EnterScope())
            {
                // After Dispose the setter returns early, so it never signals the disposed
                // _tunnelEvent. Setting the current value does not bump the version.
                if (_disposed || _killSwitchEnabled == value)
                {
                    return;
                }

                // The version bump plus Set wakes the loop. The loop then sees the version differ
                // from observedKillSwitchVersion and either applies the new policy to a connected
                // tunnel or retries an attempt at once.
                _killSwitchEnabled = value;
                _killSwitchVersion++;
                _tunnelEvent.Set();
            }
        }
    }

    /// <summary>
    /// With a tunnel, the answer is that tunnel's view of the lock. Without one, the native wrapper
    /// is asked, outside _syncLock.
    /// </summary>
    public bool IsNetworkLockActive()
    {
        using (_syncLock.EnterScope())
        {
            if (_tunnel != null)
            {
                return _tunnel.NetworkLockEnabled;
            }
        }

        return WgBoosterWrapper.IsNetworkLockActive();
    }

    /// <summary>
    /// Runs under _syncLock so that a tunnel created by ConnectTunnel cannot appear between the two
    /// steps.
    /// </summary>
    public void ResetNetworkLock()
    {
        using (_syncLock.EnterScope())
        {
            // If a tunnel object exists, update its view and then release the shared
            // network lock. If no tunnel object exists, the shared native lock state
            // is released directly as well.
            if (_tunnel != null)
            {
                _tunnel.NetworkLockEnabled = false;
            }

            ZaltaVanTunnel.EnableNetworkLock(false);
        }
    }

    public bool NetworkLockEnabled
    {
        get
        {
            // The native DLL keeps one process-wide lock adapter. A disconnected
            // manager instance can still observe the live lock while another
            // instance is connected.
            return IsNetworkLockActive();
        }
        // With no tunnel only disabling has an effect; enabling without a tunnel does nothing.
        set
        {
            using (_syncLock.EnterScope())
            {
                if (_tunnel != null)
                {
                    _tunnel.NetworkLockEnabled = value;
                    return;
                }

                // Disabling still has to release shared network-lock state even
                // when this instance has no current tunnel.
                if (!value)
                {
                    ZaltaVanTunnel.EnableNetworkLock(false);
                }
            }
        }
    }

    /// <summary>
    /// Returns true once the loop has been scheduled, not once connected. Progress is reported
    /// through ConnectionState, LastError and OnConnectionEvent. On an exception the previous state
    /// is restored and the exception is rethrown.
    /// </summary>
    public bool ConnectTunnel(TunnelConnectionRequest request)
    {
        var zaltaVanProfile = request.Profile;
        var profileName = zaltaVanProfile.ProfileName;

        var bRetCode = false;
        WSTunnelConnectionState connectionState;

        CancellationTokenSource dnsCancellationTokenSource;
        // Cancelling the old DNS source aborts lookups still running in a previous loop. The new
        // token is the one passed to ConnectAsync and used by every lookup of the new loop.
        using (_syncLock.EnterScope())
        {
            connectionState = ConnectionState;
            _bDisconnecting = false;
            _disconnectTimestamp = DateTime.MinValue;
            _dnsCancellationTokenSource?.Cancel();
            _dnsCancellationTokenSource?.Dispose();
            dnsCancellationTokenSource = new CancellationTokenSource();
            _dnsCancellationTokenSource = dnsCancellationTokenSource;
        }

        // Set before the try so that the catch path can reset it to empty.
        ProfileName = profileName;

        // When the profile specifies a value, respect it; otherwise inherit the caller's default.
        if (zaltaVanProfile.VirtualAdapterMode != null)
        {
            VirtualAdapterMode = zaltaVanProfile.VirtualAdapterMode.IsTrue();
        }
        else
        {
            VirtualAdapterMode = request.VirtualAdapterMode || zaltaVanProfile.VirtualAdapterMode.IsTrue();
        }

        try
        {
            // A previous connection's tunnel and totals are released before the new tunnel exists,
            // since native events go to the newest tunnel.
            using (_syncLock.EnterScope())
            {
                _tunnel?.Dispose();
                _tunnel = new ZaltaVanTunnel(profileName, new ZaltaVanLogger(request.LogMessageCallback),
                    (WgbLogLevel)request.LogLevel, VirtualAdapterMode, request.UseAnalytics);
                _tunnelStatistics = new ZaltaVanStatistics();
            }

            // Unlike KillSwitchEnabled, these are plain assignments that the loop reads later.
            _logLevel = (WgbLogLevel)request.LogLevel;
            ConnectionTimeout = request.ConnectionTimeout;
            AutoReconnect = request.AutoReconnect;
            // Goes through the setter, so a changed value bumps the kill-switch version. Either
            // way, the loop records the version on its first attempt.
            KillSwitchEnabled = request.KillSwitchEnabled;
            // The new tunnel sets its own network lock, so a release from an earlier connection
            // no longer stands in the way of preserving it.
            lock (_preservationGate)
            {
                _preservedLockReleased = false;
            }
            // Set after _preservedLockReleased is reset, so this call is accepted and its result
            // need not be checked.
            KillSwitchPreserveLock = request.KillSwitchPreserveLock;

            EndpointName = zaltaVanProfile.Endpoint;
            Socks5ProxyName = zaltaVanProfile.Socks5Proxy;

            // The KillSwitchEnabled copied here is only the initial value. Each connect attempt
            // overwrites it with a fresh KillSwitchPolicy snapshot.
            var connectionOptions = new ZaltaVanConnectionOptions
            {
                //--------------------------------------
                // WireGuard Junk packet parameters
                //--------------------------------------
                EnableJunkPackets = request.EnableJunkPackets,
                OverrideJunkPackets = request.OverrideJunkPackets,
                Jc = request.Jc,
                Jmin = request.Jmin,
                Jmax = request.Jmax,
                Jd = request.Jd,
                Id = request.Id,
                Ip = request.Ip,
                Ib = request.Ib,

                //--------------------------------------
                // Terminate TCP sockets on tunnel connect
                //--------------------------------------
                TcpSocketsTermination = request.TcpSocketTermination,

                //--------------------------------------
                // Split tunneling settings
                //--------------------------------------
                EnableSplitTunneling = request.EnableSplitTunneling,
                OverrideSplitTunneling = request.OverrideSplitTunneling,
                AllowedIPs = request.AllowedIPs,
                DisallowedIPs = request.DisallowedIPs,
                AllowedApps = request.AllowedApps,
                DisallowedApps = request.DisallowedApps,
                KillSwitchEnabled = request.KillSwitchEnabled,

                FallbackIpAddress = request.FallbackIpAddress,
                FallbackSocks5ProxyAddress = request.FallbackSocks5ProxyAddress,
            };

            // Determine effective bypass_lan: profile field takes precedence when non-empty
            var bypassLan = request.BypassLanTraffic;
            // Stays null when bypass is off or no private local networks were found, so only a
            // non-empty, comma-joined list reaches the options.
            string bypassNetworks = null;
            if (!string.IsNullOrEmpty(zaltaVanProfile.BypassLanTraffic))
            {
                bypassLan = zaltaVanProfile.BypassLanTraffic.IsTrue();
            }

            if (bypassLan)
            {
                var localNetworks = IpHelper.GetPrivateLocalNetworks();
                if (localNetworks.Count > 0)
                {
                    bypassNetworks = string.Join(",", localNetworks);
                    CommonLoggers.LogInfo("BypassLanTraffic is enabled. Excluding local networks from tunnel:" + bypassNetworks);
                }
            }

            connectionOptions.BypassLanTraffic = bypassLan;
            connectionOptions.BypassLanNetworks = bypassNetworks;

            // Published before the loop starts. The loop sets Connecting again and resets
            // LastError.
            ConnectionState = WSTunnelConnectionState.Connecting;

            ConnectAsync(zaltaVanProfile, connectionOptions, dnsCancellationTokenSource.Token);

            bRetCode = true;
        }
        catch (Exception exception)
        {
            CommonLoggers.LogError("tunnel.Connect() exception: " + exception.Message);

            // Failure path: the tunnel is detached under _syncLock but disposed outside it, then
            // ConnectionState is restored to the value read on entry.
            ProfileName = string.Empty;

            ZaltaVanTunnel discardedTunnel;
            using (_syncLock.EnterScope())
            {
                discardedTunnel = _tunnel;
                _tunnel = null;
            }
            discardedTunnel?.Dispose();
            ConnectionState = connectionState;

            throw;
        }

        return bRetCode;
    }

    /// <summary>
    /// Cancels and disposes any previous loop's token source without waiting for that task. The old
    /// loop sees the cancellation at its loop-condition check.
    /// </summary>
    private void ConnectAsync(ZaltaVanProfile profile, ZaltaVanConnectionOptions connectionOptions,
        CancellationToken dnsCancellationToken)
    {
        _connectionLoopCts?.Cancel();
        _connectionLoopCts?.Dispose();
        _connectionLoopCts = new CancellationTokenSource();
        var loopToken = _connectionLoopCts.Token;
        // Because loopToken is passed to Task.Run, the body never starts if that token is
        // cancelled first. The continuation below handles only faults.
        _connectionLoopTask = Task.Run(
            () =>
            {
                // The loop works on this captured tunnel for its whole life, so a later
                // ConnectTunnel that replaces _tunnel does not redirect it. A null _tunnel here
                // faults the task, and the continuation logs it.
                ZaltaVanTunnel tunnel;
                using (_syncLock.EnterScope())
                {
                    tunnel = _tunnel
                             ?? throw new InvalidOperationException("Connection loop started without an active tunnel instance.");
                }

                // Base for the connection timeout. It is reset when a dropped tunnel starts
                // reconnecting.
                var connectionTimeStamp = DateTime.Now;

                var bTunnelConnected = false;
                var bExitLoop = false;
                var bDnsResolutionErrorReported = false;
                var bReconnectDnsResolutionErrorReported = false;

                // tight loop till success
                var sleepTimeout = 200;

                ConnectionState = WSTunnelConnectionState.Connecting;
                _connectionStartTime = DateTime.Now;
                LastError = 0;
                // Snapshot the loop compares against after each wake, to detect a state change
                // made by another thread.
                var currentConnectionState = ConnectionState;

                // Until this is true the loop only tries to acquire the mutex. The finally block
                // releases the mutex and any retry-preserved lock only when it is true.
                var mutexOwned = false;
                using var mutex = new ConnectionMutex();
                try
                {
                    // A failure to open is swallowed; the acquisition attempts below then decide
                    // whether the loop may go on.
                    mutex.OpenMutex();
                }
                catch (Exception)
                {
                }

                // The handler runs on a native thread and shares bExitLoop, connectionTimeStamp
                // and the DNS-report flags with the worker through the closure. It is attached to
                // this loop's tunnel only.
                tunnel.TunnelEvent += (_, type, status) =>
                {
                    try
                    {
                        CurrentTunnelEventType = type;
                        switch (type)
                        {
                            // Marks Connected only if the state is not already Connected and no
                            // requested disconnect is running. The loop's polling path can also
                            // reach Connected, and since both paths check the state first, only
                            // one publishes it.
                            case WgbTunnelEventType.DLL_TUNNEL_RUNNING:
                                bDnsResolutionErrorReported = false;
                                ClearRetryableTunnelErrorOnRecovery();
                                if (ConnectionState != WSTunnelConnectionState.Connected &&
                                    !_bDisconnecting)
                                {
                                    _statisticsTimestamp = DateTime.Now;
                                    _connectionStartTime = DateTime.Now;
                                    ConnectionState = WSTunnelConnectionState.Connected;
                                    if (connectionOptions.TcpSocketsTermination)
                                    {
                                        CommonLoggers.LogInfo(
                                            "[ConnectionLoop][TunnelEvent] Terminating TCP sockets");
                                        tunnel.DropTcpSockets();
                                    }

                                    NotifyConnectionEvent(this);
                                }

                                break;

                            // Ignored once the state is Disconnected or Quarantined, or while a
                            // requested disconnect runs, so a user disconnect is not reported as a
                            // drop.
                            case WgbTunnelEventType.DLL_TUNNEL_DISCONNECTED:
                                bReconnectDnsResolutionErrorReported = false;
                                if (ConnectionState != WSTunnelConnectionState.Disconnected &&
                                    ConnectionState != WSTunnelConnectionState.Quarantined && !_bDisconnecting)
                                {
                                    if (_suspending)
                                    {
                                        CommonLoggers.LogInfo(
                                            "[ConnectionLoop][TunnelEvent] disconnected during suspend");
                                    }
                                    else
                                    {
                                        CommonLoggers.LogInfo(
                                            "[ConnectionLoop][TunnelEvent] disconnected");
                                    }

                                    ConnectionState = WSTunnelConnectionState.Disconnected;
                                    NotifyConnectionEvent(this);

                                    // bTunnelConnected stays true, so after returning to
                                    // Connecting the loop does not call Connect again. Instead it
                                    // waits for tunnel.Connected, or for the timeout, in its
                                    // Connecting branch.
                                    if (!_bDisconnecting && AutoReconnect && !_suspending)
                                    {
                                        ConnectionState = WSTunnelConnectionState.Connecting;
                                        connectionTimeStamp = DateTime.Now;
                                    }
                                    else
                                    {
                                        bExitLoop = true;
                                    }
                                }

                                break;

                            case WgbTunnelEventType.DLL_TUNNEL_ERROR:

                                // This status leaves the loop running. Observers see the code in
                                // LastError until DLL_TUNNEL_RUNNING or the Connected transition
                                // clears it.
                                if (status == unchecked((uint)ERROR_NO_SUCH_USER_SITE))
                                {
                                    // No managed shutdown/retry action is required here. The status
                                    // is still published so the retry is visible to observers.
                                    CommonLoggers.LogInfo(
                                        $"[ConnectionLoop][TunnelEvent] DNS apply failed 0x{status:X8} - retrying");
                                    if (LastError != (int)status)
                                    {
                                        LastError = (int)status;
                                        NotifyConnectionEvent(this);
                                    }
                                }
                                else if ((int)status is unchecked((int)0xC0010007) or unchecked((int)0xC0010008))
                                {
                                    // Mirror the terminal decision in managed state, but leave
                                    // cleanup/statistics to the sole connection-loop owner.
                                    CommonLoggers.LogInfo(
                                        $"[ConnectionLoop][TunnelEvent] terminal DNS error 0x{status:X8}");
                                    // For these two codes the handler sets bExitLoop and signals
                                    // the loop. The loop then exits at its next condition check
                                    // and ends Quarantined.
                                    LastError = (int)status;
                                    LastTerminalError = LastError;
                                    ConnectionState = WSTunnelConnectionState.Disconnected;
                                    NotifyConnectionEvent(this);
                                    bExitLoop = true;
                                    // The worker may be sleeping in its between-attempt wait. Wake it so it
                                    // performs its normal terminal cleanup and notification promptly.
                                    _tunnelEvent.Set();
                                }
                                else
                                {
                                    // Keep the worker responsible for finishing this generation.
                                    RecordRetryableTunnelError((int)status);
                                }

                                break;

                            // SOCKS5 errors only update LastError, which also clears any retryable
                            // flag. A notification goes out only while Connecting.
                            case WgbTunnelEventType.DLL_TUNNEL_ERROR_SOCKS5:
                                CommonLoggers.LogInfo(
                                    $"[ConnectionLoop][TunnelEvent] Socks5Error {(int)status}");
                                LastError = (int)status;
                                // Publish the diagnostic while reconnecting.
                                if (ConnectionState == WSTunnelConnectionState.Connecting)
                                {
                                    NotifyConnectionEvent(this);
                                }

                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The callback runs on a native thread; an escaping exception would
                        // crash the whole service process. Log and keep the tunnel alive.
                        SentrySdk.CaptureException(ex);
                        CommonLoggers.LogError($"[ZaltaVanConnectionManager.ConnectAsync] exception in TunnelEvent handler: {ex}");
                    }
                };

                // Starts at -1, below any version, so a connected tunnel is brought in line with
                // the policy unless an attempt has already recorded the version it used.
                var observedKillSwitchVersion = -1;
                // Code of the last failed kill-switch apply. A later successful apply clears
                // LastError only if LastError still holds this same code.
                var networkLockConfigurationError = 0;
                try
                {
                    do
                    {
                        // Notifications and the reset of the backoff depend on whether this
                        // iteration's LastError differs from this snapshot.
                        var previousLastError = LastError;

                        // acquire critical section, so tunnel initialization runs for only one instance at a time.
                        if (!mutexOwned)
                        {
                            try
                            {
                                // After a successful acquire, the loop moves to its next
                                // iteration, which goes straight to the connect phase. A failed
                                // acquire is retried every 200 ms, and a notification goes out
                                // only when LastError first becomes ERROR_NO_ACCESS.
                                if (!mutex.Acquire())
                                {
                                    mutexOwned = false;
                                }
                                else
                                {
                                    mutexOwned = true;
                                }
                            }
                            catch (AbandonedMutexException)
                            {
                                // Previous holder exited without releasing — treat as acquired.
                                mutexOwned = true;
                            }
                            catch (Exception)
                            {
                                mutexOwned = false;
                            }

                            if (!mutexOwned)
                            {
                                LastError = ERROR_NO_ACCESS;
                                if (_bDisconnecting)
                                {
                                    bExitLoop = true;
                                    // Leaving here skips the releases in the finally block,
                                    // because the mutex is not owned; the loop still ends
                                    // Quarantined.
                                    break;
                                }

                                if (LastError != previousLastError)
                                {
                                    NotifyConnectionEvent(this);
                                }

                                Thread.Sleep(200);
                                continue;
                            }

                            LastError = 0;
                            continue;
                        }

                        // Connect phase, repeated until an attempt succeeds. _bDisconnecting is
                        // checked both before and after the DNS lookups, so a disconnect during a
                        // slow lookup ends the loop without an attempt.
                        if (!bTunnelConnected)
                        {
                            if (_bDisconnecting)
                            {
                                // cancel DNS requests
                                ConnectionState = WSTunnelConnectionState.Disconnecting;
                                break;
                            }

                            // A fallback address skips DNS. A failed lookup keeps the previous
                            // EndpointAddress and is logged once, until a RUNNING event resets the
                            // flag. A cancelled lookup is silent.
                            if (connectionOptions.FallbackIpAddress == null)
                            {
                                try
                                {
                                    EndpointAddress = DnsExtensions.GetHostByEndpointAsync(EndpointName, dnsCancellationToken).GetAwaiter()
                                        .GetResult();
                                }
                                catch (OperationCanceledException)
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (!bDnsResolutionErrorReported)
                                    {
                                        CommonLoggers.LogInfo(
                                            $"[ConnectionLoop] GetHostByEndpoint({EndpointName}) exception. error={ex.Message}");
                                        bDnsResolutionErrorReported = true;
                                    }
                                }
                            }
                            else
                            {
                                EndpointAddress = connectionOptions.FallbackIpAddress;
                            }

                            // The SOCKS5 lookup runs only when a proxy name is set and no fallback
                            // address is given. It shares the endpoint lookup's log-once flag.
                            if (connectionOptions.FallbackSocks5ProxyAddress == null)
                            {
                                if (!string.IsNullOrEmpty(Socks5ProxyName))
                                {
                                    try
                                    {
                                        Socks5ProxyAddress = DnsExtensions.GetHostByEndpointAsync(Socks5ProxyName, dnsCancellationToken).GetAwaiter()
                                            .GetResult();
                                    }
                                    catch (OperationCanceledException)
                                    {
                                    }
                                    catch (Exception ex)
                                    {
                                        if (!bDnsResolutionErrorReported)
                                        {
                                            CommonLoggers.LogInfo(
                                                $"[ConnectionLoop] GetHostByEndpoint({Socks5ProxyName}) exception. error={ex.Message}");
                                            bDnsResolutionErrorReported = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Socks5ProxyAddress = connectionOptions.FallbackSocks5ProxyAddress;
                            }

                            if (_bDisconnecting)
                            {
                                // cancel DNS requests
                                ConnectionState = WSTunnelConnectionState.Disconnecting;
                                break;
                            }

                            try
                            {
                                // The policy is sampled right before the attempt. If Connect
                                // throws, the version is not recorded, and the attempt counts as
                                // failed with the tunnel's LastError.
                                var attemptKillSwitchPolicy = KillSwitchPolicy();
                                connectionOptions.KillSwitchEnabled = attemptKillSwitchPolicy.Enabled;
                                bTunnelConnected = tunnel.Connect(profile, connectionOptions);
                                observedKillSwitchVersion = attemptKillSwitchPolicy.Version;
                            }
                            catch (Exception e)
                            {
                                CommonLoggers.LogInfo(
                                    $"[ConnectionLoop] Connect() exception. error={e.Message}");
                            }

                            // Mirror native errors so a managed observer can tell a failing
                            // attempt from one that is still in progress.
                            if (!bTunnelConnected)
                            {
                                // Errors, cleanup failures and lock preservation are copied from
                                // the tunnel after every failed attempt.
                                LastError = tunnel.LastError;
                                RecordCleanupFailure(tunnel.LastCleanupError);
                                _retryLockPreserved |= tunnel.LastConnectPreservedNetworkLock;

                                if (LastError != previousLastError)
                                {
                                    CommonLoggers.LogInfo($"[ConnectionLoop] Connect() failed. error={LastError}");
                                }

                                // A terminal configuration error ends the loop at once, without
                                // waiting for the timeout.
                                if (ZaltaVanError.IsTerminalConfigurationError(LastError))
                                {
                                    CommonLoggers.LogInfo(
                                        $"[ConnectionLoop] terminal configuration error 0x{LastError:X8}");
                                    LastTerminalError = LastError;
                                    ConnectionState = WSTunnelConnectionState.Disconnected;
                                    NotifyConnectionEvent(this);
                                    break;
                                }

                                // Example: with ConnectionTimeout 30 and attempts failing since
                                // connectionTimeStamp, the first failure after 30 s have passed
                                // records ERROR_SEM_TIMEOUT and ends the loop.
                                if (ConnectionTimeout != ZALTAVAN_DEFAULT_CONNECTION_TIMEOUT)
                                {
                                    if ((DateTime.Now - connectionTimeStamp).TotalSeconds >
                                        ConnectionTimeout)
                                    {
                                        CommonLoggers.LogInfo(
                                            "[ConnectionLoop] connection timeout");
                                        LastError = ERROR_SEM_TIMEOUT;
                                        LastTerminalError = ERROR_SEM_TIMEOUT;
                                        ConnectionState = WSTunnelConnectionState.Disconnected;
                                        NotifyConnectionEvent(this);
                                        break;
                                    }
                                }

                                // Only publish when the error code actually changes so a retry
                                // loop hitting the same failure doesn't hammer the listener.
                                if (LastError != previousLastError)
                                {
                                    NotifyConnectionEvent(this);
                                }

                                // Back off while the same error keeps repeating.
                                sleepTimeout = LastError != previousLastError ? 200 : Math.Min(sleepTimeout * 2, 5000);

                                // While one error keeps repeating, the waits grow 200, 400, 800,
                                // 1600, 3200 ms and then stay at 5000 ms; a new error resets the
                                // wait to 200. A kill-switch change during the attempt skips the
                                // wait, so the next attempt uses the new policy.
                                if (KillSwitchPolicy().Version != observedKillSwitchVersion)
                                {
                                    continue;
                                }

                                // Returns early when _tunnelEvent is set, for example by a
                                // disconnect request or a terminal DNS event.
                                _tunnelEvent.WaitOne(sleepTimeout);

                                continue;
                            }

                            // Success clears both error fields and the retry-lock flag, so the
                            // finally block will not release the lock the connected tunnel now
                            // holds. Observers are told only if an error had been published.
                            LastError = 0;
                            LastTerminalError = 0;
                            _retryLockPreserved = false;
                            if (previousLastError != 0)
                            {
                                NotifyConnectionEvent(this);
                            }
                        }

                        // Observed in the main loop, not under a lock: NetworkLockEnabled takes
                        // _syncLock itself.
                        var killSwitchPolicy = KillSwitchPolicy();
                        // Applies kill-switch changes to a connected tunnel. The version is
                        // recorded only after the tunnel accepts the value, so a failed apply is
                        // retried on the next iteration.
                        if (bTunnelConnected && killSwitchPolicy.Version != observedKillSwitchVersion)
                        {
                            try
                            {
                                tunnel.NetworkLockEnabled = killSwitchPolicy.Enabled;
                                observedKillSwitchVersion = killSwitchPolicy.Version;
                                // Clear a previous applicator fault only once the snapshot has
                                // been accepted by this running generation.
                                if (networkLockConfigurationError != 0 &&
                                    LastError == networkLockConfigurationError)
                                {
                                    LastError = 0;
                                    NotifyConnectionEvent(this);
                                }
                                networkLockConfigurationError = 0;
                            }
                            catch (Win32Exception ex)
                            {
                                // The native code is stored both as LastError and as the fault to
                                // clear once a later apply succeeds.
                                LastError = networkLockConfigurationError = ex.NativeErrorCode;
                                CommonLoggers.LogError("Applying kill-switch policy failed: " + ex.Message);
                                NotifyConnectionEvent(this);
                            }
                        }

                        // The 200 ms wait paces the polling. A signal with no state change only
                        // continues, skipping this iteration's state handling. A change to
                        // Disconnecting performs the soft disconnect below.
                        if (_tunnelEvent.WaitOne(200))
                        {
                            using (_syncLock.EnterScope())
                            {
                                if (currentConnectionState == ConnectionState)
                                {
                                    continue;
                                }

                                currentConnectionState = ConnectionState;

                                // Any other state change is recorded in the snapshot and skipped
                                // for this iteration.
                                if (ConnectionState == WSTunnelConnectionState.Disconnecting)
                                {
                                    CommonLoggers.LogInfo(
                                        $"[ConnectionLoop] Connect() Disconnecting bTunnelConnected={bTunnelConnected} ReconnectEndpoint={ReconnectEndpoint}");
                                    if (bTunnelConnected)
                                    {
                                        // Reconnect targets are resolved before the disconnect,
                                        // using the same DNS token, and a failed or cancelled
                                        // lookup leaves the address null. The targets are set only
                                        // when DisconnectTunnel ran with the kill switch enabled.
                                        if (ReconnectEndpoint != null)
                                        {
                                            try
                                            {
                                                ReconnectEndpointAddress = DnsExtensions.GetHostByEndpointAsync(ReconnectEndpoint, dnsCancellationToken).GetAwaiter()
                                                    .GetResult();
                                                CommonLoggers.LogInfo(
                                                    $"[ConnectionLoop] reconnect - GetHostByEndpoint({ReconnectEndpoint}) => {ReconnectEndpointAddress}");
                                            }
                                            catch (OperationCanceledException)
                                            {
                                                ReconnectEndpointAddress = null;
                                            }
                                            catch (Exception e)
                                            {
                                                ReconnectEndpointAddress = null;
                                                if (!bReconnectDnsResolutionErrorReported)
                                                {
                                                    CommonLoggers.LogInfo(
                                                        $"[ConnectionLoop] reconnect - GetHostByEndpoint({ReconnectEndpoint}) exception. error={e.Message}");
                                                    bReconnectDnsResolutionErrorReported = true;
                                                }
                                            }
                                        }

                                        // Unlike the endpoint lookup, failures of the SOCKS5
                                        // reconnect lookup are logged every time.
                                        if (ReconnectSocks5Proxy != null)
                                        {
                                            try
                                            {
                                                ReconnectSocks5ProxyAddress = DnsExtensions.GetHostByEndpointAsync(ReconnectSocks5Proxy, dnsCancellationToken)
                                                    .GetAwaiter().GetResult();
                                                CommonLoggers.LogInfo(
                                                    $"[ConnectionLoop] reconnect - GetHostByEndpoint(socks5={ReconnectSocks5Proxy}) => {ReconnectSocks5ProxyAddress}");
                                            }
                                            catch (OperationCanceledException)
                                            {
                                                ReconnectSocks5ProxyAddress = null;
                                            }
                                            catch (Exception e)
                                            {
                                                ReconnectSocks5ProxyAddress = null;
                                                CommonLoggers.LogInfo(
                                                    $"[ConnectionLoop] reconnect - GetHostByEndpoint(socks5={ReconnectSocks5Proxy}) exception. error={e.Message}");
                                            }
                                        }

                                        // disconnect existing connection with optional network lock preservation
                                        tunnel.Disconnect(false, KillSwitchPreserveLock || _suspending);
                                        // The soft disconnect above keeps the lock when
                                        // preservation was requested or the system is suspending.
                                        // Any cleanup failure is recorded without changing the
                                        // outcome.
                                        RecordCleanupFailure(tunnel.LastCleanupError);
                                    }
                                    else
                                    {
                                        CommonLoggers.LogInfo(
                                            $"[ConnectionLoop] already disconnected, existing loop");
                                        bExitLoop = true;
                                    }
                                }

                                continue;
                            }
                        }

                        // Reached while connecting after a successful attempt, or after a tunnel
                        // drop with AutoReconnect, where the timeout counts from the drop.
                        if (ConnectionState == WSTunnelConnectionState.Connecting)
                        {
                            if (ConnectionTimeout != ZALTAVAN_DEFAULT_CONNECTION_TIMEOUT)
                            {
                                if ((DateTime.Now - connectionTimeStamp).TotalSeconds >
                                    ConnectionTimeout)
                                {
                                    CommonLoggers.LogInfo("[ConnectionLoop] timeout connecting to server");
                                    ConnectionState = WSTunnelConnectionState.Disconnected;
                                    LastError = ERROR_SEM_TIMEOUT;
                                    LastTerminalError = ERROR_SEM_TIMEOUT;
                                    NotifyConnectionEvent(this);
                                    bExitLoop = true;
                                    continue;
                                }
                            }

                            // Polls the tunnel so that the Connected transition happens even
                            // without a DLL_TUNNEL_RUNNING event.
                            if (tunnel.Connected)
                            {
                                _statisticsTimestamp = DateTime.Now;
                                _connectionStartTime = DateTime.Now;
                                ClearRetryableTunnelErrorOnRecovery();
                                ConnectionState = WSTunnelConnectionState.Connected;
                                NotifyConnectionEvent(this);
                            }
                        }
                        else if (ConnectionState == WSTunnelConnectionState.Connected)
                        {
                            // Called on every pass, about every 200 ms; GetTunnelStatistics itself
                            // skips samples less than a second apart.
                            GetTunnelStatistics();
                        }
                        else if (ConnectionState == WSTunnelConnectionState.Disconnecting)
                        {
                            // Ends the loop once a requested disconnect has taken effect.
                            // Otherwise, once 30 s have passed since DisconnectTunnel stamped the
                            // time, a hard disconnect is forced and the loop ends.
                            if ((_bDisconnecting) && (!tunnel.Connected))
                            {
                                bExitLoop = true;
                            }
                            else
                            {
                                if ((DateTime.Now - _disconnectTimestamp).TotalSeconds >
                                    _disconnectTimeout)
                                {
                                    CommonLoggers.LogInfo(
                                        "[ConnectionLoop] timeout disconnecting from server");
                                    // disconnect existing connection hard
                                    tunnel.Disconnect(true, KillSwitchPreserveLock || _suspending);
                                    RecordCleanupFailure(tunnel.LastCleanupError);
                                    bExitLoop = true;
                                }
                            }
                        }
                    } while (!loopToken.IsCancellationRequested && !bExitLoop);
                    // The loop also ends when loopToken is cancelled, by a new ConnectTunnel or by
                    // Dispose.
                    CommonLoggers.LogInfo("[ConnectionLoop] exit");
                }
                finally
                {
                    // The retry-preserved lock is released before the mutex, and the mutex release
                    // still runs if the lock release throws.
                    if (mutexOwned)
                    {
                        try
                        {
                            ReleaseRetryNetworkLock("connection loop exit");
                        }
                        finally
                        {
                            try
                            {
                                mutex.Release();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // Quarantined marks the end of this loop. The DISCONNECTED handler ignores drops
                // reported in this state.
                ConnectionState = WSTunnelConnectionState.Quarantined;
                NotifyConnectionEvent(this);

                ProfileName = string.Empty;
            },
            loopToken);

        // Logs faults of the loop task. OutOfMemoryException is only logged; other exceptions are
        // also sent to Sentry.
        _ = _connectionLoopTask.ContinueWith(task =>
            {
                var exception = task.Exception?.GetBaseException();
                if (exception is null)
                {
                    return;
                }

                CommonLoggers.LogError($"[ConnectionLoop] unhandled exception: {exception}");
                if (exception is not OutOfMemoryException)
                {
                    SentrySdk.CaptureException(exception);
                }
            },
            CancellationToken.None,
            TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled |
            TaskContinuationOptions.ExecuteSynchronously,
            TaskScheduler.Default);
    }

    // here we dont want stuck with "half established" session on the way out
    // however this routine is also used for notifier purposes only,
    // when Connect() will be called when connection is restored from sleep mode
    public bool DisconnectTunnel(bool? preserveNetworkLock = null,
        string reconnectEndpoint = null, string reconnectSocks5Proxy = null)
    {
        // Only records the request and wakes the loop, which performs the native disconnect later.
        // Returns false when preservation was refused or the immediate lock release failed.
        CommonLoggers.LogInfo($"[ZaltaVanConnectionManager.DisconnectTunnel] " +
                              $"preserveNetworkLock={preserveNetworkLock} reconnectEndpoint={reconnectEndpoint} reconnectSocks5Proxy={reconnectSocks5Proxy} KillSwitchEnabled={KillSwitchEnabled}");

        // Baseline for the 30 s hard-disconnect limit in the loop.
        _disconnectTimestamp = DateTime.Now;
        var preservationAccepted = true;
        var networkLockReleased = true;
        // With the kill switch on, the lock stays under the loop's control and the reconnect
        // targets are kept. With it off, the targets are dropped and the shared lock is released
        // here.
        if (KillSwitchEnabled)
        {
            // Set the preservation choice before the loop performs its native cleanup.
            if (preserveNetworkLock != null)
            {
                // Null leaves the current preservation choice unchanged.
                preservationAccepted = TrySetKillSwitchPreserveLock(preserveNetworkLock.Value);
            }

            ReconnectEndpoint = reconnectEndpoint;
            ReconnectSocks5Proxy = reconnectSocks5Proxy;
        }
        else
        {
            ReconnectEndpoint = null;
            ReconnectSocks5Proxy = null;
            try
            {
                ResetNetworkLock();
            }
            catch (Exception ex)
            {
                networkLockReleased = false;
                RecordCleanupFailure(ex is Win32Exception win32
                    ? win32.NativeErrorCode
                    : ex.HResult);
            }
        }

        // Resolved addresses are always cleared; the loop resolves them again during the
        // disconnect.
        ReconnectEndpointAddress = null;
        ReconnectSocks5ProxyAddress = null;

        // notify connection loop to disconnect
        ConnectionState = WSTunnelConnectionState.Disconnecting;
        // The state change comes before the signal, so on waking the loop sees Disconnecting
        // differ from its snapshot.
        _bDisconnecting = true;
        _tunnelEvent.Set();
        if (!preservationAccepted)
        {
            LogBestEffort(
                isError: true,
                "[DisconnectTunnel] preservation requested but the network lock was already released ({0}) - traffic is not blocked",
                "terminal cleanup ran first");
        }

        return preservationAccepted && networkLockReleased;
    }

    /// <summary>
    /// Raised synchronously on whichever thread changes state: a caller, the worker, or the native
    /// event thread.
    /// </summary>
    protected virtual void NotifyConnectionEvent(object connection)
    {
        OnConnectionEvent?.Invoke(connection);
    }

    /// <summary>
    /// Rates are in bits per second: the byte delta times 8, divided by the elapsed seconds.
    /// Example: rx_bytes growing by 1,250,000 over 2 s gives 5,000,000. While a stored total is
    /// still zero only the totals are recorded, so rates start from the second sample.
    /// </summary>
    private void GetTunnelStatistics()
    {
        // Takes _syncLock before _stateLock. The loop takes them in the same order when it reads
        // ConnectionState inside _syncLock.
        using (_syncLock.EnterScope())
        using (_stateLock.EnterScope())
        {
            var diffTime = DateTime.Now - _statisticsTimestamp;
            var diffSeconds = diffTime.TotalSeconds;

            if (_tunnel == null || diffSeconds <= 1)
            {
                return;
            }

            var tunnelState = _tunnel.GetState();

            if (_tunnelStatistics.rx_bytes > 0)
            {
                _tunnelStatistics.rx_bytes_sec =
                    (ulong)(((tunnelState.rx_bytes - _tunnelStatistics.rx_bytes) * 8) / diffSeconds);
            }

            if (_tunnelStatistics.tx_bytes > 0)
            {
                _tunnelStatistics.tx_bytes_sec =
                    (ulong)(((tunnelState.tx_bytes - _tunnelStatistics.tx_bytes) * 8) / diffSeconds);
            }

            _tunnelStatistics.rx_bytes = tunnelState.rx_bytes;
            _tunnelStatistics.tx_bytes = tunnelState.tx_bytes;
            _tunnelStatistics.estimated_loss = tunnelState.estimated_loss;
            _tunnelStatistics.estimated_rtt = tunnelState.estimated_rtt;
            _tunnelStatistics.connection_time = DateTime.Now - _connectionStartTime;
            _statisticsTimestamp = DateTime.Now;
        }
    }

    /// <summary>
    /// Marks the manager as suspending and reports whether a preserved network lock
    /// has not yet been released.
    /// </summary>
    public bool OnSystemSuspend()
    {
        // While suspending, DISCONNECTED events do not trigger a reconnect, and loop disconnects
        // ask to keep the lock.
        lock (_preservationGate)
        {
            _suspending = true;
            return !_preservedLockReleased;
        }
    }

    /// <summary>
    /// Only clears the flag; it does not reconnect.
    /// </summary>
    public void OnSystemResume()
    {
        lock (_preservationGate)
        {
            _suspending = false;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private bool _disposed;

    /// <summary>
    /// Non-disposing calls and repeated calls return at once. The references are captured and
    /// _disposed is set under _syncLock. The loop is then cancelled, woken and given up to 2 s to
    /// finish, and the tunnel is disposed even if that wait timed out.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_disposed || !disposing)
        {
            return;
        }

        Task connectionLoopTask;
        CancellationTokenSource connectionLoopCts;
        CancellationTokenSource dnsCancellationTokenSource;
        ZaltaVanTunnel tunnel;

        using (_syncLock.EnterScope())
        {
            _disposed = true;
            connectionLoopTask = _connectionLoopTask;
            connectionLoopCts = _connectionLoopCts;
            dnsCancellationTokenSource = _dnsCancellationTokenSource;
            tunnel = _tunnel;
        }

        connectionLoopCts?.Cancel();
        dnsCancellationTokenSource?.Cancel();

        // A worker may be blocked in the between-attempt wait; wake it so it can observe
        // cancellation.
        try
        {
            _tunnelEvent.Set();
        }
        catch (ObjectDisposedException)
        {
            // Catch-all cleanup may dispose a partially constructed manager.
        }

        // Task.CurrentId identifies the running task, so the wait is skipped when Dispose is
        // called from inside the loop body.
        var completed = connectionLoopTask?.IsCompleted ?? true;
        // Dispose() may run on the connection loop task itself; waiting for that task
        // from within it would never complete.
        var disposingOnConnectionLoop =
            connectionLoopTask is not null &&
            !completed &&
            Task.CurrentId == connectionLoopTask.Id;
        if (connectionLoopTask is not null && !completed && !disposingOnConnectionLoop)
        {
            try
            {
                // A faulted task makes Wait throw AggregateException, which is logged, and
                // completed stays false.
                completed = connectionLoopTask.Wait(TimeSpan.FromSeconds(2));
            }
            catch (AggregateException ex)
            {
                CommonLoggers.LogError($"Error waiting for connection loop shutdown: {ex}");
            }
        }

        if (!completed && !disposingOnConnectionLoop)
        {
            CommonLoggers.LogError("Timed out waiting for connection loop shutdown before disposing tunnel resources.");
        }

        // The fields are cleared before disposal, so other members see no tunnel or token sources
        // once disposal has started.
        using (_syncLock.EnterScope())
        {
            _connectionLoopTask = null;
            _connectionLoopCts = null;
            _dnsCancellationTokenSource = null;
            _tunnel = null;
        }

        connectionLoopCts?.Dispose();
        dnsCancellationTokenSource?.Dispose();
        try
        {
            tunnel?.Dispose();
        }
        finally
        {
            if (tunnel is not null)
            {
                // Runs even if tunnel disposal throws, recording any cleanup failure. _tunnelEvent
                // is disposed last, after the loop had its chance to exit.
                RecordCleanupFailure(tunnel.LastCleanupError);
            }

            _tunnelEvent.Dispose();
        }
    }
}
