/*
 * Describes the gRPC service NorroZa.ZaltaVanGrpcApp to the Grpc.Core runtime and gives servers an
 * abstract base class to implement it. Each message type gets a marshaller built from its protobuf
 * parser. Each RPC gets a Method descriptor that pairs the service name and method name with its
 * request and response marshallers. The two BindService overloads join those descriptors to the
 * virtual handlers of a ZaltaVanGrpcAppBase subclass, so incoming bytes pass through a
 * deserializer into a handler and the handler's result leaves through a serializer. All state is
 * static and read-only, built once on first use; the static fields must keep their textual order
 * because later initializers read earlier ones.
 */
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Empty = Google.Protobuf.WellKnownTypes.Empty;

namespace NorroZa
{
    /// <summary>
    /// Holds only static members; hosts reach the service through Descriptor, the BindService
    /// overloads and the nested base class.
    /// </summary>
    public static class ZaltaVanGrpcApp
    {
        /// <summary>
        /// Joined with a method name, this forms the call path, e.g.
        /// "/NorroZa.ZaltaVanGrpcApp/RpcGetProfile"; client and server must use the same string, or
        /// calls do not match these handlers.
        /// </summary>
        private static readonly string __ServiceName = "NorroZa.ZaltaVanGrpcApp";

        /// <summary>
        /// There is one marshaller per message type, shared by every method that uses that type;
        /// Empty, for instance, is the request or response of many methods below. These fields must
        /// stay above the Method fields, because C# runs static initializers in textual order and a
        /// Method built first would receive null marshallers.
        /// </summary>
        private static readonly Marshaller<Empty> __Marshaller_google_protobuf_Empty = CreateMarshaller(Empty.Parser);
        private static readonly Marshaller<RpcProtoGetProfileListResporse> __Marshaller_NorroZa_RpcProtoGetProfileListResporse = CreateMarshaller(RpcProtoGetProfileListResporse.Parser);
        /// <summary>
        /// The RpcGetProfileRequest and RpcGetProfileResponse marshallers also serve
        /// RpcExportProfile.
        /// </summary>
        private static readonly Marshaller<RpcGetProfileRequest> __Marshaller_NorroZa_RpcGetProfileRequest = CreateMarshaller(RpcGetProfileRequest.Parser);
        private static readonly Marshaller<RpcGetProfileResponse> __Marshaller_NorroZa_RpcGetProfileResponse = CreateMarshaller(RpcGetProfileResponse.Parser);
        private static readonly Marshaller<RpcSetProfileRequest> __Marshaller_NorroZa_RpcSetProfileRequest = CreateMarshaller(RpcSetProfileRequest.Parser);
        private static readonly Marshaller<RpcSetProfileResponse> __Marshaller_NorroZa_RpcSetProfileResponse = CreateMarshaller(RpcSetProfileResponse.Parser);
        private static readonly Marshaller<RpcRemoveProfileRequest> __Marshaller_NorroZa_RpcRemoveProfileRequest = CreateMarshaller(RpcRemoveProfileRequest.Parser);
        private static readonly Marshaller<RpcRemoveProfileResponse> __Marshaller_NorroZa_RpcRemoveProfileResponse = CreateMarshaller(RpcRemoveProfileResponse.Parser);
        private static readonly Marshaller<RpcDuplicateProfileRequest> __Marshaller_NorroZa_RpcDuplicateProfileRequest = CreateMarshaller(RpcDuplicateProfileRequest.Parser);
        private static readonly Marshaller<RpcDuplicateProfileResponse> __Marshaller_NorroZa_RpcDuplicateProfileResponse = CreateMarshaller(RpcDuplicateProfileResponse.Parser);
        private static readonly Marshaller<RpcImportProfileRequest> __Marshaller_NorroZa_RpcImportProfileRequest = CreateMarshaller(RpcImportProfileRequest.Parser);
        private static readonly Marshaller<RpcImportProfileResponse> __Marshaller_NorroZa_RpcImportProfileResponse = CreateMarshaller(RpcImportProfileResponse.Parser);
        private static readonly Marshaller<RpcRenameProfileRequest> __Marshaller_NorroZa_RpcRenameProfileRequest = CreateMarshaller(RpcRenameProfileRequest.Parser);
        private static readonly Marshaller<RpcRenameProfileResponse> __Marshaller_NorroZa_RpcRenameProfileResponse = CreateMarshaller(RpcRenameProfileResponse.Parser);
        /// <summary>
        /// The same marshaller is the response of RpcGetServiceConfig and the request of
        /// RpcSetServiceConfig, so a client can send back the config message it read.
        /// </summary>
        private static readonly Marshaller<RpcProtoServiceConfig> __Marshaller_NorroZa_RpcProtoServiceConfig = CreateMarshaller(RpcProtoServiceConfig.Parser);
        private static readonly Marshaller<RpcProtoSetServiceConfigResponse> __Marshaller_NorroZa_RpcProtoSetServiceConfigResponse = CreateMarshaller(RpcProtoSetServiceConfigResponse.Parser);
        private static readonly Marshaller<RpcFeedbackBuildRequest> __Marshaller_NorroZa_RpcFeedbackBuildRequest = CreateMarshaller(RpcFeedbackBuildRequest.Parser);
        private static readonly Marshaller<RpcFeedbackBuildResponse> __Marshaller_NorroZa_RpcFeedbackBuildResponse = CreateMarshaller(RpcFeedbackBuildResponse.Parser);
        private static readonly Marshaller<RpcFeedbackSendRequest> __Marshaller_NorroZa_RpcFeedbackSendRequest = CreateMarshaller(RpcFeedbackSendRequest.Parser);
        private static readonly Marshaller<RpcFeedbackSendResponse> __Marshaller_NorroZa_RpcFeedbackSendResponse = CreateMarshaller(RpcFeedbackSendResponse.Parser);
        private static readonly Marshaller<RpcFeedbackStatus> __Marshaller_NorroZa_RpcFeedbackStatus = CreateMarshaller(RpcFeedbackStatus.Parser);
        /// <summary>
        /// Runs once per chunk written to the download stream, not once per call.
        /// </summary>
        private static readonly Marshaller<RpcFeedbackDownloadChunk> __Marshaller_NorroZa_RpcFeedbackDownloadChunk = CreateMarshaller(RpcFeedbackDownloadChunk.Parser);
        private static readonly Marshaller<RpcLicenseListResponse> __Marshaller_NorroZa_RpcLicenseListResponse = CreateMarshaller(RpcLicenseListResponse.Parser);
        private static readonly Marshaller<RpcAddLicenseRequest> __Marshaller_NorroZa_RpcAddLicenseRequest = CreateMarshaller(RpcAddLicenseRequest.Parser);
        private static readonly Marshaller<RpcAddLicenseResponse> __Marshaller_NorroZa_RpcAddLicenseResponse = CreateMarshaller(RpcAddLicenseResponse.Parser);
        private static readonly Marshaller<RpcRemoveLicenseRequest> __Marshaller_NorroZa_RpcRemoveLicenseRequest = CreateMarshaller(RpcRemoveLicenseRequest.Parser);
        private static readonly Marshaller<RpcRemoveLicenseResponse> __Marshaller_NorroZa_RpcRemoveLicenseResponse = CreateMarshaller(RpcRemoveLicenseResponse.Parser);
        private static readonly Marshaller<RpcSetActiveLicenseRequest> __Marshaller_NorroZa_RpcSetActiveLicenseRequest = CreateMarshaller(RpcSetActiveLicenseRequest.Parser);
        private static readonly Marshaller<RpcSetActiveLicenseResponse> __Marshaller_NorroZa_RpcSetActiveLicenseResponse = CreateMarshaller(RpcSetActiveLicenseResponse.Parser);

