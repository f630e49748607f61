/*
 * Starts an in-process reporting server on a free loopback port, gives it rover connections of two
 * users, and checks that the connections repository reads back only those of the user asked for.
 * The port is written to the shared ServicePorts.ReportingApi field before the server is built.
 * The repository is given only the loopback host.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Services;
using ServicePorts = Alrinor.Spider.BusinessCenter.WCFInterfaces.ServicePorts;
using Alrinor.Spider.LoggingServer;
using Alrinor.Spider.LoggingServer.Reporting;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Tests
{
    public class ConnectionReportTests
    {
        [Fact]
        public void RoverConnections_AreReadFromTheLoggingServer_ForTheAskedUser()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped at once
            // so the reporting server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ServicePorts.ReportingApi = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using var server = new ReportingServer(ServicePorts.ReportingApi);
            var start = new DateTimeOffset(2026, 3, 1, 8, 0, 0, TimeSpan.Zero);
            server.Connections.Add(new RoverConnection { ConnectionId = "a", SbcUserId = 5, StartTime = start, Username = "ann" });
            server.Connections.Add(new RoverConnection { ConnectionId = "b", SbcUserId = 6, StartTime = start, Username = "bob" });
            IConnectionsRepository repository = new GrpcLoggingServerConnectionsRepository(null, null);
            repository.SetReportingUrl("127.0.0.1");

            // The window of one day either side of the start time holds both connections, so only
            // the user filter can keep bob out.
            var response = repository.GetRoverConnectionsForUser(5, new RoverConnectionQueryRequest { From = start.AddDays(-1), To = start.AddDays(1), Limit = 10 }, EventTypeGroup.Public);

            Assert.True(repository.IsLoggingServerConfiguredAndConnected());
            Assert.Equal(1, response.TotalCount);
            Assert.Equal("ann", Assert.Single(response.Data).Username);
        }
    }
}
