using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    /// Signs users in and out under the "Cookies" scheme. The scheme name here must match the one
    /// the cookie handler is registered with.
    /// </summary>
    internal static class AuthFacade
    {
        private static readonly TimeSpan SessionTimeout = TimeSpan.FromMinutes(30);


        internal static Task CreateAuthAndSharedCookies(HttpContext context, UserLoginResultOK loginResult, bool rememberMe, AuthenticationMethod authenticationMethod)
        {
            // The claims carry the backend session token in the Thumbprint claim and the
            // remember-me choice in the IsPersistent claim.
            var allClaims = GetClaims(loginResult, rememberMe, authenticationMethod);
            return CreateAuthAndSharedCookies(context, allClaims, rememberMe);
        }

        internal static async Task CreateAuthAndSharedCookies(HttpContext context, List<Claim> claims,
            bool rememberMe)
        {
            // A non-empty authentication type makes the identity count as authenticated.
            var claimsIdentity = new ClaimsIdentity(claims, "Cookies");
            // With remember-me the cookie is persistent and lasts one month. Without it, the
            // cookie lasts for the browser session and the ticket expires after 30 minutes.
            var authProperties = new AuthenticationProperties
            {
                AllowRefresh = true,
                // Refreshing the authentication session should be allowed.

                ExpiresUtc = rememberMe ? DateTime.UtcNow.AddMonths(1) : DateTime.UtcNow.Add(SessionTimeout),
                // The time at which the authentication ticket expires. A 
                // value set here overrides the ExpireTimeSpan option of 
                // CookieAuthenticationOptions set with AddCookie.

                IsPersistent = rememberMe,
                // Whether the authentication session is persisted across 
                // multiple requests. When used with cookies, controls
                // whether the cookie's lifetime is absolute (matching the
                // lifetime of the authentication ticket) or session-based.

                IssuedUtc = DateTimeOffset.UtcNow,
                // The time at which the authentication ticket was issued.

                RedirectUri = null
                // The full path or absolute URI to be used as an http 
                // redirect response value.
            };

            await context.SignInAsync("Cookies", new ClaimsPrincipal(claimsIdentity), authProperties);
        }


        internal static async Task DoLogOut(HttpContext context, IUAMAdminServiceContract apiRepository, ISbcSession session, string reason)
        {
            // Remote logout runs only when a token exists. If apiRepository is null the call is
            // skipped, and any failure is swallowed so the local sign-out always runs.
            var sessionToken = session.SessionToken;
            if (sessionToken != null)
            {
                try
                {
                    apiRepository?.Logout(sessionToken);
                }
                catch
                {
                    // ignored
                }

                session.Clear();
            }

            // Sign-out and removal of the package cookies happen even when the session had no
            // token.
            await context.SignOutAsync("Cookies");

            context.Response.Cookies.Delete("PackagesIds");
            context.Response.Cookies.Delete("PackagesNames");
        }


        internal static List<Claim> GetClaims(UserLoginResultOK loginResult, bool rememberMe, AuthenticationMethod authenticationMethod)
        {
            // Role and PrimarySid both hold the privilege enum name. An undefined value becomes
            // its number. GivenName falls back to UserName when DisplayName is null.
            var allClaims = new List<Claim>()
            {
                new Claim(ClaimTypes.NameIdentifier, loginResult.UserId.ToString()),
                new Claim(ClaimTypes.Name, loginResult.UserName),
                new Claim(ClaimTypes.Role, ((UserPrivileges)loginResult.Privileges).ToString()),
                new Claim(ClaimTypes.PrimarySid, ((UserPrivileges)loginResult.Privileges).ToString()),
                new Claim(ClaimTypes.Thumbprint, loginResult.SessionToken),
                new Claim(ClaimTypes.GivenName, loginResult.DisplayName ?? loginResult.UserName),
                new Claim(ClaimTypes.IsPersistent, rememberMe.ToString()),
                new Claim(ClaimTypes.AuthenticationMethod, authenticationMethod.ToString()),
            };
            return allClaims;
        }
    }
}
