/*
 * Serves the admin pages and JSON endpoints for subscriptions: a data-table list with preset
 * filters, a read-only view, add and edit forms, termination, deletion by order number, and bulk
 * actions. Every read and write goes through ApiRepository with the session token, and labels come
 * from Lang through AspNetCoreExtensions.Raw. The GET actions View, Add and Edit store their
 * "from" argument in Session.RedirectTo. The POST handlers read it back later to choose where a
 * Save and Close returns to, so a form should be opened through its GET action before it is
 * posted. ExtendWithGeography, SetViewBagForAdd and RenderActivatedAfterModelError rebuild the
 * model and ViewBag when a form has to be shown again.
 */
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action needs one of these roles. Add, Edit and Delete carry a second Authorize
    /// attribute, and ASP.NET Core requires both to pass, so those actions are limited to the
    /// narrower list.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
    public sealed class SubscriptionsController : SbcAdminControllerBase
    {
        /// <summary>
        /// The status query value is handed to the view as its initial filter text; an empty string
        /// means no preset filter.
        /// </summary>
        public ActionResult Index([FromQuery] string status = "")
        {
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.filterString = status;

            return View();
        }

        /// <summary>
        /// Answers the data table's paging request with one page of rows plus the total count for
        /// the same filter. A preset filter arrives as SearchByType and is turned into day counts
        /// and ExtraBag flags rather than free search text.
        /// </summary>
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // Zero day counts mean no expiry or renewal window; only a matching preset below sets
            // one.
            int expiresInDays = 0, renewalInDays = 0;
            bool incompleteRegionalRestrictionOnly = false;
            bool wrongSapLicense = false;
            bool enterpriseSubscriptionOnly = false;

            int servicePackageId = parameters.GetInt32("servicePackageId", 0);

            var isDueForRenewal = false;
            // Each preset number is first mapped to its localized label, and every flag is then
            // derived by comparing that label with FilterString. For example, SearchByType 1 sets
            // the renewal label, so only renewalInDays becomes non-zero. A number outside 0 to 5
            // leaves the client's FilterString in place, and the comparisons run against it.
            if (parameters.SearchByType.HasValue)
            {
                switch (parameters.SearchByType)
                {
                    case 0:
                        parameters.FilterString = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_TERMINATION_IN_30DAYS");
                        break;
                    case 1:
                        parameters.FilterString = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_RENEWAL_IN_30DAYS");
                        break;
                    case 2:
                        parameters.FilterString = AspNetCoreExtensions.Raw(
                            Lang, "IDS_SUBSCRIPTIONS_INCOMPLETE_REGIONAL_RESTRICTION_ONLY");
                        break;
                    case 3:
                        parameters.FilterString = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_SAP_INCONSISTENT_ONLY");
                        break;
                    case 4:
                        parameters.FilterString = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ENTERPRISE_ONLY");
                        break;
                    case 5:
                        parameters.FilterString = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_DUE_FOR_RENEWAL");
                        break;
                }

                // The termination, renewal and due-for-renewal labels are compared
                // case-sensitively, while the other three ignore case.
                expiresInDays = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_TERMINATION_IN_30DAYS").Equals(parameters.FilterString)
                    ? Application.SubscriptionsExpireInDaysFromToday
                    : 0;
                renewalInDays = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_RENEWAL_IN_30DAYS").Equals(parameters.FilterString)
                    ? Application.SubscriptionsRenewalInDaysFromToday
                    : 0;
                incompleteRegionalRestrictionOnly = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_INCOMPLETE_REGIONAL_RESTRICTION_ONLY")
                    .Equals(parameters.FilterString, StringComparison.OrdinalIgnoreCase);
                wrongSapLicense = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_SAP_INCONSISTENT_ONLY").Equals(parameters.FilterString, StringComparison.OrdinalIgnoreCase);
                enterpriseSubscriptionOnly =
                    AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ENTERPRISE_ONLY").Equals(
                        parameters.FilterString, StringComparison.OrdinalIgnoreCase);
                isDueForRenewal = AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_DUE_FOR_RENEWAL").Equals(parameters.FilterString);

                // FilterString is cleared before ToQueryDetails runs, so the label itself does not
                // reach the query details; only the flags and day counts carry the choice.
                parameters.FilterString = string.Empty;
            }

            var details = parameters.ToQueryDetails();
            var isSmartNetLicense = Application.IsSmartNetLicense;
            // SAPInconsistentDataOnly is true only when the SAP filter was chosen and the
            // application runs with a SmartNet license; IncludeSAPExpected follows the license
            // alone.
            details.ExtraBag = new Dictionary<string, object>
            {
                { "IncludeSAPExpected", isSmartNetLicense },
                { "IncompleteRegionalRestrictionOnly", incompleteRegionalRestrictionOnly },
                { "IncludeEnterpriseSubscriptions", enterpriseSubscriptionOnly },
                { "SAPInconsistentDataOnly", wrongSapLicense && isSmartNetLicense },
                { "IsDueForRenewal", isDueForRenewal }
            };

            // ServicePackageId is added to the bag only for a non-zero id, so 0 means all
            // packages.
            if (servicePackageId != 0)
            {
                details.ExtraBag["ServicePackageId"] = servicePackageId;
            }

            // The count and the page are fetched in two separate calls with the same details and
            // day counts, so TotalRecordCount covers every matching row and not just this page.
            var subscriptionsCount = ApiRepository.GetSubscriptionsCount(
                SessionToken, details, expiresInDays, renewalInDays);

            var subscriptions =
                ApiRepository.GetSubscriptionsFast(SessionToken, details, expiresInDays, renewalInDays);

            // A RenewalDate sort is applied in memory to the rows already fetched, so it orders
            // rows within this page only.
            if (details.OrderBy == "RenewalDate")
            {
                subscriptions = details.OrderAscending
                    ? subscriptions.OrderBy(s => s.RenewalDate).ToList()
                    : subscriptions.OrderByDescending(s => s.RenewalDate).ToList();
            }

            // Row numbers continue across pages: with SkipSize 20 the first row is numbered 21,
            // and SkipSize 0 starts at 1.
            var sNo = 1;
            if (details.SkipSize > 0)
            {
                sNo = details.SkipSize + 1;
            }

            // MeasurementTime quotas are divided by 3600, so 7200 becomes 2. QuotaConsumed is the
            // percentage used, for example a limit of 100 with 25 remaining gives 75. A zero
            // limit, or more remaining than the limit, yields 0. RenewalDate is the expiry moved
            // back by GracePeriodDays, so a 10-day grace period shows a date 10 days before
            // expiry. A missing date becomes an empty string.
            var formatted = subscriptions.Select(
                (r, index) =>
                    new
                    {
                        Id = r.SubscriptionId,
                        sNo = sNo + index,
                        status = (int)r.Status,
                        r.UserId,
                        r.ServicePackageId,
                        SubscriptionId = r.SubscriptionId,
                        ServicePackageName = r.ServicePackageName,
                        ArticleNumber = r.ArticleNumber,
                        r.UserName,
                        r.CompanyName,
                        AmountAllowed = r.QuotaCode == QuotaCode.MeasurementTime ? (r.ConsumptionLimit / 3600f) : r.ConsumptionLimit,
                        QuotaConsumed = (r.ConsumptionLimit == 0 || r.Remaining > r.ConsumptionLimit) ? 0 : (float)(r.ConsumptionLimit - r.Remaining) / r.ConsumptionLimit * 100f,
                        Remaining = r.QuotaCode == QuotaCode.MeasurementTime ? r.Remaining / 3600f : r.Remaining,
                        Quota = r.QuotaCode != null ? (int)r.QuotaCode : 0,
                        ExpiryDate = r.ExpiryDate?.ToString("yyyy-MM-dd") ?? "",
                        RenewalDate = r.ExpiryDate?.AddDays(-r.GracePeriodDays).ToString("yyyy-MM-dd") ?? "",
                        StartDate = r.StartDate?.ToString("yyyy-MM-dd") ?? "",
                        r.CreatedByUser,
                        CreationDate = r.CreationDate?.ToString("yyyy-MM-dd") ?? "",
                        r.DistributionChannelName,
                        DealerName = r.DealerName ?? string.Empty,
                        r.RegionalRestrictionStatus,
                        r.SapInconsistentStatus,
                        r.IsEnterprise,
                        r.IsXposExceeded
                    });

            return Json(
                new { Status = "OK", Records = formatted, TotalRecordCount = subscriptionsCount });
        }

        /// <summary>
        /// Resolves an order number to its user and package ids and hands over to View. An unknown
        /// order number gives a 404 with a plain text body.
        /// </summary>
        public ActionResult ByOrder([FromQuery] string orderNo, [FromQuery] string from)
        {
            var subscription = ApiRepository.GetSubscriptionByOrderNumber(orderNo, SessionToken);

            if (subscription == null)
            {
                return NotFound("no such subscription");
            }

            return RedirectToAction("View", new { userId = subscription.UserId, packageId = subscription.ServicePackageId, from });
        }

        /// <summary>
        /// Shows one subscription, identified by user id and package id, read-only. userGroupId and
        /// from only affect navigation.
        /// </summary>
        public ActionResult View([FromQuery] int userId, [FromQuery] int packageId, [FromQuery] int userGroupId = 0, [FromQuery] string from = "Subscriptions")
        {
            var subscription = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, userId, packageId);
            var package = ApiRepository.GetServicePackage(packageId, SessionToken);

            if (subscription != null)
            {
                // Only these four statuses get a label; any other status leaves
                // ViewBag.subscriptionStatus unset.
                switch (subscription.Status)
                {
                    case SubscriptionStatus.Activated:
                        ViewBag.subscriptionStatus =
                            AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTION_STATUS_ACTIVE");
                        break;
                    case SubscriptionStatus.Pending:
                        ViewBag.subscriptionStatus =
                            AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTION_STATUS_PENDING");
                        // A pending subscription has its expiry cleared on the fetched object
                        // before the view model is built, so no expiry date is displayed for it.
                        subscription.ExpiryDate = null;
                        break;
                    case SubscriptionStatus.Exceeded:
                        ViewBag.subscriptionStatus =
                           AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTION_STATUS_EXCEEDED");
                        break;
                    case SubscriptionStatus.Expired:
                        ViewBag.subscriptionStatus =
                            AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTION_STATUS_EXPIRED");
                        break;
                }
            }

            if (userGroupId != 0)
            {
                ViewBag.userGroupId = userGroupId;
            }

            // RedirectTo is kept in the session so a later POST can return to the page the user
            // came from.
            if (!string.IsNullOrEmpty(from))
            {
                Session.RedirectTo = from;
            }

            ViewBag.NavigateTo = from;
            ViewBag.UserRole = Session.UserPrivileges;

            var model = ExtendWithGeography(subscription.ToSubscriptionDetailViewModel(package, Lang), package);


            return View(model);
        }

        /// <summary>
        /// Opens an empty add form. A userId of 0 becomes -1 and servicePackageId defaults to -1;
        /// the POST treats a negative id as "nothing selected". SubscriptionId is prefilled from
        /// the repository.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add([FromQuery] int userId = 0, [FromQuery] int servicePackageId = -1, [FromQuery] string from = "Subscriptions")
        {
            if (!string.IsNullOrEmpty(from))
            {
                Session.RedirectTo = from;
            }

            ViewBag.NavigateTo = from;

            var model = new SubscriptionDetailViewModel { UserId = userId != 0 ? userId : -1, PackageId = servicePackageId, SubscriptionId = ApiRepository.GetSubscriptionId(SessionToken) };

            // Region geography is loaded only when a package was preselected and exists.
            if (servicePackageId > 0)
            {
                var package = ApiRepository.GetServicePackage(servicePackageId, SessionToken);
                if (package != null)
                {
                    model = ExtendWithGeography(model, package);
                }
            }
            SetViewBagForAdd();
            return View(model);
        }

        /// <summary>
        /// Shared by the GET form and by every re-display after a failed POST, so both render with
        /// the same ViewBag entries.
        /// </summary>
        private void SetViewBagForAdd()
        {
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(AspNetCoreExtensions.Raw(Lang, "IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);
        }

        /// <summary>
        /// Validates the new subscription, creates it and redirects; on any validation error or
        /// known fault the form is shown again with its geography reloaded.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add([FromForm] SubscriptionDetailViewModel model)
        {
            if (!string.IsNullOrEmpty(Convert.ToString(Session.RedirectTo)))
            {
                ViewBag.NavigateTo = Convert.ToString(Session.RedirectTo);
            }

            if (model.UserId < 0)
            {
                ModelState.AddModelError("userId", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ERROR_SELECT_USER"));
            }

            // The package error is added only if the model is still valid, so when no user is
            // selected only the user error is shown.
            if (model.PackageId < 0 && ModelState.IsValid)
            {
                ModelState.AddModelError("packageId", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ERROR_SELECT_PACKAGE"));
            }

            // The duplicate check needs both a real user and a real package; a user holding the
            // same package already is rejected.
            if (model.UserId > 0 && model.PackageId > 0)
            {
                var existingSubscription = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, model.UserId, model.PackageId);

                if (existingSubscription != null)
                {
                    ModelState.AddModelError("subscription", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ERROR_ALREADY_EXISTS"));
                }
            }

            // More assigned regions than RegionsPerSubscription allows is rejected, for example 3
            // regions against a limit of 2.
            if (model.AssignedRegionIds != null && model.RegionsPerSubscription < model.AssignedRegionIds.Length)
            {
                ModelState.AddModelError("RegionsPerSubscription", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE"));
            }

            if (ModelState.IsValid)
            {
                try
                {
                    // The creation date is written with the invariant culture, so its format does
                    // not depend on the server's culture.
                    model.CreationDate = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                    var subscription = model.ToCreateModel();
                    // Without a start date the expiry produced by ToCreateModel is dropped, so the
                    // subscription is created with no expiry.
                    subscription.ExpiryDate =
                        !string.IsNullOrEmpty(model.StartDate) ? subscription.ExpiryDate : default(DateTime?);

                    ApiRepository.AddSubscriptions(SessionToken, subscription);
                    NotificationBoxes.AddSuccessMessage(this, AspNetCoreExtensions.Raw(Lang, "IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    var navigateTo = Session.RedirectTo;

                    // Either Save and Close button returns to a list: IndividualUsers when
                    // RedirectTo mentions it, otherwise Subscriptions. A plain save goes back to
                    // Add with the same "from", ready for another entry.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") || Request.Form.ContainsKey("SaveAndCloseRestrictionsTab"))
                    {
                        return !string.IsNullOrEmpty(navigateTo)
                            ? RedirectToAction("Index", navigateTo.Contains("IndividualUsers") ? "IndividualUsers" : "Subscriptions")
                            : RedirectToAction("Index", "Subscriptions");
                    }

                    return !string.IsNullOrEmpty(navigateTo)
                        ? RedirectToAction("Add", "Subscriptions", new { from = navigateTo })
                        : RedirectToAction("Add");
                }
                catch (SbcFaultException e)
                {
                    // These three fault codes become a form error and the form is shown again; any
                    // other fault is rethrown unchanged.
                    switch (e.Code)
                    {
                        case "LicenseCountExceededException":
                        case "NoAccesToArticle":
                        case "SubscriptionIdMustBeUnique":
                            ModelState.AddModelError("", e.Message);
                            break;
                        default: throw;
                    }
                }
            }

            if (model.PackageId > 0)
            {
                var package = ApiRepository.GetServicePackage(model.PackageId, SessionToken);
                if (package != null)
                {
                    model = ExtendWithGeography(model, package);
                }
         }
            SetViewBagForAdd();
            return View(model);
        }

        /// <summary>
        /// Opens the edit form for one subscription. ViewBag.existingUserId holds the user the
        /// subscription is stored under, and the POST takes an existingUserId form value that it
        /// passes to UpdateSubscriptions and TerminateSubscription.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Edit([FromQuery] int userId, [FromQuery] int packageId, [FromQuery] int? groupId = 0, [FromQuery] string from = "Subscriptions")
        {
            var subscription = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, userId, packageId);

            if (!string.IsNullOrEmpty(from))
            {
                Session.RedirectTo = from;
            }

            var package = ApiRepository.GetServicePackage(packageId, SessionToken);

            ViewBag.NavigateTo = from;
            ViewBag.existingUserId = subscription.UserId;
            ViewBag.UserRole = Session.UserPrivileges;

            if (groupId != 0)
            {
                ViewBag.groupId = groupId;
            }

            var model = ExtendWithGeography(subscription.ToSubscriptionDetailViewModel(package, Lang), package);

            return View(model);
        }

        /// <summary>
        /// Looks up the package's regions through GetRegionsInMemory, filtered to the package's
        /// region ids, and maps each region id to GeoJSON built from its stored geography. A null
        /// package, or one without regions, yields an empty map.
        /// </summary>
        private SubscriptionDetailViewModel ExtendWithGeography(SubscriptionDetailViewModel model, ServicePackageIndexDto package)
        {
            var allRegions = new List<Region>();
            if (package != null && package.Regions.Any())
            {
                allRegions.AddRange(
                    ApiRepository.GetRegionsInMemory(
                        SessionToken,
                        new WcfQueryDetails() { IdFilter = package.Regions.Select(x => x.Id).ToArray() }).Entries);
            }

            model.RegionGeography = allRegions.ToDictionary(
                c => c.Id,
                c => Frontend.Controllers.SbcControllerBase.GetGeoJsonFromWkbGeography(c.WcfGeography));

            return model;
        }

        /// <summary>
        /// Termination is handled before any other step. Otherwise the edit is checked against the
        /// user's status and the package's region limit, dates are normalized, and the update is
        /// sent. The handler then redirects according to the pressed button, RedirectTo and
        /// groupId.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        // groupId defaults to null: this framework hands an action its parameter's default in place of
        // a null value, and a default of 0 would send every Save and Close to group 0.
        public ActionResult Edit([FromForm] SubscriptionDetailViewModel model, [FromForm] int existingUserId = 0, [FromForm] int? groupId = null, [FromForm] bool? isRenewed = false, [FromForm] bool? isTerminated = false)
        {
            // Terminating skips all validation and does not save the other posted fields.
            if (isTerminated.GetValueOrDefault())
            {
                return TerminateSubscription(existingUserId, model.PackageId);
            }

            if (!string.IsNullOrEmpty(Convert.ToString(Session.RedirectTo)))
            {
                ViewBag.NavigateTo = Convert.ToString(Session.RedirectTo);
            }

            if (groupId.HasValue)
            {
                ViewBag.groupId = groupId;
            }

            // For geographic packages, the map and region list are rebuilt from the package's own
            // regions and not via GetRegionsInMemory. Each region is paired with whether it
            // appears in AssignedRegionIds, so a re-rendered form keeps the user's ticks.
            var package = ApiRepository.GetServicePackage(model.PackageId, SessionToken);
            if (package.RestrictionType == ServicePackageRestrictionType.GeographicRestriction)
            {
                model.RegionGeography =
                    package.Regions.ToDictionary(
                        c => c.Id,
                        c => Frontend.Controllers.SbcControllerBase.GetGeoJsonFromWkbGeography(c.WcfGeography));

                model.AllRegions = package.Regions.Select(x => Tuple.Create(model.AssignedRegionIds.Contains(x.Id),
                        SubscriptionRegionViewModel.FromDto(x)));
                model.RestrictionType = package.RestrictionType;
            }

            var edit = model.ToSubscriptionEditModel();
            try
            {
                var existingEntity = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, model.UserId, model.PackageId);
                // The user's stored status decides the two checks below; an activated user skips
                // them.
                var dbStatus = ApiRepository.GetUser(model.UserId, SessionToken).Status;
                if (UserStatus.Activated != dbStatus)
                {
                    // A user who is not activated cannot have a subscription renewed. Switching a
                    // subscription to Activated from any other status is refused for such a user
                    // too.
                    if (isRenewed.GetValueOrDefault())
                    {
                        ModelState.AddModelError("", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ERROR_ACTIVATE_USER_ERROR"));
                        return RenderActivatedAfterModelError(model, edit);
                    }

                    if (edit.Status == SubscriptionStatus.Activated && existingEntity.Status != edit.Status)
                    {
                        ModelState.AddModelError("", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_ERROR_ACTIVATE_USER_ERROR"));
                        return RenderActivatedAfterModelError(model, edit);
                    }
                }

                // Unlike Add, this limit is read from the package and not from the posted model,
                // and it applies only to geographic packages.
                if (package.RestrictionType == ServicePackageRestrictionType.GeographicRestriction && model.AssignedRegionIds != null && package.RegionsPerSubscription < model.AssignedRegionIds.Length)
                {
                    ModelState.AddModelError("RegionsPerSubscription", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE"));
                    return RenderActivatedAfterModelError(model, edit);
                }

                // A pending subscription is saved with no start date and no expiry. Otherwise
                // DateTime.MinValue is treated as "no date" and sent as null.
                if (edit.Status == SubscriptionStatus.Pending)
                {
                    edit.StartDate = null;
                    edit.ExpiryDate = null;
                }
                else
                {
                    if (edit.StartDate == DateTime.MinValue)
                        edit.StartDate = null;

                    if (edit.ExpiryDate == DateTime.MinValue)
                        edit.ExpiryDate = null;
                }

                // existingUserId is passed along with the edit, which carries its own user id.
                ApiRepository.UpdateSubscriptions(SessionToken, edit, existingUserId, isRenewed.GetValueOrDefault());
                NotificationBoxes.AddSuccessMessage(this, AspNetCoreExtensions.Raw(Lang, "IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                var navigateTo = Session.RedirectTo;

                // Outside a group, Save and Close goes to the connection report only when
                // RedirectTo is exactly "ConnectionReport". Otherwise it goes to the Log list when
                // RedirectTo contains "Log", and to Subscriptions in every other case.
                if ((Request.Form.ContainsKey("SaveAndCloseDetailsTab") || Request.Form.ContainsKey("SaveAndCloseRestrictionsTab")) && !groupId.HasValue)
                {
                    return !string.IsNullOrEmpty(navigateTo)
                        ? navigateTo.Equals("ConnectionReport")
                            ? RedirectToAction("ConnectionReport", "Reports")
                            : RedirectToAction("Index", navigateTo.Contains("Log") ? "Log" : "Subscriptions")
                        : RedirectToAction("Index", "Subscriptions");
                }

                // Inside a group, Save and Close returns to the group subscription view with
                // refresh set and the currently open tab preserved.
                if ((Request.Form.ContainsKey("SaveAndCloseDetailsTab") || Request.Form.ContainsKey("SaveAndCloseRestrictionsTab")) && groupId.HasValue)
                {
                    return RedirectToAction("View", "GroupSubscriptions",
                        new { userGroupId = groupId, packageId = model.PackageId, refresh=true, viewByTab = MvcExtensions.GetCurrentTab(HttpContext)});
                }

                // A plain save re-runs the Edit GET action to show the stored data. Passing
                // "Subscriptions" also resets Session.RedirectTo to that value.
                return Edit(edit.UserId, edit.ServicePackageId, groupId, "Subscriptions");
            }
            catch (SbcFaultException exception)
            {
                switch (exception.Code)
                {
                    case "LicenseCountExceededException":
                    case "SubscriptionIdMustBeUnique":
                        ModelState.AddModelError("", exception.Message);
                        break;
                    // For this code the fault message is used as a Lang key, and the form is
                    // reloaded from stored data under existingUserId, so the posted changes are
                    // not shown again.
                    case "NoAccesToArticle":
                        ModelState.AddModelError("", AspNetCoreExtensions.Raw(Lang, exception.Message));
                        return Edit(existingUserId, model.PackageId, groupId, "Subscriptions");
                    case "RegionsCountTooBig":
                        ModelState.AddModelError("", AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE"));
                        break;
                    // Any other fault code is rethrown; the listed codes fall through to the
                    // re-render below.
                    default: throw;
                }
            }

            return RenderActivatedAfterModelError(model, edit);
        }

        /// <summary>
        /// Shows the edit form again after an error, using the submitted values: the edited expiry
        /// and region ids are copied back, and IsPostback tells the view this is a re-display.
        /// </summary>
        private ViewResult RenderActivatedAfterModelError(SubscriptionDetailViewModel m,
                                                          SubscriptionEditDto edit)
        {
            // A DateTime.MinValue expiry is shown as empty; any other value is written as a
            // string.
            m.ExpiryDate = edit.ExpiryDate == DateTime.MinValue ? null : Convert.ToString(edit.ExpiryDate);
            m.AssignedRegionIds = edit.RegionsIds;
            ViewBag.existingUserId = m.UserId;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.IsPostback = true;
            return View(m);
        }

        /// <summary>
        /// Expires the subscription through the repository and reports the outcome as a
        /// notification. Only a successful termination from the details tab's Save and Close goes
        /// to the list; every other case returns to Edit for the same user and package.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult TerminateSubscription(
            int userId,
            int packageId)
        {
            var result = ApiRepository.ExpireIndividualSubscription(packageId, userId, SessionToken);
            if (result)
            {
                NotificationBoxes.AddSuccessMessage(this, AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_TERMINATE_OK"));
                if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                {
                    return RedirectToAction("Index", "Subscriptions");
                }
            }
            else
            {
                NotificationBoxes.AddErrorMessage(this, AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_TERMINATE_ERROR"));
            }

            return RedirectToAction("Edit", new { userId, packageId });
        }

        /// <summary>
        /// Supplies the add form with the user's details, the package ids the user already holds,
        /// and the user ids already on the chosen package, so the page can spot duplicates before
        /// posting.
        /// </summary>
        [HttpPost]
        public JsonResult GetUserDetails([FromQuery] int userId, [FromQuery] int packageId)
        {
            var user = ApiRepository.GetUser(userId, SessionToken);
            var usersAlreadyAssignedServicePackage =
                ApiRepository.GetServicePackageIdsByUserId(userId, SessionToken);
            // A packageId of -1 or less means no package is chosen, and the repository is not
            // asked.
            var servicePackagesAlreadyAssignedUsers = packageId <= -1
                                                          ? new int[] { }
                                                          : ApiRepository.GetUserIdsByServicePackageId(packageId, SessionToken);
            return Json(
                new
                {
                    User = user.ToViewModel(Lang),
                    usersAlreadyAssignedServicePackage,
                    servicePackagesAlreadyAssignedUsers
                });
        }

        /// <summary>
        /// Returns the package as a view model, or JSON null when the id is not found.
        /// </summary>
        [HttpPost]
        public JsonResult GetPackageDetails([FromQuery] int id)
        {
            var servicePackage = ApiRepository.GetServicePackage(id, SessionToken);
            return Json(servicePackage?.ToPackageViewModel());
        }

        /// <summary>
        /// Deletes subscriptions given by order number. Each id is handled independently, so one
        /// failure does not stop the rest.
        /// </summary>
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator")]
        [HttpPost]
        public JsonResult Delete([FromBody] string[] ids)
        {
            var noRecordAction = new Dictionary<string, string>();
            var deletedCount = 0;

            // Failed ids are collected with a localized message per id, while deletedCount counts
            // only the ids the repository reported as deleted.
            foreach (var id in ids)
            {
                try
                {
                    var subscription = ApiRepository.GetSubscriptionByOrderNumber(id, SessionToken);
                    if (subscription == null)
                    {
                        noRecordAction.Add(id, FalseMessage(id));
                        continue;
                    }

                    var servicePackageId = subscription.ServicePackageId;
                    var userId = subscription.UserId;
                    var result = ApiRepository.DeleteIndividualSubscription(
                        servicePackageId,
                        userId,
                        SessionToken);
                    if (result)
                    {
                        deletedCount += 1;
                    }
                    else
                    {
                        noRecordAction.Add(id, FalseMessage(id));
                    }
                }
                catch (SbcFaultException e)
                {
                    // CannotDeleteMSDirectly gets its own message; any other fault is recorded
                    // with the generic message instead of being rethrown.
                    switch (e.Code)
                    {
                        case "CannotDeleteMSDirectly":
                            noRecordAction.Add(id, string.Format(AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_SUBSCRIPTION_MS_DELETE_ERROR"), id));
                            break;
                        default:
                            noRecordAction.Add(id, FalseMessage(id));
                            break;
                    }
                }
            }

            // Status "OK" is sent only when every id was deleted. Otherwise the failure map is
            // returned without a Status, alongside the count that did succeed.
            return noRecordAction.Any()
                ? Json(new { Records = noRecordAction, TotalRecordCount = deletedCount })
                : Json(new { Status = "OK", TotalRecordCount = deletedCount });

            // Fills the generic "could not delete" text with the given id.
            string FalseMessage(string subscriptionId)
            {
                return string.Format(AspNetCoreExtensions.Raw(Lang, "IDS_SUBSCRIPTIONS_VIEW_SUBSCRIPTION_IS_DELETE_FALSE_ERROR"), subscriptionId);
            }
        }

        /// <summary>
        /// Forwards a bulk action to the repository and numbers each response row by its position.
        /// A fault is reported in an Error map keyed by fault code, with no Status.
        /// </summary>
        [HttpPost]
        public JsonResult SubscriptionBulkAction([FromBody] BulkActionRequestDto bulkActionRequest)
        {
            var noRecordAction = new Dictionary<string, string>();
            List<BulkActionResponseDto> bulkActionsResponse;
            List<BulkActionResponseViewModel> viewModels;
            try
            {
                // A missing request or an empty detail list is answered with an empty OK result,
                // and the repository is not called.
                if (bulkActionRequest == null || bulkActionRequest.BulkActionDetailsList == null || bulkActionRequest.BulkActionDetailsList.Count == 0)
                {
                    return Json(new { Status = "OK", Records = new BulkActionResponseViewModel[] { }, TotalRecordCount = 0 });
                }

                // In preview mode, details without any preview changes are removed from the
                // request before it is sent; the list is copied first so it can be changed while
                // removing.
                if (bulkActionRequest.BulkActionRequestType == BulkActionRequestType.Preview)
                {
                    var detailToremove = bulkActionRequest.BulkActionDetailsList.Where(l => l.BulkActionChangesPreview == null || l.BulkActionChangesPreview.Count == 0).ToList();
                    foreach (var detail in detailToremove)
                    {
                        bulkActionRequest.BulkActionDetailsList.Remove(detail);
                    }
                }
                bulkActionsResponse = ApiRepository.SubscriptionBulkAction(SessionToken, bulkActionRequest).ToList();

                viewModels = bulkActionsResponse.Select((c, index) => new BulkActionResponseViewModel(c, index)).ToList();

                return Json(new { Status = "OK", Records = viewModels, TotalRecordCount = viewModels.Count });
            }
            catch (SbcFaultException sbcFaultException)
            {
                noRecordAction.Add(sbcFaultException.Code, sbcFaultException.Message);
                return Json(new { Records = new BulkActionResponseViewModel[] { }, Error = noRecordAction, TotalRecordCount = 0 });
            }
        }
    }
}
