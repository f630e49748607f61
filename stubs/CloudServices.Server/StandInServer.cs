// Base of the local stand-ins for the cloud services that Alrinor.Sprout.Service.Clients calls (the real
// services can't be had here): an HTTP server on 127.0.0.1, on a free port, that hands each request to
// the service's own handler.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CloudServices.Server
{
    public abstract class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        protected StandInServer(string basePath)
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            BaseUri = new Uri("http://127.0.0.1:" + port + basePath);
            listener.Prefixes.Add(BaseUri.AbsoluteUri);
            listener.Start();
            Task.Run(Serve);
        }

        public Uri BaseUri { get; }

        public void Dispose() => listener.Close();

        /// <summary>
        /// Answers one request; <paramref name="path"/> is the path below <see cref="BaseUri"/>.
        /// </summary>
        protected abstract void Handle(HttpListenerContext context, string path);

        protected static void Reply(HttpListenerContext context, int statusCode, object json) =>
            Reply(context, statusCode, Encoding.UTF8.GetBytes(json == null ? string.Empty : JsonConvert.SerializeObject(json)), "application/json");

        protected static void Reply(HttpListenerContext context, int statusCode, byte[] body, string contentType)
        {
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        protected static byte[] ReadBody(HttpListenerContext context)
        {
            using (var memory = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// The content of the part named <paramref name="name"/> of a multipart/form-data body.
        /// </summary>
        protected static byte[] ReadFormPart(HttpListenerContext context, string name)
        {
            byte[] body = ReadBody(context);
            string boundary = "--" + context.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            string text = Encoding.GetEncoding(28591).GetString(body);
            int header = text.IndexOf("name=\"" + name + "\"", StringComparison.Ordinal);
            if (header < 0)
                header = text.IndexOf("name=" + name + ";", StringComparison.Ordinal);
            int start = text.IndexOf("\r\n\r\n", header, StringComparison.Ordinal) + 4;
            int end = text.IndexOf("\r\n" + boundary, start, StringComparison.Ordinal);
            var part = new byte[end - start];
            Array.Copy(body, start, part, 0, part.Length);
            return part;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Handle(context, context.Request.Url.AbsolutePath.Substring(BaseUri.AbsolutePath.Length));
                }
                catch (Exception exception)
                {
                    Reply(context, 500, new { errorMessage = exception.Message });
                }
            }
        }
    }
}