        /// <summary>
        /// Each descriptor pairs a call type, the service name, the method name and the request and
        /// response marshallers. The method-name string is what travels on the wire, so renaming
        /// this field changes nothing for clients, while changing the string breaks their calls. Of
        /// the 22 descriptors, all are unary except RpcFeedbackDownload.
        /// </summary>
        private static readonly Method<Empty, RpcProtoGetProfileListResporse> __Method_RpcGetProfileList = new Method<Empty, RpcProtoGetProfileListResporse>(MethodType.Unary, __ServiceName, "RpcGetProfileList", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcProtoGetProfileListResporse);
        private static readonly Method<RpcGetProfileRequest, RpcGetProfileResponse> __Method_RpcGetProfile = new Method<RpcGetProfileRequest, RpcGetProfileResponse>(MethodType.Unary, __ServiceName, "RpcGetProfile", __Marshaller_NorroZa_RpcGetProfileRequest, __Marshaller_NorroZa_RpcGetProfileResponse);
        private static readonly Method<RpcSetProfileRequest, RpcSetProfileResponse> __Method_RpcSetProfile = new Method<RpcSetProfileRequest, RpcSetProfileResponse>(MethodType.Unary, __ServiceName, "RpcSetProfile", __Marshaller_NorroZa_RpcSetProfileRequest, __Marshaller_NorroZa_RpcSetProfileResponse);
        private static readonly Method<RpcRemoveProfileRequest, RpcRemoveProfileResponse> __Method_RpcRemoveProfile = new Method<RpcRemoveProfileRequest, RpcRemoveProfileResponse>(MethodType.Unary, __ServiceName, "RpcRemoveProfile", __Marshaller_NorroZa_RpcRemoveProfileRequest, __Marshaller_NorroZa_RpcRemoveProfileResponse);
        private static readonly Method<RpcDuplicateProfileRequest, RpcDuplicateProfileResponse> __Method_RpcDuplicateProfile = new Method<RpcDuplicateProfileRequest, RpcDuplicateProfileResponse>(MethodType.Unary, __ServiceName, "RpcDuplicateProfile", __Marshaller_NorroZa_RpcDuplicateProfileRequest, __Marshaller_NorroZa_RpcDuplicateProfileResponse);
        private static readonly Method<RpcImportProfileRequest, RpcImportProfileResponse> __Method_RpcImportProfile = new Method<RpcImportProfileRequest, RpcImportProfileResponse>(MethodType.Unary, __ServiceName, "RpcImportProfile", __Marshaller_NorroZa_RpcImportProfileRequest, __Marshaller_NorroZa_RpcImportProfileResponse);
        /// <summary>
        /// Reuses the request and response types of RpcGetProfile, so only the method name tells
        /// the two calls apart; both handlers receive and return identical message shapes.
        /// </summary>
        private static readonly Method<RpcGetProfileRequest, RpcGetProfileResponse> __Method_RpcExportProfile = new Method<RpcGetProfileRequest, RpcGetProfileResponse>(MethodType.Unary, __ServiceName, "RpcExportProfile", __Marshaller_NorroZa_RpcGetProfileRequest, __Marshaller_NorroZa_RpcGetProfileResponse);
        private static readonly Method<RpcRenameProfileRequest, RpcRenameProfileResponse> __Method_RpcRenameProfile = new Method<RpcRenameProfileRequest, RpcRenameProfileResponse>(MethodType.Unary, __ServiceName, "RpcRenameProfile", __Marshaller_NorroZa_RpcRenameProfileRequest, __Marshaller_NorroZa_RpcRenameProfileResponse);
        private static readonly Method<Empty, RpcProtoServiceConfig> __Method_RpcGetServiceConfig = new Method<Empty, RpcProtoServiceConfig>(MethodType.Unary, __ServiceName, "RpcGetServiceConfig", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcProtoServiceConfig);
        private static readonly Method<RpcProtoServiceConfig, RpcProtoSetServiceConfigResponse> __Method_RpcSetServiceConfig = new Method<RpcProtoServiceConfig, RpcProtoSetServiceConfigResponse>(MethodType.Unary, __ServiceName, "RpcSetServiceConfig", __Marshaller_NorroZa_RpcProtoServiceConfig, __Marshaller_NorroZa_RpcProtoSetServiceConfigResponse);
        /// <summary>
        /// RpcFeedbackStart, RpcFeedbackFinish and RpcFeedbackCancel carry no data in either
        /// direction; their whole effect lies in the handler a subclass supplies.
        /// </summary>
        private static readonly Method<Empty, Empty> __Method_RpcFeedbackStart = new Method<Empty, Empty>(MethodType.Unary, __ServiceName, "RpcFeedbackStart", __Marshaller_google_protobuf_Empty, __Marshaller_google_protobuf_Empty);
        private static readonly Method<RpcFeedbackBuildRequest, RpcFeedbackBuildResponse> __Method_RpcFeedbackBuild = new Method<RpcFeedbackBuildRequest, RpcFeedbackBuildResponse>(MethodType.Unary, __ServiceName, "RpcFeedbackBuild", __Marshaller_NorroZa_RpcFeedbackBuildRequest, __Marshaller_NorroZa_RpcFeedbackBuildResponse);
        private static readonly Method<RpcFeedbackSendRequest, RpcFeedbackSendResponse> __Method_RpcFeedbackSend = new Method<RpcFeedbackSendRequest, RpcFeedbackSendResponse>(MethodType.Unary, __ServiceName, "RpcFeedbackSend", __Marshaller_NorroZa_RpcFeedbackSendRequest, __Marshaller_NorroZa_RpcFeedbackSendResponse);
        private static readonly Method<Empty, RpcFeedbackStatus> __Method_RpcFeedbackGetStatus = new Method<Empty, RpcFeedbackStatus>(MethodType.Unary, __ServiceName, "RpcFeedbackGetStatus", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcFeedbackStatus);
        private static readonly Method<Empty, Empty> __Method_RpcFeedbackFinish = new Method<Empty, Empty>(MethodType.Unary, __ServiceName, "RpcFeedbackFinish", __Marshaller_google_protobuf_Empty, __Marshaller_google_protobuf_Empty);
        private static readonly Method<Empty, Empty> __Method_RpcFeedbackCancel = new Method<Empty, Empty>(MethodType.Unary, __ServiceName, "RpcFeedbackCancel", __Marshaller_google_protobuf_Empty, __Marshaller_google_protobuf_Empty);
        /// <summary>
        /// The only server-streaming descriptor: one Empty request yields a sequence of
        /// RpcFeedbackDownloadChunk messages, each marshalled separately. It must be bound with a
        /// ServerStreamingServerMethod, as both BindService overloads do.
        /// </summary>
        private static readonly Method<Empty, RpcFeedbackDownloadChunk> __Method_RpcFeedbackDownload = new Method<Empty, RpcFeedbackDownloadChunk>(MethodType.ServerStreaming, __ServiceName, "RpcFeedbackDownload", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcFeedbackDownloadChunk);
        /// <summary>
        /// RpcGetLicenses and RpcReloadLicenses share request and response types; only their
        /// handlers differ.
        /// </summary>
        private static readonly Method<Empty, RpcLicenseListResponse> __Method_RpcGetLicenses = new Method<Empty, RpcLicenseListResponse>(MethodType.Unary, __ServiceName, "RpcGetLicenses", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcLicenseListResponse);
        private static readonly Method<Empty, RpcLicenseListResponse> __Method_RpcReloadLicenses = new Method<Empty, RpcLicenseListResponse>(MethodType.Unary, __ServiceName, "RpcReloadLicenses", __Marshaller_google_protobuf_Empty, __Marshaller_NorroZa_RpcLicenseListResponse);
        private static readonly Method<RpcAddLicenseRequest, RpcAddLicenseResponse> __Method_RpcAddLicense = new Method<RpcAddLicenseRequest, RpcAddLicenseResponse>(MethodType.Unary, __ServiceName, "RpcAddLicense", __Marshaller_NorroZa_RpcAddLicenseRequest, __Marshaller_NorroZa_RpcAddLicenseResponse);
        private static readonly Method<RpcRemoveLicenseRequest, RpcRemoveLicenseResponse> __Method_RpcRemoveLicense = new Method<RpcRemoveLicenseRequest, RpcRemoveLicenseResponse>(MethodType.Unary, __ServiceName, "RpcRemoveLicense", __Marshaller_NorroZa_RpcRemoveLicenseRequest, __Marshaller_NorroZa_RpcRemoveLicenseResponse);
        private static readonly Method<RpcSetActiveLicenseRequest, RpcSetActiveLicenseResponse> __Method_RpcSetActiveLicense = new Method<RpcSetActiveLicenseRequest, RpcSetActiveLicenseResponse>(MethodType.Unary, __ServiceName, "RpcSetActiveLicense", __Marshaller_NorroZa_RpcSetActiveLicenseRequest, __Marshaller_NorroZa_RpcSetActiveLicenseResponse);

