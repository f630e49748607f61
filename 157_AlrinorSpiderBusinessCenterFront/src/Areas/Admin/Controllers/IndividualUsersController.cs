/*
 * Admin-area MVC controller that lists, creates, edits, deletes and unlocks users and lists rover
 * credentials, returning either views or JSON rows for data tables, with every read and write
 * going through ApiRepository. The list actions turn DataTableParameters into a query details
 * object by remapping sort columns, putting filter keys into ExtraBag and swapping localized
 * status words for status ids, then number each returned row from the page offset. The detail
 * actions run through UserDetails for display and UserDetailsSaveAsync for saving. Both call
 * InitializeUser first, which fills the ViewBag lookups and the contact-form field that form
 * filling and validation read. Session.RedirectTo, set from the frompage argument, carries across
 * requests and picks the page that save-and-close returns to. Known SbcFaultException codes become
 * model errors through HandleUserAddOrUpdateException, and unknown codes are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.FeatureManagement;
using UserContactFormEntry = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserContactFormEntry;

using UserPrivileges = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges;
using UserStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserStatus;
using SubscriptionStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionStatus;
using SsoUserStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.SsoUserStatus;
using Region = Alrinor.Spider.BusinessCenter.WCFInterfaces.Region;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class IndividualUsersController : SbcAdminControllerBase
    {
        #region Fields (1)

        /// <summary>
        /// Contact-form entry definitions, loaded by InitializeUser and then passed to
        /// UsersUtility.FillUserFromInterface and ValidateUserDetails. Any action that fills or
        /// validates a user must call InitializeUser beforehand, or those helpers receive whatever
        /// the field held before, which is null on a fresh controller.
        /// </summary>
        private UserContactFormEntry[] _userContactFormEntries;

        #endregion Fields

        #region Methods (16)

        // Public Methods (16) 

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Index([FromQuery] string status = "", [FromQuery] string activeUserSubscription = "", [FromQuery] string dealerName = "", [FromQuery] string distributionChannelName = "")
        {
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.activeUserSubscriptionStatus = activeUserSubscription;
            ViewBag.LoginUserId = CurrentUserId;
            // Choice of the search text to prefill: a non-empty status wins, then a non-empty
            // distribution channel name, then the dealer name. Example: status "",
            // distributionChannelName "North", dealerName "X" gives "North"; if all three are
            // empty, the result is "".
            ViewBag.SearchString = status == "" ? (distributionChannelName == "" ? dealerName : distributionChannelName) : status;
            // The SSO configuration is fetched on every page load, and the SSO status column is
            // shown only when IsSsoConfigured accepts it.
            ViewBag.ShowSsoStatus = IsSsoConfigured(ApiRepository.GetSsoConfiguration());

            return View();
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult List(DataTableParameters parameters)
        {
            // The grid sends its own column names, and the query expects property paths, so five
            // names are rewritten here. Any other column name passes through unchanged, for
            // example "UserName".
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

            // GetOptionalInt32 yields null when the parameter is absent. A present value of 0 is
            // kept and turned into an explicit null filter further down, so "absent" and "0"
            // produce different queries.
            var dealerId = parameters.GetOptionalInt32("dealerId");
            var dcId = parameters.GetOptionalInt32("dcId");

            // These flags come from the client and switch the lookup mode. More than one may be
            // set at once, and every branch below is checked independently.
            var dealerAdmin = parameters.GetBool("dealerAdmin");
            var hasSubscriptions = parameters.GetBool("hasSubscriptions");
            var subscriptionUserLookup = parameters.GetBool("subscriptionUserLookup");
            var groupUserLookup = parameters.GetBool("groupUserLookup");

            // FilterString is copied over after ToQueryDetails so the raw search text is
            // available. It may later be replaced by a fixed keyword (SearchByType) or cleared
            // (status and SSO matches).
            var queryDetails = parameters.ToQueryDetails();
            queryDetails.FilterString = parameters.FilterString;

            if (subscriptionUserLookup)
            {
                // salesOrgLimitation is a comma-separated id list. RemoveEmptyEntries drops gaps,
                // so "3,,5" gives [3,5], while int.Parse throws FormatException on any non-numeric
                // entry. An empty string gives an empty array, and no region filter is set.
                var salesOrganizationsIds = parameters.GetString("salesOrgLimitation", string.Empty)
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(int.Parse)
                    .ToArray();

                var isEnterprisePackage = parameters.GetString("isEnterprisePackage", string.Empty);

                if (salesOrganizationsIds.Length != 0)
                {
                    // Negative ids are dropped, the rest are lifted to int?, and Union appends a
                    // null while also removing duplicates. Example: [3,-1,5,3] becomes [3,5,null].
                    // If every id is negative, the result is just [null].
                    var regions = salesOrganizationsIds.Where(x => x > -1).Cast<int?>()
                        .Union(new int?[] { null })
                        .ToArray();

                    queryDetails.SalesOrganizationsExtra = regions;
                }

                // The enterprise-package flag is handed over even when it is the empty default.
                // The helper decides what an empty value means for queryDetails.
                ServicePackageFilterHelper.AddServicePackageEnterpriseToQueryDetails(isEnterprisePackage, queryDetails);
            }

            if (subscriptionUserLookup || groupUserLookup)
            {
                // The empty-string guard matters because an empty filter would be contained in any
                // text and would always set IsDirectDCFilter to true.
                if (parameters.FilterString != "")
                {
                    // search string matched the globalized 'Direct', search for users without dc
                    var isDirectDCFilter = Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT").ToUpper().Contains(parameters.FilterString.ToUpper());
                    // The filter can be any part of the localized "Direct" label, compared
                    // upper-cased. Example: label "Direct" and filter "dir" gives
                    // "DIRECT".Contains("DIR"), which is true, so users without a distribution
                    // channel are included.
                    queryDetails.ExtraBag["IsDirectDCFilter"] = isDirectDCFilter;
                    queryDetails.ExtraBag["NameFilter"] = parameters.FilterString;
                }
            }

            if (dealerId.HasValue)
            {
                // A value of 0 is sent as null, and any other id is sent as is. For example,
                // dealerId=0 filters for a null dealer rather than dealer 0.
                queryDetails.ExtraBag["DealerId"] = dealerId == 0 ? null : dealerId;
            }
            if (dcId.HasValue)
            {
                queryDetails.ExtraBag["distributionChannelId"] = dcId == 0 ? null : dcId;
                queryDetails.ExtraBag["includeDealerLevelForSO"] = false; // this variable is used for Dealer Admin users and it should not be at user login screen
            }

            // Both the has-subscriptions screen and the subscription user lookup show only active
            // users.
            if (hasSubscriptions || subscriptionUserLookup)
            {
                queryDetails.ExtraBag["OnlyActiveUsers"] = true;
            }

            if (dealerAdmin)
            {
                // The dealer-admin lookup narrows results to dealer administrators. Like the dcId
                // branch, it also turns includeDealerLevelForSO off.
                queryDetails.ExtraBag["Privileges"] = (int)UserPrivileges.DealerAdministrator;
                // for login screen
                queryDetails.ExtraBag["includeDealerLevelForSO"] = false;
            }

            // Serial number of the first row on the page. With SkipSize 20, rows are numbered 21,
            // 22 and so on; on the first page (SkipSize 0) numbering starts at 1.
            var sNo = 1;

            if (queryDetails.SkipSize > 0)
            {
                sNo = queryDetails.SkipSize + 1;
            }

            var currentUserPrivilege = Session.UserPrivileges.ToCoreModel();
            // SearchByType switches to the subscription-based query. The filter text is replaced
            // by one of three fixed keywords, and a value outside those three leaves the request's
            // filter text in place.
            if (parameters.SearchByType.HasValue)
            {
                // User with subscriptions lookup
                switch ((SubscriptionStatusFilterType)(parameters.SearchByType))
                {
                    case SubscriptionStatusFilterType.Active:
                        queryDetails.FilterString = "Users_With_Active_Subscriptions";
                        break;
                    case SubscriptionStatusFilterType.Inactive:
                        queryDetails.FilterString = "Users_With_Inactive_Subscriptions";
                        break;
                    case SubscriptionStatusFilterType.None:
                        queryDetails.FilterString = "Users_With_No_Subscriptions";
                        break;
                }

                var users = ApiRepository.GetUsersBySubscriptions(SessionToken, queryDetails);
                // Rows are projected into anonymous objects. Null strings become "" so the grid
                // shows blanks, dates become "yyyy-MM-dd", and the unlock time also keeps hours,
                // minutes and seconds. Here SsoStatus comes from the row's Credential object, not
                // from the row itself.
                var data = users.Entries
                    .Select((r, index) => new
                    {
                        SNo = sNo + index,
                        r.Id,
                        RegistrationDate = r.RegistrationDate.HasValue ? Convert.ToDateTime(r.RegistrationDate).ToString("yyyy-MM-dd") : string.Empty,
                        UserName = r.UserName ?? string.Empty,
                        FirstName = r.FirstName ?? string.Empty,
                        LastName = r.LastName ?? string.Empty,
                        Company = r.Company ?? string.Empty,
                        StatusLight = (int)r.Status,
                        r.Credential.SsoStatus,
                        UserPrivileges = r.Privileges.GetLocalizedUserRole(Lang),
                        r.DealerName,
                        r.DistributionChannelName,
                        UnlockDate = r.UnlockDate.HasValue ? r.UnlockDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "",
                        r.EmailAddress,
                        CanBeModified = currentUserPrivilege.IsAllowedToModifyUser(r.Privileges.ToCoreModel())
                    })
                    .ToList();

                // data holds only the current page, while Records is the server's total count,
                // which the data table uses for paging.
                return Json(new { Result = "OK", data, Records = users.TotalCount });
            }
            else
            {
                // A search text that exactly equals a localized status label (after trimming,
                // ignoring case) becomes a StatusId filter instead of a name search. Example: "
                // active " against the label "Active" sets StatusId to UserStatus.Active and
                // clears FilterString. "Activ" does not match.
                var map = new Dictionary<string, UserStatus>
                {
                    {"IDS_USER_STATUS_ACTIVE", UserStatus.Active },
                    {"IDS_USER_STATUS_PENDING", UserStatus.Pending },
                    {"IDS_USER_STATUS_SUSPENDED", UserStatus.Suspended }
                };

                foreach (var kvp in map)
                {
                    if (Lang.Raw(kvp.Key).Equals(queryDetails.FilterString.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        queryDetails.ExtraBag["StatusId"] = (int)kvp.Value;
                        queryDetails.FilterString = "";
                        // Stops at the first match, and clearing FilterString ensures the word is
                        // not also used as a text search.
                        break;
                    }
                }

                // Same exact-label rule for SSO link states, stored as a byte in SsoStatusId. It
                // runs after the status map and compares against the FilterString as that map left
                // it.
                var ssoMap = new Dictionary<string, SsoUserStatus>
                {
                    {"IDS_SSO_USER_STATUS_UNLINKED", SsoUserStatus.Unlinked },
                    {"IDS_SSO_USER_STATUS_LINKED_AND_ACTIVE", SsoUserStatus.LinkedAndActive },
                    {"IDS_SSO_USER_STATUS_LINKED_AND_INACTIVE", SsoUserStatus.LinkedAndInactive }
                };

                foreach (var kvp in ssoMap)
                {
                    if (Lang.Raw(kvp.Key).Equals(queryDetails.FilterString.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        queryDetails.ExtraBag["SsoStatusId"] = (byte)kvp.Value;
                        queryDetails.FilterString = "";
                        break;
                    }
                }

                // Without SearchByType, the user query uses GetUsersFast. Its rows carry the SSO
                // status directly as SsoUSerStatus.
                var users = ApiRepository.GetUsersFast(SessionToken, queryDetails);
                var data = users.Entries
                    .Select((r, index) => new
                    {
                        SNo = sNo + index,
                        r.Id,
                        RegistrationDate = r.RegistrationDate.HasValue ? Convert.ToDateTime(r.RegistrationDate).ToString("yyyy-MM-dd") : string.Empty,
                        UserName = r.UserName ?? string.Empty,
                        FirstName = r.FirstName ?? string.Empty,
                        LastName = r.LastName ?? string.Empty,
                        Company = r.Company ?? string.Empty,
                        StatusLight = (int)r.Status,
                        SsoStatus = r.SsoUSerStatus,
                        UserPrivileges = r.Privileges.GetLocalizedUserRole(Lang),
                        r.DealerName,
                        r.DistributionChannelName,
                        UnlockDate = r.UnlockDate.HasValue ? r.UnlockDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "",
                        r.EmailAddress,
                        CanBeModified = currentUserPrivilege.IsAllowedToModifyUser(r.Privileges.ToCoreModel())
                    })
                    .ToList();

                return Json(new { Result = "OK", data, Records = users.TotalCount });
            }
        }

        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public JsonResult Delete([FromBody] int[] ids)
        {
            // The signed-in user's id is filtered out before deleting, so a self-delete request is
            // silently skipped. That id appears in neither the success count nor the failures.
            var currentUserId = CurrentUserId;
            var failed = new Dictionary<string, string>();
            var count = 0;

            foreach (var id in ids.Where(x => x != currentUserId))
            {
                // Each id is deleted in its own call, so one failure does not stop the remaining
                // deletions. Only SbcFaultException is caught; other exceptions end the request.
                try
                {
                    ApiRepository.DeleteUser(id, SessionToken);
                    count++;
                }
                catch (SbcFaultException exception)
                {
                    // Users who still have subscriptions get a dedicated message, and every other
                    // fault code shares a generic delete error. Both are keyed by the id as an
                    // invariant-culture string.
                    switch (exception.Code)
                    {
                        case "CannotDeleteSubExists":
                            failed.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_USERS_VIEW_USER_DELETE_SUBS_ERROR"));
                            break;
                        default:
                            failed.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_USERS_VIEW_USER_DELETE_ERROR"));
                            break;
                    }
                }
            }

            // Result is "OK" only when nothing failed. Example: ids [4,7,self] where 7 has
            // subscriptions gives Records 1, failed {"7": subscription message}, Result "".
            var jsonResult = Json(new { Result = failed.Any() ? "" : "OK", failed = failed, Records = count });
            return jsonResult;
        }

        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public ActionResult Unlock([FromBody] int[] ids)
        {
            // All ids go to the API in one call, and the action answers with an empty JSON object
            // either way.
            ApiRepository.UnlockUsers(ids, SessionToken);
            return Json(new object());
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult ViewUserDetailsByName([FromRoute] string id, [FromQuery] string frompage = "IndividualUsers")
        {
            // Looks the user up by the name taken from the route, then redirects to View by
            // numeric id, keeping frompage for the back navigation.
            WcfUser user = ApiRepository.GetUserByName(SessionToken, id);
            return RedirectToAction("View", new { id = user.Id, frompage });
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult View([FromRoute] int id, [FromQuery] string frompage = "IndividualUsers")
        {
            // View and Edit differ only in the isEdit flag passed to UserDetails, which can still
            // force read-only mode.
            return UserDetails(id, false, frompage);
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Edit([FromRoute] int id, [FromQuery] string frompage = "IndividualUsers")
        {
            return UserDetails(id, true, frompage);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public async Task<ActionResult> Edit([FromRoute] int id, [FromQuery] string frompage, [FromForm] string imageHidden)
        {
            // The POST edit goes through the same save path as the profile page, with the route id
            // and the caller-supplied frompage.
            return await UserDetailsSaveAsync(id, frompage, imageHidden);
        }

        [HttpGet]
        public JsonResult ListDealers([FromQuery] int distributionChannelId)
        {
            // Returns the dealers of one distribution channel as key/value pairs so the form can
            // refresh its dealer list after a channel change. Only the class-level Authorize
            // applies here.
            var dealers = GetDealersDictionary(distributionChannelId);
            return Json(dealers.ToArray());
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, User, Operator")]
        public ActionResult MyProfile()
        {
            // we allow everywhere to edit its own profile
            return UserDetails(CurrentUserId, true);
        }

        [HttpPost]
        public async Task<ActionResult> MyProfile([FromForm] string imageHidden, [FromQuery] bool isFromMobilePage = false)
        {
            // frompage is fixed to "MyProfile", so a successful save in UserDetailsSaveAsync
            // redirects back to MyProfile instead of Edit.
            return await UserDetailsSaveAsync(CurrentUserId, "MyProfile", imageHidden);
        }

        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Add([FromQuery] string frompage = "IndividualUsers")
        {
            // RedirectTo changes only when frompage is non-empty. With an empty value, the
            // destination stored by an earlier request stays in effect.
            if (!String.IsNullOrEmpty(frompage))
            {
                Session.RedirectTo = frompage;
            }

            // Loads the dropdown data the add form needs. The "0" passed to GetDealersDictionary
            // below stands for no distribution channel being chosen yet.
            InitializeUser();

            ViewBag.NavigateTo = Session.RedirectTo;
            ViewBag.DealersDictionary = GetDealersDictionary(0);

            return View();
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Add(IFormCollection form, [FromForm] string imageHidden)
        {
            // InitializeUser must run before the form is read, because FillUserFromInterface and
            // ValidateUserDetails take _userContactFormEntries. The re-rendered view on failure
            // also needs its lookups.
            InitializeUser();
            // A new user has no earlier user name or NTRIP user name, so ValidateUserDetails
            // receives empty strings for both.
            var oldUserName = String.Empty;

            IFormFile postedFile = null;
            string newSessionToken = SessionToken;

            // Only the first uploaded file is used as the picture, and any further files are
            // ignored.
            if (Request.Form.Files.Count > 0)
            {
                postedFile = Request.Form.Files[0];
            }

            ViewBag.NavigateTo = Session.RedirectTo;
            var model = WcfUser.ForNewUser();
            UsersUtility.FillUserFromInterface(ApiRepository, Session.CurrentUserId, Session.UserPrivileges, Application.IsSmartNetLicense, model, form, postedFile, imageHidden, _userContactFormEntries, Session.CurrentCredentialId);
            UsersUtility.ValidateUserDetails(ApiRepository, ModelState, model, _userContactFormEntries, Lang, postedFile, oldUserName, Session.UserPrivileges, "");

            if (ModelState.IsValid)
            {
                try
                {
                    // SetDefaults runs before AddUser. Its return value is not used, so the new id
                    // and status are read back by looking up the user name just added.
                    model.SetDefaults();
                    ApiRepository.AddUser(model, newSessionToken);
                    var user = ApiRepository.GetUserByName(newSessionToken, model.UserName);
                    model.Id = user.Id;

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    var redirectUrl = Session.RedirectTo;
                    // The clicked submit button shows up as a form key. For save-and-close, a
                    // RedirectTo containing "IndividualUsers" goes to the user list, one
                    // containing "Credentials" goes to the credentials page, any other non-empty
                    // value goes to the Devices index, and an empty value goes to this
                    // controller's Index.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                    {
                        if (!string.IsNullOrEmpty(redirectUrl))
                        {
                            return redirectUrl.Contains("IndividualUsers") ? RedirectToAction("Index", "IndividualUsers") : redirectUrl.Contains("Credentials") ? RedirectToAction("Credentials", "IndividualUsers") : RedirectToAction("index", "Devices");
                        }
                        else
                        {
                            return RedirectToAction("Index");
                        }
                    }
                    else if (Request.Form.ContainsKey("SaveAndSubscribeDetailsTab"))
                    {
                        // Only an active user can be sent straight to subscription creation.
                        // Otherwise the error is also put in TempData, because the ModelState
                        // entry is lost with the redirect to Edit, and UserDetails re-adds it from
                        // there.
                        if (user.Status == UserStatus.Active)
                        {
                            return RedirectToAction("Add", "Subscriptions", new { userId = user.Id });
                        }
                        else
                        {
                            // If creating a new user with suspended or pending status don't allow to create subscriptions
                            ModelState.AddModelError("subscription", Lang.Raw("IDS_USERS_VIEW_ERROR_ACTIVATE_TO_SUBSCRIBE"));
                            TempData["SubscribeError"] = Lang.Raw("IDS_USERS_VIEW_ERROR_ACTIVATE_TO_SUBSCRIBE");
                        }
                    }

                    // frompage for the edit page comes from RedirectTo: "IndividualUsers" or
                    // "RoverUserAuthentication" are kept, any other non-empty value becomes
                    // "Devices", and empty stays empty. Example: RedirectTo "Credentials" gives
                    // frompage "Devices".
                    return RedirectToAction("Edit", "IndividualUsers", new { id = user.Id, frompage = !string.IsNullOrEmpty(redirectUrl) ? redirectUrl.Contains("IndividualUsers") ? "IndividualUsers" : redirectUrl.Contains("RoverUserAuthentication") ? "RoverUserAuthentication" : "Devices" : string.Empty });
                }
                catch (SbcFaultException x)
                {
                    // Known fault codes are turned into model errors and the form is shown again.
                    // Unknown ones are rethrown with throw, which keeps the original stack trace.
                    if (!HandleUserAddOrUpdateException(x))
                    {
                        throw;
                    }
                }
            }

            // Rebuilds the dealer list for the channel chosen in the submitted form, so the
            // re-rendered form keeps matching options.
            ViewBag.DealersDictionary = GetDealersDictionary(model.DistributionChannelId);
            return View(model);
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Credentials([FromQuery] string filterString = null)
        {
            // The show-passwords checkbox is kept in the session. ListCredentials writes it and
            // this page reads it back.
            ViewBag.ischecked = Session.ShowPasswordOnCredentialsPage;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.FilterString = filterString ?? "";
            return View();
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public JsonResult ListCredentials(DataTableParameters parameters)
        {
            // The toggle sent with each grid request is saved to the session, so the Credentials
            // page opens with the same state next time.
            bool showPasswordStatus = parameters.GetBool("showPasswordStatus", false);
            Session.ShowPasswordOnCredentialsPage = showPasswordStatus;
            switch (parameters.SortBy)
            {
                case "StatusLight":
                    parameters.SortBy = "Status";
                    break;
                case "Company":
                    parameters.SortBy = "Company.CompanyName";
                    break;
            }

            WcfQueryDetails queryDetails;

            // With a SearchByType, the credentials are filtered by one authentication-type flag
            // and the text search is cleared. An unrecognized type leaves ExtraBag null, so no
            // flag filter is applied.
            if (parameters.SearchByType.HasValue)
            {
                IDictionary<string, object> extraBag = null;

                switch ((CredentialFilterType)parameters.SearchByType.Value)
                {
                    case CredentialFilterType.NtripUsers:
                        extraBag = new Dictionary<string, object>
                        {
                            { "FilterAuthNtrip", true }
                        };
                        break;
                    case CredentialFilterType.GPUIDUsers:
                        extraBag = new Dictionary<string, object>
                        {
                            { "FilterAuthGpuid", true }
                        };
                        break;
                    case CredentialFilterType.DialInUsers:
                        extraBag = new Dictionary<string, object>
                        {
                            { "FilterAuthDialIn", true }
                        };
                        break;
                    case CredentialFilterType.IPRestrictedUsers:
                        extraBag = new Dictionary<string, object>
                        {
                            { "FilterAuthIpAddress", true }
                        };
                        break;
                    default:
                        break;
                }

                queryDetails = parameters.ToQueryDetails();
                queryDetails.FilterString = string.Empty;
                queryDetails.ExtraBag = extraBag;
            }
            else
            {
                IDictionary<string, object> extraBag = null;

                var statuses = new HashSet<UserStatus>();

                // Unlike List, this is a substring match, and the else-if chain keeps only the
                // first status found. Example: "active users" contains "Active" and selects
                // Active. The text in parameters.FilterString itself is left unchanged.
                if (parameters.FilterString.IndexOf(Lang.Raw("IDS_USER_STATUS_ACTIVE"), StringComparison.OrdinalIgnoreCase) > -1)
                {
                    statuses.Add(UserStatus.Active);
                }
                else if (parameters.FilterString.IndexOf(Lang.Raw("IDS_USER_STATUS_PENDING"), StringComparison.OrdinalIgnoreCase) > -1)
                {
                    statuses.Add(UserStatus.Pending);
                }
                else if (parameters.FilterString.IndexOf(Lang.Raw("IDS_USER_STATUS_SUSPENDED"), StringComparison.OrdinalIgnoreCase) > -1)
                {
                    statuses.Add(UserStatus.Suspended);
                }
                
                if (statuses.Any())
                {
                    // Statuses is sent as a comma-joined list of invariant-culture enum numbers.
                    // With the chain above it holds at most one value, and without a match
                    // ExtraBag stays null.
                    extraBag = new Dictionary<string, object>
                    {
                        { "Statuses", string.Join(",", statuses.Cast<int>().Select(x => x.ToString(CultureInfo.InvariantCulture))) }
                    };
                }

                queryDetails = parameters.ToQueryDetails();
                queryDetails.ExtraBag = extraBag;
            }

            var credentials = ApiRepository.GetRoverCredentials(SessionToken, queryDetails);

            // Same page-offset numbering as List: SkipSize 40 numbers rows from 41.
            var sNo = 1;

            if (queryDetails.SkipSize > 0)
            {
                sNo = queryDetails.SkipSize + 1;
            }

            var currentUserPrivilege = Session.UserPrivileges.ToCoreModel();
            var data = credentials.Credentials
                .Select((r, index) => new RoverUsersDataViewHelper
                {
                    SNo = sNo + index,
                    Id = r.UserId,
                    SbcUserName = r.SbcUserName,
                    NtripUserName = r.NtripUserName ?? string.Empty,
                    NtripPassword = GetPasswordStatus(r.UserId, r.Privileges, r.NtripPassword, showPasswordStatus),
                    GPUID1 = r.GPUID1 ?? string.Empty,
                    GPUID2 = r.GPUID2 ?? string.Empty,
                    DialInAuthentication = r.DialInAuthentication ?? string.Empty,
                    HostAddress = r.HostAddress ?? string.Empty,
                    Company = r.Company ?? string.Empty,
                    Status = (int)r.Status,
                    EmailAddress = r.EmailAddress,
                    CanBeModified = currentUserPrivilege.IsAllowedToModifyUser(r.Privileges.ToCoreModel())
                }).ToList();

            return Json(new { Result = "OK", data, Records = credentials.TotalCount });
        }

        public ActionResult ViewProfilePicture()
        {
            // The picture bytes are cached in the session, and null means not loaded yet. Because
            // the session stores result.Picture as returned, a user without a picture is fetched
            // again on later requests, while this request falls back to an empty array.
            var imageArray = Session.UserPicture;
            if (imageArray == null)
            {
                try
                {
                    var result = ApiRepository.GetUser(CurrentUserId, SessionToken);
                    Session.UserPicture = result.Picture;
                    imageArray = result.Picture ?? Array.Empty<byte>();
                }
                catch
                {
                    // Any failure while loading the user is answered with the empty PNG
                    // placeholder instead of an error.
                    return File(ImagesUtility.EmptyPngImage, "image/png");
                }
            }

            // An empty byte array also gets the placeholder; stored pictures are served with the
            // JPEG content type.
            if (imageArray.Length == 0)
            {
                return File(ImagesUtility.EmptyPngImage, "image/png");
            }
            return File(imageArray, "image/jpeg");
        }

        #endregion Methods

        #region Other Methods (6)

        /// <summary>
        /// Fills the ViewBag data that the user add and detail views render: language choices,
        /// contact-form entries, status and privilege dropdowns, and distribution channels. It also
        /// sets _userContactFormEntries for the form helpers, so callers run it before reading the
        /// form.
        /// </summary>
        private void InitializeUser()
        {
            ViewBag.DefaultLanguageSelection = HttpContext.GetLanguageDictionary();
            _userContactFormEntries = ApiRepository.GetUserContactFormEntries().ToArray();
            ViewBag.UserDataEntries = _userContactFormEntries;

            ViewBag.UserStatusDictionary = new Dictionary<UserStatus, string>
            {
                { UserStatus.Active, Lang.Raw("IDS_USER_STATUS_ACTIVE") },
                { UserStatus.Pending, Lang.Raw("IDS_USER_STATUS_PENDING") },
                { UserStatus.Suspended, Lang.Raw("IDS_USER_STATUS_SUSPENDED") }
            };

            // Fix user privilege listing in user edit mode
            var currentUserPrivileges = Session.UserPrivileges.ToCoreModel();

            var privilegesLookup =
                new Dictionary<UserPrivileges, string>();

            // The privilege dropdown depends on the signed-in role. MasterAdmin and SupportViewer
            // get MasterAdmin, Operator, SupportViewer and distribution channel admin. Operator
            // gets Operator and distribution channel admin. Other roles get distribution channel
            // admin only when IsDistributionChannelLevel is true. Dealer administrator and User
            // are then added for every role.
            switch (currentUserPrivileges)
            {
                case Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges.SupportViewer:
                case Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges.MasterAdmin:
                    privilegesLookup.Add(Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges.MasterAdmin, Lang.Raw("IDS_USER_PRIVILEGES_SUPERADMIN"));
                    privilegesLookup.Add(Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges.Operator, Lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"));
                    privilegesLookup.Add(Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges.SupportViewer, Lang.Raw("IDS_USER_PRIVILEGES_SUPPORTVIEWER"));
                    privilegesLookup.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                    break;
                case Alrinor.Spider.BusinessCenter.Core.Model.UserPrivileges.Operator:
                    privilegesLookup.Add(Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges.Operator, Lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"));
                    privilegesLookup.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                    break;
                default:
                    if (currentUserPrivileges.IsDistributionChannelLevel())
                    {
                        privilegesLookup.Add(UserPrivileges.DistributionChannelAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"));
                    }
                    break;
            }

            privilegesLookup.Add(UserPrivileges.DealerAdministrator, Lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"));
            privilegesLookup.Add(UserPrivileges.User, Lang.Raw("IDS_USER_PRIVILEGES_USER"));
            ViewBag.UserPrivilegesDictionary = privilegesLookup;
            // The distribution channel dropdown uses the localized "Direct" label, the same text
            // List compares against for its direct-channel filter.
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
        }

        private ActionResult UserDetails(int id, bool isEdit, string frompage = "IndividualUsers")
        {
            // A SupportViewer may open only their own record in edit mode; any other id throws
            // SbcUnAuthorizedAccessException. Read-only viewing is not restricted by this check.
            if (isEdit && Session.UserPrivileges == UserPrivileges.SupportViewer && id != Session.CurrentUserId)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            // When Application.IsClmValid is false, edit mode is turned off, even for callers
            // allowed to edit.
            if (!Application.IsClmValid)
            {
                isEdit = false;
            }

            // Pulls errors stored by a redirecting action, including the "activate before
            // subscribing" message from Add, so they show on this page.
            ModelState.Merge((ModelStateDictionary)TempData["ModelState"]);
            // Reading TempData marks the value for removal, so the subscribe error from Add is
            // shown once, on the first page load after the redirect.
            if (TempData["SubscribeError"] is string subscribeError)
            {
                ModelState.AddModelError("subscription", subscribeError);
            }

            // InitializeUser has to run before the view is returned, because the UserDetails view
            // renders its dropdowns from ViewBag.
            InitializeUser();

            var model = ApiRepository.GetUser(id, SessionToken);

            var subscriptionsList = new List<SubscriptionViewUserModel>();

            // Each subscription needs its own service package call to build the view model. Region
            // ids from every package are collected so they can be loaded together afterwards.
            var subscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, id).ToList();

            var allSalesOrgIds = new List<int>();

            foreach (var subscription in subscriptions)
            {
                var remoteServicePackage = ApiRepository.GetServicePackage(subscription.ServicePackageId, SessionToken);
                var subsModel = subscription.ToSubscriptionViewUserModel(remoteServicePackage, Lang);

                subscriptionsList.Add(subsModel);

                allSalesOrgIds.AddRange(remoteServicePackage.Regions.Select(x => x.Id));
            }

            // Duplicate region ids across packages are removed, so the regions are requested once,
            // in a single call, and only when there is at least one id.
            var salesOrgIds = allSalesOrgIds.Distinct().ToArray();

            var regionGeographyList = new List<Region>();

            if (salesOrgIds.Any())
            {
                var regions = ApiRepository.GetRegionsInMemory(SessionToken, new WcfQueryDetails { IdFilter = salesOrgIds }).Entries;

                regionGeographyList.AddRange(regions);
            }

            ViewBag.subscriptionList = subscriptionsList;
            // Keyed by region id, with the WKB geography converted to GeoJSON for the map. The ids
            // are unique because of the Distinct above.
            ViewBag.SubscriptionRegionsGeography = regionGeographyList.ToDictionary(c => c.Id, c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            // Quota history keyed by subscription id. ToDictionary throws ArgumentException if two
            // entries share a SubscriptionId.
            ViewBag.ConsumptionDetails = subscriptionsList.ToDictionary(x => x.SubscriptionId, y => y.InstallationQuotaHistory);

            if (!String.IsNullOrEmpty(frompage))
            {
                Session.RedirectTo = frompage;
            }
            // Edit mode is exposed both as a string and as a bool, because the view reads both
            // forms.
            ViewBag.editStatus = isEdit.ToString();
            ViewBag.editStatusBool = isEdit;
            ViewBag.NavigateTo = Session.RedirectTo;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.DealersDictionary = GetDealersDictionary(model.DistributionChannelId);
            // Enterprise status is true when any of the user's subscriptions is an enterprise one.
            ViewBag.UserHasEnterpriseSubscription = subscriptions.Any(x => x.IsEnterprise);

            return View("UserDetails", new UserDetailsViewModel
            {
                User = model,
                Reports = new ConnectionReportViewModel(Session.UserPrivileges, id)
            });
        }

        /// <summary>
        /// Applies a submitted user form. It reloads the stored user, fills and validates it from
        /// the form, checks status rules, rebuilds the subscription edit list, saves through
        /// ModifyUser and terminations, and then either redirects (post-redirect-get) or re-renders
        /// the details view with errors.
        /// </summary>
        private async Task<ActionResult> UserDetailsSaveAsync(int id, string frompage, string imageHidden)
        {
            // Same SupportViewer restriction as UserDetails, but without the IsClmValid read-only
            // switch.
            if (Session.UserPrivileges == UserPrivileges.SupportViewer && id != Session.CurrentUserId)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            InitializeUser();

            IFormFile postedFile = null;
            if (Request.Form.Files.Count > 0)
            {
                postedFile = Request.Form.Files[0];
            }

            // The stored user is loaded first, and the old values are captured before
            // FillUserFromInterface overwrites the model. Validation and the change checks below
            // compare against them.
            var model = ApiRepository.GetUser(id, SessionToken);
            var oldUserName = model.UserName;

            var oldStatus = model.Status;
            var oldDistributionChannel = model.DistributionChannelId;
            var oldDealer = model.DealerId;
            var oldNtripUserName = model.NtripUserName;

            UsersUtility.FillUserFromInterface(ApiRepository, Session.CurrentUserId, Session.UserPrivileges, Application.IsSmartNetLicense, model, Request.Form, postedFile, imageHidden, _userContactFormEntries, Session.CurrentCredentialId);
            UsersUtility.ValidateUserDetails(ApiRepository, ModelState, model, _userContactFormEntries, Lang, postedFile, oldUserName, Session.UserPrivileges, oldNtripUserName);
            // The GNSS settings are filled after the general validation and may add their own
            // ModelState errors.
            UsersUtility.FillGNSSSettingsFromInterface(Request.Form, model, ModelState, Session.UserPrivileges, CurrentUserId, Lang);

            // Fetched before saving, so the pending-status check and the enterprise flag reflect
            // the subscriptions as they were before this edit.
            var userSubscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, model.Id);

            // a user with active subscriptions can't be set back to pending
            if (oldStatus != model.Status && model.Status == UserStatus.Pending)
            {
                if (userSubscriptions.Any(x => x.Status == SubscriptionStatus.Active))
                {
                    ModelState.AddModelError("Status", Lang.Raw("IDS_USER_STATUS_CANNOT_GO_PENDING"));
                }
            }

            var currentUserId = this.CurrentUserId;
            // can't suspend your own account
            if (oldStatus != model.Status && model.Status == UserStatus.Suspended && model.Id == currentUserId)
            {
                ModelState.AddModelError("Status", Lang.Raw("IDS_USER_STATUS_CANNOT_SELF_SUSPEND"));
            }

            // Four lists are parsed from the posted form: the subscriptions shown, plus the ids
            // marked for renewal, activation and termination.
            var originalsubscriptionsList = UsersUtility.SubscriptionToModel(Request.Form);
            var renewedSubscriptionsList = UsersUtility.GetRenewedSubscriptionsList(Request.Form);
            var activatedSubscriptionsList = UsersUtility.GetActivatedSubscriptionsList(Request.Form);
            var terminatedPackagesList = UsersUtility.GetTerminatedPackages(Request.Form);

            // filter out terminated packages and then update the activated subscriptions, could have been terminated and then activated again
            var subscriptionsEditList = originalsubscriptionsList
                .Select(subscription =>
                {
                    // Subscriptions whose package is being terminated return null and are dropped
                    // by the Where below, so they are only handled by
                    // ExpireIndividualSubscription.
                    if (terminatedPackagesList.Contains(subscription.ServicePackageId))
                    {
                        return null;
                    }

                    // When the user's status changes to Active, each inactive or terminated
                    // subscription whose package has AutoSubscription is restarted now, with an
                    // expiry worked out from the package lifetime. Example: a Pending user set to
                    // Active with an inactive auto-subscription package gets that subscription
                    // Active from this moment.
                    if (oldStatus != model.Status && model.Status == UserStatus.Active)
                    {
                        var remoteSp = ApiRepository.GetServicePackage(subscription.ServicePackageId, SessionToken);
                        if (remoteSp.AutoSubscription && (subscription.Status == SubscriptionStatus.Terminated || subscription.Status == SubscriptionStatus.Inactive))
                        {
                            subscription.Status = SubscriptionStatus.Active;
                            subscription.StartDate = DateTime.Now;
                            subscription.ExpiryDate = ServicePackageLifetimeConverter.CalculateExpiryDate(DateTime.Now, remoteSp.Lifetime.ToCoreModel());
                            // The restarted subscription is recorded as activated. Because this
                            // happens only when the user turned Active, these entries never
                            // trigger the inactive-user check below.
                            activatedSubscriptionsList.Add(subscription.SubscriptionId);
                        }
                    }
                    var subs = new SubscriptionEditDto
                    {
                        UserId = subscription.UserId,
                        ServicePackageId = subscription.ServicePackageId,
                        StartDate = subscription.StartDate,
                        Status = subscription.Status,
                        ExpiryDate = subscription.ExpiryDate,
                        RegionsIds = subscription.RegionsIds ?? Array.Empty<int>()
                    };

                    return subs;
                })
                .Where(x => x != null)
                .ToList();

            if (ModelState.IsValid)
            {
                // Renewing or activating subscriptions requires the user to end up Active;
                // otherwise an error is added and nothing is saved.
                if (model.Status != UserStatus.Active && (renewedSubscriptionsList.Any() || activatedSubscriptionsList.Any()))
                {
                    ModelState.AddModelError("subscription", Lang.Raw("IDS_SUBSCRIPTIONS_ERROR_ACTIVATE_USER_ERROR"));
                }
            }
            var navigateTo = Session.RedirectTo;
            ViewBag.NavigateTo = navigateTo;
            ViewBag.editStatus = true.ToString();
            ViewBag.editStatusBool = true;
            ViewBag.UserRole = Session.UserPrivileges;

            // Consumption Data
            var subscriptions = ApiRepository.GetAllSubscriptionsByUser(SessionToken, model.Id);
            var regionGeographyList = new List<Region>();
            var subscriptionsList = new List<SubscriptionViewUserModel>();
            foreach (var subscription in subscriptions)
            {
                // Unlike UserDetails, null is passed where that method passes Lang.
                subscriptionsList.Add(subscription.ToSubscriptionViewUserModel(ApiRepository.GetServicePackage(subscription.ServicePackageId, SessionToken), null));
                if (subscription.RegionsIds != null && subscription.RegionsIds.Any())
                {
                    var regions = ApiRepository.GetRegionsInMemory(SessionToken, new WcfQueryDetails { IdFilter = subscription.RegionsIds }).Entries;
                    regionGeographyList.AddRange(regions);
                }
            }
            ViewBag.subscriptionList = subscriptionsList;
            // GroupBy keeps the first region per id, so regions shared by several subscriptions do
            // not make ToDictionary throw on duplicate keys.
            ViewBag.SubscriptionRegionsGeography = regionGeographyList.GroupBy(c => c.Id).Select(g => g.First()).ToDictionary(c => c.Id, c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            ViewBag.UserHasEnterpriseSubscription = userSubscriptions.Any(x => x.IsEnterprise);

            if (ModelState.IsValid)
            {
                try
                {
                    // The user and the edited subscriptions are saved first; each terminated
                    // package is then expired in its own call. If ModifyUser throws, no
                    // termination is sent.
                    ApiRepository.ModifyUser(model, subscriptionsEditList, renewedSubscriptionsList, SessionToken);

                    foreach (var packageToTerminate in terminatedPackagesList)
                    {
                        ApiRepository.ExpireIndividualSubscription(packageToTerminate, model.Id, SessionToken);
                    }

                    // When the signed-in user changes their own privilege, they are logged out
                    // with the reason "privilege-change", the session privilege is updated, and
                    // the request goes to MyProfile. This happens before any success message is
                    // added.
                    if (currentUserId == model.Id && model.Privileges != Session.UserPrivileges)
                    {
                        // Update user privilege if changed in Profile page
                        await AuthFacade.DoLogOut(HttpContext, ApiRepository, Session, "privilege-change");

                        Session.UserPrivileges = model.Privileges;
                        return RedirectToAction("MyProfile");
                    }

                    var successMessage = Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE");
                    // A change of distribution channel or dealer gets a migration message built
                    // from the number of subscriptions in the form (terminated ones included) and
                    // the new channel name from GetDCName.
                    if (oldDistributionChannel != model.DistributionChannelId || oldDealer != model.DealerId)
                    {
                        successMessage = String.Format(Lang.Raw("IDS_SUBSCRIPTIONS_EDIT_MIGRATION_SUCCESS"),
                            originalsubscriptionsList.Count, GetDCName(model.DistributionChannelId));
                    }

                    NotificationBoxes.AddSuccessMessage(this, successMessage);

                    // Save-and-close buttons exist on four tabs, and each one uses the same
                    // destination rules as in Add.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") ||
                        Request.Form.ContainsKey("SaveAndClosePreferencesTab") || Request.Form.ContainsKey("SaveAndCloseGnssTab") || Request.Form.ContainsKey("SaveAndCloseSubscripitionsTab"))
                    {
                        string redirectUrl = Session.RedirectTo;
                        if (!string.IsNullOrEmpty(redirectUrl))
                        {
                            return redirectUrl.Contains("IndividualUsers") ? RedirectToAction("Index", "IndividualUsers") : redirectUrl.Contains("Credentials") ? RedirectToAction("Credentials", "IndividualUsers") : RedirectToAction("index", "Devices");
                        }
                        else
                        {
                            return RedirectToAction("Index");
                        }

                    }
                    else if (Request.Form.ContainsKey("SaveAndSubscribeDetailsTab") ||
                        Request.Form.ContainsKey("SaveAndSubscribePreferencesTab") || Request.Form.ContainsKey("SaveAndSubscribeGnssTab") || Request.Form.ContainsKey("SaveAndSubscribeSubscripitionsTab"))
                    {
                        // Subscribing right away needs an Active user. Otherwise a model error is
                        // added, and the request falls through to re-render the form.
                        if (model.Status == UserStatus.Active)
                        {
                            return RedirectToAction("Add", "Subscriptions", new { userId = id});
                        }
                        else
                        {
                            // If user has suspended or pending status don't allow to create subscriptions
                            ModelState.AddModelError("subscription", Lang.Raw("IDS_USERS_VIEW_ERROR_ACTIVATE_TO_SUBSCRIBE"));
                        }
                    }
                }
                catch (SbcFaultException x)
                {
                    if (!HandleUserAddOrUpdateException(x))
                    {
                        throw;
                    }
                }
            }

            // On errors, the renewed and activated selections are passed back so the re-rendered
            // form keeps them. Without errors, the request redirects and keeps the currently open
            // tab.
            if (!ModelState.IsValid)
            {
                // Load the data already updated processed above
                ViewBag.renewedSubscriptionList = renewedSubscriptionsList;
                ViewBag.activatedSubscriptionList = activatedSubscriptionsList;
            }
            else
            {
                if (frompage == "MyProfile")
                {
                    return RedirectToAction("MyProfile", new { tab = Request.HttpContext.GetCurrentTab() });
                }
                return RedirectToAction("Edit", new { id = model.Id, isFromMobilePage = true, frompage, tab = Request.HttpContext.GetCurrentTab() });
            }

            // The dealer list follows the submitted channel, so the re-rendered form shows
            // matching dealers.
            ViewBag.DealersDictionary = GetDealersDictionary(model.DistributionChannelId);
            return View("UserDetails", new UserDetailsViewModel
            {
                User = model,
                Reports = new ConnectionReportViewModel(Session.UserPrivileges, id)
            });
        }

        private string GetPasswordStatus(int? userId, Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges privilege, string password, bool showPasswordStatus)
        {
            // A password is shown in clear only when the toggle is on and either the signed-in
            // privilege may view passwords of the row's privilege or the row belongs to the
            // signed-in user. Example: with the toggle off, every stored password comes back as
            // the fixed mask.
            var isOwnerOrLowerInHierarchy = showPasswordStatus = showPasswordStatus && (Session.UserPrivileges.ToCoreModel().IsAllowedToViewPassword(privilege.ToCoreModel()) || (CurrentUserId == userId));
            
            if (isOwnerOrLowerInHierarchy)
            {
                return password;
            }
            else
            {
                // The mask has a fixed length, so the real password length does not show, and a
                // missing password stays empty instead of looking set.
                return String.IsNullOrEmpty(password) ? string.Empty : "*******";
            }
        }

        /// <summary>
        /// Turns known fault codes into form-level model errors (empty key) and returns true.
        /// Unknown codes return false, so the caller rethrows.
        /// </summary>
        private bool HandleUserAddOrUpdateException(SbcFaultException x)
        {
            switch (x.Code)
            {
                case "LicenseCountExceededException":
                case "SubscriptionIdMustBeUnique":
                    // For these two codes, the server's message text is shown unchanged.
                    ModelState.AddModelError("", x.Message);
                    break;
                case "CannotChangeDc":
                    // CannotChangeDc carries a localization key in its message, so the message is
                    // passed through Lang instead of being shown raw.
                    ModelState.AddModelError("", Lang.Raw(x.Message));
                    break;
                case "UserActivationConflictWithGS":
                    ModelState.AddModelError("", Lang.Raw("IDS_USER_ERROR_CANT_ACTIVATE_GS_EXISTS"));
                    break;
                case "InvalidUsername":
                    ModelState.AddModelError("", Lang.Raw("IDS_USER_ERROR_USERNAMES_CONFLICT"));
                    break;
                case "RegionsCountTooBig":
                    ModelState.AddModelError("", Lang.Raw("IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE"));
                    break;
                case "CannotCreateDealerAdminAsDealerAdmin":
                    ModelState.AddModelError("", Lang.Raw("IDS_ERROR_DEALER_ADMIN_CAN_NOT_CREATE_ANOTHER_DEALER_ADMIN"));
                    break;
                case "CannotDowngradeOwnPrivilege":
                    ModelState.AddModelError("", Lang.Raw("IDS_ERROR_CAN_NOT_DOWNGRADE_YOUR_OWN_ACCOUNT"));
                    break;
                case "DealerAdminCannotUpgradeUserToDealerAdmin":
                    ModelState.AddModelError("", Lang.Raw("IDS_ERROR_DEALER_ADMIN_CAN_NOT_UPGRADE_USER_TO_DEALER_ADMIN"));
                    break;
                case "DealerAdminCannotDowngradeDealerAdminToUser":
                    ModelState.AddModelError("", Lang.Raw("IDS_ERROR_DEALER_ADMIN_CAN_NOT_DOWNGRADE_DEALER_ADMIN_TO_USER"));
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Gives the channel name for the migration message: the localized "Direct" label when
        /// there is no channel, the dictionary name when found, and otherwise the id as an
        /// invariant-culture string. Example: an unknown id 12 gives "12".
        /// </summary>
        private string GetDCName(int? dcId)
        {
            if (!dcId.HasValue)
            {
                return Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT");
            }
            else
            {
                var dcs = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
                string dcName;
                return dcs.TryGetValue(dcId.Value, out dcName)
                    ? dcName
                    : dcId.Value.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion Other Methods
    }
}
