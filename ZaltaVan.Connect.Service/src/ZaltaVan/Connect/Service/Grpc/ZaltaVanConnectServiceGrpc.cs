/*
 * Exposes the connect service to the desktop app as gRPC handlers. Each override reads from or
 * calls into the shared ZaltaVanConnectService instance and maps the outcome onto a protobuf
 * response. Hello reports the server version, the connection state and the policy flags, so the
 * client knows which actions are allowed. Connect and disconnect check the
 * ProhibitConnectDisconnect policy first and reject with PermissionDenied before the tunnel is
 * touched. Failures inside connect and disconnect come back in the response's Status and Message
 * fields, while config reload and network lock reset raise them as RpcException statuses.
 */
using System;
using System.Threading.Tasks;
using Grpc.Core;
using Google.Protobuf.WellKnownTypes;

using ZaltaVan.Core.WgBoosterDll;
using ZaltaVan.Core.Native;

using ZaltaVan.Connect.Service.Nlog;

using NorroZa;
using ZaltaVan.Core;

namespace ZaltaVan.Connect.Service.Grpc
{
    public class ZaltaVanConnectServiceGrpc(ZaltaVanConnectService connectService, Microsoft.Extensions.Logging.ILogger<WindowsBackgroundService> logger) : ZaltaVanGrpc.ZaltaVanGrpcBase
    {
        private readonly ZaltaVanConnectService _connectService = connectService;
        private readonly Microsoft.Extensions.Logging.ILogger _logger = logger;

        /// <summary>
        /// Stores the client app name on the shared service as a side effect. The policy is read
        /// once at the top, so every prohibit flag in the response comes from the same snapshot.
        /// </summary>
        public override Task<RpcServerHelloResponse> RpcClientHello(RpcClientHelloRequest request, ServerCallContext context)
        {
            ProtocolVersion serverProtocol = ProtocolVersion.ProtocolCurrent;
            var policy = _connectService.GetPolicy();
            CommonLoggers.LogInfo($"Client hello RPC call, client version={request.ClientVersion} client protocol={request.ProtocolVersion} client name={request.ClientAppName}");
            // The server adopts the client's value when they differ, so the returned
            // ProtocolVersion always equals request.ProtocolVersion; ProtocolCurrent is only the
            // starting value.
            if (request.ProtocolVersion != serverProtocol)
            {
                serverProtocol = request.ProtocolVersion;
            }

            _connectService.ClientAppName = request.ClientAppName;

            var response = new RpcServerHelloResponse
            {
                ServerVersion = ApplicationEx.AppVersionString,
                ProtocolVersion = serverProtocol,
                ConnectionState = (int)_connectService.ConnectionState,
                IsNetworkLockActive = _connectService.IsNetworkLockActive(),
                ProhibitProfileReading = policy.ProhibitProfileReading,
                ProhibitProfileSaving = policy.ProhibitProfileSaving,
                ProhibitProfileListing = policy.ProhibitProfileListing,
                ProhibitProfileImport = policy.ProhibitProfileImport,
                ProhibitProfileExport = policy.ProhibitProfileExport,
                ProhibitConnectDisconnect = policy.ProhibitConnectDisconnect,
                ProhibitProfileDeletion = policy.ProhibitProfileDeletion,
                ProhibitProfileDuplication = policy.ProhibitProfileDuplication,
                ProhibitProfileRenaming = policy.ProhibitProfileRenaming
            };

            return Task.FromResult(response);
        }

        public override Task<RpcConnectResponse> RpcConnect(RpcConnectRequest request, ServerCallContext context)
        {
            RpcConnectResponse response = new();

            CommonLoggers.LogInfo("Connection request profile=" + request.Profile);

            // The policy is fetched on every call rather than cached, so a config reload takes
            // effect on the next request; this rejection is thrown, unlike the failures caught
            // below.
            if (_connectService.GetPolicy().ProhibitConnectDisconnect)
            {
                CommonLoggers.LogInfo("Connection request is prohibited in config");
                throw new RpcException(new Status(StatusCode.PermissionDenied, "Connection request is prohibited in config"));
            }

            try
            {
                // Optional proto fields are forwarded only when the client set them (Has* is
                // true); unset ones become null. The second argument is always false and the
                // fourth always null on this path.
                var status = _connectService.Connect(request.Profile, false, request.HasVirtualAdapterMode ? request.VirtualAdapterMode : null, null, request.HasLogLevel ? request.LogLevel : null, request.HasEnableKillSwitch ? request.EnableKillSwitch : null);
                response.Status = (int)status;
            }
            catch (Exception e)
            {
                // An exception is folded into a normal reply: Status carries the exception's
                // HResult instead of a service status value, and the gRPC call itself still
                // completes successfully.
                response.Status = e.HResult;
                response.Message = e.Message;
            }

            return Task.FromResult(response);
        }

