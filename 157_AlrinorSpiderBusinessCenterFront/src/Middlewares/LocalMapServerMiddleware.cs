/*
 * Serves map tiles under the /localMapServer path by fetching them from the configured OSM tile
 * server and relaying them to the browser. The constructor builds one HttpClient with the tile
 * server's credentials, using Digest over plain http and a Basic header otherwise. Invoke sends
 * matching requests to HandleMapServerRequestAsync and passes all others on. The handler checks
 * the z/x/y path, fills the server's URL template and forwards selected request headers. It then
 * copies back the status, content type, caching headers and, where a body is allowed, the tile
 * bytes.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading.Tasks;
    using Alrinor.Spider.BusinessCenter.Frontend.Services;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;

    public class LocalMapServerMiddleware
    {
        /// <summary>
        /// Application-relative form of the tile path, shown in the 400 error text; the handler
        /// expects exactly this shape.
        /// </summary>
        internal static readonly string LocalTileServerTemplate = "~/localMapServer/{z}/{x}/{y}.png";

        private readonly RequestDelegate _next;
        private readonly ISbcApplicationSettings _applicationSettings;
        /// <summary>
        /// Created once in the constructor and reused for every tile request this middleware
        /// instance handles.
        /// </summary>
        private readonly HttpClient _httpClient;

        public LocalMapServerMiddleware(RequestDelegate next, ISbcApplicationSettings applicationSettings)
        {
            this._next = next;
            this._applicationSettings = applicationSettings;
            // Throws if the configured URL is not an absolute URI; only its scheme is used here.
            Uri result = new(
                applicationSettings.OsmTileServerUrl);
            if (result.Scheme == Uri.UriSchemeHttp)
            {
                // Clearing path and fragment leaves scheme, host and port, so the credential
                // applies to every tile URL on that server and not to one template path.
                UriBuilder tmpUri = new(applicationSettings.OsmTileServerUrl)
                {
                    Path = string.Empty,
                    Fragment = string.Empty
                };

                // The credential is keyed on that base URI and the Digest scheme, so the handler
                // sends it only in answer to a Digest challenge from the server.
                CredentialCache credentialCache = new()
                {
                    { tmpUri.Uri, "Digest", new NetworkCredential(
                        this._applicationSettings.OsmTileServerUsername,
                        this._applicationSettings.OsmTileServerPassword,
                        "/") }
                };

                HttpClientHandler httpClientHandler = new()
                {
                    Credentials = credentialCache
                };

                this._httpClient = new HttpClient(httpClientHandler);
            }
            else
            {
                // Basic credentials are the username and password joined by a colon, ASCII-encoded
                // and Base64-encoded, and they are sent on every request without waiting for a
                // challenge.
                byte[] byteArray = Encoding.ASCII.GetBytes(
                    this._applicationSettings.OsmTileServerUsername + ":" +
                    this._applicationSettings.OsmTileServerPassword);
                this._httpClient = new HttpClient();
                this._httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Basic",
                        Convert.ToBase64String(byteArray));
            }
        }

        public async Task Invoke(HttpContext context)
        {
            // StartsWithSegments matches whole segments, so /localMapServer/... is handled here
            // while /localMapServerX is passed on.
            if (context.Request.Path.StartsWithSegments("/localMapServer"))
            {
                try
                {
                    // Matching requests never reach the rest of the pipeline.
                    await this.HandleMapServerRequestAsync(context);
                }
                catch (WebException ex)
                    when (ex.Status == WebExceptionStatus.RequestCanceled)
                {
                    // don't handle those even further
                }
                catch (OperationCanceledException)
                {
                    // don't handle those even further
                }
            }
            else
            {
                await this._next.Invoke(context);
            }
        }

        private async Task HandleMapServerRequestAsync(HttpContext context)
        {
            // Example: /localMapServer/3/4/5.png splits on slashes and dots into localMapServer,
            // 3, 4, 5 and png, which is five parts.
            string[] parts = context.Request.Path.Value.Split(new[] { '/', '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Only parts 1 to 3 are checked, so the leading segment and the extension are not
            // validated; negative numbers parse, while values beyond the int range fail and give a
            // 400.
            if (parts.Length != 5 || !int.TryParse(parts[1], out int z) ||
                !int.TryParse(parts[2], out int x) || !int.TryParse(parts[3], out int y))
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                await context.Response.WriteAsync("Invalid URL format, expected: " +
                                                  LocalTileServerTemplate,
                    context.RequestAborted);

                return;
            }

            // With z=3, x=4 and y=5, a template ending in /{z}/{x}/{y}.png becomes /3/4/5.png;
            // placeholders missing from the template are simply not filled.
            string tileUrl = new StringBuilder(this._applicationSettings.OsmTileServerUrl)
                .Replace("{x}", x.ToString(CultureInfo.InvariantCulture))
                .Replace("{y}", y.ToString(CultureInfo.InvariantCulture))
                .Replace("{z}", z.ToString(CultureInfo.InvariantCulture)).ToString();

            using (HttpRequestMessage request = new(HttpMethod.Get, tileUrl))
            {
                // Here and in the next blocks, header values are split on commas and parsed one by
                // one; a malformed entry makes Parse throw, and that exception is not caught in
                // this middleware.
                if (context.Request.Headers.TryGetValue("Accept", out var acceptValue))
                {
                    foreach (string v in acceptValue.SelectMany(v => v.Split(',')))
                    {
                        request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(v));
                    }
                }

                if (context.Request.Headers.TryGetValue("Accept-Encoding", out var acceptEncodingValue))
                {
                    foreach (string v in acceptEncodingValue.SelectMany(v => v.Split(',')))
                    {
                        request.Headers.AcceptEncoding.Add(StringWithQualityHeaderValue.Parse(v));
                    }
                }

                if (context.Request.Headers.TryGetValue("Accept-Language", out var acceptLangValue))
                {
                    foreach (string v in acceptLangValue.SelectMany(v => v.Split(',')))
                    {
                        request.Headers.AcceptLanguage.Add(StringWithQualityHeaderValue.Parse(v));
                    }
                }

                if (context.Request.Headers.TryGetValue("If-None-Match", out var matchValue))
                {
                    foreach (string v in matchValue.SelectMany(v => v.Split(',')))
                    {
                        request.Headers.IfNoneMatch.Add(EntityTagHeaderValue.Parse(v));
                    }
                }

                // A date that does not parse is dropped and not forwarded.
                if (context.Request.Headers.TryGetValue("If-Modified-Since", out var ifModifiedSinceValue) &&
                    DateTimeOffset.TryParse((string)ifModifiedSinceValue, out DateTimeOffset dateTime))
                {
                    request.Headers.IfModifiedSince = dateTime;
                }

                if (context.Request.Headers.TryGetValue("Cache-Control", out var cacheControlValue))
                {
                    // Multiple Cache-Control values are joined into one string before parsing.
                    request.Headers.CacheControl = CacheControlHeaderValue.Parse(cacheControlValue);
                }

                // Passing RequestAborted cancels the upstream call when the client disconnects,
                // which surfaces as OperationCanceledException and is swallowed in Invoke.
                using (HttpResponseMessage httpResponse =
                       await this._httpClient.SendAsync(request, context.RequestAborted))
                {
                    // Clear drops any status, headers or body already set on this response before
                    // the tile's values are copied in.
                    context.Response.Clear();

                    Stream tileStream = await httpResponse.Content.ReadAsStreamAsync();
                    // The upstream status, including 304 after a matching ETag or date, is passed
                    // through unchanged.
                    context.Response.StatusCode = (int)httpResponse.StatusCode;
                    if (httpResponse.Content?.Headers?.ContentType?.MediaType != null)
                    {
                        // Only the media type is copied, so a charset parameter is not forwarded.
                        context.Response.ContentType = httpResponse.Content.Headers.ContentType.MediaType;
                    }

                    Microsoft.AspNetCore.Http.Headers.ResponseHeaders typedHeaders = context.Response.GetTypedHeaders();
                    // Built fresh and assigned even when upstream sent no Cache-Control, so only
                    // the directives copied below reach the browser.
                    Microsoft.Net.Http.Headers.CacheControlHeaderValue cacheControl = new();

                    if (httpResponse.Headers.CacheControl != null)
                    {
                        if (httpResponse.Headers.CacheControl.MaxAge.HasValue)
                        {
                            cacheControl.MaxAge =
                                httpResponse.Headers.CacheControl.MaxAge.Value;
                        }

                        cacheControl.MustRevalidate = httpResponse.Headers.CacheControl.MustRevalidate;
                        cacheControl.ProxyRevalidate = httpResponse.Headers.CacheControl.ProxyRevalidate;
                        cacheControl.NoCache = httpResponse.Headers.CacheControl.NoCache;
                        cacheControl.NoTransform = httpResponse.Headers.CacheControl.NoTransform;
                        cacheControl.Public = httpResponse.Headers.CacheControl.Public;
                        cacheControl.Private = httpResponse.Headers.CacheControl.Private;
                    }

                    typedHeaders.CacheControl = cacheControl;
                    // The entity tag keeps its weak flag, so a later If-None-Match from the
                    // browser can be revalidated upstream.
                    if (httpResponse.Headers.ETag != null)
                    {
                        typedHeaders.ETag =
                            new Microsoft.Net.Http.Headers.EntityTagHeaderValue(
                                httpResponse.Headers.ETag.Tag,
                                httpResponse.Headers.ETag.IsWeak);
                    }

                    // Expires is copied as raw text without being parsed.
                    if (httpResponse.Headers.TryGetValues("Expires", out IEnumerable<string> expires))
                    {
                        foreach (string expire in expires)
                        {
                            context.Response.Headers.Add("Expires", expire);
                        }
                    }

                    // The body is skipped for HEAD requests and for statuses that must not carry
                    // one.
                    if (this.CanWriteToHttpResponse(context))
                    {
                        // The HttpResponsestream Buffer Size is a magic number from Windows 8 File Copy APIs, such as CopyFile2.
                        await tileStream.CopyToAsync(
                            context.Response.Body,
                            81920,
                            context.RequestAborted);
                    }
                }
            }
        }

        /// <summary>
        /// This handler never sets ContentLength, so in practice the method and status decide; a
        /// content length of zero would also suppress the copy.
        /// </summary>
        private bool CanWriteToHttpResponse(HttpContext context)
        {
            return !HttpMethods.IsHead(context.Request.Method) &&
                   context.Response.StatusCode != StatusCodes.Status304NotModified &&
                   context.Response.StatusCode != StatusCodes.Status204NoContent &&
                   context.Response.StatusCode != StatusCodes.Status205ResetContent &&
                   (!context.Response.ContentLength.HasValue ||
                    context.Response.ContentLength.GetValueOrDefault() > 0);
        }
    }
}
