/*
 * Hosts the RTDM live view in an in-process web host, with an in-process data dispatcher and a
 * proxy standing in for the central server, and drives it over WebSockets. A client authenticates
 * with one client id and token, first on the control channel and then on the data channel. Events
 * published to the dispatcher reach the client only for the rover user names the central server
 * grants. The class fixture shares the host among all tests, while the site satellite cache is
 * tested on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.RTDM;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.RTDM.Impl;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.Communication.DataDispatcher;
using Alrinor.Spider.DataDispatcher.Abstractions;
using Alrinor.Spider.DataDispatcher.Server;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.RTDM.Tests
{
    /// <summary>
    /// One live view for all tests: its channel prefixes are read once per process.
    /// </summary>
    public sealed class LiveViewHost : IDisposable
    {
        /// <summary>
        /// Shared with the tests, which publish rover events into the same dispatcher that the live
        /// view reads.
        /// </summary>
        internal readonly InProcessDataDispatcherFactory _dispatcher = new InProcessDataDispatcherFactory();
        internal readonly IWebHost _host;
        internal readonly int _port;

        public LiveViewHost()
        {
            _port = FreePort();
            // Both channels use the one free port, set in the shared ServicePorts fields before
            // the host is built.
            ServicePorts.RtdmControlChannelHttp = (ushort)_port;
            ServicePorts.RtdmDataChannelHttp = (ushort)_port;
            var configuration = new ConfigurationBuilder().Build();
            // Joined as a host joins the live view into its own web application: each channel is
            // a branch under its URL path, which the live view reads as the path base.
            _host = WebHost.CreateDefaultBuilder()
                .UseUrls($"http://127.0.0.1:{_port}")
                .Configure(app =>
                {
                    app.Map("/SBC/RTDM/Control", RTDMService.Configure);
                    app.Map("/SBC/RTDM/Data", RTDMService.Configure);
                })
                .ConfigureServices(services =>
                {
                    services.AddSingleton<IConfiguration>(configuration);
                    RTDMService.ConfigureServices(services);
                    // Added after the live view's own services. When a single service is resolved
                    // the container returns the last registration, so the live view gets this
                    // in-process dispatcher.
                    services.AddSingleton<IDataDispatcherFactory>(_dispatcher);
                })
                .Build();
            _host.Start();
            // The proxy is registered as the central server once the host has started, before any
            // test connects.
            _host.Services.GetRequiredService<ISbcProxyConnection>().RegisterUAMAdminService(LiveViewTests.CentralServer.Create());
        }

        public void Dispose() => _host.Dispose();

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port. The listener is released so the web host
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    public class LiveViewTests : IClassFixture<LiveViewHost>
    {
        internal const string Token = "session-token";
        private readonly InProcessDataDispatcherFactory _dispatcher;
        private readonly IWebHost _host;
        private readonly int _port;

        public LiveViewTests(LiveViewHost liveView)
        {
            _dispatcher = liveView._dispatcher;
            _host = liveView._host;
            _port = liveView._port;
        }

        [Fact]
        public async Task Client_ReceivesOnlyPermittedRoverEvents_AndIsRemovedOnDisconnect()
        {
            var clientId = Guid.NewGuid();
            using var control = await ConnectAsync(_port, "Control");
            await SendAsync(control, new RTDMAuthenticateRequestEvent { ClientId = clientId, Credentials = Token });
            Assert.Equal(RTDMAuthenticateResult.Success, ((RTDMAuthenticateResponseEvent)await ReceiveAsync(control)).Result);
            using var data = await ConnectAsync(_port, "Data");
            // The data channel asks only for RoverStatus, the one channel CentralServer grants for
            // this token.
            await SendAsync(data, new RTDMAuthenticateRequestEvent { ClientId = clientId, Credentials = Token, Channels = RTDMEventChannels.RoverStatus });
            Assert.Equal(RTDMAuthenticateResult.Success, ((RTDMAuthenticateResponseEvent)await ReceiveAsync(data)).Result);

            // other-rover is published first. The first event the client receives must be
            // rover1's, so the other event has to have been held back, since the token allows
            // rover1 only.
            Publish("other-rover");
            Publish("rover1");

            var received = (RTDMRoverUpdateEvent)await ReceiveAsync(data);
            Assert.Equal("rover1", received.RoverUserName);

            var repository = _host.Services.GetRequiredService<IRTDMClientRepository>();
            Assert.True(repository.IsAuthenticated(clientId));
            // Closing the data channel must remove the client. The loop polls up to 50 times at
            // 100 ms intervals, waiting about 5 seconds at most.
            await data.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
            for (var i = 0; i < 50 && repository.IsAuthenticated(clientId); i++)
            {
                await Task.Delay(100);
            }
            Assert.False(repository.IsAuthenticated(clientId));
            // No data channel session may remain; the other tests open only a control channel or
            // none at all.
            Assert.Empty(repository.DataChannelSessions);
        }

        [Fact]
        public async Task UnknownToken_IsRefused()
        {
            using var control = await ConnectAsync(_port, "Control");
            // CentralServer answers any other token with no accessible channels, and the live view
            // must then reply Failed.
            await SendAsync(control, new RTDMAuthenticateRequestEvent { ClientId = Guid.NewGuid(), Credentials = "unknown" });
            Assert.Equal(RTDMAuthenticateResult.Failed, ((RTDMAuthenticateResponseEvent)await ReceiveAsync(control)).Result);
        }

        [Fact]
        public void SiteSilentPastTheTimeout_LosesItsFixingStatus()
        {
            var cache = new RTDMSiteSatStatusCache(null);
            cache.UpdateSite(new RTDMSiteSatelliteStatusUpdateEvent { SiteId = 7, SiteServerId = 1, NetworkServerHostName = "ns1", ClusterId = 2, Satellites = new List<RTDMSatelliteStatus>() });
            Assert.Single(cache.FixingStates);

            // A negative timeout counts every entry as silent past it.
            cache.StartCleanupTimer(TimeSpan.FromHours(1), TimeSpan.FromMinutes(-1));
            // The timer is stopped at once, so only the explicit CleanupCache call below removes
            // entries, using the timeout passed in on start.
            cache.StopCleanupTimer();
            cache.CleanupCache();

            Assert.Equal(0, cache.SiteCount);
            Assert.Empty(cache.FixingStates);
        }

        private void Publish(string roverUserName)
        {
            // Each event gets a fresh job id, plus a credential name derived from the rover user
            // name.
            var update = new RTDMRoverUpdateEvent { JobID = Guid.NewGuid(), RoverUserName = roverUserName, CredentialUserName = roverUserName + "-credential" };
            _dispatcher.Publish((uint)EventTypes.RoverFixCollectionEventType, new RTDMEventStreamObject(update));
        }

        private static async Task<ClientWebSocket> ConnectAsync(int port, string channel)
        {
            var socket = new ClientWebSocket();
            // The path matches the branch the host maps for that channel.
            await socket.ConnectAsync(new Uri($"ws://127.0.0.1:{port}/SBC/RTDM/{channel}"), CancellationToken.None);
            return socket;
        }

        private static Task SendAsync(WebSocket socket, RTDMEvent rtdmEvent)
        {
            return socket.SendAsync(RTDMEventSerializer.Instance.Serialize(rtdmEvent), WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        private static async Task<RTDMEvent> ReceiveAsync(WebSocket socket)
        {
            // Gives up after 10 seconds, so a missing event fails the test instead of hanging it.
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            var buffer = new byte[65536];
            var result = await socket.ReceiveAsync(buffer, timeout.Token);
            // Decodes only the bytes of this single receive, which holds at most 65536 of them.
            return RTDMEventSerializer.Instance.Deserialize(buffer.Take(result.Count).ToArray());
        }

        /// <summary>
        /// The central server's answers that the live view asks for: the token gives rover1 only,
        /// no user is hidden, and the live view licence is refused.
        /// </summary>
        public class CentralServer : DispatchProxy
        {
            /// <summary>
            /// DispatchProxy.Create returns an object implementing the contract, and every call on
            /// it goes to Invoke.
            /// </summary>
            public static IUAMAdminServiceContract Create() => DispatchProxy.Create<IUAMAdminServiceContract, CentralServer>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case nameof(IUAMAdminServiceContract.GetLiveViewPermissions):
                        // The first argument is compared with the test token. A match grants
                        // RoverStatus for rover1 only; anything else grants no channel.
                        return (string)args[0] == Token
                            ? new LiveViewPermissions { AccessibleChannels = LiveViewChannels.RoverStatus, RoverUsernames = new List<string> { "rover1" } }
                            : new LiveViewPermissions { AccessibleChannels = LiveViewChannels.None };
                    case nameof(IUAMAdminServiceContract.GetLiveViewIncognitoUsers):
                        return new List<string>();
                    case nameof(IUAMAdminServiceContract.IsLiveViewLicenseAvailable):
                        return false;
                    default:
                        // Any other call fails with the method's name, so an unexpected call from
                        // the live view shows in the test failure.
                        throw new NotSupportedException(targetMethod.Name);
                }
            }
        }
    }
}
