/*
 * Runs a loopback HTTP server for the geospatial tests. The constructor picks a port, starts an
 * HttpListener on it, and starts a background thread that serves requests one at a time until
 * Dispose closes the listener. Each request's URL is recorded before the handler builds the
 * answer, so tests can read Requests after a call to see the exact address a client used.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Alrinor.Sprout.Geomatics.Geospatial.Tests
{
    /// <summary>
    /// A local HTTP server on 127.0.0.1 (a free port) that answers each request with what the test's handler gives
    /// and keeps the requested addresses.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<HttpListenerRequest, Tuple<string, byte[]>> handler;
        private readonly Thread thread;

        public LocalServer(Func<HttpListenerRequest, Tuple<string, byte[]>> handler)
        {
            this.handler = handler;
            // Binding a TcpListener to port 0 lets the system choose a free port. The probe is
            // stopped so the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this.BaseAddress = "http://127.0.0.1:" + port + "/";
            this.listener.Prefixes.Add(this.BaseAddress);
            this.listener.Start();
            // The thread is a background thread, so a server left running does not keep the test
            // process alive.
            this.thread = new Thread(this.Serve) { IsBackground = true };
            this.thread.Start();
        }

        public string BaseAddress { get; }

        public List<Uri> Requests { get; } = new List<Uri>();

        public static Tuple<string, byte[]> Xml(string text) => Tuple.Create("text/xml", Encoding.UTF8.GetBytes(text));

        public void Dispose()
        {
            this.listener.Close();
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives. Closing the listener in Dispose makes this
                    // throw, which ends the thread.
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                lock (this.Requests)
                {
                    this.Requests.Add(context.Request.Url);
                }

                var answer = this.handler(context.Request);
                context.Response.ContentType = answer.Item1;
                // The content length is set before writing, so the body is sent with a fixed
                // length and Close completes the response.
                context.Response.ContentLength64 = answer.Item2.Length;
                context.Response.OutputStream.Write(answer.Item2, 0, answer.Item2.Length);
                context.Response.Close();
            }
        }
    }
}
