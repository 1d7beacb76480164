/*
 * Stand-in for the named-pipe gRPC transport library, which isn't available here.
 * Client side: a CallInvoker making unary calls to a NamedPipeServer, one connection per call.
 * Server status comes back as RpcException; a server that can't be reached within
 * ConnectionTimeout gives Unavailable; the call's deadline and cancellation token are honoured.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace ZaltaVan.Core.External.GrpcDotNetNamedPipes
{
    public class NamedPipeChannel : CallInvoker
    {
        private readonly string _serverName;
        private readonly string _pipeName;
        private readonly NamedPipeChannelOptions _options;

        public NamedPipeChannel(string serverName, string pipeName) : this(serverName, pipeName, new NamedPipeChannelOptions())
        {
        }

        public NamedPipeChannel(string serverName, string pipeName, NamedPipeChannelOptions options)
        {
            _serverName = serverName;
            _pipeName = pipeName;
            _options = options;
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            return CallAsync(method, options, request, options.CancellationToken).GetAwaiter().GetResult();
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var cancel = CancellationTokenSource.CreateLinkedTokenSource(options.CancellationToken);
            var response = CallAsync(method, options, request, cancel.Token);
            // Response headers and trailers are always empty in this stub, and the server sends
            // none back, whereas the library returns the headers and trailers that the server set.
            return new AsyncUnaryCall<TResponse>(response, Task.FromResult(new Metadata()), () => GetStatus(response), () => new Metadata(), cancel.Cancel);
        }

        /// <summary>
        /// Streaming calls of any kind throw NotSupportedException in this stub, unlike the
        /// GrpcDotNetNamedPipes library, whose channel also carries client streaming, server
        /// streaming and duplex calls over the pipe.
        /// </summary>
        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
            => throw new NotSupportedException("Only unary calls are supported over the pipe.");

        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
            => throw new NotSupportedException("Only unary calls are supported over the pipe.");

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options)
            => throw new NotSupportedException("Only unary calls are supported over the pipe.");

        private static Status GetStatus(Task response)
        {
            if (response.IsCompletedSuccessfully)
                return Status.DefaultSuccess;
            if (response.Exception?.InnerException is RpcException ex)
                return ex.Status;
            throw new InvalidOperationException("The call has not finished.");
        }

        private async Task<TResponse> CallAsync<TRequest, TResponse>(Method<TRequest, TResponse> method, CallOptions options, TRequest request, CancellationToken cancel)
        {
            var deadline = options.Deadline ?? DateTime.MaxValue;
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel);
            timeout.CancelAt(deadline);
            try
            {
                var pipeOptions = PipeOptions.Asynchronous | (_options.CurrentUserOnly ? PipeOptions.CurrentUserOnly : PipeOptions.None);
                using var pipe = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.InOut, pipeOptions, _options.ImpersonationLevel);
                await pipe.ConnectAsync(_options.ConnectionTimeout, timeout.Token).ConfigureAwait(false);

                var payload = method.RequestMarshaller.Serialize(request);
                await PipeFrames.WriteAsync(pipe, writer =>
                {
                    writer.Write(method.FullName);
                    writer.Write(deadline.Ticks);
                    writer.WriteMetadata(options.Headers);
                    writer.WriteBytes(payload);
                }, timeout.Token).ConfigureAwait(false);

                var reply = await PipeFrames.ReadAsync(pipe, timeout.Token).ConfigureAwait(false);
                var status = new Status((StatusCode)reply.ReadInt32(), reply.ReadString());
                var response = reply.ReadBytes();
                if (status.StatusCode != StatusCode.OK)
                    throw new RpcException(status);
                return method.ResponseMarshaller.Deserialize(response);
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                throw new RpcException(new Status(StatusCode.Cancelled, "Call cancelled by the client."));
            }
            catch (OperationCanceledException)
            {
                throw new RpcException(new Status(StatusCode.DeadlineExceeded, "Deadline exceeded."));
            }
            catch (Exception ex) when (ex is TimeoutException || ex is IOException)
            {
                throw new RpcException(new Status(StatusCode.Unavailable, $"Pipe {_pipeName}: {ex.Message}", ex));
            }
        }
    }
}
