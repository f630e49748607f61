/*
 * Rewrites request paths that carry no version segment so they reach the configured default API
 * version. InvokeAsync turns doubled slashes into single ones and adds a leading slash if it is
 * missing. Unless the path then starts with a version or with /swagger, it prefixes the version
 * from the injected options. The request then goes on to the next middleware, and paths without a
 * value pass through untouched.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    public sealed class AssumeDefaultVersionMiddlewareOptions
    {
        public ApiVersion Version { get; set; }
    }


    public sealed class AssumeDefaultVersionMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly IOptions<AssumeDefaultVersionMiddlewareOptions> _options;

        /// <summary>
        /// Matches a leading /v followed by digits or dots, ignoring case, such as /v10.0/users or
        /// /V11; /values does not match.
        /// </summary>
        internal static readonly Regex VersionRegex = new Regex("^/v[0-9.]+", RegexOptions.IgnoreCase | RegexOptions.Compiled);


        public AssumeDefaultVersionMiddleware(
            RequestDelegate next,
            IOptions<AssumeDefaultVersionMiddlewareOptions> options)
        {
            _next = next;
            _options = options;
        }


        public async Task InvokeAsync(HttpContext httpContext)
        {
            if (httpContext.Request.Path.HasValue)
            {
                var requestPath = httpContext.Request.Path.Value.Replace("//", "/");    // httpContext.Request.Path.Value has to be replaced since it contains double forward slashes when more than one controller adapter (e.g. SwaggerResourceController) is involved
                if (!requestPath.StartsWith("/"))
                {
                    requestPath = "/" + requestPath;
                }

                if (!VersionRegex.IsMatch(requestPath) && !requestPath.StartsWith("/swagger", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A missing major or minor part becomes 0, so a default of 10 with no minor
                    // turns /users into /v10.0/users. Only here is the normalized path written
                    // back.
                    httpContext.Request.Path = new PathString($"/v{_options.Value.Version.MajorVersion.GetValueOrDefault()}.{_options.Value.Version.MinorVersion.GetValueOrDefault()}" + requestPath);
                }
            }


            // call the next middleware delegate (if present) in the pipeline
            await _next.Invoke(httpContext);
        }
    }
}