        /// <summary>
        /// Looks up the protobuf description of this service by position, index 2 in the services
        /// list of ZaltavanReflection.Descriptor, while the logger service reads index 1. If the
        /// service order there changes, this returns another service's descriptor without any
        /// error.
        /// </summary>
        public static ServiceDescriptor Descriptor
        {
            get { return ZaltavanReflection.Descriptor.Services[2]; }
        }

        /// <summary>
        /// Builds a Grpc.Core marshaller from a protobuf parser. Serialization uses the same static
        /// helper for every type, while the deserializer lambda captures this parser, so each
        /// marshaller parses its own message type.
        /// </summary>
        private static Marshaller<T> CreateMarshaller<T>(MessageParser<T> parser) where T : class, IMessage<T>
        {
            return Marshallers.Create<T>(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, parser));
        }

        /// <summary>
        /// Writes one message into the outgoing payload. A message that implements IBufferMessage
        /// is written straight into the context's buffer writer; any other message is turned into a
        /// byte array first.
        /// </summary>
        private static void __Helper_SerializeMessage(IMessage message, SerializationContext context)
        {
            if (message is IBufferMessage)
            {
                // The size is computed and declared before GetBufferWriter is called, so the
                // context knows the payload length before any byte is written.
                context.SetPayloadLength(message.CalculateSize());
                message.WriteTo(context.GetBufferWriter());
                // Complete with no argument marks the bytes already written as the whole payload;
                // the return that follows keeps the fallback below from completing the same
                // context a second time.
                context.Complete();
                return;
            }

            // Fallback for messages without IBufferMessage: the whole message is serialized into
            // one array and handed over in a single call.
            context.Complete(message.ToByteArray());
        }

