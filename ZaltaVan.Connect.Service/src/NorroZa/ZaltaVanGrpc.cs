/*
 * Defines the gRPC contract for a service with six unary calls, and binds a server implementation
 * to it. Each call pairs the service name with a method name and with marshallers for its request
 * and response message types. The marshallers move Protocol Buffers messages to and from the wire,
 * using the buffer-based path when a message type supports it. Either BindService overload
 * registers the implementation's handlers with the server. Derived classes override only the calls
 * they support, and any call left alone answers with an Unimplemented status.
 */
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Empty = Google.Protobuf.WellKnownTypes.Empty;

namespace NorroZa
{
    public static class ZaltaVanGrpc
    {
        /// <summary>
        /// Prefixes every method path, so a call reaches the server as
        /// "/NorroZa.ZaltaVanGrpc/RpcConnect"; a client must use the same string or its calls will
        /// not match.
        /// </summary>
        private static readonly string __ServiceName = "NorroZa.ZaltaVanGrpc";

        /// <summary>
        /// Only one marshaller exists per message type, and methods that share a type share it, as
        /// both Empty-based methods do for request and response.
        /// </summary>
        private static readonly Marshaller<Empty> __Marshaller_google_protobuf_Empty = CreateMarshaller(Empty.Parser);
        private static readonly Marshaller<RpcClientHelloRequest> __Marshaller_NorroZa_RpcClientHelloRequest = CreateMarshaller(RpcClientHelloRequest.Parser);
        private static readonly Marshaller<RpcServerHelloResponse> __Marshaller_NorroZa_RpcServerHelloResponse = CreateMarshaller(RpcServerHelloResponse.Parser);
        private static readonly Marshaller<RpcConnectRequest> __Marshaller_NorroZa_RpcConnectRequest = CreateMarshaller(RpcConnectRequest.Parser);
        private static readonly Marshaller<RpcConnectResponse> __Marshaller_NorroZa_RpcConnectResponse = CreateMarshaller(RpcConnectResponse.Parser);
        private static readonly Marshaller<RpcDisconnectRequest> __Marshaller_NorroZa_RpcDisconnectRequest = CreateMarshaller(RpcDisconnectRequest.Parser);
        private static readonly Marshaller<RpcDisconnectResponse> __Marshaller_NorroZa_RpcDisconnectResponse = CreateMarshaller(RpcDisconnectResponse.Parser);
        private static readonly Marshaller<RpcGetConnectionStatusRequest> __Marshaller_NorroZa_RpcGetConnectionStatusRequest = CreateMarshaller(RpcGetConnectionStatusRequest.Parser);
        private static readonly Marshaller<RpcGetConnectionStatusResponse> __Marshaller_NorroZa_RpcGetConnectionStatusResponse = CreateMarshaller(RpcGetConnectionStatusResponse.Parser);

        /// <summary>
        /// All six methods are unary, with one request and one response each, which is why both
        /// binders wrap them in UnaryServerMethod.
        /// </summary>
        private static readonly Method<RpcClientHelloRequest, RpcServerHelloResponse> __Method_RpcClientHello = new Method<RpcClientHelloRequest, RpcServerHelloResponse>(MethodType.Unary, __ServiceName, "RpcClientHello", __Marshaller_NorroZa_RpcClientHelloRequest, __Marshaller_NorroZa_RpcServerHelloResponse);
        private static readonly Method<RpcConnectRequest, RpcConnectResponse> __Method_RpcConnect = new Method<RpcConnectRequest, RpcConnectResponse>(MethodType.Unary, __ServiceName, "RpcConnect", __Marshaller_NorroZa_RpcConnectRequest, __Marshaller_NorroZa_RpcConnectResponse);
        private static readonly Method<RpcDisconnectRequest, RpcDisconnectResponse> __Method_RpcDisconnect = new Method<RpcDisconnectRequest, RpcDisconnectResponse>(MethodType.Unary, __ServiceName, "RpcDisconnect", __Marshaller_NorroZa_RpcDisconnectRequest, __Marshaller_NorroZa_RpcDisconnectResponse);
        private static readonly Method<RpcGetConnectionStatusRequest, RpcGetConnectionStatusResponse> __Method_RpcGetConnectionStatus = new Method<RpcGetConnectionStatusRequest, RpcGetConnectionStatusResponse>(MethodType.Unary, __ServiceName, "RpcGetConnectionStatus", __Marshaller_NorroZa_RpcGetConnectionStatusRequest, __Marshaller_NorroZa_RpcGetConnectionStatusResponse);
        private static readonly Method<Empty, Empty> __Method_RpcReloadConfig = new Method<Empty, Empty>(MethodType.Unary, __ServiceName, "RpcReloadConfig", __Marshaller_google_protobuf_Empty, __Marshaller_google_protobuf_Empty);
        private static readonly Method<Empty, Empty> __Method_RpcResetNetworkLock = new Method<Empty, Empty>(MethodType.Unary, __ServiceName, "RpcResetNetworkLock", __Marshaller_google_protobuf_Empty, __Marshaller_google_protobuf_Empty);

        public static ServiceDescriptor Descriptor
        {
            // Returns the first service declared in the generated reflection file, so this depends
            // on that service staying at index zero.
            get { return ZaltavanReflection.Descriptor.Services[0]; }
        }

