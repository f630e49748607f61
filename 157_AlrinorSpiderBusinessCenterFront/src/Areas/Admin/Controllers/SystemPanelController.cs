/*
 * Serves the admin system panel page and the JSON endpoints its scripts call. The endpoints cover
 * a subscription summary, CLM details, the release date, a paged list of over-consuming users, and
 * actions that resolve over-consumption or the API endpoint state. Every call goes through
 * ApiRepository with the current SessionToken. CLM results also pass through
 * Application.UpdateClmStatus, so the shared status matches what the client receives.
 */
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.Commons;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using UAParser;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    [DoNotValidateLicense]
    public sealed class SystemPanelController : SbcAdminControllerBase
    {
        [HttpGet]
        public ActionResult ClmInfo()
        {
            ViewBag.SkipCockpitIconInitialRender = true;
            return View();
        }

        [HttpPost]
        [CheckSessionToken]
        public JsonResult GetSubscriptionsDetails()
        {
            SubscriptionStatusInfo subscriptionStatus = ApiRepository.GetSystemPanelSubscriptionInfo(SessionToken);
            // The class string starts with a space so it can be appended to existing class names.
            // Expired or exceeded subscriptions take precedence over the active-or-pending style.
            return Json(new { totalCount = subscriptionStatus.TotalNumber, additionalClasses = subscriptionStatus.ContainsExpiredOrExceeded ? " system-panel-subs-exprOrExc" : " system-panel-subs-onlyActiveOrPend" });
        }

        [HttpPost]
        [CheckSessionToken]
        public JsonResult GetClmDetails([FromBody] GetClmDetailsViewModel model)
        {
            return Json(LoadClmDetails(model.Refresh));
        }

        /// <summary>
        /// GetClmDetails and ResolveSbcApiEndpoint both use this. The refresh flag is passed
        /// straight to the API. Updating Application before returning keeps the shared CLM status
        /// in step with the response.
        /// </summary>
        private ClmInfoVM LoadClmDetails(bool refresh = false)
        {
            var clmInfo = ApiRepository.GetCLMInfo(refresh, SessionToken);
            Application.UpdateClmStatus(clmInfo);
            return clmInfo;
        }

        [HttpPost]
        [CheckSessionToken]
        public JsonResult GetReleaseDate()
        {
            return Json(new { result = "OK", data = ApiRepository.GetReleaseDate(SessionToken).ToString("yyyy-MM-dd") });
        }

        [HttpPost]
        public JsonResult GetOverConsumptionUsers(DataTableParameters parameters)
        {
            // Maps client column names to backend sort paths, including nested properties such as
            // Company.CompanyName. Any other name is passed through unchanged.
            switch (parameters.SortBy)
            {
                case "StatusLight":
                    parameters.SortBy = "Status";
                    break;
                case "UserPrivileges":
                    parameters.SortBy = "Privileges";
                    break;
                case "Company":
                    parameters.SortBy = "Company.CompanyName";
                    break;
                case "DistributionChannelName":
                    parameters.SortBy = "DistributionChannel.Name";
                    break;
                case "DealerName":
                    parameters.SortBy = "Dealer.Name";
                    break;
            }

            // Built after the mapping so the query carries the backend sort key.
            var query = parameters.ToQueryDetails();

            if (!String.IsNullOrEmpty(parameters.FilterString))
            {
                // True when the filter text is a case-insensitive substring of the localized
                // direct-channel label, so a partial match on that label can also select
                // direct-channel users. ExtraBag is only set when a filter is present.
                bool isDirectDCFilter = Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT").ToUpper().Contains(parameters.FilterString.ToUpper());
                query.ExtraBag = new Dictionary<string, object>
                    {
                        { "IsDirectDCFilter", isDirectDCFilter },
                        { "NameFilter",parameters.FilterString }
                    };
            }

            var usersOverconsumption = ApiRepository.GetUsersOverConsumption(SessionToken, query);

            // Row numbers continue across pages. For example, with SkipSize 20 the first row gets
            // id 21, the next 22.
            var sNoStart = query.SkipSize + 1;
            var users = usersOverconsumption.Users
                .Select((r, index) =>
                    new
                    {
                        id = Convert.ToInt32(sNoStart + index),
                        userId = r.Id,
                        userName = r.UserName ?? String.Empty,
                        firstName = r.FirstName ?? String.Empty,
                        lastName = r.LastName ?? String.Empty,
                        registrationDate = r.RegistrationDate.HasValue ? r.RegistrationDate.Value.ToLocalTime().ToString("yyyy-MM-dd") : "",
                        company = r.Company ?? String.Empty,
                        dealerName = r.DealerName,
                        distributionChannelName = r.DistributionChannelName,
                        userPrivileges = r.Privileges.GetLocalizedUserRole(Lang),
                        subsCount = r.SubsCount,
                        lastLogin = r.LastLogin.HasValue ? r.LastLogin.Value.ToLocalTime().ToString("yyyy-MM-dd") : "",
                        maxConn = r.MaxSimultaneousAccess
                    }
                ).ToList();
            // totalCount is the count for the whole filtered result, not this page, so the table
            // can page through it.
            return Json(new
            {
                result = "OK",
                data = users,
                totalCount = usersOverconsumption.TotalCount,
                activeSubscriptions = usersOverconsumption.ActiveSubscriptionsCount,
                allowedUsers = usersOverconsumption.AllowedCount
            });
        }

        [HttpPost]
        [CheckSessionToken]
        public JsonResult ResolveUserOverconsumption([FromBody] ResolveUserOverconsumptionViewModel model)
        {
            // The response is an empty object, so callers only learn success from the request
            // completing.
            ApiRepository.ResolveOverconsumptionUsers(model.UserIds, model.ResetMaxConnOnly, SessionToken);
            return Json(new { });
        }

        [HttpPost]
        [CheckSessionToken]
        public JsonResult ResolveSbcApiEndpoint()
        {
            ApiRepository.UpdateFrontendApiFeature(false, true, SessionToken);
            // Refreshing after the feature update makes the returned CLM details reflect the
            // change just made.
            return Json(LoadClmDetails(refresh: true));
        }
    }
}
