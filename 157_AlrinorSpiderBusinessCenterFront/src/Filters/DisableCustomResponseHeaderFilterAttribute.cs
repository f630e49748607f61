/*
 * Removes the X-Frame-Options and X-Content-Type-Options headers from the response after the
 * action has run, for controllers or actions carrying this attribute.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    using Microsoft.AspNetCore.Mvc.Filters;

    public sealed class DisableCustomResponseHeaderFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            base.OnActionExecuted(filterContext);
            if (filterContext.HttpContext?.Response != null)
            {
                // Only headers already present at this point are removed; anything added later in
                // the pipeline stays.
                _ = filterContext.HttpContext.Response.Headers.Remove("X-Frame-Options");
                _ = filterContext.HttpContext.Response.Headers.Remove("X-Content-Type-Options");
            }
        }
    }
}
