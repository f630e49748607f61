/*
 * Extension method that adds LocalMapServerMiddleware to the request pipeline. The framework's
 * UseMiddleware activation constructs it and resolves its dependencies.
 */
using System.IO.Compression;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    public static class LocalMapServerMiddlewareExtensions
    {
        public static IApplicationBuilder UseLocalMapServerMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<LocalMapServerMiddleware>();
        }
    }
}
