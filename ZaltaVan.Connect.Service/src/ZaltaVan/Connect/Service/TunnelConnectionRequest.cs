/*
 * Holds the settings for one tunnel connection as init-only properties: a required profile plus
 * options for logging, timeouts, reconnecting, the kill switch, fallback addresses, junk packets
 * and split tunneling.
 */
namespace ZaltaVan.Connect.Service;

using ZaltaVan.Core;

public class TunnelConnectionRequest
{
    /// <summary>
    /// Analytics is on by default; every other property keeps its type default (false, zero or
    /// null) unless the object initializer sets it.
    /// </summary>
    public bool UseAnalytics { get; init; } = true;
    /// <summary>
    /// Because Profile is required, an object initializer that leaves it out does not compile.
    /// </summary>
    public required ZaltaVanProfile Profile { get; init; }
    public ZaltaVanLogger.LogMessageCallback? LogMessageCallback { get; init; }
    public int LogLevel { get; init; }
    public uint ConnectionTimeout { get; init; }
    public bool AutoReconnect { get; init; }
    public bool VirtualAdapterMode { get; init; }
    public bool KillSwitchEnabled { get; init; }
    public bool KillSwitchPreserveLock { get; init; }
    public string? FallbackIpAddress { get; init; }
    public string? FallbackSocks5ProxyAddress { get; init; }
    public bool EnableJunkPackets { get; init; }
    public bool OverrideJunkPackets { get; init; }
    public uint Jc { get; init; }
    public uint Jmin { get; init; }
    public uint Jmax { get; init; }
    public uint Jd { get; init; }
    public string? Id { get; init; }
    public string? Ip { get; init; }
    public string? Ib { get; init; }
    public bool TcpSocketTermination { get; init; }
    public bool BypassLanTraffic { get; init; }
    public bool EnableSplitTunneling { get; init; }
    public bool OverrideSplitTunneling { get; init; }
    public string? AllowedIPs { get; init; }
    public string? DisallowedIPs { get; init; }
    public string? AllowedApps { get; init; }
    public string? DisallowedApps { get; init; }
}
