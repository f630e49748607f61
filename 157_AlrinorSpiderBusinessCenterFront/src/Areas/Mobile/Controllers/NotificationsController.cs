/*
 * Handles the mobile contact form. GET renders the form. POST emails the subject and body to the
 * operators, then answers with the URL of the user's first site for the client to go to next.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    using System.Linq;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;

    using Models;

    [Authorize]
    public sealed class NotificationsController : SbcMobileControllerBase
    {
        [Filters.CheckSessionToken, Authorize, HttpGet, Filters.DoNotValidateLicense]
        public ActionResult MobileContact()
        {
            return View();
        }

        [Filters.CheckSessionToken, Authorize, HttpPost, Filters.DoNotValidateLicense]
        public ActionResult MobileContact([FromBody] NotificationsModel model)
        {
            // The email is sent before the site lookup, so it goes out whatever that lookup
            // returns.
            this.ApiRepository.SendEmailToSbcOperators(model.EmailSubject, model.EmailBody, null, this.SessionToken);

            var sitesTask = this.ApiRepository.MobileGetSites(this.SessionToken);
            var firstSite = sitesTask.FirstOrDefault();
            // With no sites the answer is an empty string.
            var redirectToMainSite = firstSite != null ? firstSite.Url : string.Empty;

            // App-relative paths starting with ~/ are resolved against the application base path;
            // any other URL passes through unchanged.
            if (redirectToMainSite.StartsWith("~/", System.StringComparison.OrdinalIgnoreCase))
            {
                redirectToMainSite = this.Url.Content(redirectToMainSite);
            }
            
            return this.Json(new ValueWrapper<string>(redirectToMainSite));
        }
    }
}
