/*
 * Retries application setup on requests. While ISbcApplicationSettings reports
 * ConfigurationFailed, each request other than the error page calls Initialize with an
 * IUAMAdminServiceContract resolved from the request's services. The extension method adds this
 * middleware to the pipeline.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    public static class InitApplicationMiddlewareExtensions
    {
        public static IApplicationBuilder UseInitApplicationMiddleware(this IApplicationBuilder builder)
        {
            return builder.UseMiddleware<InitApplicationMiddleware>();
        }
    }

    public class InitApplicationMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ISbcApplicationSettings _application;

        public InitApplicationMiddleware(RequestDelegate next,ISbcApplicationSettings application)
        {
            _next = next;
            _application = application;
        }

        public async Task Invoke(HttpContext context)
        {
            // The check runs on every request, so Initialize is attempted again on each one until
            // ConfigurationFailed turns false. The request always continues down the pipeline,
            // whether or not initialization was attempted.
            if (_application.ConfigurationFailed&&!context.Request.IsErrorPage())
            {
                var apiRepository = context.RequestServices.GetRequiredService<IUAMAdminServiceContract>();
                _application.Initialize(apiRepository,context.RequestServices);
            }
            await _next(context);
        }
    }
}
