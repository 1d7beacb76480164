using System;

namespace ZaltaVan.Core
{
    public static class EndpointFallback
    {
        // Returns the kept address when it was resolved from the endpoint the profile names now.
        // An address kept without its source (blank) is accepted only when allowBlankSource (a restore)
        // is set. Otherwise, or when no address was kept, returns null.
        public static string Select(string address, string source, string currentEndpoint, bool allowBlankSource)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(source))
            {
                return allowBlankSource ? address : null;
            }

            return string.Equals(source, currentEndpoint, StringComparison.OrdinalIgnoreCase) ? address : null;
        }

        // Replaces the host of "host:port" or "[host]:port" with the address, keeping the port;
        // an IPv6 address goes in brackets. A null address leaves the endpoint unchanged.
        public static string WithAddress(string endpoint, string address)
        {
            if (address == null || endpoint == null)
            {
                return endpoint;
            }

            var colon = endpoint.LastIndexOf(':');
            var port = colon > endpoint.LastIndexOf(']') ? endpoint.Substring(colon) : string.Empty;
            return (address.Contains(':') ? $"[{address}]" : address) + port;
        }
    }
}
