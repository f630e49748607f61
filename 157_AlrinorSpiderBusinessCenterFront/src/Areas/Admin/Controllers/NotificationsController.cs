/*
 * Serves the admin notification pages: staff pick recipients from paged user and user-group tables
 * and send them an email or a push message, while other roles can email the operators or notify a
 * chosen list of users. ListUsers, ListGroups and ListUsersToNotify answer table requests with
 * JSON rows whose serial numbers continue from the page start. The POST actions hand
 * comma-separated ID strings and the SessionToken to ApiRepository. Both GET Index and a POST
 * Index that finds no recipients read the push broker configuration, so the view knows whether
 * push is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class NotificationsController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult Index()
        {
            var brokerConfiguration = GetBrokerConfiguration();
            ViewBag.BrokerEnabled = brokerConfiguration.IsEnabled;
            return View();
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult Index([FromForm] NotificationsModel model, [FromForm] string selectedUserIds, [FromForm] string selectedUserGroupIds, [FromForm] string workingModeTab)
        {
            if (string.IsNullOrEmpty(selectedUserIds) == false || string.IsNullOrEmpty(selectedUserGroupIds) == false)
            {
                // The current user's id is always added to the recipient set, and the HashSet
                // drops repeats: with current user 7 and selectedUserIds "7,12,7", userIds becomes
                // "7,12". When only groups are selected, userIds still holds the current user.
                var idsAsIntegers = new HashSet<int> {CurrentUserId};
                if (string.IsNullOrEmpty(selectedUserIds) == false)
                {
                    // Empty entries from ",," or a trailing comma are removed before parsing, but
                    // a non-numeric entry such as "x" makes int.Parse throw a FormatException.
                    var fromSelectedUsers = selectedUserIds.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)
                        .Select(x => int.Parse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture));
                    foreach (var i in fromSelectedUsers) idsAsIntegers.Add(i);
                }

                string userIds = string.Join(",", idsAsIntegers.Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                // The comparison is ordinal, so "Email" or a null tab does not match either mode
                // and ends in the NotFound branch.
                if ("email".Equals(workingModeTab, StringComparison.Ordinal))
                {
                    ApiRepository.SendEmailToUsersAndUserGroups(model.EmailSubject ?? string.Empty, model.EmailBody ?? string.Empty, userIds, selectedUserGroupIds, SessionToken);
                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_EMAIL_ALL_VIEW_SENT_SUCCESS_MESSAGE"));
                }
                else if ("push".Equals(workingModeTab, StringComparison.Ordinal))
                {
                    var notDeliveredDevices = ApiRepository.SendMobileNotificationToUsersAndUserGroups(model.PushMessage ?? string.Empty, userIds, selectedUserGroupIds, SessionToken);
                    // Both outcomes use AddSuccessMessage; only the text differs, and the warning
                    // text receives the count of devices the push did not reach.
                    if (notDeliveredDevices.Length == 0) NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_NOTIFICATIONS_PUSH_SENT_SUCCESS_MESSAGE"));
                    else NotificationBoxes.AddSuccessMessage(this, string.Format(Lang.Raw("IDS_NOTIFICATIONS_PUSH_SENT_WARNING_MESSAGE"), notDeliveredDevices.Length));
                }
                else
                {
                    return NotFound("Unknown working mode: " + workingModeTab);
                }

                // Redirecting after a successful send means a browser refresh reloads the GET page
                // rather than posting the form again.
                return RedirectToAction("Index");
            }
            else
            {
                // Any tab value other than "push", including null, attaches the error to
                // "emailIds". ViewBag does not carry over from the GET request, so the broker flag
                // is read again before the form is re-rendered.
                ModelState.AddModelError("push".Equals(workingModeTab, StringComparison.Ordinal) ? "pushIds" : "emailIds", Lang.Raw("IDS_NOTIFICATIONS_EMAIL_RECIPIENT_REQUIRED"));
                var brokerConfiguration = GetBrokerConfiguration();
                ViewBag.BrokerEnabled = brokerConfiguration.IsEnabled;
                return View(model);
            }
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public JsonResult ListUsers(DataTableParameters parameters)
        {
            var workingModeTab = parameters.GetString("workingModeTab");
            // Column names sent by the table are mapped to backend field names here, before
            // ToQueryDetails copies SortBy into the query.
            switch (parameters.SortBy)
            {
                case "StatusLight":
                    //sorting by the StatusLight field is translated into a sorting by the Status field
                    parameters.SortBy = nameof(WcfUser.Status);
                    break;
                case nameof(WcfUser.Company):
                    //sorting by the Company field is translated into a sorting by the Company.CompanyName nested field
                    parameters.SortBy = "Company.CompanyName";
                    break;
            }

            int totalCount;
            WcfUser[] wcfUsers;
            var details = parameters.ToQueryDetails();
            // The typed filter text is upper-cased before it is sent to the backend.
            details.FilterString = parameters.FilterString.ToUpper();

            if ("push".Equals(workingModeTab, StringComparison.Ordinal))
            {
                details.ExtraBag["MobileOnly"] = true;
            }

            // When SearchByType is 0, 1 or 2, FilterString is replaced by a fixed keyword and the
            // typed text is dropped. Any other value keeps the upper-cased text, but the query
            // still goes to GetUsersBySubscriptions.
            if (parameters.SearchByType != null)
            {
                switch (parameters.SearchByType.Value)
                {
                    case 0:
                        details.FilterString = "Users_With_Active_Subscriptions";
                        break;
                    case 1:
                        details.FilterString = "Users_With_Inactive_Subscriptions";
                        break;
                    case 2:
                        details.FilterString = "Users_With_No_Subscriptions";
                        break;
                    default: break;
                }

                var result = ApiRepository.GetUsersBySubscriptions(SessionToken, details);
                wcfUsers = result.Entries;
                totalCount = result.TotalCount;
                
            }
            else
            {
                var result = ApiRepository.GetUsers(SessionToken, details, false);
                wcfUsers = result.Entries;
                totalCount = result.TotalCount;
            }

            // add the serial number
            int sNo = 1;
            // Serial numbers continue across pages: with SkipSize 20 the first row gets SNo 21.
            // With SkipSize 0 it stays 1, which equals SkipSize + 1 in either case.
            if (details.SkipSize > 0)
            {
                sNo = details.SkipSize + 1;
            }
            //map to the view model
            var results = new List<UserLookupViewModel>();
            foreach (var wcfUser in wcfUsers)
            {
                var userViewModel = UserViewModelExtensions.ToViewModel(wcfUser, Lang);
                userViewModel.SNo = sNo++;
                results.Add(userViewModel);
            }

            
            // recordsFiltered is the backend's total match count, not the number of rows on this
            // page, so the table can page through all results.
            return Json(new {status = "OK", data = results, recordsFiltered = totalCount});
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public JsonResult ListGroups(DataTableParameters parameters)
        {
            switch (parameters.SortBy)
            {
                case nameof(UserGroupsOverviewViewModel.UserGroupName):
                    //sorting by the UserGroupName field is translated into a sorting by the Name field
                    parameters.SortBy = "Name";
                    break;
                case nameof(UserGroupsOverviewViewModel.AllUsersCount):
                    //sorting by the AllUsersCount field is translated into a sorting by the Members field
                    parameters.SortBy = "Members";
                    break;
            }
            var details = parameters.ToQueryDetails();
            var result = ApiRepository.GetUserGroupsFast(SessionToken, details, true);

            //translate into "SNo" for a usergroup
            int sNo = 1;
            if (details.SkipSize > 0)
            {
                sNo = details.SkipSize + 1;
            }
            // Each row's serial number is the page start plus its index in the page. The Select is
            // lazy, so it runs when Json serializes the result.
            var userGroups = result.Entries.Select((r, index) => new UserGroupsOverviewViewModel(r, sNo + index));

            return Json(new { status = "OK", data = userGroups, recordsFiltered = result.TotalCount });
        }


        [Authorize(Roles = "EnterpriseConsumer,User, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [DoNotValidateLicense]
        public ActionResult Contact()
        {
            // Contact reuses the Index view without setting ViewBag.BrokerEnabled.
            return View("Index");
        }

        [HttpPost]
        [Authorize(Roles = "EnterpriseConsumer,User, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [DoNotValidateLicense]
        public ActionResult Contact([FromForm] NotificationsModel model)
        {
            // Group ids are passed as null. Subject and body are forwarded without the
            // null-to-empty replacement that the Index action applies.
            ApiRepository.SendEmailToSbcOperators(model.EmailSubject, model.EmailBody, null, SessionToken);
            NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_EMAIL_ALL_VIEW_SENT_SUCCESS_MESSAGE"));
            return RedirectToAction("Contact", "Notifications");
        }

        [HttpPost]
        [Authorize(Roles = "User, MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult ListUsersToNotify(DataTableParameters parameters)
        {
            var usersToNotifyAsJson = parameters.GetString("userIds");
            var isLiveView = parameters.GetBool("isLiveView");

            var usersCount = new List<UserLookupViewModel>();
            List<int> userIds = null;
            bool isPushEnabled = false;
            bool isSmsEnabled = false;
            if (usersToNotifyAsJson != null)
            {
                // userIds is a JSON array of mixed values. In normal view its entries are ids:
                // blank entries are skipped and the rest are converted with Convert.ToInt32. In
                // live view the same entries are treated as usernames.
                var usersIds = JsonConvert.DeserializeObject<List<object>>(usersToNotifyAsJson);

                if (usersIds != null && usersIds.Any())
                {
                    // Paging happens in memory after every listed user has been fetched: with
                    // StartIndex 10 and PageSize 10, rows 11 to 20 are returned with SNo 11 to 20.
                    // Sorting by SortBy is applied only in normal view.
                    var sNoCount = parameters.StartIndex + 1;
                    WcfUser[] users;
                    
                    // Get updated users data  

                    if (isLiveView == false)
                    { 
                        users = ApiRepository.GetUsersByIds(SessionToken, 
                            usersIds.Where(u => !string.IsNullOrWhiteSpace(u.ToString())).Select(Convert.ToInt32).ToList())
                            .AsQueryable()
                            .OrderByField(parameters.SortBy, parameters.SortAscending).ToArray();
                    } 
                    else
                    {
                        string[] usernames = usersIds.Select(x => x.ToString()).ToArray();
                        users = ApiRepository.GetUsersByNames(SessionToken, usernames).ToArray();
                    }
                    
                    // Both flags are computed over every fetched user, not just the current page.
                    // SMS also requires the IsSmartNetLicense setting.
                    isPushEnabled = users.Any(x => x.Preferences.NotificationChannels.HasFlag(NotificationChannels.Mobile));
                    isSmsEnabled = Application.IsSmartNetLicense && users.Any(x => x.Preferences.NotificationChannels.HasFlag(NotificationChannels.TextMessage));
                    userIds = users.Select(x => x.Id).ToList();

                    usersCount = users
                        .Skip(parameters.StartIndex).Take(parameters.PageSize)
                        .Select((r, index) => new UserLookupViewModel
                        {
                            SNo = sNoCount + index,
                            Id = r.Id,
                            UserName = r.UserName ?? string.Empty,
                            FirstName = r.FirstName ?? string.Empty,
                            LastName = r.LastName ?? string.Empty,
                            Company = r.Company ?? string.Empty,
                            NotificationChannels = r.Preferences.NotificationChannels
                        }).ToList();
                }
            }

            // recipientIds and recordsFiltered cover the whole fetched list. When userIds is
            // missing or an empty array, they are null and 0.
            return Json(new { status = "OK", data = usersCount, recordsFiltered = userIds?.Count ?? 0, recipientIds = userIds, isPushEnabled, isSmsEnabled });
        }

        [HttpPost]
        [Authorize(Roles = "User, MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult SendNotifications([FromForm] NotificationsModel model, [FromForm] string selectedUserIds)
        {
            // selectedUserIds is forwarded as the raw comma-separated string without parsing. An
            // empty value still returns status "OK", but with success false and the
            // required-recipient message.
            if (!string.IsNullOrEmpty(selectedUserIds))
            {
                ApiRepository.SendNotification(SessionToken, selectedUserIds, model.EmailSubject ?? string.Empty, model.EmailBody ?? string.Empty, model.PushMessage ?? string.Empty);
                return Json(new {status = "OK", success = true});
            }
            else
            {
                return Json(new {status = "OK", success = false, message = Lang.Raw("IDS_NOTIFICATIONS_EMAIL_RECIPIENT_REQUIRED")});
            }
        }

        private PushBrokerConfiguration GetBrokerConfiguration()
        {
            return ApiRepository.MobileReadBrokerConfiguration(SessionToken);
        }
    }
}
