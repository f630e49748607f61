/*
 * Starts an HttpListener on a loopback port that the system reports as free. A background thread
 * then serves requests one at a time until Dispose closes the listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Alrinor.Common.Web.Tests
{
    /// <summary>
    /// HTTP listener on a free port of 127.0.0.1; each request is answered with the body that the
    /// handler returns, or with status 500 when the handler throws.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LocalServer(Func<HttpListenerRequest, byte[]> handler)
        {
            // Port 0 makes the system pick an unused port; the probe is stopped only to read that
            // number, and the HttpListener then binds the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // After Dispose closes the listener, GetContext throws, and returning here
                    // ends the thread.
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    try
                    {
                        var body = handler(context.Request);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    catch (Exception) { context.Response.StatusCode = 500; }
                    // Close sends the response; a client that has already gone away must not stop
                    // the loop, so the error is ignored.
                    try { context.Response.Close(); } catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
        }

        public string Address { get; private set; }

        /// <summary>
        /// Reads the whole request body into memory, for handlers that check every byte received.
        /// </summary>
        public static byte[] ReadBody(HttpListenerRequest request)
        {
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            return body.ToArray();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
