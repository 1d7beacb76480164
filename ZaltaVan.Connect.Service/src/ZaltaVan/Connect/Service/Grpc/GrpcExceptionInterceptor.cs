/*
 * Wraps all four kinds of gRPC server call so that a client dropping mid-call is logged at info
 * level instead of failing the call. Any other exception is logged as an error and rethrown. Every
 * handler follows the same pattern: it awaits the next handler, matches an IOException by its
 * message, and writes through CommonLoggers.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using ZaltaVan.Connect.Service.Nlog;

namespace ZaltaVan.Connect.Service.Grpc;

public class GrpcExceptionInterceptor : Interceptor
{
    public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            // Awaiting here, instead of returning the task, is what lets the catch blocks see
            // exceptions raised after the handler's first await.
            return await continuation(request, context);
        }
        catch (IOException ex) when (ex.Message.Contains("Pipe is broken") || ex.Message.Contains("Pipe is not connected") || ex.Message.Contains("pipe"))
        {
            // String.Contains is case-sensitive, so "Pipe is broken" and "Pipe is not connected"
            // need their own tests alongside the lowercase "pipe".
            CommonLoggers.LogInfo($"Client disconnected during RPC call: {context.Method}");
            // For a message type, default! is null. It is returned in place of an exception, so
            // the disconnect ends the call without rethrowing.
            return default!;
        }
        catch (Exception ex)
        {
            CommonLoggers.LogError($"Unhandled exception in RPC {context.Method}: {ex.Message}");
            // throw; keeps the original stack trace for gRPC's own error handling.
            throw;
        }
    }

    public override async Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream, ServerCallContext context,
        ClientStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            return await continuation(requestStream, context);
        }
        catch (IOException ex) when (ex.Message.Contains("Pipe is broken") || ex.Message.Contains("Pipe is not connected") || ex.Message.Contains("pipe"))
        {
            CommonLoggers.LogInfo($"Client disconnected during streaming RPC: {context.Method}");
            return default!;
        }
        catch (Exception ex)
        {
            CommonLoggers.LogError($"Unhandled exception in streaming RPC {context.Method}: {ex.Message}");
            throw;
        }
    }

    public override async Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request, IServerStreamWriter<TResponse> responseStream, ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            await continuation(request, responseStream, context);
        }
        catch (IOException ex) when (ex.Message.Contains("Pipe is broken") || ex.Message.Contains("Pipe is not connected") || ex.Message.Contains("pipe"))
        {
            // Nothing is returned here, so a disconnect ends the stream without an error.
            CommonLoggers.LogInfo($"Client disconnected during server streaming: {context.Method}");
        }
        catch (Exception ex)
        {
            CommonLoggers.LogError($"Unhandled exception in server streaming {context.Method}: {ex.Message}");
            throw;
        }
    }

    public override async Task DuplexStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream, IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context, DuplexStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            await continuation(requestStream, responseStream, context);
        }
        catch (IOException ex) when (ex.Message.Contains("Pipe is broken") || ex.Message.Contains("Pipe is not connected") || ex.Message.Contains("pipe"))
        {
            // The duplex call then completes normally, so the broken stream is not reported as a
            // failure.
            CommonLoggers.LogInfo($"Client disconnected during duplex streaming: {context.Method}");
        }
        catch (Exception ex)
        {
            CommonLoggers.LogError($"Unhandled exception in duplex streaming {context.Method}: {ex.Message}");
            throw;
        }
    }
}
