/*
 * Stand-in for the named-pipe gRPC transport library, which isn't available here.
 * Serves unary gRPC calls on a named pipe (on Linux a Unix socket under /tmp). Several pipe
 * instances listen at once; each connection carries one call (see PipeFrames), handled on its own
 * task so clients are served concurrently. A connection that fails raises Error.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    public class NamedPipeServer
    {
        private const int ListenerCount = 4;

        private readonly string _pipeName;
        private readonly NamedPipeServerOptions _options;
        private readonly Dictionary<string, Func<byte[], ServerCallContext, Task<byte[]>>> _methods = new();
        private readonly HashSet<NamedPipeServerStream> _pipes = new();
        private readonly CancellationTokenSource _killed = new();

        public NamedPipeServer(string pipeName, NamedPipeServerOptions options)
        {
            _pipeName = pipeName;
            _options = options;
            ServiceBinder = new Binder(this);
        }

        public event EventHandler<NamedPipeErrorEventArgs> Error;

        public ServiceBinderBase ServiceBinder { get; }

        public void Start()
        {
            for (var i = 0; i < ListenerCount; i++)
            {
                _ = ListenAsync(CreatePipe());
            }
        }

        // Stops accepting and closes every pipe, so the name is free once this returns; calls in
        // progress get no reply and their handlers see cancellation.
        public void Kill()
        {
            lock (_pipes)
            {
                _killed.Cancel();
                foreach (var pipe in _pipes)
                {
                    pipe.Dispose();
                }
                _pipes.Clear();
            }
        }

        // Made under the lock that Kill takes, so no instance (and on Linux no socket) appears
        // after Kill.
        private NamedPipeServerStream CreatePipe()
        {
            lock (_pipes)
            {
                _killed.Token.ThrowIfCancellationRequested();
                var pipe = OperatingSystem.IsWindows() && _options.PipeSecurity != null
                    ? NamedPipeServerStreamAcl.Create(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0, _options.PipeSecurity)
                    : new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                _pipes.Add(pipe);
                return pipe;
            }
        }

        private async Task ListenAsync(NamedPipeServerStream pipe)
        {
            while (pipe != null)
            {
                var connected = false;
                try
                {
                    await pipe.WaitForConnectionAsync(_killed.Token).ConfigureAwait(false);
                    connected = true;
                }
                catch (Exception ex)
                {
                    RaiseError(ex);
                }

                // The next instance is made before this one is served or closed, so the name never
                // goes without an instance: on Linux that closes the socket and resets the clients
                // queued on it.
                NamedPipeServerStream next = null;
                try
                {
                    next = CreatePipe();
                }
                catch (Exception ex)
                {
                    RaiseError(ex);
                }

                if (connected)
                    _ = ServeAsync(pipe);
                else
                    Close(pipe);
                pipe = next;
            }
        }

        private async Task ServeAsync(NamedPipeServerStream pipe)
        {
            try
            {
                var request = await PipeFrames.ReadAsync(pipe, _killed.Token).ConfigureAwait(false);
                var method = request.ReadString();
                var deadline = new DateTime(request.ReadInt64(), DateTimeKind.Utc);
                var headers = request.ReadMetadata();
                var (status, response) = await InvokeAsync(method, deadline, headers, request.ReadBytes()).ConfigureAwait(false);
                await PipeFrames.WriteAsync(pipe, writer =>
                {
                    writer.Write((int)status.StatusCode);
                    writer.Write(status.Detail ?? "");
                    writer.WriteBytes(response);
                }, _killed.Token).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                RaiseError(ex);
            }
            finally
            {
                Close(pipe);
            }
        }

        private void Close(NamedPipeServerStream pipe)
        {
            lock (_pipes)
            {
                _pipes.Remove(pipe);
            }
            pipe.Dispose();
        }

        private async Task<(Status, byte[])> InvokeAsync(string method, DateTime deadline, Metadata headers, byte[] payload)
        {
            if (!_methods.TryGetValue(method, out var handler))
            {
                return (new Status(StatusCode.Unimplemented, $"Method {method} is not served on pipe {_pipeName}"), Array.Empty<byte>());
            }

            using var cancel = CancellationTokenSource.CreateLinkedTokenSource(_killed.Token);
            cancel.CancelAt(deadline);
            var context = new NamedPipeCallContext(method, $"pipe:{_pipeName}", deadline, headers, cancel.Token);
            try
            {
                var response = await handler(payload, context).ConfigureAwait(false);
                return (context.Status, context.Status.StatusCode == StatusCode.OK ? response : Array.Empty<byte>());
            }
            catch (RpcException ex)
            {
                return (ex.Status, Array.Empty<byte>());
            }
            catch (Exception ex)
            {
                return (new Status(StatusCode.Unknown, $"Exception was thrown by handler. {ex.GetType().Name}: {ex.Message}"), Array.Empty<byte>());
            }
        }

        // Failures caused by Kill are expected and not reported.
        private void RaiseError(Exception ex)
        {
            if (!_killed.IsCancellationRequested)
            {
                Error?.Invoke(this, new NamedPipeErrorEventArgs(ex));
            }
        }

        private sealed class Binder(NamedPipeServer server) : ServiceBinderBase
        {
            // Only unary methods are served; the other kinds keep the base class's refusal.
            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler)
            {
                server._methods[method.FullName] = async (payload, context) =>
                {
                    var call = handler;
                    for (var i = server._options.Interceptors.Count - 1; i >= 0; i--)
                    {
                        var interceptor = server._options.Interceptors[i];
                        var next = call;
                        call = (request, callContext) => interceptor.UnaryServerHandler(request, callContext, next);
                    }
                    var response = await call(method.RequestMarshaller.Deserialize(payload), context).ConfigureAwait(false);
                    return method.ResponseMarshaller.Serialize(response);
                };
            }
        }
    }
}
