// Stands in for the Spider logging server's reporting endpoint (gRPC-Web over HTTP/1.1 on
// 127.0.0.1), which cannot be had. It holds the rover connections that are added to it in memory
// and answers the two reporting calls below from them; every other call is unimplemented.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.LoggingServer.Reporting;
using Alrinor.Spider.LoggingServer.Reporting.RawConnectionReporting;
using Grpc.AspNetCore.Web;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.LoggingServer
{
    public sealed class ReportingServer : IDisposable
    {
        private readonly WebApplication _app;

        public ReportingServer(int port)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Services.AddGrpc();
            builder.Services.AddSingleton(this);
            _app = builder.Build();
            _app.UseGrpcWeb(new GrpcWebOptions { DefaultEnabled = true });
            _app.MapGrpcService<RawConnectionReportingService>();
            _app.StartAsync().GetAwaiter().GetResult();
        }

        public ConcurrentBag<RoverConnection> Connections { get; } = new ConcurrentBag<RoverConnection>();

        public void Dispose() => _app.DisposeAsync().AsTask().GetAwaiter().GetResult();

        public sealed class RoverConnectionsForUserRequest
        {
            public int UserId { get; set; }

            public RoverConnectionQueryRequest Request { get; set; }

            public EventTypeGroup EventTypeGroup { get; set; }
        }

        [BindServiceMethod(typeof(RawConnectionReportingService), nameof(BindService))]
        public class RawConnectionReportingService
        {
            private readonly ReportingServer _server;

            public RawConnectionReportingService(ReportingServer server)
            {
                _server = server;
            }

            // The host finds each call's handler by name among the virtual methods of this class.
            public static void BindService(ServiceBinderBase binder, RawConnectionReportingService service)
            {
                binder.AddMethod(JsonMethods.Create<object, object>(RawConnectionReportingClient.ServiceName, nameof(IsWorking)), (UnaryServerMethod<object, object>)null);
                binder.AddMethod(JsonMethods.Create<RoverConnectionsForUserRequest, RoverConnectionQueryResponse>(RawConnectionReportingClient.ServiceName, nameof(GetRoverConnectionsForUser)), (UnaryServerMethod<RoverConnectionsForUserRequest, RoverConnectionQueryResponse>)null);
            }

            public virtual Task<object> IsWorking(object request, ServerCallContext context) => Task.FromResult(new object());

            /// <summary>
            /// The user's connections that started in the asked time range, oldest first, paged
            /// by offset and limit.
            /// </summary>
            public virtual Task<RoverConnectionQueryResponse> GetRoverConnectionsForUser(RoverConnectionsForUserRequest request, ServerCallContext context)
            {
                var matching = _server.Connections
                    .Where(c => c.SbcUserId == request.UserId && c.StartTime >= request.Request.From && c.StartTime < request.Request.To)
                    .OrderBy(c => c.StartTime)
                    .ToList();
                return Task.FromResult(new RoverConnectionQueryResponse
                {
                    TotalCount = matching.Count,
                    Data = matching.Skip(request.Request.Offset).Take(request.Request.Limit).ToList()
                });
            }
        }
    }
}