        private static Marshaller<T> CreateMarshaller<T>(MessageParser<T> parser) where T : class, IMessage<T>
        {
            // The serializer is shared by all types, while the deserializer lambda captures the
            // type's parser, so each marshaller knows how to build its own messages.
            return Marshallers.Create<T>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, parser));
        }

        private static void __Helper_SerializeMessage(IMessage message, SerializationContext context)
        {
            // Buffer-capable messages are written straight into the transport's buffer, which
            // avoids making an intermediate byte array.
            if (message is IBufferMessage)
            {
                // The payload length must be set before writing, so the size is computed from the
                // message up front.
                context.SetPayloadLength(message.CalculateSize());
                message.WriteTo(context.GetBufferWriter());
                context.Complete();
                // Returning here keeps Complete from being called a second time with a byte array.
                return;
            }

            // Messages without buffer support are serialized to a new array, and the array is
            // handed over whole.
            context.Complete(message.ToByteArray());
        }

        private static T __Helper_DeserializeMessage<T>(DeserializationContext context, MessageParser<T> parser) where T : IMessage<T>
        {
            // Buffer-capable types parse the payload as a ReadOnlySequence without copying; other
            // types get the payload copied into a new array first.
            if (__Helper_MessageCache<T>.IsBufferMessage)
            {
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }

            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        private static class __Helper_MessageCache<T>
        {
            /// <summary>
            /// Each closed generic type computes this flag once, when that type is first used, so
            /// the reflection check is not repeated on every message.
            /// </summary>
            public static readonly bool IsBufferMessage = typeof(IBufferMessage).IsAssignableFrom(typeof(T));
        }

        public static ServerServiceDefinition BindService(ZaltaVanGrpcBase serviceImpl)
        {
            // Builds a standalone definition by registering each method's descriptor together with
            // a delegate to the matching handler on the given instance.
            return ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_RpcClientHello, new UnaryServerMethod<RpcClientHelloRequest, RpcServerHelloResponse>(serviceImpl.RpcClientHello))
                .AddMethod(__Method_RpcConnect, new UnaryServerMethod<RpcConnectRequest, RpcConnectResponse>(serviceImpl.RpcConnect))
                .AddMethod(__Method_RpcDisconnect, new UnaryServerMethod<RpcDisconnectRequest, RpcDisconnectResponse>(serviceImpl.RpcDisconnect))
                .AddMethod(__Method_RpcGetConnectionStatus, new UnaryServerMethod<RpcGetConnectionStatusRequest, RpcGetConnectionStatusResponse>(serviceImpl.RpcGetConnectionStatus))
                .AddMethod(__Method_RpcReloadConfig, new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcReloadConfig))
                .AddMethod(__Method_RpcResetNetworkLock, new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcResetNetworkLock))
                .Build();
        }

        public static void BindService(ServiceBinderBase serviceBinder, ZaltaVanGrpcBase serviceImpl)
        {
            // When serviceImpl is null, each method descriptor still reaches the binder, but with
            // a null handler, so the binder can learn the methods without an instance.
            serviceBinder.AddMethod(__Method_RpcClientHello, serviceImpl == null ? null : new UnaryServerMethod<RpcClientHelloRequest, RpcServerHelloResponse>(serviceImpl.RpcClientHello));
            serviceBinder.AddMethod(__Method_RpcConnect, serviceImpl == null ? null : new UnaryServerMethod<RpcConnectRequest, RpcConnectResponse>(serviceImpl.RpcConnect));
            serviceBinder.AddMethod(__Method_RpcDisconnect, serviceImpl == null ? null : new UnaryServerMethod<RpcDisconnectRequest, RpcDisconnectResponse>(serviceImpl.RpcDisconnect));
            serviceBinder.AddMethod(__Method_RpcGetConnectionStatus, serviceImpl == null ? null : new UnaryServerMethod<RpcGetConnectionStatusRequest, RpcGetConnectionStatusResponse>(serviceImpl.RpcGetConnectionStatus));
            serviceBinder.AddMethod(__Method_RpcReloadConfig, serviceImpl == null ? null : new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcReloadConfig));
            serviceBinder.AddMethod(__Method_RpcResetNetworkLock, serviceImpl == null ? null : new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcResetNetworkLock));
        }

        /// <summary>
        /// The attribute names the static BindService method, so a host can find how to register a
        /// subclass of this base.
        /// </summary>
        [BindServiceMethod(typeof(ZaltaVanGrpc), "BindService")]
        public abstract class ZaltaVanGrpcBase
        {
            protected ZaltaVanGrpcBase()
            {
            }

            /// <summary>
            /// Each unimplemented call builds a new exception whose status has an empty detail
            /// message.
            /// </summary>
            private static RpcException Unimplemented()
            {
                return new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            public virtual Task<RpcServerHelloResponse> RpcClientHello(RpcClientHelloRequest request, ServerCallContext context)
            {
                // The exception is thrown before any Task is returned, and the gRPC runtime
                // reports it to the caller as StatusCode.Unimplemented.
                throw Unimplemented();
            }

            public virtual Task<RpcConnectResponse> RpcConnect(RpcConnectRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcDisconnectResponse> RpcDisconnect(RpcDisconnectRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcGetConnectionStatusResponse> RpcGetConnectionStatus(RpcGetConnectionStatusRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Both Empty-typed calls carry no data either way, so the call and its status are all
            /// they convey.
            /// </summary>
            public virtual Task<Empty> RpcReloadConfig(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<Empty> RpcResetNetworkLock(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }
        }
    }
}
