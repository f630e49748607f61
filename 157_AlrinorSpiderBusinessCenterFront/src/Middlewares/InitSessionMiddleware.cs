/*
 * Ensures the per-request SBC session is initialized before the rest of the pipeline runs, and
 * redirects to the account page when it cannot be. For an authenticated user, it either resolves
 * an existing UAM session through the thumbprint claim or, when that claim is absent, logs in or
 * creates an SSO user, stores the SSO tokens, builds cookies and initializes application settings
 * and the session. Unauthenticated requests and WCF communication failures let the request
 * continue with the session uninitialized.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Alrinor.Spider.BusinessCenter.Frontend.Middlewares
{
    internal sealed class InitSessionMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ILogger<InitSessionMiddleware> _logger;

        public InitSessionMiddleware(RequestDelegate next, ILogger<InitSessionMiddleware> logger)
        {
            _next = next;
            _logger = logger;
        }

        /// <summary>
        /// InitSession runs only for an uninitialized session. A false result ends the request with
        /// a redirect, and the next middleware is never called.
        /// </summary>
        public async Task Invoke(HttpContext context)
        {
            var session = context.RequestServices.GetRequiredService<ISbcSession>();
            if (!session.IsInitialized)
            {
                if (!await InitSession(context, session))
                {
                    context.Response.Redirect("/Account/Index");
                    return;
                }
            }
            await _next(context);
        }

        private async Task<bool> InitSession(HttpContext context,
            ISbcSession session)
        {
            // Anonymous users skip straight to the final return true, so the pipeline continues
            // without a session.
            if (context.User.Identity!.IsAuthenticated)
            {
                var apiRepository = context.RequestServices.GetRequiredService<IUAMAdminServiceContract>();

                // The thumbprint claim carries the UAM session token. When it is absent, the user
                // signed in through SSO but has no UAM session yet.
                var thumbprint = context.User.FindFirst("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/thumbprint");
                try
                {
                    if(thumbprint == null)
                    {
                        // if user is authenticated on identity server but has no sessionId 
                        // create user in UAM DB if not exist + get sessionId
                        var userClaims = context.User.Claims.ToArray();

                        // Email falls back to the name claim, and first and last names fall back
                        // to the short given_name and family_name claim types. Any value still
                        // missing goes into the DTO as null.
                        var email = userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress")
                                    ?? userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name");

                        var firstName = userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname")
                                        ?? userClaims.FirstOrDefault(c => c.Type == "given_name");

                        var lastName = userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname")
                                       ?? userClaims.FirstOrDefault(c => c.Type == "family_name");

                        // New users get a random GUID password, read-only privileges, Active
                        // status and distribution channel 0. The returned result feeds the
                        // cookies, the application settings and the session below.
                        var result = apiRepository.LoginOrCreateSsoUser(
                            new CreateUserFromSsoDTO
                            {
                                SsoNameIdentifier = userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier")?.Value,
                                SsoUserName = userClaims.FirstOrDefault(c => c.Type == "preferred_username")?.Value,
                                FirstName = firstName?.Value,
                                LastName = lastName?.Value,
                                Status = UserStatus.Active,
                                EmailAddress = email?.Value,
                                Password = Guid.NewGuid().ToString(),
                                Privileges = UserPrivileges.ReadOnly,
                                DistributionChannelId = 0
                            }
                        );
                        // Tokens are stored under the same nameidentifier value that was sent as
                        // SsoNameIdentifier.
                        apiRepository.UpdateSsoTokens(new SsoTokensDto
                        {
                            SsoLink = userClaims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier")?.Value,
                            AccessToken = await context.GetTokenAsync("access_token"),
                            RefreshToken = await context.GetTokenAsync("refresh_token"),
                            SsoUserStatus = SsoUserStatus.LinkedAndActive
                        });

                        // if sessionId was not found, at this point a new user was created on the UAM DB with a new sessionId that allow us to continue with the security of the system.
                        // calling this function will update the cookies to be used by the SBC to allow the navigation through the different pages.
                        await AuthFacade.CreateAuthAndSharedCookies(context, result, false, AuthenticationMethod.Sso);
                        // Application settings are initialized only on this SSO path, not when an
                        // existing session token resolves a user.
                        ISbcApplicationSettings application = context.RequestServices.GetRequiredService<ISbcApplicationSettings>();
                        application.Initialize(result);
                        session.Initialize(result);
                        return true;
                    }

                    // sessionId was found in the security session for the user.
                    var user = apiRepository.GetSbcUserBySessionToken(thumbprint.Value);
                    // A null user means UAM does not recognize the token. DoLogOut is called with
                    // reason "timeout", and returning false makes Invoke redirect.
                    if(user!=null)
                    {
                        session.Initialize(user);
                        return true;
                    }

                    // sessionId not found in the UAM DB. Returning false to renew UAM security session.
                    else
                    {
                        await AuthFacade.DoLogOut(context, apiRepository, session, "timeout");
                        return false;
                    }
                }
                catch (CommunicationException e)
                {
                    // The failure is logged and swallowed, and control falls through to return
                    // true. The request proceeds with the session still uninitialized, so a later
                    // request will attempt initialization again.
                    _logger.LogWarning(e, "Failed to initialize session, ignoring");
                }
            }
            return true;
        }
    }
}
