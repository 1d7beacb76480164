/*
 * Holds client settings for a named-pipe channel: a current-user restriction, an impersonation
 * level, and a connect timeout in milliseconds that defaults to 30000.
 */
using System;
using System.Security.Principal;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    public class NamedPipeChannelOptions
    {
        public bool CurrentUserOnly { get; set; }

        public TokenImpersonationLevel ImpersonationLevel { get; set; }

        public int ConnectionTimeout { get; set; } = (int)TimeSpan.FromSeconds(30).TotalMilliseconds;
    }
}
