/*
 * Action filter that asks the proxy from ISbcProxyProvider, resolved per request, whether the
 * frontend API is enabled, and stops the action with 503 when it is not.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using NLog;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    public sealed class ClmStateFilter : IAsyncActionFilter
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();


        Task IAsyncActionFilter.OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            IUAMAdminServiceContract proxy = context.HttpContext.RequestServices.GetRequiredService<ISbcProxyProvider>().Proxy;
            // With no proxy the check is skipped and the action runs.
            if (proxy != null)
            {
                try
                {
                    if (!proxy.IsFrontendApiEnabled())
                    {
                        var responseFeature = context.HttpContext.Features.Get<IHttpResponseFeature>();
                        // Setting Result and returning without calling next prevents the action
                        // from running; the reason phrase goes on the response feature.
                        context.Result = new StatusCodeResult(503);
                        responseFeature.ReasonPhrase = "FrontendAPI is currently not operational";
                        return Task.CompletedTask;
                    }
                }
                catch (Exception ex)
                {
                    // A failing check is only logged, and control falls through to next, so the
                    // action still runs.
                    Log.Error(ex, "Failed to load CLM state on API call");
                }
            }


            return next.Invoke();
        }
    }
}
