/*
 * Chooses where a signed-in user lands after reaching the area's home page. Index runs a fixed
 * chain of checks and returns the first redirect or view that applies: license, a pending package
 * choice stored in a cookie, consumer privilege, shop contents, site map access, then subscription
 * details. It falls back to the profile page, and NoLicense renders the page the failed license
 * check redirects to.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Models.Mainmenu;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.Extensions.Logging;
using System.Globalization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    [Authorize(Roles = "User, EnterpriseConsumer")]
    [DoNotValidateLicense]
    public sealed partial class HomeController : SbcUserControllerBase
    {
        public async Task<ActionResult> Index()
        {
            if (!UsersUtility.CheckLicenseValidity(Application, Session))
            {
                return RedirectToAction(nameof(NoLicense));
            }

            // The cookie holds a package id chosen before login. Only a value that parses as an
            // invariant integer counts, so a missing or malformed cookie falls through to the
            // checks below.
            if (int.TryParse(Request.Cookies["selectedpackageId"],
                NumberStyles.Integer, CultureInfo.InvariantCulture, out var selectedArticle))
            {
                // Deleting the cookie and clearing the wizard flag make this branch fire once, so
                // on the next visit the later checks decide.
                Response.Cookies.Delete("selectedpackageId");
                Session.IsFromWizardLogin = false;

                // Consumers get the order view with an empty package marked unavailable and are
                // not sent to the shop with the id.
                return UserPrivileges.Consumer == Session.UserPrivileges ? 
                    View("~/Views/Shop/OrderArticle.cshtml", new OrderViewModel
                    {
                        SelectedPackage = new ArticleViewModel(),
                        IsUnavailablePackage = true
                    }) : 
                    RedirectToAction(nameof(ShopController.OrderArticle), "Shop", new { id = selectedArticle });
            }

            if (UserPrivileges.Consumer == Session.UserPrivileges)
            {
                return RedirectToAction(nameof(IndividualUsersController.MyProfile), "IndividualUsers");
            }

            if (Session.HasAnyArticlesInTheShop)
            {
                return RedirectToAction(nameof(ShopController.Index), "Shop");
            }

            var menu = new ModernMenu(new UrlHelper(ControllerContext));
            // Site map access is checked before subscription details, so a user allowed both lands
            // on the site map.
            if (await menu.CanAccessSiteMapMenu(Session))
            {
                return RedirectToAction("SiteMap", "SiteMap");
            }

            if (await menu.IsSubscriptionConsumptionDetailsEnabled())
            {
                return RedirectToAction(nameof(IndividualUsersController.MySubscriptions), "IndividualUsers");
            }

            return RedirectToAction(nameof(IndividualUsersController.MyProfile), "IndividualUsers");
        }
        
        public ActionResult NoLicense()
        {
            return View();
        }
    }
}
