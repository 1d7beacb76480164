/*
 * Describes the single-method gRPC service NorroZa.ZaltaVanGrpcLogger and provides its abstract
 * base class. RpcReadLog is a unary call that takes Empty and returns one RpcReadLogResponse.
 * Marshalling, descriptor lookup and binding follow the same pattern as the app service, and the
 * handler throws Unimplemented until a subclass overrides it.
 */
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Empty = Google.Protobuf.WellKnownTypes.Empty;

namespace NorroZa
{
    public static class ZaltaVanGrpcLogger
    {
        /// <summary>
        /// Calls reach this service at the path "/NorroZa.ZaltaVanGrpcLogger/RpcReadLog".
        /// </summary>
        private static readonly string __ServiceName = "NorroZa.ZaltaVanGrpcLogger";

        private static readonly Marshaller<Empty> __Marshaller_google_protobuf_Empty = CreateMarshaller(Empty.Parser);
        private static readonly Marshaller<RpcReadLogResponse> __Marshaller_NorroZa_RpcReadLogResponse = CreateMarshaller(RpcReadLogResponse.Parser);

        private static readonly Method<Empty, RpcReadLogResponse> __Method_RpcReadLog = new Method<Empty, RpcReadLogResponse>(MethodType.Unary, __ServiceName, "RpcReadLog", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcReadLogResponse);

        public static ServiceDescriptor Descriptor
        {
            // Looks up the service by position, index 1 of ZaltavanReflection.Descriptor.Services,
            // so it depends on the service order there.
            get { return ZaltavanReflection.Descriptor.Services[1]; }
        }

        private static Marshaller<T> CreateMarshaller<T>(MessageParser<T> parser) where T : class, IMessage<T>
        {
            return Marshallers.Create<T>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, parser));
        }

        private static void __Helper_SerializeMessage(IMessage message, SerializationContext context)
        {
            if (message is IBufferMessage)
            {
                context.SetPayloadLength(message.CalculateSize());
                message.WriteTo(context.GetBufferWriter());
                context.Complete();
                return;
            }

            context.Complete(message.ToByteArray());
        }

        private static T __Helper_DeserializeMessage<T>(DeserializationContext context, MessageParser<T> parser) where T : IMessage<T>
        {
            if (__Helper_MessageCache<T>.IsBufferMessage)
            {
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }

            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        private static class __Helper_MessageCache<T>
        {
            public static readonly bool IsBufferMessage = typeof(IBufferMessage).IsAssignableFrom(typeof(T));
        }

        /// <summary>
        /// serviceImpl must not be null here, because the handler delegate is created from it.
        /// </summary>
        public static ServerServiceDefinition BindService(ZaltaVanGrpcLoggerBase serviceImpl)
        {
            return ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_RpcReadLog, new UnaryServerMethod<Empty, RpcReadLogResponse>(serviceImpl.RpcReadLog))
                .Build();
        }

        /// <summary>
        /// A null serviceImpl registers RpcReadLog with a null handler, so only the descriptor is
        /// recorded.
        /// </summary>
        public static void BindService(ServiceBinderBase serviceBinder, ZaltaVanGrpcLoggerBase serviceImpl)
        {
            serviceBinder.AddMethod(__Method_RpcReadLog, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcReadLogResponse>(serviceImpl.RpcReadLog));
        }

        [BindServiceMethod(typeof(ZaltaVanGrpcLogger), "BindService")]
        public abstract class ZaltaVanGrpcLoggerBase
        {
            protected ZaltaVanGrpcLoggerBase()
            {
            }

            private static RpcException Unimplemented()
            {
                return new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            /// <summary>
            /// Throws synchronously with the Unimplemented status unless a subclass overrides it.
            /// </summary>
            public virtual Task<RpcReadLogResponse> RpcReadLog(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }
        }
    }
}
