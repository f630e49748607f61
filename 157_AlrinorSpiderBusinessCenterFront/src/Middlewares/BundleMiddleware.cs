/*
 * Serves bundles directly from the request path. The path is prefixed with '~' and looked up in
 * the bundle provider, and requests with no matching bundle go to the next middleware. A generated
 * BundleResponse is kept in the memory cache under that virtual path and expires when any of its
 * source files changes in the web root. Cached bundles can answer conditional requests with 304,
 * and every reply carries Last-Modified, a one-year Expires and public Cache-Control.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Memory;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.Net.Http.Headers;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    public class BundleMiddleware
    {

        private readonly RequestDelegate _next;
        private readonly IBundleProvider _bundleProvider;
        private readonly IHostingEnvironment _hostingEnvironment;
        private readonly IMemoryCache _cache;

        public BundleMiddleware(RequestDelegate next, IBundleProvider bundleProvider, IHostingEnvironment hostingEnvironment,
            IMemoryCache cache)
        {
            _next = next;
            _bundleProvider = bundleProvider;
            _hostingEnvironment = hostingEnvironment;
            _cache = cache;
        }

        internal static string GetVirtualBundlePathFromContext(HttpContext context)
        {
            // A request for '/bundles/site.js' becomes '~/bundles/site.js', which is also the
            // cache key.
            return "~"+context.Request.Path.Value;
        }

        public async Task InvokeAsync(HttpContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof (context));
            var bundleVirtualPath = GetVirtualBundlePathFromContext(context);
            var requestBundle = _bundleProvider.GetBundle(bundleVirtualPath);
            if (requestBundle != null)
            {
                // This resets any status, headers or body set by earlier middleware before the
                // bundle reply is written.
                context.Response.Clear();
                // bundleContext is only consumed when the response has to be generated on a cache
                // miss.
                var bundleContext = new BundleContext(context, requestBundle, _hostingEnvironment.WebRootPath);
                BundleResponse bundleResponse;
                if (_cache.TryGetValue(bundleVirtualPath, out bundleResponse))
                {
                    var requestHeaders = context.Request.GetTypedHeaders();
                    // A 304 is returned only when a cached response exists and the client's date
                    // is not earlier than the bundle's creation date, taken in whole seconds as
                    // the Last-Modified header carries it. A bundle that was just generated is
                    // always sent in full.
                    var creationDate = bundleResponse.CreationDate.AddTicks(-(bundleResponse.CreationDate.Ticks % TimeSpan.TicksPerSecond));
                    // For example, a bundle created at 12:00:00.750 compares as 12:00:00, so a
                    // client sending 12:00:00 gets a 304 with no body.
                    if (requestHeaders.IfModifiedSince.HasValue 
                        && requestHeaders.IfModifiedSince.Value.CompareTo(creationDate) >= 0)
                    {
                        context.Response.StatusCode = StatusCodes.Status304NotModified;
                        SetCachingHeaders(bundleResponse,context);
                        return;
                    }
                }
                else
                {
                    // On a miss the response is generated and cached before being written, so the
                    // next request for this path can be conditional.
                    bundleResponse = requestBundle.GenerateBundleResponse(bundleContext);
                    AddBundleToCache(bundleResponse, bundleVirtualPath);
                }

                SetCachingHeaders(bundleResponse, context);

                await context.Response.WriteAsync(bundleResponse.Content);
            }
            else
            {
                await _next(context);
            }
        }

        private static void SetCachingHeaders(BundleResponse response, HttpContext context)
        {
            if (response.ContentType!=null)
            {
                context.Response.ContentType = response.ContentType;
            }

            var cachingHeaders = context.Response.GetTypedHeaders();
            if (cachingHeaders!=null)
            {
                cachingHeaders.LastModified = response.CreationDate;
                // Expires is recomputed on every reply as one year from the current time, and
                // Cache-Control is marked public.
                cachingHeaders.Expires = DateTimeOffset.Now.AddYears(1);
                cachingHeaders.CacheControl=new CacheControlHeaderValue() {Public = true};
            }
        }

        private void AddBundleToCache(BundleResponse bundleResponse, string virtualBundlePath)
        {
            var options = new MemoryCacheEntryOptions();

            foreach (var file in bundleResponse.BundleFiles)
            {
                // The first character is dropped, so '~/js/a.js' is watched as '/js/a.js' in the
                // web root. An empty VirtualFilePath would make Substring throw.
                var filePath = file.VirtualFilePath.Substring(1);
                var changeToken = _hostingEnvironment.WebRootFileProvider.Watch(filePath);

                // All file tokens share one entry, so a change to any single source file evicts
                // the whole bundle and the next request regenerates it.
                options.AddExpirationToken(changeToken);
            }

            // The entry has no time-based expiry, only the file change tokens.
            _cache.Set(virtualBundlePath, bundleResponse, options);
        }
    }
}
