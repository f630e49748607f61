/*
 * Chooses where a signed-in admin-area user is redirected from the home page. A package picked
 * during a wizard login wins once and is then cleared. Otherwise the user's privileges lead to the
 * individual-users list, the configured admin home page or the shop, with the dashboard as
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    [DoNotValidateLicense]
    public sealed class HomeController : SbcAdminControllerBase
    {
        public ActionResult Index ()
        {
            UserPrivileges userPrivileges = Session.UserPrivileges;

            int selectedPackageId;
            // A missing or non-numeric cookie makes TryParse fail, so the wizard shortcut only
            // applies when both a valid id and the wizard-login flag are present.
            if (int.TryParse( Request.Cookies[ "selectedpackageId" ], NumberStyles.Integer, CultureInfo.InvariantCulture, out selectedPackageId ) &&
                Session.IsFromWizardLogin)
            {
                // Removing the cookie and clearing the flag makes the shortcut one-shot; without
                // this every later home visit would bounce to ordering again.
                Response.Cookies.Delete( "selectedpackageId" );
                Session.IsFromWizardLogin = false;
                return RedirectToAction( "OrderArticle", "Shop", new { packageId = selectedPackageId } );
            }

            switch (userPrivileges)
            {
                case UserPrivileges.DealerAdministrator:
                case UserPrivileges.DistributionChannelAdministrator:
                    return RedirectToAction( "Index", "IndividualUsers" );
                case UserPrivileges.MasterAdmin:
                case UserPrivileges.Operator:
                case UserPrivileges.SupportViewer:
                    {
                        if (!Application.IsClmValid)
                        {
                            return RedirectToAction( "ClmInfo", "SystemPanel" );
                        }

                        try
                        {
                            // With no configured value, "Dashboard" is the value looked up among
                            // the available pages.
                            string homepage = ApiRepository.GetConfiguration( "SBCAdminHomePage" ) ?? "Dashboard";
                            ICollection<IEnumerable<SelectListItem>> homeCollection = AdminHomePages.GetHomePages( Lang, Application ).Values;
                            var pages = new List<Homepage>();

                            foreach (var homePageItems in homeCollection)
                            {
                                // If an entry is not a SelectList of Homepage items, the cast
                                // throws and the catch below sends the user to the dashboard.
                                pages.AddRange( ((SelectList) homePageItems).Items.Cast<Homepage>() );
                            }
                            var actualHomePage = pages.FirstOrDefault( m => m.Value.Equals( homepage ) );
                            return (actualHomePage != null)
                                ? RedirectToAction( actualHomePage.Action, actualHomePage.Controller )
                                : RedirectToAction( "Index", "Dashboard" );
                        } catch
                        {
                            return RedirectToAction( "Index", "Dashboard" );
                        }
                    }
            }
            // Any other privilege level lands on the shop.
            return RedirectToAction( "Index", "Shop" );
        }
    }
}