        /// <summary>
        /// Parses one incoming payload with the given parser, picking the read path by whether T
        /// implements IBufferMessage.
        /// </summary>
        private static T __Helper_DeserializeMessage<T>(DeserializationContext context, MessageParser<T> parser) where T : IMessage<T>
        {
            if (__Helper_MessageCache<T>.IsBufferMessage)
            {
                // A buffer-capable message parses directly from the payload as a
                // ReadOnlySequence<byte>, which may span several segments, so no single contiguous
                // array is needed.
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }

            // Other messages parse from a byte array, so the payload is requested as a new buffer
            // first.
            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        /// <summary>
        /// Caches the IBufferMessage check per message type. Each closed generic type, such as
        /// __Helper_MessageCache&lt;RpcGetProfileRequest&gt;, sets its own static field once on
        /// first use, so the reflection check does not run for every incoming message.
        /// </summary>
        private static class __Helper_MessageCache<T>
        {
            public static readonly bool IsBufferMessage = typeof(IBufferMessage).IsAssignableFrom(typeof(T));
        }

        /// <summary>
        /// Builds a complete ServerServiceDefinition that binds all 22 methods to serviceImpl's
        /// virtual members. Each delegate is created from serviceImpl, so it must not be null here.
        /// A method the subclass does not override stays bound, and calling it ends with the
        /// Unimplemented status.
        /// </summary>
        public static ServerServiceDefinition BindService(ZaltaVanGrpcAppBase serviceImpl)
        {
            return ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_RpcGetProfileList, new UnaryServerMethod<Empty, RpcProtoGetProfileListResporse>(serviceImpl.RpcGetProfileList))
                .AddMethod(__Method_RpcGetProfile, new UnaryServerMethod<RpcGetProfileRequest, RpcGetProfileResponse>(serviceImpl.RpcGetProfile))
                .AddMethod(__Method_RpcSetProfile, new UnaryServerMethod<RpcSetProfileRequest, RpcSetProfileResponse>(serviceImpl.RpcSetProfile))
                .AddMethod(__Method_RpcRemoveProfile, new UnaryServerMethod<RpcRemoveProfileRequest, RpcRemoveProfileResponse>(serviceImpl.RpcRemoveProfile))
                .AddMethod(__Method_RpcDuplicateProfile, new UnaryServerMethod<RpcDuplicateProfileRequest, RpcDuplicateProfileResponse>(serviceImpl.RpcDuplicateProfile))
                .AddMethod(__Method_RpcImportProfile, new UnaryServerMethod<RpcImportProfileRequest, RpcImportProfileResponse>(serviceImpl.RpcImportProfile))
                .AddMethod(__Method_RpcExportProfile, new UnaryServerMethod<RpcGetProfileRequest, RpcGetProfileResponse>(serviceImpl.RpcExportProfile))
                .AddMethod(__Method_RpcRenameProfile, new UnaryServerMethod<RpcRenameProfileRequest, RpcRenameProfileResponse>(serviceImpl.RpcRenameProfile))
                .AddMethod(__Method_RpcGetServiceConfig, new UnaryServerMethod<Empty, RpcProtoServiceConfig>(serviceImpl.RpcGetServiceConfig))
                .AddMethod(__Method_RpcSetServiceConfig, new UnaryServerMethod<RpcProtoServiceConfig, RpcProtoSetServiceConfigResponse>(serviceImpl.RpcSetServiceConfig))
                .AddMethod(__Method_RpcFeedbackStart, new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackStart))
                .AddMethod(__Method_RpcFeedbackBuild, new UnaryServerMethod<RpcFeedbackBuildRequest, RpcFeedbackBuildResponse>(serviceImpl.RpcFeedbackBuild))
                .AddMethod(__Method_RpcFeedbackSend, new UnaryServerMethod<RpcFeedbackSendRequest, RpcFeedbackSendResponse>(serviceImpl.RpcFeedbackSend))
                .AddMethod(__Method_RpcFeedbackGetStatus, new UnaryServerMethod<Empty, RpcFeedbackStatus>(serviceImpl.RpcFeedbackGetStatus))
                .AddMethod(__Method_RpcFeedbackFinish, new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackFinish))
                .AddMethod(__Method_RpcFeedbackCancel, new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackCancel))
                .AddMethod(__Method_RpcFeedbackDownload, new ServerStreamingServerMethod<Empty, RpcFeedbackDownloadChunk>(serviceImpl.RpcFeedbackDownload))
                .AddMethod(__Method_RpcGetLicenses, new UnaryServerMethod<Empty, RpcLicenseListResponse>(serviceImpl.RpcGetLicenses))
                .AddMethod(__Method_RpcReloadLicenses, new UnaryServerMethod<Empty, RpcLicenseListResponse>(serviceImpl.RpcReloadLicenses))
                .AddMethod(__Method_RpcAddLicense, new UnaryServerMethod<RpcAddLicenseRequest, RpcAddLicenseResponse>(serviceImpl.RpcAddLicense))
                .AddMethod(__Method_RpcRemoveLicense, new UnaryServerMethod<RpcRemoveLicenseRequest, RpcRemoveLicenseResponse>(serviceImpl.RpcRemoveLicense))
                .AddMethod(__Method_RpcSetActiveLicense, new UnaryServerMethod<RpcSetActiveLicenseRequest, RpcSetActiveLicenseResponse>(serviceImpl.RpcSetActiveLicense))
                .Build();
        }

        /// <summary>
        /// Registers the same 22 methods with a ServiceBinderBase instead of building a definition.
        /// A null serviceImpl is accepted: every method is then added with a null handler, so a
        /// binder can collect the method descriptors without an implementation instance.
        /// </summary>
        public static void BindService(ServiceBinderBase serviceBinder, ZaltaVanGrpcAppBase serviceImpl)
        {
            serviceBinder.AddMethod(__Method_RpcGetProfileList, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcProtoGetProfileListResporse>(serviceImpl.RpcGetProfileList));
            serviceBinder.AddMethod(__Method_RpcGetProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcGetProfileRequest, RpcGetProfileResponse>(serviceImpl.RpcGetProfile));
            serviceBinder.AddMethod(__Method_RpcSetProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcSetProfileRequest, RpcSetProfileResponse>(serviceImpl.RpcSetProfile));
            serviceBinder.AddMethod(__Method_RpcRemoveProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcRemoveProfileRequest, RpcRemoveProfileResponse>(serviceImpl.RpcRemoveProfile));
            serviceBinder.AddMethod(__Method_RpcDuplicateProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcDuplicateProfileRequest, RpcDuplicateProfileResponse>(serviceImpl.RpcDuplicateProfile));
            serviceBinder.AddMethod(__Method_RpcImportProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcImportProfileRequest, RpcImportProfileResponse>(serviceImpl.RpcImportProfile));
            serviceBinder.AddMethod(__Method_RpcExportProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcGetProfileRequest, RpcGetProfileResponse>(serviceImpl.RpcExportProfile));
            serviceBinder.AddMethod(__Method_RpcRenameProfile, serviceImpl == null ? null : new UnaryServerMethod<RpcRenameProfileRequest, RpcRenameProfileResponse>(serviceImpl.RpcRenameProfile));
            serviceBinder.AddMethod(__Method_RpcGetServiceConfig, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcProtoServiceConfig>(serviceImpl.RpcGetServiceConfig));
            serviceBinder.AddMethod(__Method_RpcSetServiceConfig, serviceImpl == null ? null : new UnaryServerMethod<RpcProtoServiceConfig, RpcProtoSetServiceConfigResponse>(serviceImpl.RpcSetServiceConfig));
            serviceBinder.AddMethod(__Method_RpcFeedbackStart, serviceImpl == null ? null : new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackStart));
            serviceBinder.AddMethod(__Method_RpcFeedbackBuild, serviceImpl == null ? null : new UnaryServerMethod<RpcFeedbackBuildRequest, RpcFeedbackBuildResponse>(serviceImpl.RpcFeedbackBuild));
            serviceBinder.AddMethod(__Method_RpcFeedbackSend, serviceImpl == null ? null : new UnaryServerMethod<RpcFeedbackSendRequest, RpcFeedbackSendResponse>(serviceImpl.RpcFeedbackSend));
            serviceBinder.AddMethod(__Method_RpcFeedbackGetStatus, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcFeedbackStatus>(serviceImpl.RpcFeedbackGetStatus));
            serviceBinder.AddMethod(__Method_RpcFeedbackFinish, serviceImpl == null ? null : new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackFinish));
            serviceBinder.AddMethod(__Method_RpcFeedbackCancel, serviceImpl == null ? null : new UnaryServerMethod<Empty, Empty>(serviceImpl.RpcFeedbackCancel));
            // The handler type here must be ServerStreamingServerMethod to match the descriptor's
            // MethodType.ServerStreaming; every other method uses UnaryServerMethod.
            serviceBinder.AddMethod(__Method_RpcFeedbackDownload, serviceImpl == null ? null : new ServerStreamingServerMethod<Empty, RpcFeedbackDownloadChunk>(serviceImpl.RpcFeedbackDownload));
            serviceBinder.AddMethod(__Method_RpcGetLicenses, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcLicenseListResponse>(serviceImpl.RpcGetLicenses));
            serviceBinder.AddMethod(__Method_RpcReloadLicenses, serviceImpl == null ? null : new UnaryServerMethod<Empty, RpcLicenseListResponse>(serviceImpl.RpcReloadLicenses));
            serviceBinder.AddMethod(__Method_RpcAddLicense, serviceImpl == null ? null : new UnaryServerMethod<RpcAddLicenseRequest, RpcAddLicenseResponse>(serviceImpl.RpcAddLicense));
            serviceBinder.AddMethod(__Method_RpcRemoveLicense, serviceImpl == null ? null : new UnaryServerMethod<RpcRemoveLicenseRequest, RpcRemoveLicenseResponse>(serviceImpl.RpcRemoveLicense));
            serviceBinder.AddMethod(__Method_RpcSetActiveLicense, serviceImpl == null ? null : new UnaryServerMethod<RpcSetActiveLicenseRequest, RpcSetActiveLicenseResponse>(serviceImpl.RpcSetActiveLicense));
        }

        /// <summary>
        /// The attribute points hosts that hold only a subclass of this base to the static
        /// BindService methods of ZaltaVanGrpcApp.
        /// </summary>
        [BindServiceMethod(typeof(ZaltaVanGrpcApp), "BindService")]
        public abstract class ZaltaVanGrpcAppBase
        {
            /// <summary>
            /// Protected, so instances exist only as subclasses that override the handlers they
            /// serve.
            /// </summary>
            protected ZaltaVanGrpcAppBase()
            {
            }

            /// <summary>
            /// Builds the exception every handler that is not overridden throws. It carries the
            /// Unimplemented status code and an empty detail string, so the client sees that code
            /// with no message; a new exception is created on each call.
            /// </summary>
            private static RpcException Unimplemented()
            {
                return new RpcException(new Status(StatusCode.Unimplemented, ""));
            }

            /// <summary>
            /// Like every handler below, this throws synchronously instead of returning a faulted
            /// Task, so the exception leaves the call itself. A subclass overrides it and returns
            /// its own Task; the request arrives already deserialized by the method's marshaller.
            /// </summary>
            public virtual Task<RpcProtoGetProfileListResporse> RpcGetProfileList(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcGetProfileResponse> RpcGetProfile(RpcGetProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcSetProfileResponse> RpcSetProfile(RpcSetProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcRemoveProfileResponse> RpcRemoveProfile(RpcRemoveProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcDuplicateProfileResponse> RpcDuplicateProfile(RpcDuplicateProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcImportProfileResponse> RpcImportProfile(RpcImportProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Gets the same request and response types as RpcGetProfile; only the method name sent
            /// by the client routes the call here.
            /// </summary>
            public virtual Task<RpcGetProfileResponse> RpcExportProfile(RpcGetProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcRenameProfileResponse> RpcRenameProfile(RpcRenameProfileRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcProtoServiceConfig> RpcGetServiceConfig(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Takes the same RpcProtoServiceConfig message that RpcGetServiceConfig returns.
            /// </summary>
            public virtual Task<RpcProtoSetServiceConfigResponse> RpcSetServiceConfig(RpcProtoServiceConfig request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Start, Finish and Cancel exchange only Empty, so whatever they do must rest on state
            /// held by the subclass, not on request data.
            /// </summary>
            public virtual Task<Empty> RpcFeedbackStart(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcFeedbackBuildResponse> RpcFeedbackBuild(RpcFeedbackBuildRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcFeedbackSendResponse> RpcFeedbackSend(RpcFeedbackSendRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcFeedbackStatus> RpcFeedbackGetStatus(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<Empty> RpcFeedbackFinish(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<Empty> RpcFeedbackCancel(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Unlike the unary handlers, this returns a plain Task and sends its results by
            /// writing RpcFeedbackDownloadChunk messages to responseStream; the stream ends when
            /// the returned Task completes. Grpc.Core allows only one pending write on a stream, so
            /// each write must be awaited before the next one starts.
            /// </summary>
            public virtual Task RpcFeedbackDownload(Empty request, IServerStreamWriter<RpcFeedbackDownloadChunk> responseStream, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcLicenseListResponse> RpcGetLicenses(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            /// <summary>
            /// Returns the same list type as RpcGetLicenses.
            /// </summary>
            public virtual Task<RpcLicenseListResponse> RpcReloadLicenses(Empty request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcAddLicenseResponse> RpcAddLicense(RpcAddLicenseRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcRemoveLicenseResponse> RpcRemoveLicense(RpcRemoveLicenseRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }

            public virtual Task<RpcSetActiveLicenseResponse> RpcSetActiveLicense(RpcSetActiveLicenseRequest request, ServerCallContext context)
            {
                throw Unimplemented();
            }
        }
    }
}
