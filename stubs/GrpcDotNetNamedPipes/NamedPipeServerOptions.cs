/*
 * Stand-in for the named-pipe gRPC transport library, which isn't available here.
 * Server settings: the access rules for the pipe (applied on Windows only, where pipes carry
 * them) and the interceptors every call runs through, first in the list outermost.
 */
using System.Collections.Generic;
using System.IO.Pipes;
using Grpc.Core.Interceptors;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    public class NamedPipeServerOptions
    {
        public PipeSecurity PipeSecurity { get; set; }

        public IList<Interceptor> Interceptors { get; } = new List<Interceptor>();
    }
}
