/*
 * Middleware that accepts a WebSocket request as a data-channel session, links the session's
 * incoming messages to the data host, and holds the request until the session's run loop returns.
 * Requests that are not WebSocket upgrades are answered with status 400 and a text body. The host
 * always gets OnClientConnected first and OnClientDisconnected last, even when an exception is
 * thrown.
 */
using System.Net.WebSockets;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.RTDM.DataChannel
{
    internal class RTDMDataChannelMiddleware
    {
        private readonly RTDMDataChannelHost _host;
        private readonly IRTDMChannelEventSerializer _serializer;

        /// <summary>
        /// The next delegate is not stored, so requests handled here never continue down the
        /// pipeline.
        /// </summary>
        public RTDMDataChannelMiddleware(RequestDelegate unused, RTDMDataChannelHost host, IRTDMChannelEventSerializer serializer)
        {
            _host = host;
            _serializer = serializer;
        }
        
        public async Task InvokeAsync(HttpContext context)
        {
            if (!context.WebSockets.IsWebSocketRequest)
            {
                context.Response.StatusCode = 400;
                await context.Response.WriteAsync("Invalid RTDM Control Channel Connection");
            }
            else
            {
                using (WebSocket webSocket = await context.WebSockets.AcceptWebSocketAsync())
                {
                    var socketSession = new RTDMDataChannelSession(_serializer, context, webSocket);
                    _host.OnClientConnected(socketSession);
                    // Hooked up before RunAsync begins, so messages are forwarded from the start.
                    socketSession.MessageReceived += bytes => _host.OnClientMessage(socketSession, bytes);
                    try
                    {
                        await socketSession.RunAsync();
                    }
                    finally
                    {
                        // Runs in finally, so the host is always told of the disconnect before the
                        // socket is disposed.
                        _host.OnClientDisconnected(socketSession);
                    }
                }
            }
        }
    }
}
