namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    using System;
    using Microsoft.AspNetCore.Diagnostics;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.Extensions.DependencyInjection;

    using NLog;

    using UAParser;

    /// <summary>
    /// MVC extensions helper class
    /// </summary>
    public static class MvcExtensions
    {
        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Checks if it is an error page (returned from the error pipeline).
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>true if it is an error page, otherwise false.</returns>
        public static bool IsErrorPage(this HttpRequest request)
        {
            // The exception handler feature is only set when the request was re-executed by the
            // exception handling middleware, so its presence marks an error page.
            return request.HttpContext.Features.Get<IExceptionHandlerFeature>() != null;
        }

        /// <summary>
        /// Returns true if the current user is authenticated with sso.
        /// </summary>
        /// <param name="httpContext">The http context.</param>
        /// <returns>true if the user is sso authenticated, otherwise false.</returns>
        public static bool IsSsoLoggedIn(this HttpContext httpContext)
        {
            // A null context or user counts as not logged in; the claim value must equal the enum
            // name of AuthenticationMethod.Sso exactly.
            return httpContext?.User?.HasClaim(
                       "http://schemas.microsoft.com/ws/2008/06/identity/claims/authenticationmethod",
                       AuthenticationMethod.Sso.ToString())
                   == true;
        }

        /// <summary>
        /// Sets the current tab to be activated after a new page has been loaded.
        /// </summary>
        /// <param name="context">The http context.</param>
        /// <param name="currentTab">The current tab.</param>
        public static void SetCurrentTab(this HttpContext context, string currentTab)
        {
            // Empty tab names are ignored so they never overwrite a tab set earlier in the same
            // request.
            if (context != null && context.Items != null && !string.IsNullOrEmpty(currentTab))
            {
                context.Items["__CurrentTab"] = currentTab;
            }
        }

        /// <summary>
        /// Gets the current tab from an http context which has been set explicitly using the set extension method, or read from a form data.
        /// </summary>
        /// <param name="context">The http context.</param>
        /// <returns>The current tab. Null if no current tab has been set.</returns>
        public static string GetCurrentTab(this HttpContext context)
        {
            if (context == null
                || context.Items == null
                || context.Request == null)
            {
                return null;
            }

            // A tab set explicitly during this request takes precedence over the one posted in the
            // form.
            if (context.Items.ContainsKey("__CurrentTab"))
            {
                return context.Items["__CurrentTab"] as string;
            }

            if (context.Request.HasFormContentType
                && context.Request.Form != null)
            {
                // An absent form field gives an empty StringValues, which converts to null.
                return context.Request.Form["__CurrentTab"];
            }

            return null;
        }

        /// <summary>
        /// Gets the id from the route data.
        /// </summary>
        /// <param name="context">The view context.</param>
        /// <returns>The id of the route.</returns>
        public static long GetInt64Id(this ViewContext context)
        {
            // A missing or non-numeric id yields 0, so callers cannot tell it apart from a real id
            // of 0.
            if (context.RouteData.Values.TryGetValue("id", out var id) && long.TryParse(id.ToString(), out long pathId))
            {
                return pathId;
            }

            return 0;
        }

        /// <summary>
        /// Gets the client information.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The instance of client information. Cannot be null.</returns>
        public static ClientInfo GetUserAgentInfo(this HttpRequest request)
        {
            // A missing header gives an empty string, which is passed on unchanged to the parser
            // and the fallback.
            string userAgent = request.Headers["User-Agent"].ToString();

            // The parser comes from dependency injection; when it is not registered, the fallback
            // below is returned instead of throwing.
            var parser = request?.HttpContext?.RequestServices.GetService<Parser>();

            if (parser != null)
            {
                try
                {
                    var clientInfo = parser.Parse(userAgent);

                    if (clientInfo != null)
                    {
                        return clientInfo;
                    }
                }
                catch (Exception exc)
                {
                    // Parse failures are logged and swallowed so a malformed user agent never
                    // breaks the page.
                    Log.Error(exc, "Could not parse user agent");
                }
            }

            // The fallback keeps the raw user agent string but marks OS, device and browser as
            // Unknown, so the method never returns null.
            return new ClientInfo(
                userAgent,
                new OS(
                    "Unknown",
                    null,
                    null,
                    null,
                    null),
                new Device(
                    "Unknown",
                    null,
                    null),
                new UserAgent(
                    "Unknown",
                    null,
                    null,
                    null));
        }
    }
}