        public override Task<RpcDisconnectResponse> RpcDisconnect(RpcDisconnectRequest request, ServerCallContext context)
        {
            RpcDisconnectResponse response = new();

            CommonLoggers.LogInfo("Disconnect request profile=" + request.Profile + " reconnectProfile=" + request.ReconnectProfile);

            if (_connectService.GetPolicy().ProhibitConnectDisconnect)
            {
                CommonLoggers.LogInfo("Disconnect request is prohibited in config");
                throw new RpcException(new Status(StatusCode.PermissionDenied, "Disconnect request is prohibited in config"));
            }

            try
            {
                // Stays null unless the client set the field, so the empty default of an unset
                // proto string is never taken as a profile name.
                string? reconnectProfile = null;
                bool? preserveNetworkLock = null;
                if (request.HasReconnectProfile)
                {
                    reconnectProfile = request.ReconnectProfile;
                }

                // Preserving the network lock is requested only for a disconnect followed by a
                // reconnect while the kill switch is enabled; in every other case null is passed.
                if (reconnectProfile != null && _connectService?.KillSwitchEnabled == true)
                {
                    preserveNetworkLock = true;
                }

                var status = _connectService.Disconnect(request.Profile, preserveNetworkLock, reconnectProfile);

                response.Status = (int)status;
            }
            catch (Exception e)
            {
                // Unlike RpcConnect, any failure here maps to the fixed unknown-error status
                // rather than to the exception's HResult.
                response.Status = (int)SrvOperationStatus.SrvOperationStatusUnknownError;
                response.Message = e.Message;
            }

            return Task.FromResult(response);
        }


        public override Task<RpcGetConnectionStatusResponse> RpcGetConnectionStatus(RpcGetConnectionStatusRequest request, ServerCallContext context)
        {
            // One status snapshot supplies the tunnel fields, but the external address fields are
            // read from the service separately, so they can reflect a different moment.
            var status = _connectService.GetStatus();

            var response = new RpcGetConnectionStatusResponse
            {
                ConnectionState = (int)status.ConnectionState,
                VirtualAdapterMode = status.VirtualAdapterMode,
                Profile = status.ProfileName,
                TunnelEvent = status.TunnelEvent is not null ? (int)status.TunnelEvent : -1,
                LastError = status.LastError,
                IsNetworkLockActive = status.IsNetworkLockActive,
                ExternalAddress = _connectService.ExternalAddress,
                ExternalCountry = _connectService.ExternalCountry,
                ExternalCountryCode = _connectService.ExternalCountryCode,
                ExternalCity = _connectService.ExternalCity
            };

            // Statistics are attached only when the snapshot has them; otherwise
            // ConnectionStatistics is left unset for the client to detect.
            if (status.Statistics != null)
            {
                response.ConnectionStatistics = new RpcProtoConnectionStatistics
                {
                    TxBytes = status.Statistics.tx_bytes,
                    RxBytes = status.Statistics.rx_bytes,
                    TxBytesSec = status.Statistics.tx_bytes_sec,
                    RxBytesSec = status.Statistics.rx_bytes_sec,
                    EstimatedLoss = status.Statistics.estimated_loss,
                    EstimatedRtt = status.Statistics.estimated_rtt,
                    ConnectionTime = Duration.FromTimeSpan(status.Statistics.connection_time)
                };
            }

            return Task.FromResult(response);
        }

        public override Task<Empty> RpcReloadConfig(Empty empty, ServerCallContext context)
        {
            // When config updates are prohibited, the reload is refused with PermissionDenied
            // before any work is done.
            if (_connectService.GetPolicy().ProhibitConfigUpdate)
            {
                CommonLoggers.LogInfo("Config reload request");
                throw new RpcException(new Status(StatusCode.PermissionDenied, "Config reload request"));
            }

            try
            {
                // ReloadConfig runs synchronously on the RPC thread; the returned task is already
                // completed.
                _connectService.ReloadConfig();
                return Task.FromResult(new Empty());
            }
            catch (ArgumentException ex)
            {
                // Client-side or configuration issue → return BAD_REQUEST
                CommonLoggers.LogError("[RpcReloadConfig] Invalid parameter: " + ex.Message);
                throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
            }
            catch (Exception ex)
            {
                // Server-side unexpected failure → return INTERNAL
                CommonLoggers.LogError("[RpcReloadConfig] Internal error: " + ex.Message);
                // The exception detail goes only to the log; the client receives a fixed message.
                throw new RpcException(new Status(StatusCode.Internal, "Internal server error"));
            }
        }

        public override Task<Empty> RpcResetNetworkLock(Empty empty, ServerCallContext context)
        {
            // Unlike the other mutating calls, no policy flag is checked before the network lock
            // is reset.
            CommonLoggers.LogError("Resetting network lock.");

            try
            {
                _connectService.ResetNetworkLock();
                return Task.FromResult(new Empty());
            }
            catch (ArgumentException ex)
            {
                // Client-side or configuration issue → return BAD_REQUEST
                CommonLoggers.LogError("[RpcResetNetworkLock] Invalid parameter: " + ex.Message);
                throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
            }
            catch (Exception ex)
            {
                // Server-side unexpected failure → return INTERNAL
                CommonLoggers.LogError("[RpcResetNetworkLock] Internal error: " + ex.Message);
                throw new RpcException(new Status(StatusCode.Internal, "Internal server error"));
            }
        }
    }
}
