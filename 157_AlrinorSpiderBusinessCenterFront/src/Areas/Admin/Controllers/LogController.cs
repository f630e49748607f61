/*
 * Serves the admin audit log page and the data-table feed behind it. List turns data-table paging
 * parameters into a query and fetches audit entries from the API repository with the session
 * token. It then projects each entry into a row with a running serial number, a formatted date,
 * view and edit links and an access flag. GenerateViewOrEditUrl picks each row's target page from
 * the log category; for general and project entries it goes further and matches the displayed
 * object name or the object key. When the fault code names the missing log database, the result is
 * an empty, unsuccessful response instead of an error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.Frontend.Validations;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// The role string is built from enum member names joined by commas, so renaming one of these
    /// members changes the role name that authorization checks.
    /// </summary>
    [Authorize(Roles = nameof(UserPrivileges.MasterAdmin) + ", " +
                       nameof(UserPrivileges.SupportViewer) + ", " +
                       nameof(UserPrivileges.DistributionChannelAdministrator) + ", " +
                       nameof(UserPrivileges.DealerAdministrator) + ", " +
                       nameof(UserPrivileges.Operator))]
    public sealed class LogController : SbcAdminControllerBase
    {
        public ActionResult Index()
        {
            // The view gets the caller's privilege through ViewBag so it can adapt to the role.
            ViewBag.UserRole = Session.UserPrivileges;
            return View();
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            try
            {
                var queryDetails = parameters.ToQueryDetails();
                var result = ApiRepository.GetAuditLogEntries(SessionToken, queryDetails);
                // Serial numbers continue across pages: a SkipSize of 50 numbers the rows 51, 52
                // and so on, and a SkipSize of 0 starts at 1.
                var sNo = 1;

                if (queryDetails.SkipSize > 0)
                    sNo = queryDetails.SkipSize + 1;

                var currentUserPrivilege = Session.UserPrivileges;

                // SubscriptionOwnerId and PackageId are read before the link calls, which replace
                // their nulls with 0 on the entry itself, so the row keeps the original nulls. A
                // UTC date is shown in server local time, while a local or unspecified date is
                // formatted as stored.
                var data = result.Entries.Select((r, index) => new
                {
                    SNo = sNo + index,
                    CreatedDate = (r.CreatedDate.Kind == System.DateTimeKind.Utc ? r.CreatedDate.ToLocalTime() : r.CreatedDate).ToString("yyyy-MM-dd HH:mm:ss"),
                    r.CreatedUser,
                    r.Category,
                    r.SubscriptionOwnerId,
                    r.PackageId,
                    r.DealerId,
                    r.DistributionChannelId,
                    r.IsDeleted,
                    r.ModifiedUserName,
                    r.DistributionChannelName,
                    r.SubscriptionType,
                    r.DealerName,
                    r.HasAccess,
                    r.ObjectIdDisplay,
                    r.ActionTypeDisplay,
                    r.DescriptionDisplay,
                    EditLink = ToContentUrl(GenerateViewOrEditUrl(r, "Edit")),
                    ViewLink = ToContentUrl(GenerateViewOrEditUrl(r, "View")),
                    CanAccess = CanAccessCategory(currentUserPrivilege, r.Category),
                });

                return Json(new
                {
                    status = "OK",
                    data,
                    result.TotalCount,
                    success = true
                });
            }
            catch (SbcFaultException e) when (e.Code == nameof(LogDatabaseDoesNotExistException))
            {
                // The fault message goes to the client together with an empty data list, so the
                // table shows no rows and the caller can display the reason.
                var msg = e.Message;
                return Json(new
                {
                    status = "OK",
                    data = new List<Microsoft.AspNetCore.Mvc.EmptyResult>(),
                    message = msg,
                    success = false
                });
            }
        }

        /// <summary>
        /// Returns an app-relative URL, or null when the category has no target or a product entry
        /// lacks a ProductId. The action name is used only for the categories that route to Edit or
        /// View. As a side effect, null owner and package ids on the passed entry are set to 0.
        /// </summary>
        private string GenerateViewOrEditUrl(AuditLogModel log, string action)
        {
            log.SubscriptionOwnerId = log.SubscriptionOwnerId ?? 0;
            log.PackageId = log.PackageId ?? 0;

            switch (log.Category)
            {
                case LogCategory.Subscriptions:
                    return Url.Action(action, "Subscriptions", new { userId = log.SubscriptionOwnerId, log.PackageId, urlSearchKey = "Log" });
                case LogCategory.IndividualUsers:
                    return Url.Action(action, "Individualusers", new { id = log.SubscriptionOwnerId, urlSearchKey = "Log" });
                case LogCategory.SbcGeneral:
                case LogCategory.Projects:
                    // Settings entries are told apart by comparing the displayed object name with
                    // the raw resource text for each key, so a change to these texts or to how
                    // ObjectIdDisplay is produced alters the target page.
                    if (Lang.Raw("IDS_LOG_OBJECT_COORDINATESYSTEMS") == log.ObjectIdDisplay)
                    {
                        return Url.Action("Settings", "Xpos", new { page = "coordinatesystems", urlSearchKey = "Log" });
                    }
                    else if (Lang.Raw("IDS_LOG_OBJECT_XPOS_CC_CUTOFFANGLE") == log.ObjectIdDisplay ||
                        Lang.Raw("IDS_LOG_OBJECT_XPOS_CC_MAXFILESIZEMEGABYTES") == log.ObjectIdDisplay ||
                        Lang.Raw("IDS_LOG_OBJECT_XPOS_CC_DISABLESATELLITE") == log.ObjectIdDisplay ||
                        Lang.Raw("IDS_RINEX_SETTINGS_DISPLAYCCPAGE_LABEL") == log.ObjectIdDisplay ||
                        Lang.Raw("IDS_RINEX_SETTINGS_DISPLAYRINEXPAGE_LABEL") == log.ObjectIdDisplay ||
                        Lang.Raw("IDS_LOG_OBJECT_XPOS_CC_KEEPPROJFILES") == log.ObjectIdDisplay)
                    {
                        return Url.Action("Settings", "Xpos", new { page = "general", urlSearchKey = "Log" });
                    }
                    else if (Lang.Raw("IDS_LOG_OBJECT_XPOS_CC_SATELLITESYSTEM") == log.ObjectIdDisplay)
                    {
                        return Url.Action("Settings", "Xpos", new { page = "general", urlSearchKey = "Log" });
                    }
                    else if (Lang.Raw("IDS_LOG_OBJECT_ANTENNAS") == log.ObjectIdDisplay)
                    {
                        return Url.Action("Settings", "Xpos", new { page = "antenna", urlSearchKey = "Log" });
                    }
                    else if (XposSettingsKeys.Contains(log.ObjectId))
                    {
                        return Url.Action("Settings", "Xpos", new { urlSearchKey = "Log" });
                    }

                    // The suffix becomes part of the urlSearchKey value: ObjectId "ReportingUrl"
                    // gives "Log&page=infrastructure", and an unlisted key gives just "Log".
                    return Url.Action("Index", "SystemSettings", new { urlSearchKey = "Log" + AddSuffixForSettingsCategory(log.ObjectId) });
                case LogCategory.SiteLicenses:
                    return Url.Action(action, "GroupSubscriptions", new { userGroupId = log.SubscriptionOwnerId, log.PackageId, urlSearchKey = "Log" });
                case LogCategory.Dealers:
                    return Url.Action(action, "Dealers", new { id = log.DealerId, urlSearchKey = "Log" });
                case LogCategory.DistributionChannels:
                    return Url.Action(action, "DistributionChannels", new { id = log.DistributionChannelId, urlSearchKey = "Log" });
                case LogCategory.Packages:
                    return Url.Action(action, "Packages", new { id = log.PackageId, urlSearchKey = "Log" });
                case LogCategory.SpiderConnectApp:
                    // A PackageId that was null was already turned into 0 above, so such an entry
                    // also links to the individual user instead of a subscription.
                    if (log.PackageId == 0)
                    {
                        return Url.Action(action, "Individualusers", new { id = log.SubscriptionOwnerId, urlSearchKey = "Log" });
                    }

                    return Url.Action(action, "Subscriptions", new { userId = log.SubscriptionOwnerId, log.PackageId, urlSearchKey = "Log" });
                case LogCategory.Customers:
                    // Customer entries ignore the action and open the subscription list searched
                    // by the object id, without the log search key.
                    return Url.Action("Index", "Subscriptions", new { searchKey = log.ObjectId });
                case LogCategory.Products:
                    if (log.ProductId.HasValue)
                    {
                        return Url.Action("ViewGNSSSpider", "Products", new { id = log.ProductId.Value, urlSearchKey = "Log" });
                    }
                    // Leaving the switch here makes the method return null, so the row gets no
                    // links.
                    break;
                default:
                    return null;
            }

            return null;
        }

        /// <summary>
        /// MasterAdmin, Viewer and DealerAdministrator may open rows of any category; every other
        /// role is limited to categories that are not global.
        /// </summary>
        private static bool CanAccessCategory(UserPrivileges privilege, LogCategory category)
        {
            switch (privilege)
            {
                case UserPrivileges.MasterAdmin:
                case UserPrivileges.Viewer:
                case UserPrivileges.DealerAdministrator:
                    return true;
                default:
                    return !IsGlobalCategory(category);
            }
        }

        private static bool IsGlobalCategory(LogCategory category)
        {
            switch (category)
            {
                case LogCategory.SbcGeneral:
                case LogCategory.Projects:
                    return true;
                default:
                    // Relies on the numeric order of LogCategory: every member after
                    // IndividualUsers up to and including Packages counts as global.
                    return category > LogCategory.IndividualUsers && category <= LogCategory.Packages;
            }
        }

        /// <summary>
        /// Compared with the entry's ObjectId by exact, case-sensitive string equality.
        /// </summary>
        private static readonly string[] XposSettingsKeys =
            new[]
            {
                "XposDataRepositoryPathKey",
                "XposRetentionDaysKey",
                "XposRinexDataRetentionDaysKey",
                "XposRinexResultsRetentionDaysKey",
                "XposComputationRetentionDaysKey",
                "XposTransformationsRetentionDaysKey",
                "XposComputationRetentionDaysKey",
                "XposVRinexRetentionDaysKey"
            };

        /// <summary>
        /// Maps a system-settings key to the query fragment that selects its settings tab. Unknown
        /// keys get an empty suffix, so the link opens the default tab.
        /// </summary>
        private static string AddSuffixForSettingsCategory(string key) => key switch
        {
            "FrontendUrl" or
            "BackendApiEnabled" or
            "MobileEndpointEnabled" or
            "SbcApiEndpointEnabled" or
            "NtripCasterHostPort" or
            "XposPublicServerUrl" or
            "XposPrivateServerUrl" or
            "XposAutoconfigServerUrl" or
            "ReportingUrl" => "&page=infrastructure",
            "DisableAutogeneratedEmails" or
            "DisablePersonalMailAddressesForContact" => "&page=notification",
            _ => string.Empty
        };

        /// <summary>
        /// Null passes through so that entries with no target serialize null links, while real URLs
        /// are resolved against the application base path.
        /// </summary>
        private string ToContentUrl(string url) => url == null ? null : Url.Content(url);
    }
}
