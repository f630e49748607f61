/*
 * Hooks the cookie authentication events so a cookie login stays tied to the server-side session
 * token. On each principal validation it asks IUAMAdminServiceContract whether the token stored in
 * ISbcSession is still valid. If not, it rejects the principal and signs the user out of the
 * "Cookies" scheme, carrying a localized warning message. Any cookie sign-out also clears the
 * whole HTTP session.
 */
using System;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    public class SbcCookieAuthenticationEvents : CookieAuthenticationEvents
    {
        private readonly IUAMAdminServiceContract _apiRepository;
        private readonly IStringLocalizer _lang;

        private static readonly Logger Log = NLog.LogManager.GetCurrentClassLogger();

        public SbcCookieAuthenticationEvents(IUAMAdminServiceContract apiRepository, IStringLocalizer lang)
        {
            _apiRepository = apiRepository;
            _lang = lang;
        }

        public override Task SigningOut(CookieSigningOutContext context)
        {
            // Clears every session key, including the session token, before the base sign-out
            // logic runs.
            context.HttpContext.Session.Clear();
            return base.SigningOut(context);
        }

        public override async Task ValidatePrincipal(CookieValidatePrincipalContext context)
        {
            ISbcSession session = context.HttpContext.RequestServices.GetRequiredService<ISbcSession>();
            string sessionToken = session.SessionToken;
            // Stays null when no check is made, because there is no token or the request is an
            // error page, and null keeps the principal. Only an explicit false rejects it.
            bool? validity = null;
            if (!string.IsNullOrEmpty(sessionToken) && !context.Request.IsErrorPage())
            {
                try
                {
                    validity = _apiRepository.VerifySessionTokenExpiration(sessionToken);
                }
                catch (Exception e)
                {
                    // A failing service call counts as an invalid token, so the user is signed out
                    // rather than kept.
                    Log.Error(e, "Failed to validate session token");
                    validity = false;
                }
            }

            if (validity == false)
            {
                // Rejecting makes the current request anonymous. SignOutAsync also removes the
                // cookie and, through SigningOut, clears the session.
                context.RejectPrincipal();

                await context.HttpContext.SignOutAsync("Cookies",
                    new AuthenticationProperties
                    {
                        // A warning message for session expiration is displayed at login.
                        // This message will be displayed in case user had no opportunity to access Logout/LoginPage
                        // for example if he were working with another anonymous page (software update, download, ...)
                        Items = { { "WarningMessage", _lang.Raw("IDS_ERROR_SESSION_TOKEN_EXPIRED") } }
                    });
            }
        }
    }
}
