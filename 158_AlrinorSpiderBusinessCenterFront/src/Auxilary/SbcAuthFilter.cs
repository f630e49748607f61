/*
 * Authorizes only controller actions whose method carries SbcAuthAttribute. It validates the
 * request's session token through the repository and short-circuits with 401 when validation
 * fails; other actions pass untouched.
 */
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    public sealed class SbcAuthFilter : IAsyncAuthorizationFilter
    {
        Task IAsyncAuthorizationFilter.OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            // Endpoints that are not controller actions give null here, and null == true is false,
            // so they are never checked.
            var isAuthenticationAttributeRequired = (context.ActionDescriptor as ControllerActionDescriptor)
                ?.MethodInfo.IsDefined(typeof(SbcAuthAttribute)) == true;

            if (isAuthenticationAttributeRequired)
            {
                ISbcApiRepository sbcApiRepository = context.HttpContext.RequestServices.GetRequiredService<ISbcApiRepository>();
                if (!sbcApiRepository.ValidateToken(context.HttpContext.Request.GetAuthHeader()))
                    context.Result = new StatusCodeResult(401);
            }

            return Task.CompletedTask;
        }
    }
}
