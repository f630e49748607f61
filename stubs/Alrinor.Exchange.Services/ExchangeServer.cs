// Stand-in for the HTTP front of the Alrinor Exchange (LEX) cloud service: answers the requests
// that the desktop client sends, on a free port of 127.0.0.1, and passes them to ExchangeService.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Alrinor.Exchange.Services.ServiceInterface;

namespace Alrinor.Exchange.Services
{
    public sealed class ExchangeServer : IDisposable
    {
        private const string XmlNamespace = "messages";
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public ExchangeServer(ExchangeService service)
        {
            Service = service;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            BaseAddress = "http://127.0.0.1:" + port + "/";
            service.DataAccessServiceUri = BaseAddress + "access/";
            service.DataExchangeServiceUri = BaseAddress + "exchange/";
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public ExchangeService Service { get; private set; }

        /// <summary>Login service address, ending with '/'.</summary>
        public string BaseAddress { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var reply = Dispatch(request.HttpMethod, request.Url.AbsolutePath.Trim('/').Split('/'), request);
                var stream = reply as Stream;
                if (stream != null)
                {
                    stream.CopyTo(response.OutputStream);
                }
                else if (reply != null)
                {
                    response.ContentType = "application/xml";
                    new XmlSerializer(reply.GetType(), XmlNamespace).Serialize(response.OutputStream, reply);
                }
            }
            catch (Exception ex)
            {
                var code = ex is UnauthorizedAccessException ? ServiceResultCode.E_ACCESSTOKEN_INVALID
                    : ex is FileNotFoundException ? ServiceResultCode.E_RESOURCE_NOT_FOUND
                    : ServiceResultCode.E_FAIL;
                var result = new ServiceResult { Code = code, Message = ex.Message };
                response.StatusCode = (int)result.GetServiceStatusCode();
                response.StatusDescription = result.GetResultCodedMessage();
            }
            response.Close();
        }

        /// <summary>
        /// Routes: POST/DELETE login?...; GET access/inbox/{token}/{ticks}; GET access/invite/{token};
        /// GET exchange/download/{token}/{id}/{position}; PUT exchange/upload/{token}/{id};
        /// POST exchange/upload/{token}; POST exchange/upload/{token}/{id}/{position}/{bufferSize}.
        /// </summary>
        private object Dispatch(string method, string[] path, HttpListenerRequest request)
        {
            string route = method + " " + path[0] + (path.Length > 1 ? "/" + path[1] : string.Empty) + " " + path.Length;
            var query = request.QueryString;
            switch (route)
            {
                case "POST login 1":
                    return Service.LogIn(Decode(query["loginid_enc"]), Decode(query["password_enc"]), query["slaid"]);
                case "DELETE login 1":
                    Service.Logout(query["loginid"]);
                    return null;
                case "GET access/inbox 4":
                    return Service.GetInboxItems(path[2], path[3]);
                case "GET access/invite 3":
                    return Service.GetUsers(path[2]);
                case "GET exchange/download 5":
                    return Service.Download(path[2], path[3], path[4]);
                case "PUT exchange/upload 4":
                    Service.CommitDownload(path[2], path[3]);
                    return null;
                case "POST exchange/upload 3":
                    var item = (LexMessage)new XmlSerializer(typeof(LexMessage), XmlNamespace).Deserialize(request.InputStream);
                    return Service.InitializeUpload(path[2], item);
                case "POST exchange/upload 6":
                    return Service.Upload(path[2], path[3], path[4], path[5], request.InputStream);
                default:
                    throw new FileNotFoundException("No route " + route);
            }
        }

        private static string Decode(string base64Url)
        {
            var text = (base64Url ?? string.Empty).Replace('-', '+').Replace('_', '/');
            text = text.PadRight(text.Length + (4 - text.Length % 4) % 4, '=');
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
