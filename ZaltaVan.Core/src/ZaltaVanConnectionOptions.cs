namespace ZaltaVan.Core
{
    public class ZaltaVanConnectionOptions
    {
        public bool EnableJunkPackets { get; set; }
        public bool OverrideJunkPackets { get; set; }
        public uint Jc { get; set; }
        public uint Jmin { get; set; }
        public uint Jmax { get; set; }
        public uint Jd { get; set; }
        public string Id { get; set; }
        public string Ip { get; set; }
        public string Ib { get; set; }

        public bool TcpSocketsTermination { get; set; }

        public bool EnableSplitTunneling { get; set; }
        public bool OverrideSplitTunneling { get; set; }
        public string AllowedIPs { get; set; }
        public string DisallowedIPs { get; set; }
        public string AllowedApps { get; set; }
        public string DisallowedApps { get; set; }

        public bool KillSwitchEnabled { get; set; }

        public string FallbackIpAddress { get; set; }
        public string FallbackSocks5ProxyAddress { get; set; }

        public bool BypassLanTraffic { get; set; }
        public string BypassLanNetworks { get; set; }
    }
}
