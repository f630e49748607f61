/*
 * Serves the mobile account pages. Each authenticated action loads data through ApiRepository
 * using the current user's id and session token, then shapes it into a view model. The captcha
 * endpoint is open to anonymous callers: it draws a random six-character image, keeps the text in
 * the session, and returns the image as a PNG data URI in JSON.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    [Authorize]
    public sealed class AccountController : SbcMobileControllerBase
    {
        [CheckSessionToken]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User")]

        public ActionResult MySubscriptions()
        {
            var userData = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // One GetServicePackage call follows for each subscription returned here, so the
            // number of repository calls grows with the subscription count.
            IList<SubscriptionViewDto> subscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, CurrentUserId);
            var userViewSubscriptions = new List<SubscriptionViewUserModel>();
            foreach (SubscriptionViewDto subscription in subscriptions)
            {
                userViewSubscriptions.Add(subscription.ToSubscriptionViewUserModel(
                    ApiRepository.GetServicePackage(subscription.ServicePackageId, SessionToken)));
            }

            UserPrivileges privileges = Session.UserPrivileges;
            // The renewal flags are set only for plain users, and only when the application
            // setting allows it. For every other role they stay unset in ViewBag.
            if (privileges == UserPrivileges.User && Application.EnableCustomerSubscriptionRenewal)
            {
                ViewBag.editStatusBool = true;
                ViewBag.canUserRenew = true;
            }

            return View(Tuple.Create(userViewSubscriptions, userData));
        }

        [Authorize]
        [CheckSessionToken]
        public ActionResult LoginDetails()
        {
            var userId = CurrentUserId;
            var userData = ApiRepository.GetUser(userId, SessionToken);

            var loginDetailsModel = new LoginDetailsViewModel
            {
                FirstName = userData.FirstName,
                LastName = userData.LastName,

                NtripUserName = string.IsNullOrEmpty(userData.NtripUserName) ? userData.UserName : userData.NtripUserName,
                NtripPassword = string.IsNullOrEmpty(userData.NtripPassword) ? "*******" : userData.NtripPassword
            };

            // When no caster is configured, the host and port are left at the model's defaults.
            if (userData.Preferences.NtripCaster != null)
            {
                loginDetailsModel.NtripCasterHostName = userData.Preferences.NtripCaster.HostName;
                // Formatting the port with the invariant culture keeps its text independent of the
                // request's culture.
                loginDetailsModel.NtripCasterPort = userData.Preferences.NtripCaster.PortNo.ToString(CultureInfo.InvariantCulture);
            }

            return View(loginDetailsModel);
        }

        [Authorize]
        [CheckSessionToken]
        public ActionResult ConnectionDetails()
        {
            // Setting PageSize to int.MaxValue fetches every product in a single page, sorted by
            // ProductName in ascending order.
            MultipleResult<Product> products = ApiRepository.GetProductsByCredentialId(new WcfQueryDetails { PageSize = int.MaxValue, OrderBy = "ProductName", OrderAscending = true }, SessionToken);

            // The index is the zero-based position in that sorted list, so the first product gets
            // 0.
            var connectionDetailsModel = products.Entries.Select((p, index) => new ConnectionDetailsModel(p, index));

            return View(new ConnectionDetailsViewModel(connectionDetailsModel.ToList()));
        }

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize attribute, so this works before
        /// sign-in.
        /// </summary>
        [AllowAnonymous]
        public ActionResult GenerateCaptcha()
        {
            return Json(GetCaptchaImageUrl());
        }

        string GetCaptchaImageUrl()
        {
            var captcha = new CaptchaImageGenerator(150, 50, new FontFamily("Arial"));
            string captchaText = captcha.CreateRandomText(6);
            // The text must be set before GenerateImage is called. It is also saved to the session
            // before the image is drawn.
            captcha.SetText(captchaText);
            Session.CaptchaText = captchaText;
            captcha.GenerateImage();

            using (var memoryStream = new MemoryStream())
            {
                captcha.Image.Save(memoryStream, ImageFormat.Png);
                // The result is "data:image/png;base64," followed by the encoded PNG bytes. A
                // browser can use this string directly as an image source.
                return "data:image/png;base64," + Convert.ToBase64String(memoryStream.ToArray());
            }
        }
    }
}
