/*
 * Finds the private networks this machine is attached to, so traffic to them can bypass the
 * tunnel.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace ZaltaVan.Connect.Service.Extensions
{
    public static class IpHelper
    {
        private static readonly IPNetwork[] PrivateRanges =
        [
            IPNetwork.Parse("10.0.0.0/8"),
            IPNetwork.Parse("172.16.0.0/12"),
            IPNetwork.Parse("192.168.0.0/16"),
            IPNetwork.Parse("fc00::/7")
        ];

        /// <summary>
        /// The networks, in CIDR form (e.g. 192.168.1.0/24), of the unicast addresses of every
        /// interface that is up whose address lies in a private range; each network once.
        /// </summary>
        public static List<string> GetPrivateLocalNetworks()
        {
            var networks = new List<string>();
            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus != OperationalStatus.Up)
                    continue;

                foreach (var unicast in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    if (!PrivateRanges.Any(range => range.Contains(unicast.Address)))
                        continue;

                    // Clears the host bits, leaving the network address.
                    var bytes = unicast.Address.GetAddressBytes();
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        var bits = Math.Clamp(unicast.PrefixLength - i * 8, 0, 8);
                        bytes[i] &= (byte)(0xFF00 >> bits);
                    }

                    var network = new IPNetwork(new IPAddress(bytes), unicast.PrefixLength).ToString();
                    if (!networks.Contains(network))
                        networks.Add(network);
                }
            }

            return networks;
        }
    }
}
