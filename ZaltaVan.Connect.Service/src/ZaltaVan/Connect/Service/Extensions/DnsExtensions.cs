/*
 * Turns host names and "host:port" endpoint strings into a single IP address string, preferring
 * IPv4 when the machine seems to have a routable IPv4 path. Endpoint strings go through
 * TryExtractHost; literal IPs come back without a lookup, and other names are resolved by DNS and
 * then narrowed by SelectPreferredAddress. The IPv4 preference comes from a process-wide cached
 * result of scanning the network interfaces. That result is reused for 30 seconds and dropped when
 * the system reports an address change.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ZaltaVan.Connect.Service.Extensions
{
    public static class DnsExtensions
    {
        private static readonly TimeSpan CacheTtl = TimeSpan.FromSeconds(30);
        private static volatile bool _cachedHasRoutableIPv4;
        /// <summary>
        /// Ticks are kept as a long so Interlocked can read and swap them; MinValue counts as
        /// expired, so the first call computes.
        /// </summary>
        private static long _cacheTimestampTicks = DateTime.MinValue.Ticks;
        private static readonly Lock CacheLock = new();

        static DnsExtensions()
        {
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        }

        private static void OnNetworkAddressChanged(object? sender, EventArgs e)
        {
            // Resetting to MinValue makes the next LocalMachineHasRoutableIPv4 call rescan instead
            // of waiting out the TTL.
            Interlocked.Exchange(ref _cacheTimestampTicks, DateTime.MinValue.Ticks);
        }

        private static bool LocalMachineHasRoutableIPv4()
        {
            // The check runs without the lock first, so the common case takes no lock; a value
            // computed at time T is reused until T plus 30 seconds.
            if (DateTime.UtcNow - new DateTime(Interlocked.Read(ref _cacheTimestampTicks), DateTimeKind.Utc) < CacheTtl)
                return _cachedHasRoutableIPv4;

            using (CacheLock.EnterScope())
            {
                // This check is repeated under the lock, so threads that queued behind a rescan
                // reuse its result instead of each scanning again.
                if (DateTime.UtcNow - new DateTime(Interlocked.Read(ref _cacheTimestampTicks), DateTimeKind.Utc) < CacheTtl)
                    return _cachedHasRoutableIPv4;

                // The value is stored before the timestamp is refreshed; in the other order a
                // fast-path reader could take the old value as fresh.
                _cachedHasRoutableIPv4 = ComputeHasRoutableIPv4();
                Interlocked.Exchange(ref _cacheTimestampTicks, DateTime.UtcNow.Ticks);
            }

            return _cachedHasRoutableIPv4;
        }

        private static bool ComputeHasRoutableIPv4()
        {
            NetworkInterface[] interfaces;
            try
            {
                interfaces = NetworkInterface.GetAllNetworkInterfaces();
            }
            catch (NetworkInformationException)
            {
                return false;
            }

            foreach (var networkInterface in interfaces)
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up)
                    continue;

                if (networkInterface.NetworkInterfaceType is NetworkInterfaceType.Loopback or NetworkInterfaceType.Tunnel)
                    continue;

                if (IsVirtualAdapter(networkInterface.Description))
                    continue;

                IPInterfaceProperties properties;
                try
                {
                    properties = networkInterface.GetIPProperties();
                }
                catch (NetworkInformationException)
                {
                    // An interface whose properties cannot be read is skipped rather than failing
                    // the whole scan.
                    continue;
                }

                // An IPv4 address without an IPv4 gateway has no route off the local link, so that
                // interface does not count.
                var hasGateway = properties.GatewayAddresses.Any(
                    gw => gw.Address.AddressFamily == AddressFamily.InterNetwork);
                if (!hasGateway)
                    continue;

                var hasRoutable = properties.UnicastAddresses.Any(
                    ua => ua.Address.AddressFamily == AddressFamily.InterNetwork && !IsLinkLocal(ua.Address));
                if (hasRoutable)
                    return true;
            }

            return false;
        }

        private const byte LinkLocalByte0 = 169;
        private const byte LinkLocalByte1 = 254;

        private static bool IsLinkLocal(IPAddress address)
        {
            var bytes = address.GetAddressBytes();
            return bytes[0] == LinkLocalByte0 && bytes[1] == LinkLocalByte1;
        }

        /// <summary>
        /// Matches the adapter description against fixed substrings, ignoring case, so a
        /// description containing "Virtual" is excluded.
        /// </summary>
        private static bool IsVirtualAdapter(string description)
        {
            return description.Contains("virtual", StringComparison.OrdinalIgnoreCase)
                || description.Contains("hyper-v", StringComparison.OrdinalIgnoreCase)
                || description.Contains("vmware", StringComparison.OrdinalIgnoreCase)
                || description.Contains("docker", StringComparison.OrdinalIgnoreCase)
                || description.Contains("wireguard", StringComparison.OrdinalIgnoreCase)
                || description.Contains("tap-windows", StringComparison.OrdinalIgnoreCase)
                || description.Contains("nordlynx", StringComparison.OrdinalIgnoreCase);
        }

        internal static string? SelectPreferredAddress(IPAddress[] addresses, bool? hasRoutableIPv4 = null)
        {
            if (addresses.Length == 0)
                return null;

            var shouldPrefer = hasRoutableIPv4 ?? LocalMachineHasRoutableIPv4();
            if (shouldPrefer)
            {
                var preferred = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                if (preferred != null)
                    return preferred.ToString();
            }
            return addresses[0].ToString();
        }

        public static string? GetHostByName(string hostName)
        {
            // A lookup failure from Dns.GetHostEntry is not caught here and reaches the caller.
            var ipHostEntry = Dns.GetHostEntry(hostName);
            return SelectPreferredAddress(ipHostEntry.AddressList);
        }

        public static async Task<string?> GetHostByNameAsync(string hostName, CancellationToken cancellationToken)
        {
            var ipHostEntry = await Dns.GetHostEntryAsync(hostName, cancellationToken).ConfigureAwait(false);
            return SelectPreferredAddress(ipHostEntry.AddressList);
        }

        /// <summary>
        /// Succeeds only for a port from 1 to 65535 and a host without a '%' zone index.
        /// "[::1]:443" yields "::1", and "example.com:8080" yields "example.com". "host:0",
        /// "host:70000", "[::1]" and ":80" all fail.
        /// </summary>
        private static bool TryExtractHost(string endpointName, out string? hostName)
        {
            if (endpointName.StartsWith('['))
            {
                var closeBracket = endpointName.IndexOf(']');
                if (closeBracket < 0)
                {
                    hostName = null;
                    return false;
                }
                var afterBracket = endpointName.AsSpan(closeBracket + 1);
                if (afterBracket.IsEmpty || afterBracket[0] != ':')
                {
                    hostName = null;
                    return false;
                }
                var afterColon = afterBracket.Slice(1);
                if (!ushort.TryParse(afterColon, out var portValue) || portValue == 0)
                {
                    hostName = null;
                    return false;
                }
                // "[]:80" gets through with an empty host, which the callers then reject.
                hostName = endpointName.Substring(1, closeBracket - 1);
                if (hostName.IndexOf('%') >= 0)
                {
                    hostName = null;
                    return false;
                }
                return true;
            }

            // Splitting at the last colon lets an unbracketed IPv6 host such as "::1:80" become
            // "::1".
            var lastColon = endpointName.LastIndexOf(':');
            if (lastColon < 0)
            {
                hostName = null;
                return false;
            }
            var portSpan = endpointName.AsSpan(lastColon + 1);
            if (!ushort.TryParse(portSpan, out var port))
            {
                hostName = null;
                return false;
            }
            if (port == 0)
            {
                hostName = null;
                return false;
            }
            hostName = endpointName.Substring(0, lastColon);
            // A host ending in ':', as from "fe80:::80", is rejected because the split point is
            // ambiguous.
            if (hostName.Length == 0 || hostName[^1] == ':')
            {
                hostName = null;
                return false;
            }
            if (hostName.IndexOf('%') >= 0)
            {
                hostName = null;
                return false;
            }
            return true;
        }

        public static string? GetHostByEndpoint(string endpointName)
        {
            if (!TryExtractHost(endpointName, out var hostName))
                return null;
            if (string.IsNullOrEmpty(hostName))
                return null;
            // A literal address is returned in its ToString form without a DNS query.
            if (IPAddress.TryParse(hostName, out var address))
                return address.ToString();
            return GetHostByName(hostName);
        }

        /// <summary>
        /// Follows the same steps as GetHostByEndpoint but awaits the DNS lookup.
        /// </summary>
        public static async Task<string?> GetHostByEndpointAsync(string endpointName, CancellationToken cancellationToken)
        {
            if (!TryExtractHost(endpointName, out var hostName))
                return null;
            if (string.IsNullOrEmpty(hostName))
                return null;
            if (IPAddress.TryParse(hostName, out var address))
                return address.ToString();
            return await GetHostByNameAsync(hostName, cancellationToken).ConfigureAwait(false);
        }
    }
}
