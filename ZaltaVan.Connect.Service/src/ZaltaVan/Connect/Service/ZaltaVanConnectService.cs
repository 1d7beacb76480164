/*
 * Runs one tunnel connection at a time for the service. The constructor normalizes settings,
 * applies the kill switch and may reconnect at startup. Connect, Disconnect and the shutdown,
 * suspend and resume hooks then drive a single ZaltaVanConnectionManager held in _connection. That
 * manager reports progress through OnConnectionEvent, which saves each state. On Done it disposes
 * the manager, saves addresses kept for the next connection and starts any reconnect queued by a
 * resume. _connectionLock guards the connection and reconnect state, _settingsLock covers every
 * use of the shared settings store, and tunnel log messages are tagged with the active profile and
 * buffered in a bounded queue that GetLogMessages drains.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using ZaltaVan.Connect.Service.ExternalIp;
using ZaltaVan.Connect.Service.Grpc;
using ZaltaVan.Connect.Service.Nlog;
using ZaltaVan.Connect.Service.Sentry;
using ZaltaVan.Core;
using ZaltaVan.Core.Extensions;
using ZaltaVan.Core.Native;
using ZaltaVan.Core.WgBoosterDll;
using Exception = System.Exception;
using FileNotFoundException = System.IO.FileNotFoundException;

namespace ZaltaVan.Connect.Service;

/// <summary>
/// Holds at most one ZaltaVanConnectionManager at a time. A new one is created only by Connect, and
/// only Connect, OnConnectionDone and Shutdown set the field back to null; a null field is how the
/// rest of the class recognizes that no tunnel exists.
/// </summary>
public sealed class ZaltaVanConnectService
{
    /// <summary>
    /// Upper bound on how long Shutdown waits for OnConnectionDone to clear _connection; it polls
    /// every 100 ms, so about 300 checks run before the connection is disposed by force.
    /// </summary>
    private static readonly TimeSpan ShutdownConnectionTimeout = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Looks up the external address after a connection comes up. Its results arrive through
    /// MyIpEventHandler, and it is cancelled whenever a tunnel aborts or finishes.
    /// </summary>
    private readonly MyIpManager _myIpManager = new();
    /// <summary>
    /// Created once in the constructor; a failure there is logged and startup continues.
    /// </summary>
    private readonly ConnectionMutex _mutex = new();
    /// <summary>
    /// Guards _connection, _pendingReconnect and _lastCompletedTerminalError. System.Threading.Lock
    /// can be re-entered by the thread that owns it, and Connect relies on that: it holds this lock
    /// while calling the kill switch setters, which take it again.
    /// </summary>
    private readonly Lock _connectionLock = new();
    /// <summary>
    /// Serializes every Reload, read, write and Save of Properties.Settings.Default, so a Reload
    /// cannot interleave with another caller's writes and Save.
    /// </summary>
    private readonly Lock _settingsLock = new();

    /// <summary>
    /// External address details reported by the IP lookup. Each is reset to empty when a new tunnel
    /// starts and when a tunnel aborts or completes, so values from an earlier connection are not
    /// kept.
    /// </summary>
    public string ExternalAddress { get; private set; } = string.Empty;
    public string ExternalCountry { get; private set; } = string.Empty;
    public string ExternalCountryCode { get; private set; } = string.Empty;
    public string ExternalCity { get; private set; } = string.Empty;

    /// <summary>
    /// Profile name inserted into every tunnel log message; null means messages carry no logger
    /// field. Connect sets it, a failed Connect sets it to empty, and OnConnectionDone sets it to
    /// null unless a reconnect follows.
    /// </summary>
    private string LoggerName { get; set; }
    /// <summary>
    /// Profile of the last Connect whose profile loaded. It is compared with the requested profile
    /// to decide which kept addresses to reuse or clear, and resume reconnects use it as their
    /// target.
    /// </summary>
    private string _currentProfile = string.Empty;
    /// <summary>
    /// The single live connection manager, or null when no tunnel exists; ProfileName and
    /// ConnectionState are read through it.
    /// </summary>
    private ZaltaVanConnectionManager _connection;
    private readonly ILogger _logger;
    private readonly ZaltaVanProfileManager _profileManager;
    /// <summary>
    /// Constructed in the constructor. A failure there is logged and rethrown, so construction of
    /// the service fails.
    /// </summary>
    private WgBoosterLoader _wgBoosterLoader;
    private readonly ZaltaVanLogger _zaltaVanLogger;

    /// <summary>
    /// Buffered tunnel log lines for the client. OnZaltaVanLogMessage caps it at 2000 entries and
    /// GetLogMessages empties it.
    /// </summary>
    private readonly ConcurrentQueue<ZaltaVanLogger.LogMessage> _loggingQueue = new ();
    /// <summary>
    /// Taken only by GetLogMessages, so one drain finishes before another starts; enqueueing does
    /// not take it.
    /// </summary>
    private readonly Lock _loggingQueueLock = new();

    /// <summary>
    /// Set by OnSystemResume when it disconnects a live tunnel. OnConnectionDone consumes it once
    /// and reconnects to _currentProfile.
    /// </summary>
    private bool _pendingReconnect;
    /// <summary>
    /// Whether the tunnel was Connecting or Connected when the system suspended. OnSystemResume
    /// reconnects only when it is true, and then resets it.
    /// </summary>
    private bool _suspendWasConnected;
    /// <summary>
    /// True between OnSystemSuspend and the next OnSystemResume; a resume without a prior suspend
    /// does nothing.
    /// </summary>
    private bool _suspended;

    /// <summary>
    /// Terminal error of the last finished connection. GetStatus reports it once _connection is
    /// null, and Connect resets it to 0.
    /// </summary>
    private int _lastCompletedTerminalError;

    /// <summary>
    /// Backing fields for the kill switch properties. The constructor assigns them directly, so the
    /// setters' side effects do not run a second time at startup.
    /// </summary>
    private bool _killSwitchEnabled;
    private bool _killSwitchPreserveLock;

    public string ClientAppName { get; set; } = string.Empty;

    /// <summary>
    /// Order matters here. The log callbacks are installed first so messages from later startup
    /// steps are captured, and settings are normalized before any are read. The kill switch fields
    /// hold the saved values before a startup Connect compares against them.
    /// </summary>
    public ZaltaVanConnectService(
        ILoggerFactory loggerFactory,
        GracefulShutdownOptions gracefulShutdownOptions)
    {
        _logger = loggerFactory.CreateLogger<ZaltaVanConnectServiceGrpc>();
        // Routes messages logged through CommonLoggers and those from the tunnel logger into the
        // same handler, so both are tagged and queued for the client.
        CommonLoggers.ZaltaVanLogCallback = OnZaltaVanLogMessage;
        _zaltaVanLogger = new ZaltaVanLogger(OnZaltaVanLogMessage);

        // Profiles are read from the application's profile folder. Whether they are encrypted
        // follows the EncryptProfiles setting at startup.
        _profileManager = new ZaltaVanProfileManager(ApplicationEx.AppProfilesFolderPath)
        {
            EncryptionEnabled = Properties.Settings.Default.EncryptProfiles
        };

        try
        {
            _wgBoosterLoader = new WgBoosterLoader();
        }
        catch (Exception e)
        {
            CommonLoggers.LogError($"Exception while loading wgbooster library: {e.Message}", null);
            _logger.LogInformation($"Exception while loading wgbooster library: {e.Message}");
            // Rethrown after logging, so construction fails rather than leaving _wgBoosterLoader
            // unset.
            throw;
        }

        // Normalizes out-of-range values in memory before the kill switch and AutoConnect settings
        // are read below.
        AdjustConfigParameters();

        _myIpManager.OnMyIpEvent += MyIpEventHandler;

        try
        {
            _mutex.CreateMutex();
        }
        catch (Exception e)
        {
            CommonLoggers.LogError($"Service startup: failed to create mutex {e.Message}", null);
        }

        // Applies the saved kill switch before any tunnel exists, passing the saved preserve-lock
        // flag. The fields are then set to match, so later property changes compare against the
        // state just applied.
        if (Properties.Settings.Default.EnableKillSwitch)
        {
            ZaltaVanTunnel.EnableNetworkLock(Properties.Settings.Default.KillSwitchPreserveLock);
        }
        _killSwitchEnabled = Properties.Settings.Default.EnableKillSwitch;
        _killSwitchPreserveLock = Properties.Settings.Default.KillSwitchPreserveLock;

        var autoconnectSetting = Properties.Settings.Default.AutoConnect;
        var reconnect = false;
        // A non-graceful stop whose last recorded state was Connected is treated as a crash. The
        // tunnel is restored even if AutoConnect is off, and Connect is told it is restoring so it
        // may reuse the kept endpoint address. For example, GracefulShutdown false with Connected
        // reconnects, while GracefulShutdown false with Disconnected only follows AutoConnect.
        if (!gracefulShutdownOptions.GracefulShutdown)
        {
            if (gracefulShutdownOptions.LastConnectionState == (int)WSTunnelConnectionState.Connected)
            {
                CommonLoggers.LogInfo("Reconnecting after abnormal service termination", null);
                _logger.LogInformation("Reconnecting after abnormal service termination");

                autoconnectSetting = true;
                reconnect = true;
            }
        }

        if (autoconnectSetting || reconnect)
        {
            // Connects to the profile that was active last. An empty ActiveConfig only logs an
            // error, and the status returned by Connect is not checked here.
            var lastProfile = Properties.Settings.Default.ActiveConfig;
            if (!string.IsNullOrEmpty(lastProfile))
            {
                CommonLoggers.LogInfo($"Service startup: connecting using profile {lastProfile}", null);
                _logger.LogInformation($"Service startup: connecting using profile {lastProfile}");

                Connect(lastProfile, reconnect);
            }
            else
            {
                var m = "Service startup: AutoConnect is configured but no profile is selected";
                CommonLoggers.LogInfo(m, null);
                _logger.LogError(m);
            }
        }
    }

    /// <summary>
    /// Normalizes settings in memory without saving them; corrected values reach disk only when a
    /// later Save runs. When Id is set, an empty Ip or Ib gets a fixed default value.
    /// </summary>
    private void AdjustConfigParameters()
    {
        if (!string.IsNullOrEmpty(Properties.Settings.Default.Id))
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.Ip))
            {
                Properties.Settings.Default.Ip = "quic";
            }

            if (string.IsNullOrEmpty(Properties.Settings.Default.Ib))
            {
                Properties.Settings.Default.Ib = "chrome";
            }
        }

        // LogLevel must be one of the tunnel library's log levels; anything else, such as 3,
        // becomes Error.
        if (Properties.Settings.Default.LogLevel != (int)WgbLogLevel.Error
            && Properties.Settings.Default.LogLevel != (int)WgbLogLevel.Info
            && Properties.Settings.Default.LogLevel != (int)WgbLogLevel.Debug
            && Properties.Settings.Default.LogLevel != (int)WgbLogLevel.Trace
            && Properties.Settings.Default.LogLevel != (int)WgbLogLevel.All
            && Properties.Settings.Default.LogLevel != (int)WgbLogLevel.AppOnly)
        {
            Properties.Settings.Default.LogLevel = (int)WgbLogLevel.Error;
        }

        // LogLimit is capped, so 5000 becomes 1000 while values up to 1000 are kept.
        if (Properties.Settings.Default.LogLimit > 1000)
        {
            Properties.Settings.Default.LogLimit = 1000;
        }

        // ConnectionTimeout must be 0, 10, 30, 60 or 120; for example, 45 is reset to 0.
        if (Properties.Settings.Default.ConnectionTimeout is not 0 and not 10 and not 30 and not 60 and not 120)
        {
            Properties.Settings.Default.ConnectionTimeout = 0;
        }
    }

    /// <summary>
    /// Requests a disconnect, waits for the connection to finish by itself, and disposes it only if
    /// it did not. The logger is disposed last, so the steps above can still log through it.
    /// </summary>
    public void Shutdown()
    {
        CommonLoggers.LogInfo("VPN service shutdown requested", null);

        lock (_connectionLock)
        {
            // Both the manager's own Connected flag and the derived state are checked, so a tunnel
            // that is still Connecting is also asked to stop.
            if (_connection is { Connected: true } || ConnectionState == WSTunnelConnectionState.Connecting || ConnectionState == WSTunnelConnectionState.Connected)
            {
                CommonLoggers.LogInfo("[Shutdown] Closing connection", null);
                _connection?.DisconnectTunnel();
            }
        }

        // OnConnectionDone sets _connection to null when the tunnel reports Done, which ends this
        // loop. The lock is held only for each check, so that handler can take it in between.
        var deadline = DateTime.UtcNow + ShutdownConnectionTimeout;
        while (DateTime.UtcNow < deadline)
        {
            lock (_connectionLock)
            {
                if (_connection == null)
                {
                    break;
                }
            }

            Thread.Sleep(100);
        }

        // A connection still present after the deadline is taken out of the field under the lock
        // and disposed outside it, so other callers see null rather than a manager being disposed.
        ZaltaVanConnectionManager connectionToDispose = null;
        lock (_connectionLock)
        {
            if (_connection != null)
            {
                connectionToDispose = _connection;
                _connection = null;
            }
        }

        if (connectionToDispose != null)
        {
            CommonLoggers.LogError($"[Shutdown] Connection did not stop within {ShutdownConnectionTimeout.TotalSeconds} seconds; forcing disposal.", null);
            connectionToDispose.Dispose();
        }

        try
        {
            _zaltaVanLogger?.Dispose();
        }
        catch (Exception e)
        {
            CommonLoggers.LogError($"Error disposing ZaltaVanLogger: {e.Message}", null);
        }
    }

    /// <summary>
    /// Null fields from the lookup become empty strings, so the External properties are never null.
    /// </summary>
    private void MyIpEventHandler(object sender, MyIpEventArgs e)
    {
        ExternalAddress = e.Ip ?? string.Empty;
        ExternalCountry = e.Country ?? string.Empty;
        ExternalCountryCode = e.CountryCode ?? string.Empty;
        ExternalCity = e.City ?? string.Empty;
    }

    /// <summary>
    /// Null when there is no connection.
    /// </summary>
    public string ProfileName => _connection?.ProfileName;

    /// <summary>
    /// No connection is reported as Disconnected. This reads _connection without taking
    /// _connectionLock; code that needs the value to stay stable checks it inside that lock, as
    /// Connect does.
    /// </summary>
    public WSTunnelConnectionState ConnectionState => _connection?.ConnectionState ?? WSTunnelConnectionState.Disconnected;

    /// <summary>
    /// Returns a snapshot of the prohibition flags taken under the settings lock; later setting
    /// changes do not alter the returned object.
    /// </summary>
    public ZaltaVanServicePolicy GetPolicy()
    {
        lock (_settingsLock)
        {
            return new ZaltaVanServicePolicy
            {
                ProhibitProfileReading = Properties.Settings.Default.ProhibitProfileReading,
                ProhibitProfileSaving = Properties.Settings.Default.ProhibitProfileSaving,
                ProhibitProfileListing = Properties.Settings.Default.ProhibitProfileListing,
                ProhibitProfileImport = Properties.Settings.Default.ProhibitProfileImport,
                ProhibitProfileExport = Properties.Settings.Default.ProhibitProfileExport,
                ProhibitProfileDeletion = Properties.Settings.Default.ProhibitProfileDeletion,
                ProhibitProfileDuplication = Properties.Settings.Default.ProhibitProfileDuplication,
                ProhibitProfileRenaming = Properties.Settings.Default.ProhibitProfileRenaming,
                ProhibitConnectDisconnect = Properties.Settings.Default.ProhibitConnectDisconnect,
                ProhibitConfigUpdate = Properties.Settings.Default.ProhibitConfigUpdate
            };
        }
    }

    /// <summary>
    /// Records the latest state in the settings store and saves it at once. Only a
    /// NullReferenceException is caught here; other failures propagate to the event handler's
    /// caller.
    /// </summary>
    private void StoreConnectionState(WSTunnelConnectionState state)
    {
        lock (_settingsLock)
        {
            try
            {
                Properties.Settings.Default.ConnectionStatus = (int)state;
                Properties.Settings.Default.Save();
            }
            catch (NullReferenceException e)
            {
                CommonLoggers.LogError($"StoreConnectionState: failed to save settings: {e.Message}", null);
            }
        }
    }

    /// <summary>
    /// Dispatches state changes from the connection manager and ignores senders that are not a
    /// ZaltaVanConnectionManager. Aborted, Aborting and Done are all stored as Disconnected, so the
    /// saved state is only ever Connecting, Connected, Disconnecting or Disconnected. States not
    /// listed are neither handled nor stored.
    /// </summary>
    private void OnConnectionEvent(object connection)
    {
        if (connection is not ZaltaVanConnectionManager connectionManager)
        {
            return;
        }

        switch (connectionManager.ConnectionState)
        {
            case WSTunnelConnectionState.Connecting:
                OnConnecting(connectionManager);
                StoreConnectionState(WSTunnelConnectionState.Connecting);
                break;
            case WSTunnelConnectionState.Connected:
                OnConnected(connectionManager);
                StoreConnectionState(WSTunnelConnectionState.Connected);
                break;
            case WSTunnelConnectionState.Disconnecting:
                OnDisconnecting(connectionManager);
                StoreConnectionState(WSTunnelConnectionState.Disconnecting);
                break;
            case WSTunnelConnectionState.Aborted:
                OnDisconnected(connectionManager);
                StoreConnectionState(WSTunnelConnectionState.Disconnected);
                break;
            case WSTunnelConnectionState.Aborting:
                StoreConnectionState(WSTunnelConnectionState.Disconnected);
                break;
            case WSTunnelConnectionState.Done:
                OnConnectionDone(connectionManager);
                StoreConnectionState(WSTunnelConnectionState.Disconnected);
                break;
        }
    }

    private void OnConnecting(ZaltaVanConnectionManager connectionManager)
    {
    }

    /// <summary>
    /// Starts the external IP lookup unless it is disabled, then saves the resolved endpoint and
    /// SOCKS5 proxy addresses together with the names they were resolved from. Connect later reads
    /// this pair to decide whether a kept address still matches the profile.
    /// </summary>
    private void OnConnected(ZaltaVanConnectionManager connectionManager)
    {
        if (!Properties.Settings.Default.DisableGettingExternalIp)
        {
            _myIpManager.WhatIsMyIp();
        }

        CommonLoggers.LogInfo($"Connected to {connectionManager.EndpointName} host address={connectionManager.EndpointAddress}", null);

        lock (_settingsLock)
        {
            Properties.Settings.Default.EndpointAddress = connectionManager.EndpointAddress ?? string.Empty;
            Properties.Settings.Default.Socks5ProxyAddress = connectionManager.Socks5ProxyAddress ?? string.Empty;
            Properties.Settings.Default.EndpointAddressSource = connectionManager.EndpointName ?? string.Empty;
            Properties.Settings.Default.Socks5ProxyAddressSource = connectionManager.Socks5ProxyName ?? string.Empty;
            Properties.Settings.Default.Save();
        }
    }

    private void OnDisconnecting(ZaltaVanConnectionManager connectionManager)
    {
    }

    /// <summary>
    /// Handles Aborted. It stops any pending IP lookup and clears the external details but leaves
    /// _connection in place, so the next Connect disposes that manager.
    /// </summary>
    private void OnDisconnected(ZaltaVanConnectionManager connectionManager)
    {
        _myIpManager.Cancel();

        ExternalAddress = string.Empty;
        ExternalCountry = string.Empty;
        ExternalCountryCode = string.Empty;
        ExternalCity = string.Empty;
    }

    /// <summary>
    /// Finishes a tunnel that reported Done. Everything needed is copied under the connection lock;
    /// settings are then saved and any reconnect is started outside it.
    /// </summary>
    private void OnConnectionDone(ZaltaVanConnectionManager connectionManager)
    {
        string reconnectEndpointAddress;
        string reconnectSocks5ProxyAddress;
        string reconnectEndpoint;
        string reconnectSocks5Proxy;
        bool pendingReconnect;

        lock (_connectionLock)
        {
            // Events from a manager that has already been replaced or removed are ignored, so a
            // late Done cannot dispose the current connection.
            if (_connection != connectionManager)
            {
                return;
            }

            _myIpManager.Cancel();

            ExternalAddress = string.Empty;
            ExternalCountry = string.Empty;
            ExternalCountryCode = string.Empty;
            ExternalCity = string.Empty;

            // Undoes the priority raise made by a successful Connect.
            ApplicationEx.BoostPriority = false;

            // Reconnect values are captured before Dispose and before _connection is cleared. A
            // null ReconnectEndpointAddress selects the clearing branch below.
            reconnectEndpointAddress = _connection?.ReconnectEndpointAddress;
            reconnectSocks5ProxyAddress = _connection?.ReconnectSocks5ProxyAddress ?? string.Empty;
            reconnectEndpoint = _connection?.ReconnectEndpoint ?? string.Empty;
            reconnectSocks5Proxy = _connection?.ReconnectSocks5Proxy ?? string.Empty;

            _connection?.Dispose();

            // Keeping the terminal error lets GetStatus report how the tunnel ended after the
            // manager is gone. Setting _connection to null also ends the wait in Shutdown and
            // makes ConnectionState Disconnected, so Connect accepts a new request.
            _lastCompletedTerminalError = connectionManager.LastTerminalError;
            _connection = null;

            // A reconnect queued by OnSystemResume is consumed here exactly once.
            pendingReconnect = _pendingReconnect;
            if (pendingReconnect)
            {
                _pendingReconnect = false;
            }
        }

        // Saves the reconnect addresses and their source names. The next Connect to a different
        // profile can then pass them as a fallback when the kill switch is on.
        if (reconnectEndpointAddress != null)
        {
            CommonLoggers.LogInfo($"Preserving address for reconnect profile={reconnectEndpointAddress}", null);
            lock (_settingsLock)
            {
                Properties.Settings.Default.ReconnectIP = reconnectEndpointAddress;
                Properties.Settings.Default.ReconnectSocks5ProxyIP = reconnectSocks5ProxyAddress;
                Properties.Settings.Default.ReconnectIPSource = reconnectEndpoint;
                Properties.Settings.Default.ReconnectSocks5ProxyIPSource = reconnectSocks5Proxy;
                Properties.Settings.Default.Save();
            }
        }
        else
        {
            // Without a new address, leftover reconnect values are cleared. Save runs only when
            // something was actually set.
            lock (_settingsLock)
            {
                if (!string.IsNullOrEmpty(Properties.Settings.Default.ReconnectIP))
                {
                    CommonLoggers.LogInfo("Clearing stale ReconnectIP (reconnect address resolution was null)", null);
                    Properties.Settings.Default.ReconnectIP = string.Empty;
                    Properties.Settings.Default.ReconnectSocks5ProxyIP = string.Empty;
                    Properties.Settings.Default.ReconnectIPSource = string.Empty;
                    Properties.Settings.Default.ReconnectSocks5ProxyIPSource = string.Empty;
                    Properties.Settings.Default.Save();
                }
            }
        }
        
        // Reconnects to the same profile as a restore. A nonzero configured timeout is replaced
        // with 600, so 30 becomes 600, while 0 is passed unchanged.
        if (pendingReconnect)
        {
            uint connectionTimeout;
            lock (_settingsLock)
            {
                connectionTimeout = Properties.Settings.Default.ConnectionTimeout;
            }
            CommonLoggers.LogInfo("[OnConnectionDone] Reconnect after resume is in progress ...", null);
            if (connectionTimeout != 0)
            {
                connectionTimeout = 600;
            }
            Connect(_currentProfile, true, null, connectionTimeout);
        }
        else
        {
            // No reconnect follows, so later log messages are no longer tagged with a profile.
            LoggerName = null;
        }
    }

    /// <summary>
    /// Starts a tunnel for the named profile. bVirtualAdapterMode, connectionTimeout and logLevel
    /// override saved settings for this call only; killSwitchEnabled instead changes the service's
    /// kill switch state. Returns SrvInvalidStateConnect unless the state is Disconnected or
    /// Aborted, and SrvProfileNotFound or SrvConnectionFailed when loading or starting throws.
    /// Returns Success once the tunnel start is requested; progress then arrives through
    /// OnConnectionEvent.
    /// </summary>
    public SrvOperationStatus Connect(string profileName, bool restoreConnection, bool? bVirtualAdapterMode = null, uint? connectionTimeout = null, int? logLevel = null, bool? killSwitchEnabled = null)
    {
        LoggerName = profileName;

        // The connection lock is held for the rest of the method, including the tunnel start, so a
        // concurrent Connect or Disconnect waits until the new manager is in place.
        using var lck = _connectionLock.EnterScope();

        if (ConnectionState != WSTunnelConnectionState.Disconnected && ConnectionState != WSTunnelConnectionState.Aborted)
        {
            CommonLoggers.LogError($"Connect operation is not possible due to invalid status: {ConnectionState}", null);
            return SrvOperationStatus.SrvInvalidStateConnect;
        }

        // Cleared so that GetStatus does not report an error from an earlier tunnel for this one.
        _lastCompletedTerminalError = 0;

        bool encryptProfiles;
        bool enableKillSwitch;
        bool killSwitchPreserveLock;
        string endpointAddress;
        string socks5ProxyAddress;
        string reconnectIpAddress;
        string reconnectSocks5ProxyIP;
        string endpointAddressSource;
        string socks5ProxyAddressSource;
        string reconnectIPSource;
        string reconnectSocks5ProxyIPSource;
        int logLevelSettings;
        uint connectionTimeoutSettings;
        bool reconnect;
        bool virtualAdapterModeSettings;
        bool enableJunkPackets;
        bool overrideJunkPacketsSettings;

        uint jc;
        uint jMin;
        uint jMax;
        uint jd;

        string id;
        string ip;
        string ib;

        bool tcpSocketTermination;

        bool bypassLanTraffic;
        bool enableSplitTunnelingGlobally;
        bool overrideSplitTunnelingSettings;
        string allowedIPs;
        string disallowedIPs;
        string allowedApps;
        string disallowedApps;
        bool useAnalytics;

        // Reloads the store so that values saved since the last read take effect, then normalizes
        // it. Every value used below is copied here, so the rest of Connect works from one
        // consistent snapshot.
        lock (_settingsLock)
        {
            Properties.Settings.Default.Reload();

            AdjustConfigParameters();

            encryptProfiles = Properties.Settings.Default.EncryptProfiles;
            enableKillSwitch = Properties.Settings.Default.EnableKillSwitch;
            killSwitchPreserveLock = Properties.Settings.Default.KillSwitchPreserveLock;
            endpointAddress = Properties.Settings.Default.EndpointAddress;
            socks5ProxyAddress = Properties.Settings.Default.Socks5ProxyAddress;
            reconnectIpAddress = Properties.Settings.Default.ReconnectIP;
            reconnectSocks5ProxyIP = Properties.Settings.Default.ReconnectSocks5ProxyIP;
            endpointAddressSource = Properties.Settings.Default.EndpointAddressSource;
            socks5ProxyAddressSource = Properties.Settings.Default.Socks5ProxyAddressSource;
            reconnectIPSource = Properties.Settings.Default.ReconnectIPSource;
            reconnectSocks5ProxyIPSource = Properties.Settings.Default.ReconnectSocks5ProxyIPSource;
            logLevelSettings = Properties.Settings.Default.LogLevel;
            connectionTimeoutSettings = Properties.Settings.Default.ConnectionTimeout;
            reconnect = Properties.Settings.Default.Reconnect;
            virtualAdapterModeSettings = Properties.Settings.Default.VirtualAdapterMode;
            enableJunkPackets = Properties.Settings.Default.EnableJunkPackets;
            overrideJunkPacketsSettings = Properties.Settings.Default.OverrideJunkPacketsSettings;
            jc = Properties.Settings.Default.Jc;
            jMin = Properties.Settings.Default.Jmin;
            jMax = Properties.Settings.Default.Jmax;
            jd = Properties.Settings.Default.Jd;
            id = Properties.Settings.Default.Id;
            ip = Properties.Settings.Default.Ip;
            ib = Properties.Settings.Default.Ib;
            tcpSocketTermination = Properties.Settings.Default.TCPSocketTermination;
            bypassLanTraffic = Properties.Settings.Default.BypassLanTraffic;
            enableSplitTunnelingGlobally = Properties.Settings.Default.EnableSplitTunnelingGlobally;
            overrideSplitTunnelingSettings = Properties.Settings.Default.OverrideSplitTunnelingSettings;
            allowedIPs = Properties.Settings.Default.AllowedIPs;
            disallowedIPs = Properties.Settings.Default.DisallowedIPs;
            allowedApps = Properties.Settings.Default.AllowedApps;
            disallowedApps = Properties.Settings.Default.DisallowedApps;
            useAnalytics = Properties.Settings.Default.EnableAnalytics;
        }

        // An explicit kill switch argument wins and turns lock preservation off; otherwise the
        // saved pair is applied. The setters act only when a value actually changes.
        if (killSwitchEnabled.HasValue)
        {
            KillSwitchEnabled = killSwitchEnabled.Value;
            KillSwitchPreserveLock = false;
        }
        else
        {
            KillSwitchEnabled = enableKillSwitch;
            KillSwitchPreserveLock = killSwitchPreserveLock;
        }

        CommonLoggers.LogInfo($"[Connect] _currentProfile={_currentProfile} profileName={profileName} " +
                              $"endpointAddress={endpointAddress} " +
                              $"ReconnectIP={reconnectIpAddress}",
            null);

        try
        {
            var profile = _profileManager.LoadProfile(profileName);

            string selectedFallbackSocks5Proxy = null;
            string selectedFallback = null;

            // Kept addresses are considered only with the kill switch on. The first branch covers
            // restoring a connection, or reconnecting the same profile, when a saved endpoint
            // address exists. The second covers switching to another profile for which
            // OnConnectionDone stored a ReconnectIP. In both branches, a null result from
            // EndpointFallback.Select means the saved address is not used.
            if (KillSwitchEnabled)
            {
                if ((restoreConnection || _currentProfile == profileName) && !string.IsNullOrEmpty(endpointAddress))
                {
                    selectedFallback = EndpointFallback.Select(endpointAddress, endpointAddressSource, profile.Endpoint, restoreConnection);
                    selectedFallbackSocks5Proxy = EndpointFallback.Select(socks5ProxyAddress, socks5ProxyAddressSource, profile.Socks5Proxy, restoreConnection);
                    if (selectedFallbackSocks5Proxy != null)
                    {
                        CommonLoggers.LogInfo($"[Connect] loading preserved SOCKS5 proxy address: {selectedFallbackSocks5Proxy}", null);
                    }
                    else if (!string.IsNullOrEmpty(socks5ProxyAddress))
                    {
                        CommonLoggers.LogInfo("[Connect] preserved SOCKS5 proxy address not used: the profile's Socks5Proxy has changed", null);
                    }

                    if (selectedFallback != null)
                    {
                        CommonLoggers.LogError($"[Connect] loading preserved address: {selectedFallback}", null);
                    }
                    else
                    {
                        CommonLoggers.LogInfo("[Connect] preserved address not used: the profile's Endpoint has changed", null);
                    }
                }
                else if (_currentProfile != profileName && !string.IsNullOrEmpty(reconnectIpAddress))
                {
                    selectedFallback = EndpointFallback.Select(reconnectIpAddress, reconnectIPSource, profile.Endpoint, false);
                    selectedFallbackSocks5Proxy = EndpointFallback.Select(reconnectSocks5ProxyIP, reconnectSocks5ProxyIPSource, profile.Socks5Proxy, false);
                    if (selectedFallbackSocks5Proxy != null)
                    {
                        CommonLoggers.LogInfo($"[Connect] loading preserved SOCKS5 proxy address for reconnect profile: {selectedFallbackSocks5Proxy}", null);
                    }

                    if (selectedFallback != null)
                    {
                        CommonLoggers.LogError($"[Connect] loading preserved address for reconnect profile: {selectedFallback}", null);
                    }
                    else
                    {
                        CommonLoggers.LogInfo("[Connect] preserved address for reconnect profile not used: it was resolved for another endpoint", null);
                    }
                }
            }

            // Switching profiles clears the saved endpoint and proxy addresses, since they were
            // resolved for the previous profile. Reconnecting the same profile instead clears the
            // ReconnectIP values, which only serve a switch. For example, after a connection with
            // A, Connect for B empties EndpointAddress and keeps ReconnectIP, and a repeated
            // Connect for B then empties ReconnectIP.
            lock (_settingsLock)
            {
                if (_currentProfile != profileName)
                {
                    Properties.Settings.Default.EndpointAddress = string.Empty;
                    Properties.Settings.Default.Socks5ProxyAddress = string.Empty;
                    Properties.Settings.Default.EndpointAddressSource = string.Empty;
                    Properties.Settings.Default.Socks5ProxyAddressSource = string.Empty;
                }
                else
                {
                    Properties.Settings.Default.ReconnectIP = string.Empty;
                    Properties.Settings.Default.ReconnectSocks5ProxyIP = string.Empty;
                    Properties.Settings.Default.ReconnectIPSource = string.Empty;
                    Properties.Settings.Default.ReconnectSocks5ProxyIPSource = string.Empty;
                }

                // On a restore, an address accepted above is written back with its source,
                // provided that source is not blank, so it stays in the store after the clearing
                // just done.
                if (restoreConnection && selectedFallback != null && !string.IsNullOrWhiteSpace(endpointAddressSource))
                {
                    Properties.Settings.Default.EndpointAddress = selectedFallback;
                    Properties.Settings.Default.EndpointAddressSource = endpointAddressSource;
                }

                if (restoreConnection && selectedFallbackSocks5Proxy != null && !string.IsNullOrWhiteSpace(socks5ProxyAddressSource))
                {
                    Properties.Settings.Default.Socks5ProxyAddress = selectedFallbackSocks5Proxy;
                    Properties.Settings.Default.Socks5ProxyAddressSource = socks5ProxyAddressSource;
                }
                Properties.Settings.Default.Save();
            }

            // Recorded before the tunnel starts, so a failure in ConnectTunnel still leaves this
            // as the current profile for the next comparison.
            _currentProfile = profileName;

            LogConnection(profile, selectedFallback, selectedFallbackSocks5Proxy);

            // Any previous manager, such as an Aborted one, is detached and disposed before a new
            // one is created. The event handler is attached before ConnectTunnel, so the first
            // state change is not missed.
            var connectionToDispose = _connection;
            _connection = null;
            connectionToDispose?.Dispose();
            _connection = new ZaltaVanConnectionManager();
            _connection.OnConnectionEvent += OnConnectionEvent;
            // External details from the previous tunnel are cleared until OnConnected triggers a
            // new lookup.
            ExternalAddress = string.Empty;
            ExternalCountry = string.Empty;
            ExternalCountryCode = string.Empty;
            ExternalCity = string.Empty;

            // Per-call arguments take precedence over the snapshot: logLevel, connectionTimeout
            // and bVirtualAdapterMode fall back to saved values when null. The fallback addresses
            // are null when none was selected.
            _connection.ConnectTunnel(new TunnelConnectionRequest
            {
                Profile = profile,
                LogMessageCallback = _zaltaVanLogger.LogMessageCallbackFunc,
                LogLevel = logLevel ?? logLevelSettings,
                ConnectionTimeout = connectionTimeout ?? connectionTimeoutSettings,
                AutoReconnect = reconnect,
                VirtualAdapterMode = bVirtualAdapterMode ?? virtualAdapterModeSettings,
                EnableJunkPackets = enableJunkPackets,
                OverrideJunkPackets = overrideJunkPacketsSettings,
                Jc = jc,
                Jmin = jMin,
                Jmax = jMax,
                Jd = jd,
                Id = id,
                Ip = ip,
                Ib = ib,
                TcpSocketTermination = tcpSocketTermination,
                BypassLanTraffic = bypassLanTraffic,
                EnableSplitTunneling = enableSplitTunnelingGlobally,
                OverrideSplitTunneling = overrideSplitTunnelingSettings,
                UseAnalytics = useAnalytics,
                KillSwitchEnabled = KillSwitchEnabled,
                KillSwitchPreserveLock = KillSwitchPreserveLock,
                FallbackIpAddress = selectedFallback,
                FallbackSocks5ProxyAddress = selectedFallbackSocks5Proxy,
                AllowedIPs = allowedIPs,
                DisallowedIPs = disallowedIPs,
                AllowedApps = allowedApps,
                DisallowedApps = disallowedApps
            });
        }
        catch (FileNotFoundException e)
        {
            // A missing profile file maps to SrvProfileNotFound. LoggerName becomes empty rather
            // than null, so later messages still carry a logger field with no name.
            CommonLoggers.LogError($"Exception occurred while connecting using profile {profileName}: {e.Message}", null);
            LoggerName = string.Empty;
            return SrvOperationStatus.SrvProfileNotFound;
        }
        catch (Exception e)
        {
            CommonLoggers.LogError($"Exception occurred while connecting using profile {profileName}: {e.Message}", null);
            _logger.LogError($"Exception occurred while connecting using profile {profileName}: {e.Message}");
            LoggerName = string.Empty;
            return SrvOperationStatus.SrvConnectionFailed;
        }

        // Raised only after the tunnel start was requested; OnConnectionDone lowers it again.
        ApplicationEx.BoostPriority = true;

        return SrvOperationStatus.Success;
    }

    /// <summary>
    /// Writes a readable summary of how the connection will be made: the address used, the kill
    /// switch state, and for each option group whether the profile or the global settings apply. It
    /// reads Properties.Settings.Default directly, so it reflects the values loaded by Connect's
    /// Reload.
    /// </summary>
    private void LogConnection(ZaltaVanProfile profile, string fallbackIpAddress = null, string fallbackSocks5ProxyAddress = null)
    {
        if (fallbackIpAddress != null)
        {
            CommonLoggers.LogZaltaVanMessage($"Connecting to remote peer using preserved IP address {fallbackIpAddress}");
        }
        else
        {
            CommonLoggers.LogZaltaVanMessage($"Connecting to remote peer using {profile.ProfileName}, endpoint={profile.Endpoint}");
        }

        if (!string.IsNullOrEmpty(profile.Socks5Proxy))
        {
            if (fallbackSocks5ProxyAddress != null)
            {
                CommonLoggers.LogZaltaVanMessage($"Using SOCKS5 proxy: {profile.Socks5Proxy}, preserved address={fallbackSocks5ProxyAddress}");
            }
            else
            {
                CommonLoggers.LogZaltaVanMessage($"Using SOCKS5 proxy: {profile.Socks5Proxy}");
            }
        }

        if (KillSwitchEnabled)
        {
            CommonLoggers.LogZaltaVanMessage("Kill switch is on");
        }
        else
        {
            CommonLoggers.LogZaltaVanMessage("Kill switch is off");
        }

        // A non-null profile value takes precedence over the global setting; only when the profile
        // leaves it unset is the global flag reported.
        if (profile.VirtualAdapterMode is not null)
        {
            if (profile.VirtualAdapterMode.IsTrue())
            {
                CommonLoggers.LogZaltaVanMessage("Using virtual adapter mode (profile)");
            }
            else
            {
                CommonLoggers.LogZaltaVanMessage("Using transparent mode (profile)");
            }
        }
        else
        {
            if (Properties.Settings.Default.VirtualAdapterMode)
            {
                CommonLoggers.LogZaltaVanMessage("Using virtual adapter mode (global settings)");
            }
            else
            {
                CommonLoggers.LogZaltaVanMessage("Using transparent mode (global settings)");
            }
        }

        if (profile.BypassLanTraffic is not null)
        {
            if (profile.BypassLanTraffic.IsTrue())
            {
                CommonLoggers.LogZaltaVanMessage("BypassLanTraffic is on (profile)");
            }
        }
        else
        {
            if (Properties.Settings.Default.BypassLanTraffic)
            {
                CommonLoggers.LogZaltaVanMessage("BypassLanTraffic is on (global settings)");
            }
        }

        if (Properties.Settings.Default.TCPSocketTermination)
        {
            CommonLoggers.LogZaltaVanMessage("TCPSocketTermination is on (global settings)");
        }

        CommonLoggers.LogZaltaVanMessage($"Use global split-tunneling settings:{Properties.Settings.Default.EnableSplitTunnelingGlobally}");
        if (Properties.Settings.Default.OverrideSplitTunnelingSettings)
        {
            CommonLoggers.LogZaltaVanMessage($"Overriding split-tunneling settings:{Properties.Settings.Default.OverrideSplitTunnelingSettings}");
        }

        // Global split tunneling applies only when it is enabled globally and either the override
        // is set or the profile has no split tunneling of its own. That means no allowed or
        // disallowed apps, no disallowed IPs, and AllowedIPs judged default by
        // ZaltaVanConfigValidator. For example, with the global flag on, no override and a profile
        // listing DisallowedApps, the profile's lists are logged.
        var globalSplitTunneling = false;
        if (Properties.Settings.Default.EnableSplitTunnelingGlobally)
        {
            if (Properties.Settings.Default.OverrideSplitTunnelingSettings)
            {
                globalSplitTunneling = true;
            }
            else if (string.IsNullOrEmpty(profile.AllowedApps)
                     && string.IsNullOrEmpty(profile.DisallowedIPs)
                     && string.IsNullOrEmpty(profile.DisallowedApps)
                     && ZaltaVanConfigValidator.IsDefaultAllowedIps(profile.AllowedIPs))
            {
                globalSplitTunneling = true;
            }
        }

        if (globalSplitTunneling)
        {
            CommonLoggers.LogZaltaVanMessage("Using global split-tunneling settings");
            CommonLoggers.LogZaltaVanMessage($"AllowedIPs={Properties.Settings.Default.AllowedIPs}");
            CommonLoggers.LogZaltaVanMessage($"DisallowedIPs={Properties.Settings.Default.DisallowedIPs}");
            CommonLoggers.LogZaltaVanMessage($"AllowedApps={Properties.Settings.Default.AllowedApps}");
            CommonLoggers.LogZaltaVanMessage($"DisallowedApps={Properties.Settings.Default.DisallowedApps}");
        }
        else
        {
            CommonLoggers.LogZaltaVanMessage("Using split-tunneling from profile:");
            if (!string.IsNullOrEmpty(profile.AllowedIPs))
            {
                CommonLoggers.LogZaltaVanMessage($"AllowedIPs={profile.AllowedIPs}");
            }

            if (!string.IsNullOrEmpty(profile.DisallowedIPs))
            {
                CommonLoggers.LogZaltaVanMessage($"DisallowedIPs={profile.DisallowedIPs}");
            }

            if (!string.IsNullOrEmpty(profile.AllowedApps))
            {
                CommonLoggers.LogZaltaVanMessage($"AllowedApps={profile.AllowedApps}");
            }

            if (!string.IsNullOrEmpty(profile.DisallowedApps))
            {
                CommonLoggers.LogZaltaVanMessage($"DisallowedApps={profile.DisallowedApps}");
            }
        }


        // The Jc, Jmin, Jmax and Jd group and the Id, Ip and Ib group are chosen separately. With
        // EnableJunkPackets on, the override selects the global values for both groups; otherwise
        // each group is global only when the profile leaves all its values empty. A profile with
        // only Jc set therefore logs its own Jc group but the global Id, Ip and Ib.
        var globalJunkPackets = false;
        var globalProtocolMasking = false;

        CommonLoggers.LogZaltaVanMessage($"Use global DPI-protection settings:{Properties.Settings.Default.EnableJunkPackets}");
        if (Properties.Settings.Default.EnableJunkPackets)
        {
            CommonLoggers.LogZaltaVanMessage($"Overriding DPI-protection settings:{Properties.Settings.Default.OverrideJunkPacketsSettings}");
        }

        if (Properties.Settings.Default.EnableJunkPackets)
        {
            if (Properties.Settings.Default.OverrideJunkPacketsSettings)
            {
                globalJunkPackets = true;
                globalProtocolMasking = true;
            }
            else
            {
                if (string.IsNullOrEmpty(profile?.Jc)
                    && string.IsNullOrEmpty(profile?.Jmin)
                    && string.IsNullOrEmpty(profile?.Jmax)
                    && string.IsNullOrEmpty(profile?.Jd))
                {
                    globalJunkPackets = true;
                }

                if (string.IsNullOrEmpty(profile?.Id)
                    && string.IsNullOrEmpty(profile?.Ip)
                    && string.IsNullOrEmpty(profile?.Ib))
                {
                    globalProtocolMasking = true;
                }
            }
        }

        if (globalJunkPackets)
        {
            CommonLoggers.LogZaltaVanMessage("Using global Junk Packets settings.");
            CommonLoggers.LogZaltaVanMessage($"Jc={Properties.Settings.Default.Jc}");
            CommonLoggers.LogZaltaVanMessage($"Jmin={Properties.Settings.Default.Jmin}");
            CommonLoggers.LogZaltaVanMessage($"Jmax={Properties.Settings.Default.Jmax}");
            CommonLoggers.LogZaltaVanMessage($"Jd={Properties.Settings.Default.Jd}");
        }
        else
        {
            CommonLoggers.LogZaltaVanMessage("Using the Junk Packets settings from the profile.");
            CommonLoggers.LogZaltaVanMessage($"Jc={profile?.Jc}");
            CommonLoggers.LogZaltaVanMessage($"Jmin={profile?.Jmin}");
            CommonLoggers.LogZaltaVanMessage($"Jmax={profile?.Jmax}");
            CommonLoggers.LogZaltaVanMessage($"Jd={profile?.Jd}");
        }
        
        if (globalProtocolMasking)
        {
            CommonLoggers.LogZaltaVanMessage("Using global Protocol Masking settings.");
            CommonLoggers.LogZaltaVanMessage($"Id={Properties.Settings.Default.Id}");
            CommonLoggers.LogZaltaVanMessage($"Ip={Properties.Settings.Default.Ip}");
            CommonLoggers.LogZaltaVanMessage($"Ib={Properties.Settings.Default.Ib}");
        }
        else
        {
            CommonLoggers.LogZaltaVanMessage("Using the Protocol Masking from the profile.");
            CommonLoggers.LogZaltaVanMessage($"Id={profile?.Id}");
            CommonLoggers.LogZaltaVanMessage($"Ip={profile?.Ip}");
            CommonLoggers.LogZaltaVanMessage($"Ib={profile?.Ib}");
        }

        // The remaining profile fields are logged one per line, and only when non-empty. SOCKS5
        // credentials are replaced with a fixed mask, so their values never reach the log.
        if (!string.IsNullOrEmpty(profile?.Address))
        {
            CommonLoggers.LogInfo("Address=" + profile.Address, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Dns))
        {
            CommonLoggers.LogInfo("DNS=" + profile.Dns, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.ListenPort))
        {
            CommonLoggers.LogInfo("ListenPort=" + profile.ListenPort, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Mtu))
        {
            CommonLoggers.LogInfo("MTU=" + profile.Mtu, null);
        }

        if (!string.IsNullOrEmpty(profile?.ScriptExecTimeout))
        {
            CommonLoggers.LogInfo("ScriptExecTimeout=" + profile.ScriptExecTimeout, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.PreUpScript))
        {
            CommonLoggers.LogInfo("PreUp=" + profile.PreUpScript, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.PostUpScript))
        {
            CommonLoggers.LogInfo("PostUp=" + profile.PostUpScript, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.PreDownScript))
        {
            CommonLoggers.LogInfo("PreDown=" + profile.PreDownScript, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.PostDownScript))
        {
            CommonLoggers.LogInfo("PostDown=" + profile.PostDownScript, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.S1))
        {
            CommonLoggers.LogInfo("S1=" + profile.S1, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.S2))
        {
            CommonLoggers.LogInfo("S2=" + profile.S2, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.S3))
        {
            CommonLoggers.LogInfo("S3=" + profile.S3, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.S4))
        {
            CommonLoggers.LogInfo("S4=" + profile.S4, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.H1))
        {
            CommonLoggers.LogInfo("H1=" + profile.H1, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.H2))
        {
            CommonLoggers.LogInfo("H2=" + profile.H2, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.H3))
        {
            CommonLoggers.LogInfo("H3=" + profile.H3, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.H4))
        {
            CommonLoggers.LogInfo("H4=" + profile.H4, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.BypassLanTraffic))
        {
            CommonLoggers.LogInfo("BypassLanTraffic=" + profile.BypassLanTraffic, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.VirtualAdapterMode))
        {
            CommonLoggers.LogInfo("VirtualAdapterMode=" + profile.VirtualAdapterMode, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.PersistentKeepAlive))
        {
            CommonLoggers.LogInfo("PersistentKeepAlive=" + profile.PersistentKeepAlive, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Socks5Proxy))
        {
            CommonLoggers.LogInfo("Socks5Proxy=" + profile.Socks5Proxy, LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Socks5ProxyUsername))
        {
            CommonLoggers.LogInfo("Socks5ProxyUsername=xxxxxxxx", LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Socks5ProxyPassword))
        {
            CommonLoggers.LogInfo("Socks5ProxyPassword=xxxxxxxx", LoggerName);
        }

        if (!string.IsNullOrEmpty(profile?.Socks5ProxyAllTraffic))
        {
            CommonLoggers.LogInfo("Socks5ProxyAllTraffic=" + profile.Socks5ProxyAllTraffic, LoggerName);
        }
    }

    /// <summary>
    /// Requests that the current tunnel stop and returns Success as soon as the request is made;
    /// the end of the tunnel arrives later as a Done event handled by OnConnectionDone. profileName
    /// is only logged and compared with reconnectProfile. Returns SrvInvalidStateDisconnect when
    /// there is no connection.
    /// </summary>
    public SrvOperationStatus Disconnect(string profileName, bool? preserveNetworkLock = null, string reconnectProfile = null)
    {
        string reconnectEndpoint = null;
        string reconnectSocks5Proxy = null;

        // Picks up values saved since the last read before the reconnect fields are changed below.
        lock (_settingsLock)
        {
            Properties.Settings.Default.Reload();
        }

        using var lck = _connectionLock.EnterScope();

        CommonLoggers.LogInfo($"Disconnecting from {profileName}, " +
                              $"preserveNetworkLock={preserveNetworkLock}, reconnectProfile={reconnectProfile}",
            null);

        if (_connection == null)
        {
            CommonLoggers.LogInfo($"Disconnecting from {profileName} is requested. But service is not connected.", null);
            return SrvOperationStatus.SrvInvalidStateDisconnect;
        }

        // When switching to another profile, its endpoint and SOCKS5 proxy are handed to
        // DisconnectTunnel, and OnConnectionDone later saves whatever reconnect addresses the
        // manager reports. If that profile cannot be loaded, both stay null and the exception is
        // ignored.
        if (reconnectProfile != null && reconnectProfile != profileName)
        {
            try
            {
                var reconnectProf = _profileManager.LoadProfile(reconnectProfile);
                reconnectEndpoint = reconnectProf.Endpoint;
                reconnectSocks5Proxy = reconnectProf.Socks5Proxy;
                CommonLoggers.LogInfo($"Disconnecting from {profileName}, " +
                                      $"got reconnect endpoint reconnectEndpoint={reconnectEndpoint}",
                    null);
            }
            catch (Exception)
            {
                //ignored
            }
        }
        else
        {
            // Without a switch to another profile, no reconnect address is wanted, so the saved
            // ones are cleared.
            lock (_settingsLock)
            {
                Properties.Settings.Default.ReconnectIP = string.Empty;
                Properties.Settings.Default.ReconnectSocks5ProxyIP = string.Empty;
                Properties.Settings.Default.ReconnectIPSource = string.Empty;
                Properties.Settings.Default.ReconnectSocks5ProxyIPSource = string.Empty;
                Properties.Settings.Default.Save();
            }
        }
        
        _connection.DisconnectTunnel(preserveNetworkLock, reconnectEndpoint, reconnectSocks5Proxy);
        return SrvOperationStatus.Success;
    }

    /// <summary>
    /// Builds the status from snapshots taken under each lock in turn, so neither lock is held
    /// while the manager's properties are read. With no connection, the state is Disconnected,
    /// VirtualAdapterMode is the global setting, and LastError is the error of the tunnel that last
    /// finished. For example, a tunnel that ended with error 5 keeps reporting 5 until the next
    /// Connect resets it.
    /// </summary>
    public ZaltaVanConnectionStatus GetStatus()
    {
        bool defaultVirtualAdapterMode;
        ZaltaVanConnectionManager connection;
        int lastTerminalError;

        lock (_settingsLock)
        {
            defaultVirtualAdapterMode = Properties.Settings.Default.VirtualAdapterMode;
        }

        lock (_connectionLock)
        {
            connection = _connection;
            lastTerminalError = _lastCompletedTerminalError;
        }

        return new ZaltaVanConnectionStatus
        {
            ConnectionState = connection?.ConnectionState ?? WSTunnelConnectionState.Disconnected,
            VirtualAdapterMode = connection?.VirtualAdapterMode ?? defaultVirtualAdapterMode,
            ProfileName = connection?.ProfileName ?? string.Empty,
            TunnelEvent = connection?.CurrentTunnelEventType,
            Statistics = connection?.TunnelStatistics,
            LastError = connection?.LastError ?? lastTerminalError,
            IsNetworkLockActive = IsNetworkLockActive()
        };
    }

    /// <summary>
    /// Applies reloaded settings to a running tunnel without reconnecting. Timeout, log level and
    /// auto reconnect go to the manager, the kill switch goes through its property setters, and
    /// analytics is switched both for Sentry and for the manager.
    /// </summary>
    public void ReloadConfig()
    {
        uint connectionTimeout;
        int logLevel;
        bool reconnect;
        bool enableKillSwitch;
        bool killSwitchPreserveLock;
        bool enableAnalytics;

        lock (_settingsLock)
        {
            Properties.Settings.Default.Reload();
            connectionTimeout = Properties.Settings.Default.ConnectionTimeout;
            logLevel = Properties.Settings.Default.LogLevel;
            reconnect = Properties.Settings.Default.Reconnect;
            enableKillSwitch = Properties.Settings.Default.EnableKillSwitch;
            killSwitchPreserveLock = Properties.Settings.Default.KillSwitchPreserveLock;
            enableAnalytics = Properties.Settings.Default.EnableAnalytics;
        }

        CommonLoggers.LogInfo("Reloading service config", null);

        lock (_connectionLock)
        {
            var connection = _connection;
            if (connection != null)
            {
                connection.ConnectionTimeout = connectionTimeout;
                connection.LogLevel = logLevel;
                connection.AutoReconnect = reconnect;
            }
        }
        
        // The setters take _connectionLock themselves and act only on changed values.
        KillSwitchEnabled = enableKillSwitch;
        KillSwitchPreserveLock = killSwitchPreserveLock;

        SentrySupport.IsEnabled = enableAnalytics;

        lock (_connectionLock)
        {
            var connection = _connection;
            if (connection != null)
            {
                connection.UseAnalytics = enableAnalytics;
            }
        }
    }

    /// <summary>
    /// While a tunnel is Connecting or Connected, a change is forwarded to the manager; otherwise
    /// the network lock is set globally. Preservation is requested only when both flags are on:
    /// enabled true with preserve true gives true, and enabled false gives false. Setting the same
    /// value again does nothing.
    /// </summary>
    public bool KillSwitchEnabled
    {
        get => _killSwitchEnabled;
        set
        {
            if (_killSwitchEnabled != value)
            {
                _killSwitchEnabled = value;

                lock (_connectionLock)
                {
                    if (_connection != null && (ConnectionState == WSTunnelConnectionState.Connecting || ConnectionState == WSTunnelConnectionState.Connected))
                    {
                        CommonLoggers.LogInfo(_killSwitchEnabled ? $"Enabling kill switch on connection PreserveLock={_killSwitchPreserveLock}" : $"Disabling kill switch on connection PreserveLock={_killSwitchPreserveLock}", null);
                        _connection.KillSwitchEnabled = value;
                        // A false result means the manager had already dropped its network lock,
                        // so preservation could not take effect; this is only logged.
                        if (!_connection.TrySetKillSwitchPreserveLock(_killSwitchPreserveLock && _killSwitchEnabled))
                        {
                            CommonLoggers.LogError("Kill switch preservation requested, but the connection had already released the network lock - traffic is not blocked.", null);
                        }
                    }
                    else
                    {
                        CommonLoggers.LogInfo(_killSwitchEnabled ? $"Enabling kill switch globally PreserveLock={_killSwitchPreserveLock}" : $"Disabling kill switch globally PreserveLock={_killSwitchPreserveLock}", null);
                        ZaltaVanTunnel.EnableNetworkLock(_killSwitchPreserveLock && _killSwitchEnabled);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike KillSwitchEnabled, this is forwarded to any existing manager regardless of its state.
    /// With no manager, the global network lock follows the preserve flag and the enabled flag
    /// combined.
    /// </summary>
    public bool KillSwitchPreserveLock
    {
        get => _killSwitchPreserveLock;
        set
        {
            if (_killSwitchPreserveLock != value)
            {
                _killSwitchPreserveLock = value;

                lock (_connectionLock)
                {
                    if (_connection != null)
                    {
                        CommonLoggers.LogInfo(_killSwitchPreserveLock ? $"Enabling kill switch network lock on connection KillSwitch={_killSwitchEnabled}" : $"Disabling kill switch network lock on connection KillSwitch={_killSwitchEnabled}", null);
                        if (!_connection.TrySetKillSwitchPreserveLock(_killSwitchPreserveLock && _killSwitchEnabled))
                        {
                            CommonLoggers.LogError("Kill switch preservation requested, but the connection had already released the network lock - traffic is not blocked.", null);
                        }
                    }
                    else
                    {
                        CommonLoggers.LogInfo(_killSwitchPreserveLock ? $"Enabling kill switch network lock globally KillSwitch={_killSwitchEnabled}" : $"Disabling kill switch network lock globally KillSwitch={_killSwitchEnabled}", null);
                        ZaltaVanTunnel.EnableNetworkLock(_killSwitchPreserveLock && _killSwitchEnabled);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the manager's view while one exists; otherwise the library is queried directly.
    /// </summary>
    public bool IsNetworkLockActive()
    {
        lock (_connectionLock)
        {
            return _connection?.IsNetworkLockActive() ?? WgBoosterWrapper.IsNetworkLockActive();
        }
    }

    /// <summary>
    /// Turns the network lock off on the current manager, or globally when there is none. The kill
    /// switch flags are left unchanged, so a later change to them can enable the lock again.
    /// </summary>
    public void ResetNetworkLock()
    {
        lock (_connectionLock)
        {
            if (_connection != null)
            {
                _connection.NetworkLockEnabled = false;
            }
            else
            {
                ZaltaVanTunnel.EnableNetworkLock(false);
            }
        }
    }

    /// <summary>
    /// Disconnects with preserveNetworkLock false and no reconnect profile, which also makes
    /// Disconnect clear the saved reconnect addresses.
    /// </summary>
    public void OnSystemShutdown()
    {
        CommonLoggers.LogInfo("[OnSystemShutdown] System shutdown detected", null);

        if (ConnectionState == WSTunnelConnectionState.Connecting || ConnectionState == WSTunnelConnectionState.Connected)
        {
            CommonLoggers.LogInfo("[OnSystemShutdown] Disconnecting active connection before shutdown", null);
            Disconnect(string.Empty, false);
        }
    }

    /// <summary>
    /// Records whether a tunnel was active so that OnSystemResume knows whether to reconnect. A
    /// false result from the manager means its network lock was already gone, which is logged; with
    /// no manager the call is skipped.
    /// </summary>
    public void OnSystemSuspend()
    {
        _suspendWasConnected = ConnectionState is WSTunnelConnectionState.Connecting or WSTunnelConnectionState.Connected;
        _suspended = true;
        if (_connection?.OnSystemSuspend() == false)
        {
            CommonLoggers.LogError("[OnSystemSuspend] The network lock was already released - the system will resume with traffic unblocked until the tunnel reconnects.", null);
        }
    }

    /// <summary>
    /// Reconnects after resume when a tunnel was active at suspend. If the tunnel is still
    /// Connecting or Connected, it is disconnected with the network lock preserved according to
    /// EnableKillSwitch, and _pendingReconnect makes OnConnectionDone connect again. If the tunnel
    /// has already dropped, Connect is called directly as a restore with a nonzero timeout raised
    /// to 600.
    /// </summary>
    public void OnSystemResume()
    {
        if (!_suspended)
        {
            CommonLoggers.LogInfo("[OnSystemResume] System was not suspended. No action needed.", null);
            return;
        }
            
        bool enableKillSwitch;
        uint connectionTimeoutSettings;
        lock (_settingsLock)
        {
            Properties.Settings.Default.Reload();
            enableKillSwitch = Properties.Settings.Default.EnableKillSwitch;
            connectionTimeoutSettings = Properties.Settings.Default.ConnectionTimeout;
        }
        // Cleared right after the settings are read, so a second resume without a new suspend
        // returns early.
        _suspended = false;

        bool startReconnect = false;
        bool needReconnectAfterDisconnect = false;
        string profileToReconnect = null;
        lock (_connectionLock)
        {
            _connection?.OnSystemResume();
            
            // A reconnect already queued by an earlier resume is left to OnConnectionDone.
            if (_pendingReconnect)
            {
                return;
            }
            if (!_suspendWasConnected)
            {
                CommonLoggers.LogInfo($"[OnSystemResume] VPN was not connected. State={ConnectionState}", null);
                return;
            }
            // _suspendWasConnected is reset so that a later resume does not reconnect again.
            _pendingReconnect = true;
            _suspendWasConnected = false;
            if (ConnectionState == WSTunnelConnectionState.Connecting || ConnectionState == WSTunnelConnectionState.Connected)
            {
                CommonLoggers.LogInfo("[OnSystemResume] Starting VPN reconnection ...", null);
                startReconnect = true;
            }
            else
            {
                CommonLoggers.LogInfo("[OnSystemResume] Reconnect after resume...", null);
                _pendingReconnect = false;
                if (connectionTimeoutSettings != 0)
                {
                    connectionTimeoutSettings = 600;
                }
                needReconnectAfterDisconnect = true;
                profileToReconnect = _currentProfile;
            }
        }

        // Disconnect and Connect run after the lock block, driven by flags captured inside it. If
        // Disconnect fails, the queued reconnect is withdrawn so a later Done does not start one.
        if (startReconnect)
        {
            if (Disconnect(string.Empty, enableKillSwitch) != SrvOperationStatus.Success)
            {
                lock (_connectionLock)
                {
                    _pendingReconnect = false;
                }
            }
        }
        if (needReconnectAfterDisconnect)
        {
            Connect(profileToReconnect ?? string.Empty, true, null, connectionTimeoutSettings);
        }
    }

    /// <summary>
    /// Tags each tunnel log message with the active profile and stores it for the client. Braces
    /// are trimmed from both ends of the incoming text, the application log gets the tagged body,
    /// and the queued copy is rewrapped with a timestamp. For example, {"msg":"up"} with LoggerName
    /// home is queued as {"date":"&lt;timestamp&gt;","logger":"home", "msg":"up"}.
    /// </summary>
    private void OnZaltaVanLogMessage(ZaltaVanLogger.LogMessage message)
    {
        var msg = message.Message.Trim(['{','}']);
        if (LoggerName != null)
        {
            // Message is rewritten twice: this tagged body is what the application log records,
            // and it is replaced below before queueing.
            message.Message = "\"logger\":\"" + LoggerName + "\", " + msg;
        }
        CommonLoggers.AppLogger.Info(message.Message);
        if (LoggerName != null)
        {
            message.Message = $"{{\"date\":\"{message.Timestamp:yyyy-MM-dd HH:mm:ss.ffff}\",\"logger\":\"{LoggerName}\", {msg}}}";
        }
        else
        {
            message.Message = $"{{\"date\":\"{message.Timestamp:yyyy-MM-dd HH:mm:ss.ffff}\",{msg}}}";
        }
        try
        {
            // Keeps at most 2000 messages by dropping the oldest; enqueueing the 2001st removes
            // one and leaves 2000. Any exception here is swallowed so logging cannot fail the
            // caller.
            _loggingQueue.Enqueue(message);
            while (_loggingQueue.Count > 2000)
            {
                _loggingQueue.TryDequeue(out _);
            }
        }
        catch (Exception)
        {
            //ignored
        }
    }

    /// <summary>
    /// Drains and returns every buffered message, so each message goes to only one caller. An empty
    /// queue gives an empty list, and messages enqueued while draining may be included.
    /// </summary>
    public IEnumerable<ZaltaVanLogger.LogMessage> GetLogMessages()
    {
        lock (_loggingQueueLock)
        {
            var result = new List<ZaltaVanLogger.LogMessage>();
            while (true)
            {
                if (!_loggingQueue.TryDequeue(out var m))
                {
                    break;
                }
                result.Add(m);
            }

            return result;
        }
    }
}
