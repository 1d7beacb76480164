/*
 * Snapshots the service hands to its gRPC handlers: the state of the current tunnel, and the
 * prohibition flags read from the settings.
 */
using ZaltaVan.Core;
using ZaltaVan.Core.WgBoosterDll;

namespace ZaltaVan.Connect.Service;

public class ZaltaVanConnectionStatus
{
    public WSTunnelConnectionState ConnectionState { get; init; }
    public bool VirtualAdapterMode { get; init; }
    public string ProfileName { get; init; }
    /// <summary>
    /// Null when there is no tunnel or it has reported no event yet.
    /// </summary>
    public WgbTunnelEventType? TunnelEvent { get; init; }
    /// <summary>
    /// Null when there is no tunnel.
    /// </summary>
    public ZaltaVanStatistics Statistics { get; init; }
    public int LastError { get; init; }
    public bool IsNetworkLockActive { get; init; }
}

public class ZaltaVanServicePolicy
{
    public bool ProhibitProfileReading { get; init; }
    public bool ProhibitProfileSaving { get; init; }
    public bool ProhibitProfileListing { get; init; }
    public bool ProhibitProfileImport { get; init; }
    public bool ProhibitProfileExport { get; init; }
    public bool ProhibitProfileDeletion { get; init; }
    public bool ProhibitProfileDuplication { get; init; }
    public bool ProhibitProfileRenaming { get; init; }
    public bool ProhibitConnectDisconnect { get; init; }
    public bool ProhibitConfigUpdate { get; init; }
}
