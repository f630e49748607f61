/*
 * Handles site-wide actions not tied to one feature area: sending the signed-in user to their
 * area, switching the UI language, rendering the error page, recording cookie-policy acceptance
 * and showing custom menu pages. Language and policy choices are kept in one-year HttpOnly
 * cookies. The error page maps HTTP status codes onto the error types that ErrorViewModel exposes.
 */
using System;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json;
using Alrinor.Spider.BusinessCenter.Core;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
    [DoNotValidateLicense]
    public sealed class HomeController : SbcControllerBase
    {
        [Authorize]
        public ActionResult Index()
        {
            // A privilege value of -1 sends the user to the Account controller instead of their
            // area's home page.
            if ((int)Session.UserPrivileges == -1)
            {
                return RedirectToAction("Index", "Account");
            }
            return RedirectToAction("Index", "Home", new {area = GetAreaName()});
        }
        
        [Authorize]
        public ActionResult SetLanguage([FromQuery] string lang)
        {
            Session.CurrentLanguage = lang;
            // The language is stored in the session and culture cookie for everyone, but is sent
            // to the backend only for an authenticated user.
            if (User.Identity.IsAuthenticated)
            {
                ApiRepository.ChangeCurrentLanguage(SessionToken, lang);
            }
            Response.Cookies.Append(
                CookieRequestCultureProvider.DefaultCookieName,
                CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(lang)),
                new CookieOptions
                {
                    Expires = DateTimeOffset.Now.AddYears(1),
                    HttpOnly = true
                }
            );

            // An absolute http or https referer on the same host and port as this request is cut
            // to its path and query, so a link to /Users?page=2 on this site becomes
            // "/Users?page=2" and passes IsLocalUrl. A referer to another host stays absolute,
            // fails the check, and the user lands on Home Index.
            var referer = Request.Headers["Referer"].ToString();
            if (Uri.TryCreate(referer, UriKind.Absolute, out var refererUri)
                && (refererUri.Scheme == Uri.UriSchemeHttp || refererUri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(refererUri.Authority, Request.Host.Value, StringComparison.OrdinalIgnoreCase))
            {
                referer = refererUri.PathAndQuery;
            }

            if (Url.IsLocalUrl(referer))
            {
                return Redirect(referer);
            }
            return RedirectToAction("Index", "Home");
        }

        [AllowAnonymous]
		[IgnoreAntiforgeryToken]
        [SkipStatusCodePages]
        public ActionResult Error([FromQuery] int? code = null)
        {
            var exceptionHandlerPathFeature = HttpContext.Features.Get<Microsoft.AspNetCore.Diagnostics.IExceptionHandlerPathFeature>();

            ErrorViewModel ev = new ErrorViewModel(exceptionHandlerPathFeature?.Error, exceptionHandlerPathFeature?.Path);
            // The status code only refines the type when the exception itself gave Other: 401 and
            // 403 become UnauthorizedAccess, 404 becomes NotFound, and other codes leave Other.
            if (code.HasValue && ev.ErrorType == ErrorType.Other)
            {
                switch (code.Value)
                {
                    case 401:
                    case 403:
                        ev.ErrorType = ErrorType.UnauthorizedAccess;
                        break;
                    case 404:
                        ev.ErrorType = ErrorType.NotFound;
                        break;
                }
            }
            return View(ev);
        }

        [AllowAnonymous]
        public ActionResult Cookies()
        {
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public void AcceptCookiesPolicy()
        {
            // The cookie value is the running SbcVersion.
            Response.Cookies.Append
            (
                "sbc_policy",
                Application.SbcVersion,
                new CookieOptions
                {
                    Expires = DateTimeOffset.Now.AddYears(1),
                    HttpOnly = true
                }
            );
        }

        [AllowAnonymous]
        public ActionResult CustomMenuPage([FromRoute] int id)
        {
            // Authenticated users may open only menus in the private list for their privileges,
            // and anonymous users only public ones. An id outside that list redirects to Error
            // with 403, which is shown as UnauthorizedAccess.
            CustomMenuDetailViewModel menu;
            if (User.Identity.IsAuthenticated)
            {
                menu = Application.GetPrivateCustomMenu(Session.UserPrivileges).FirstOrDefault(m => m.Id == id);
            }
            else
            {
                menu = Application.GetPublicCustomMenu().FirstOrDefault(m => m.Id == id);
            }

            if (menu == null)
            {
                return RedirectToAction("Error", new { code = (int)System.Net.HttpStatusCode.Forbidden });
            }
            return View(menu);
        }
    }
}
