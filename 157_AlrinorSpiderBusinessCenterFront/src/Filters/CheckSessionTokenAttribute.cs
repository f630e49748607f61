/*
 * Blocks actions on SbcControllerBase controllers when the session token is missing or the API
 * repository does not confirm it as valid. AJAX requests whose token is reported as expired get a
 * 410 status and an X-SBC-Redirect header naming the application root, so the client script can
 * navigate itself. Every other unverified case is redirected to the Index action. Both paths leave
 * the expired-session message in TempData for the next page.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
    using Alrinor.Spider.BusinessCenter.Frontend.Services;
    using Alrinor.Spider.BusinessCenter.Frontend.Utils;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Primitives;

    public sealed class CheckSessionTokenAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.Controller is SbcControllerBase controller)
            {
                var apiRepository = controller.ApiRepository;
                var session = filterContext.HttpContext.RequestServices.GetRequiredService<ISbcSession>();
                var token = session.SessionToken;
                // Stays null when there is no token, so a missing token falls into the redirect
                // branch below, even for AJAX requests, because null is neither false nor true.
                bool? verified = null;
                if (!string.IsNullOrEmpty(token))
                {
                    verified = apiRepository.VerifySessionTokenExpiration(token);
                }

                // Only an explicit false from the repository takes this path; an AJAX request with
                // no token still gets the redirect below.
                if (filterContext.HttpContext.Request.Headers.TryGetValue(
                    "X-Requested-With",
                    out StringValues headers) && headers == "XMLHttpRequest" &&
                    verified == false)
                {
                    controller.TempData["WarningMessage"] =
                        filterContext.HttpContext.RequestServices
                            .GetRequiredService<IStringLocalizer>().Raw("IDS_ERROR_SESSION_TOKEN_EXPIRED");
                    string url = controller.Url.Content("~");
                    filterContext.HttpContext.Response.Headers.Add("X-SBC-Redirect", url);

                    // Setting Result short-circuits the pipeline, so the action method does not
                    // run.
                    filterContext.Result = new StatusCodeResult(StatusCodes.Status410Gone);
                }
                else if (verified != true)
                {
                    controller.TempData["WarningMessage"] =
                        filterContext.HttpContext.RequestServices
                            .GetRequiredService<IStringLocalizer>().Raw("IDS_ERROR_SESSION_TOKEN_EXPIRED");
                    RouteValueDictionary routeValues = new()
                    {
                        { "action", "Index" },
                    };

                    // Only the action is given, so the controller and other route values come from
                    // the current request's route.
                    filterContext.Result = new RedirectToRouteResult(routeValues);
                }
            }
        }
    }
}
