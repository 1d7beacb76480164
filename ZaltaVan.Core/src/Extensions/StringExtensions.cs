using System;

namespace ZaltaVan.Core.Extensions
{
    public static class StringExtensions
    {
        // Profile flags such as BypassLanTraffic or VirtualAdapterMode are written as "true" or "1";
        // an unset (null) flag is false.
        public static bool IsTrue(this string value)
        {
            value = value?.Trim();
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
