/*
 * The states a tunnel connection passes through and the results of the service's connect and
 * disconnect operations. Both go to clients as plain integers.
 */
namespace ZaltaVan.Connect.Service;

public enum WSTunnelConnectionState
{
    Disconnected = 0,
    Connecting,
    Connected,
    Disconnecting,
    Aborting,
    Aborted,
    /// <summary>
    /// The connection loop has ended for good: the manager reports Quarantined as its last state
    /// and the service finishes the tunnel on Done.
    /// </summary>
    Done,
    Quarantined = Done
}

public enum SrvOperationStatus
{
    Success = 0,
    SrvProfileNotFound,
    SrvInvalidStateConnect,
    SrvInvalidStateDisconnect,
    SrvConnectionFailed,
    SrvOperationStatusUnknownError
}
