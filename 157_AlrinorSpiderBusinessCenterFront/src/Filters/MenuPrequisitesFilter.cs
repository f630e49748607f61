/*
 * Before a view is rendered, records in the session whether a user with none of the Xpos products
 * available still has earlier Xpos results. The flag is computed once per session: after it is set
 * to true or false it is not recomputed. It stays null when the user has some Xpos access or no
 * session token. Access flags come from ProductAuthorizationAttribute.GetXposAccessState and
 * result counts from the API repository.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    using System;
    using System.Threading.Tasks;
    using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
    using Alrinor.Spider.BusinessCenter.Frontend.Services;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.DependencyInjection;

    public sealed class MenuPrequisitesFilter : IAsyncResultFilter
    {
        async Task IAsyncResultFilter.OnResultExecutionAsync(ResultExecutingContext filterContext, ResultExecutionDelegate next)
        {
            // Only view results need the flag; other results go straight to next.
            if (filterContext.Result is ViewResult)
            {
                var apiRepository = (filterContext.Controller as SbcControllerBase)?.ApiRepository;
                if (apiRepository != null)
                {
                    DoForXpos(filterContext.HttpContext, apiRepository);
                }
            }

            // Always awaited, so the result executes whether or not the flag was computed.
            await next();
        }

        private static void DoForXpos(HttpContext context, WCFInterfaces.IUAMAdminServiceContract apiRepository)
        {
            ISbcSession session = context.RequestServices.GetRequiredService<ISbcSession>();
            if (session.XposResultsHasAnyResultsNoXposEnabled == null)
            {
                var applicationState = context.RequestServices.GetRequiredService<ISbcApplicationSettings>();
                ProductAuthorizationAttribute.GetXposAccessState(session, applicationState,
                    out bool isRinexRequestAllowed, out bool isComputationAnyAllowed, out bool isTransformationAllowed, out bool AreBaseProductsIssued);
                if (!isRinexRequestAllowed && !isComputationAnyAllowed && !isTransformationAllowed && !AreBaseProductsIssued)
                {
                    string token = session.SessionToken;
                    // Returning here leaves the flag null, so the lookup is tried again on a later
                    // view.
                    if (string.IsNullOrEmpty(token))
                    {
                        return;
                    }

                    try
                    {
                        var details = apiRepository.GetXposUserDetails(token);
                        // A null details object makes each lifted comparison false, so the flag
                        // becomes false; any single count above zero, for example one coordinate
                        // computation, makes it true.
                        session.XposResultsHasAnyResultsNoXposEnabled =
                            details?.NumberOfCoordinateComputations > 0 || details?.NumberOfRinexDataRequests > 0 || details?.NumberOfCoordinateTransformations > 0;
                    }
                    catch (Exception)
                    {
                        // A failed lookup is stored as false and is not retried for this session.
                        session.XposResultsHasAnyResultsNoXposEnabled = false;
                    }
                }
            }
        }
    }
}
