// Stand-in for the Azure Files share that LocalizationFileDownloader reads regional data from: it
// answers a file's properties (HEAD) and ranged reads (GET with x-ms-range) from the files it holds.
using System;
using System.Collections.Generic;
using System.Net;

namespace CloudServices.Server
{
    public sealed class AzureFileServer : StandInServer
    {
        public AzureFileServer(string accountName) : base("/" + accountName + "/")
        {
        }

        /// <summary>The files by "share/path".</summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        protected override void Handle(HttpListenerContext context, string path)
        {
            var response = context.Response;
            if (!Files.TryGetValue(Uri.UnescapeDataString(path), out byte[] data))
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }

            // The ETag is fixed and Last-Modified is the time of the request, whereas Azure Files
            // reports the file's own values; no request signature is checked either.
            response.AddHeader("ETag", "\"1\"");
            response.AddHeader("Last-Modified", DateTime.UtcNow.ToString("R"));
            response.AddHeader("x-ms-type", "File");
            string range = context.Request.Headers["x-ms-range"] ?? context.Request.Headers["Range"];
            if (context.Request.HttpMethod == "HEAD" || range == null)
            {
                response.StatusCode = 200;
                response.ContentLength64 = data.Length;
                if (context.Request.HttpMethod != "HEAD")
                    response.OutputStream.Write(data, 0, data.Length);
                response.Close();
                return;
            }

            string[] bounds = range.Substring("bytes=".Length).Split('-');
            long start = long.Parse(bounds[0]);
            long end = Math.Min(long.Parse(bounds[1]), data.Length - 1);
            response.StatusCode = 206;
            response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + data.Length);
            response.ContentLength64 = end - start + 1;
            response.OutputStream.Write(data, (int)start, (int)(end - start + 1));
            response.Close();
        }
    }
}
