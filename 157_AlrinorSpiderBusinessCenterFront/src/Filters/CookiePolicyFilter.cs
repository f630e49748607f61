/*
 * Asks a rendered view to show the cookie policy dialog when the policy feature is enabled and the
 * sbc_policy cookie is missing or holds a value that sorts before the current application version.
 * It runs as a result filter, so it sees the final ViewResult and writes into its ViewData just
 * before rendering; other result types are left untouched.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    using System;
    using Alrinor.Spider.BusinessCenter.Frontend.Services;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.Extensions.DependencyInjection;

    public sealed class CookiePolicyFilter : IResultFilter
    {
        void IResultFilter.OnResultExecuted(ResultExecutedContext filterContext)
        {
        }

        void IResultFilter.OnResultExecuting(ResultExecutingContext filterContext)
        {
            var state = filterContext.HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>();
            if (state.IsCookiePolicyEnabled)
            {
                if (filterContext.Result is ViewResult viewResult)
                {
                    string value = filterContext.HttpContext.Request.Cookies["sbc_policy"];
                    // This is a text comparison, not a numeric one: a cookie of "1.2" against
                    // version "1.3" gives a negative result, so the dialog is requested.
                    if (value is null || string.Compare(value, state.SbcVersion, StringComparison.InvariantCulture) < 0)
                    {
                        var viewData = viewResult.ViewData;
                        if (viewData.TryGetValue("ShowCookiePolicyDialog", out object showDialog) && showDialog is bool b && b)
                        {
                            // The "ShowCookiePolicyDialog" value is already set to true, leave as it is
                        }
                        else
                        {
                            // An earlier false or non-bool value is replaced, so this filter can
                            // switch the dialog on but never off.
                            viewData["ShowCookiePolicyDialog"] = true;
                        }
                    }
                }
            }
        }
    }
}
