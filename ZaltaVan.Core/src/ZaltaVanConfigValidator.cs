using System;
using System.Collections.Generic;

namespace ZaltaVan.Core
{
    public static class ZaltaVanConfigValidator
    {
        private static readonly HashSet<string> DefaultAllowedIps = new HashSet<string> { "0.0.0.0/0", "::/0" };

        // True when the list routes everything: exactly 0.0.0.0/0 and ::/0, in any order and spacing.
        public static bool IsDefaultAllowedIps(string allowedIps)
        {
            return allowedIps != null &&
                   DefaultAllowedIps.SetEquals(allowedIps.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
