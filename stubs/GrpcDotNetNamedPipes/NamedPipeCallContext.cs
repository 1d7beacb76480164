/*
 * Stand-in for the named-pipe gRPC transport library, which isn't available here.
 * The ServerCallContext a handler sees for one call received by NamedPipeServer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    internal class NamedPipeCallContext(string method, string peer, DateTime deadline, Metadata requestHeaders, CancellationToken cancellationToken) : ServerCallContext
    {
        protected override string MethodCore => method;
        protected override string HostCore => ".";
        protected override string PeerCore => peer;
        protected override DateTime DeadlineCore => deadline;
        protected override Metadata RequestHeadersCore => requestHeaders;
        protected override CancellationToken CancellationTokenCore => cancellationToken;
        protected override Metadata ResponseTrailersCore { get; } = new Metadata();
        protected override Status StatusCore { get; set; }
        protected override WriteOptions WriteOptionsCore { get; set; }
        protected override AuthContext AuthContextCore { get; } = new AuthContext(null, new Dictionary<string, List<AuthProperty>>());

        protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) => throw new NotSupportedException();

        // Response headers are not carried over the pipe.
        protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
    }
}
