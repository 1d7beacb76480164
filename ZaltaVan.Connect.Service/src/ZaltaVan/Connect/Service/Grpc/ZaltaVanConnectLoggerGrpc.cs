/*
 * Serves the log-reading RPC by copying the connect service's current log messages into a single
 * response.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using NorroZa;

namespace ZaltaVan.Connect.Service.Grpc
{
    public class ZaltaVanConnectLoggerGrpc : ZaltaVanGrpcLogger.ZaltaVanGrpcLoggerBase
    { 
        private readonly ZaltaVanConnectService _connectService;
        private readonly ILogger _logger;

        public ZaltaVanConnectLoggerGrpc(ZaltaVanConnectService connectService, ILogger<WindowsBackgroundService> logger)
        {
            _logger = logger;
            _connectService = connectService;
        }

        public override Task<RpcReadLogResponse> RpcReadLog(Empty request, ServerCallContext context)
        { 
            // Only the Message text of each entry is copied, in the order GetLogMessages yields
            // them; an empty collection gives an empty response.
            var messages = _connectService.GetLogMessages(); 
            var response = new RpcReadLogResponse();
            
            foreach (var message in messages)
            {
                response.Messages.Add(message.Message);
            } 

            // The work is synchronous, so the response is wrapped in an already completed task.
            return Task.FromResult(response);
        }
    }
}
