/*
 * Defines an ASP.NET Core authentication scheme for mobile clients that present a session token in
 * the X-SBC-Token request header. AddMobileAuthentication registers MobileAuthenticationHandler,
 * which gets its behaviour from delegates on MobileAuthenticationOptions. One delegate resolves
 * the token to login details, and another turns those details into claims. On success the handler
 * copies license flags into the application settings and fills ISbcSession. It then marks the
 * client as mobile with a cookie and returns a ticket. Requests without the header are passed to
 * the "Cookies" scheme for challenge and forbid. DisplayModeCondition reads the same mobile
 * marker, so a client counts as mobile from the query string or for a day after a token login.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    /// <summary>
    /// Holds the scheme name and header name that the handler reads, plus the test that decides
    /// whether a request is shown in mobile mode.
    /// </summary>
    internal static class MobileAuthenticationExtension
    {
        public const string MobileAuthenticationScheme = "Mobile";
        internal const string SBCTokenHeader = "X-SBC-Token";

        /// <summary>
        /// Returns true when the query string has a mobile key with any value, or when the
        /// sbc_isMobile cookie exists with any content. For example, ?mobile= with an empty value
        /// still gives Count 1 and so counts as mobile.
        /// </summary>
        internal static bool DisplayModeCondition(Microsoft.AspNetCore.Http.HttpContext ctx)
        {
            if (ctx.Request.Query["mobile"].Count > 0)
            {
                return true;
            }

            return ctx.Request.Cookies["sbc_isMobile"] != null;
        }
    }

    internal static class MobileAuthenticationScheme
    {
        /// <summary>
        /// Registers MobileAuthenticationHandler under the given scheme name, and configureOptions
        /// can replace the default delegates of MobileAuthenticationOptions.
        /// </summary>
        internal static AuthenticationBuilder AddMobileAuthentication(this AuthenticationBuilder builder,
            string authenticationScheme, System.Action<MobileAuthenticationOptions> configureOptions)
        {
            return builder.AddScheme<MobileAuthenticationOptions, MobileAuthenticationHandler>(authenticationScheme,
                configureOptions);
        }
    }

    internal class MobileAuthenticationOptions : AuthenticationSchemeOptions
    {
        /// <summary>
        /// Resolves the session token to login details, and a null result makes the handler fail
        /// with "Session Expired". The default returns an empty result, never null.
        /// </summary>
        public Func<MobileAuthenticationContext, string, Task<SbcLoginResult>> SbcUserDetails { get; set; } =
            (context, sessionToken) => Task.FromResult(new SbcLoginResult());

        public Func<MobileAuthenticationContext, string, bool, Task<SystemPanelInfo>> SystemPanelInfo { get; set; } =
            (context, sessionToken, isHttps) => Task.FromResult(new SystemPanelInfo());

        /// <summary>
        /// Builds the user's claims, and a null list makes the handler fail with "Invalid user".
        /// With the default delegates both null checks pass for any non-empty token, and the ticket
        /// has no claims.
        /// </summary>
        public Func<MobileAuthenticationContext, UserLoginResultOK, Task<List<Claim>>> Claims { get; set; } =
            (context, userDetails) => Task.FromResult(new List<Claim>());
    }

    /// <summary>
    /// Passed to the option delegates so they can reach the current HttpContext, scheme and
    /// options.
    /// </summary>
    internal class MobileAuthenticationContext : ResultContext<MobileAuthenticationOptions>
    {
        public MobileAuthenticationContext(Microsoft.AspNetCore.Http.HttpContext context, AuthenticationScheme scheme,
            MobileAuthenticationOptions options)
            : base(context, scheme, options)
        {
        }
    }

    internal class MobileAuthenticationHandler : AuthenticationHandler<MobileAuthenticationOptions>
    {
        public MobileAuthenticationHandler(IOptionsMonitor<MobileAuthenticationOptions> options,
            ILoggerFactory logger, UrlEncoder encoder, ISystemClock clock)
            : base(options, logger, encoder, clock)
        {
        }

        /// <summary>
        /// Handle authentication.
        /// </summary>
        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            // A missing header gives empty StringValues, which converts to an empty or null
            // string. Several header values are joined with commas by the string cast below.
            StringValues sessionToken = Context.Request.Headers[MobileAuthenticationExtension.SBCTokenHeader];
            if (!string.IsNullOrEmpty(sessionToken))
            {
                MobileAuthenticationContext authContext =
                    new MobileAuthenticationContext(Context, Scheme, Options);

                // The token goes to the configured delegate, and only a null result ends the
                // request here as a failure.
                SbcLoginResult loginResult = await Options.SbcUserDetails(authContext, (string) sessionToken);
                if (loginResult == null)
                {
                    return AuthenticateResult.Fail("Session Expired");
                }

                // Copies SbcLoginResult into UserLoginResultOK field by field. Privileges takes
                // the numeric form, DisplayName comes from UserDisplayName, and HasArticlesInShop
                // comes from HasArticlesInTheShop.
                List<Claim> claims = await Options.Claims(authContext,
                    new UserLoginResultOK
                    {
                        UserId = loginResult.UserId, CredentialId = loginResult.CredentialId,
                        UserName = loginResult.UserName, Privileges = loginResult.PrivilegesNumeric,
                        SessionToken = loginResult.SessionToken, DisplayName = loginResult.UserDisplayName,
                        Language = loginResult.Language, IsSmartNetLicenseAvailable =
                            loginResult.IsSmartNetLicenseAvailable,
                        HasSiteStatusProduct = loginResult.HasSiteStatusProduct,
                        HasRoverStatusProduct = loginResult.HasRoverStatusProduct,
                        HasNetworkProcessingStatusProduct = loginResult.HasNetworkProcessingStatusProduct,
                        DistributionChannelId = loginResult.DistributionChannelId,
                        DistributionChannelName = loginResult.DistributionChannelName,
                        DealerId = loginResult.DealerId, DealerName = loginResult.DealerName,
                        ClmLicenseStatus = loginResult.ClmLicenseStatus,
                        HasXposRinexDataProduct = loginResult.HasXposRinexDataProduct,
                        HasXposRinexDataBasicProduct = loginResult.HasXposRinexDataBasicProduct,
                        HasXposCCKinematicProduct = loginResult.HasXposCCKinematicProduct,
                        HasXposCCStaticProduct = loginResult.HasXposCCStaticProduct,
                        HasXposCTransformProduct = loginResult.HasXposCTransformProduct,
                        HasXposVRinexProduct = loginResult.HasXposVRinexProduct,
                        ActiveTheme = loginResult.ActiveTheme,
                        HasArticlesInShop = loginResult.HasArticlesInTheShop
                    });

                if (claims == null)
                {
                    return AuthenticateResult.Fail("Invalid user");
                }

                // Copies the license state from this login into the application settings, so code
                // that reads the settings later in the request sees these values.
                ISbcApplicationSettings application = Context.RequestServices.GetRequiredService<ISbcApplicationSettings>();
                application.ClmLicenseStatus = loginResult.ClmLicenseStatus;
                application.IsSmartNetLicense = loginResult.IsSmartNetLicenseAvailable;

                // Fills the session from the login result, which SbcSession writes key by key into
                // the HTTP session for later cookie-based requests.
                ISbcSession session = Context.RequestServices.GetRequiredService<ISbcSession>();
                session.Initialize(loginResult);
                
                // Marks the client as mobile for one day from the server's local time.
                // DisplayModeCondition checks only that the cookie exists, and HttpOnly keeps it
                // away from page scripts.
                Context.Response.Cookies.Append("sbc_isMobile", "1", new Microsoft.AspNetCore.Http.CookieOptions
                { Expires = DateTime.Now.AddDays(1), HttpOnly = true });

                // Create cookie for Asp.Net Core pages
                await AuthFacade.CreateAuthAndSharedCookies(Context, claims, false);

                // Create AuthenticationTicket principal for MVC side
                var identity = new ClaimsIdentity(claims, Scheme.Name);
                // Builds the ticket from the same claims that went into the cookies, under this
                // scheme's name.
                var principal = new ClaimsPrincipal(identity);
                var ticket = new AuthenticationTicket(principal, Scheme.Name);
                return AuthenticateResult.Success(ticket);
            }

            // With no header, NoResult leaves the request to other configured schemes instead of
            // failing it.
            return AuthenticateResult.NoResult();
        }

        /// <summary>
        /// Handle challenge.
        /// </summary>
        protected override async Task HandleChallengeAsync(AuthenticationProperties properties)
        {
            // Repeats the header test so token clients get this scheme's challenge while
            // header-less browser requests go through the cookie scheme's challenge.
            StringValues sessionToken = Context.Request.Headers[MobileAuthenticationExtension.SBCTokenHeader];
            if (string.IsNullOrEmpty(sessionToken))
            {
                // Any request without SBC-Token header is routed to Cookies
                await Context.ChallengeAsync("Cookies", properties);
            }
            else
            {
                // The base handler answers with status 401.
                await base.HandleChallengeAsync(properties);
            }
        }

        protected override async Task HandleForbiddenAsync(AuthenticationProperties properties)
        {
            // Uses the same split as the challenge: header-less requests are forbidden by the
            // cookie scheme.
            StringValues sessionToken = Context.Request.Headers[MobileAuthenticationExtension.SBCTokenHeader];
            if (string.IsNullOrEmpty(sessionToken))
            {
                // Any request without SBC-Token header is routed to Cookies
                await Context.ForbidAsync("Cookies", properties);
            }
            else
            {
                // The base handler answers with status 403.
                await base.HandleForbiddenAsync(properties);
            }
        }
    }
}
