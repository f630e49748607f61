/*
 * Serves the admin pages for user groups: a paged JSON list, add and edit forms, a read-only view,
 * bulk delete, and AJAX helpers that work out what a change of membership does to subscriptions.
 * The Add and Edit POST actions share one path. PrepareModel trims and normalises the posted
 * model, ValidateGroupDetails writes errors into ModelState, and only a valid model reaches
 * ApiRepository; otherwise the form is shown again with its ViewBag filled once more. Edit also
 * rebuilds the group's subscription rows from form keys that end in "-<suffix>". The membership
 * helpers compare the comma-separated current selection with the stored members to find removed
 * and added users, and those sets drive the subscription counts and the transfer or delete
 * listings.
 */
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Several Authorize attributes must all pass in ASP.NET Core, so actions that carry the
    /// narrower four-role list shut out SupportViewer and DistributionChannelSupport. Those two
    /// roles keep only Index, List, View and GetDistinctUserIdsByGroupIds.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DistributionChannelSupport, DealerAdministrator, Operator")]
    public sealed class UserGroupsController : SbcAdminControllerBase
    {
        public ActionResult Index()
        {
            ViewBag.UserRole = Session.UserPrivileges;
            return View("Index");
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // The value defaults to true when the grid does not send the key, and it is passed as
            // the third argument of GetUserGroupsFast.
            var skipEveryoneGroup = parameters.GetBool("isEveryoneGroupRequired", true);

            // Grid column names are mapped to the sort keys the API expects; any other column name
            // is passed through unchanged.
            switch (parameters.SortBy)
            {
                case "UserGroupName":
                    parameters.SortBy = "Name";
                    break;
                case "AllUsersCount":
                    parameters.SortBy = "Members";
                    break;
                default: // do nothing
                    break;
            }

            var queryDetails = parameters.ToQueryDetails();
            var result = ApiRepository.GetUserGroupsFast(SessionToken, queryDetails, skipEveryoneGroup);
            // The first row number follows the page offset: with SkipSize 20 the rows are numbered
            // 21, 22 and so on, and with SkipSize 0 they start at 1.
            var sNo = queryDetails.SkipSize > 0 ? queryDetails.SkipSize + 1 : 1;

            var dataWithIndexing = result.Entries.Select((r, index) => new UserGroupsOverviewViewModel(r, sNo + index)).ToList();

            // totalRecordCount is the API's total across all pages, not the length of this page,
            // so the grid can paginate.
            return Json(new { result = "OK", records = dataWithIndexing, totalRecordCount = result.TotalCount });
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Add()
        {
            // A new group has no channel yet, so the dealer list is loaded for channel 0.
            this.SetDCDealerViewBag();
            ViewBag.UserRole = Session.UserPrivileges;

            ViewBag.DealersDictionary = GetDealersDictionary(0);

            return View(new UserGroupVM());
        }

        /// <summary>
        /// Fills the distribution channel dropdown, with a localised entry for direct sales, and
        /// shows the channel selector only to global-level roles. Every action that renders the
        /// form calls it.
        /// </summary>
        private void SetDCDealerViewBag()
        {
			ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
			var role = Session.UserPrivileges.ToCoreModel();
			ViewBag.ShouldShowDc = role.IsGlobalLevel();
        }

        /// <summary>
        /// Runs before validation so the length and uniqueness checks see the trimmed name ("  abc
        /// " becomes "abc"); a null or empty value is left as it is. Roles with no case in the
        /// switch, such as Operator, get no dealer or channel adjustment.
        /// </summary>
        private void PrepareModel(UserGroupVM model)
        {
            model.UserGroupName = string.IsNullOrEmpty(model.UserGroupName) ? model.UserGroupName : model.UserGroupName.Trim();
            model.Description = string.IsNullOrEmpty(model.Description) ? model.Description : model.Description.Trim();

            var role = Session.UserPrivileges;
            switch (role)
            {
                case UserPrivileges.DistributionChannelAdministrator:
                case UserPrivileges.DealerAdministrator:
                    {
                        // Assign distribution channel and dealer automatically for admin with lower level than master admin.
                        // This part is intentionally not in the view model (which may be shared in the view elsewhere) and is controller specific.
                        if (DistributionChannelId != null)
                            model.DistributionChannelId = (int)DistributionChannelId;
                        // The form sends 0 for "no dealer", and this turns it into null.
                        model.DealerId = model.DealerId == 0 ? null : model.DealerId;
                        break;
                    }
                case UserPrivileges.MasterAdmin:
                case UserPrivileges.Support:
                    {
                        model.DealerId = model.DealerId == 0 ? null : model.DealerId;
                        break;
                    }
            }
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Add([FromForm]UserGroupVM model)
        {
            // Normalise first; ValidateGroupDetails depends on the trimmed name.
            PrepareModel(model);

            this.ValidateGroupDetails(ModelState, model);

            if (ModelState.IsValid)
            {
                try
                {
                    // The returned id is the new group's id, used for the redirect to Edit.
                    var id = ApiRepository.AddUserGroup(model.ToDomainModel(), SessionToken);
                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                    // The form key comes from the button that was pressed: SaveAndCloseDetailsTab
                    // goes back to the list, and any other submit opens the new group in Edit.
                    return Request.Form.ContainsKey("SaveAndCloseDetailsTab") ? (ActionResult)RedirectToAction("Index", "UserGroups") : RedirectToAction("Edit", new { id });
                }
                catch (SbcFaultException ex) when (ex.Code.Equals("CannotBeEmpty"))
                {
                    // The CannotBeEmpty fault gets the same localised text as the members-required
                    // validation error.
                    ModelState.AddModelError("", Lang.Raw("IDS_USER_GROUPS_ERROR_MEMBERS_EMPTY"));
                }
                catch (Exception ex)
                {
                    // Any other failure shows the exception message unchanged as a form-level
                    // error.
                    ModelState.AddModelError("", ex.Message);
                }
            }

            // No redirect was taken, so the ViewBag must be filled again; dealers are loaded for
            // the posted channel so the dropdown matches what the user chose.
            this.SetDCDealerViewBag();
            ViewBag.DealersDictionary = GetDealersDictionary(model.DistributionChannelId);

            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Edit([FromRoute]int id)
        {
#pragma warning disable 618
            var result = ApiRepository.GetUserGroupByIdWithGroupSubscriptions(id, SessionToken).ToViewModel();
#pragma warning restore 618
            SetDCDealerViewBag();
            // Set on both the GET and the failed POST Edit paths, so the view renders the same way
            // in both cases.
            ViewBag.editStatus = true;
            ViewBag.DealersDictionary = GetDealersDictionary(result.DistributionChannelId);
            ViewBag.UserRole = Session.UserPrivileges;

            return View(result);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public ActionResult Edit([FromRoute]int id, [FromForm]UserGroupVM model, [FromForm]string submitAction="")
        {
            // Group 1 is the Everyone group. The error makes ModelState invalid so nothing is
            // saved, but the steps after it still run so the form can be shown again.
            if (id == 1)
            {
                ModelState.AddModelError("", Lang.Raw("IDS_USERGROUPS_EDIT_EVERYONE_GROUP_ALERT"));
            }

            // The route id overrides any posted Id, which lets the uniqueness check recognise the
            // group's own name.
            model.Id = id;
            PrepareModel(model);
            // Parsed before validation because the rows are needed both to save and to redisplay
            // the user's edits after a failure.
            IList<GroupSubscriptionViewDto> groupSubscriptions = GroupSubscriptionsToModel(Request.Form);
            ValidateGroupDetails(ModelState, model);
            // Set before the validity branch so a redisplayed form always has the dealer list for
            // the posted channel.
            ViewBag.DealersDictionary = GetDealersDictionary(model.DistributionChannelId);

            if (ModelState.IsValid)
            {
                try
                {
                    var modifiedUserGroup = model.ToDomainModel();
                    // Only the package, status, start date and subscription id go to the API; the
                    // other parsed fields are used only to redisplay the form.
                    modifiedUserGroup.GroupSubscriptions = groupSubscriptions.Select(x => new UserGroupSubscriptionDto
                    {
                        ServicePackageId = x.ServicePackageId,
                        Status = x.Status,
                        StartDate = x.StartDate,
                        GroupSubscriptionId = x.GroupSubscriptionId
                    }).ToList();

                    ApiRepository.ModifyUserGroup(modifiedUserGroup, SessionToken);
                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Either close button goes back to the list; otherwise Edit reopens with the
                    // current tab kept in the route.
                    return submitAction == "SaveAndCloseDetailsTab" || submitAction == "SaveAndCloseSubscriptionsTab"
                        ? (ActionResult)RedirectToAction("Index", "UserGroups")
                        : RedirectToAction("Edit", new { modifiedUserGroup.Id, @tab = HttpContext.GetCurrentTab() });
                }
                catch (SbcFaultException ex)
                {
                    // A license-count fault shows its message as it is, and CannotChangeDc treats
                    // its message as a localisation key. Every other code is rethrown with its
                    // stack intact.
                    switch (ex.Code)
                    {
                        case "LicenseCountExceededException":
                            ModelState.AddModelError("", ex.Message);
                            break;
                        case "CannotChangeDc":
                            ModelState.AddModelError("", Lang.Raw(ex.Message));
                            break;
                        default:
                            throw;
                    }
                }
            }

            // Turns the parsed rows back into view form so the redisplayed page keeps the
            // subscription edits.
            model.GroupSubscriptions = groupSubscriptions != null ? groupSubscriptions.ToViewGroupSubscriptions() : null;
            ViewBag.editStatus = true;
            SetDCDealerViewBag();
            ViewBag.UserRole = Session.UserPrivileges;

            return View(model);
        }

        /// <summary>
        /// Each form key that starts with "GroupSubscriptionId" starts one row, and the text after
        /// its first '-' is that row's suffix. All keys are then scanned for
        /// "&lt;field&gt;-&lt;suffix&gt;". For example, "GroupSubscriptionId-3" takes its values
        /// from "status-3", "packageId-3" and so on. The cost is quadratic in the number of form
        /// keys.
        /// </summary>
        private static IList<GroupSubscriptionViewDto> GroupSubscriptionsToModel(IFormCollection form)
        {
            var result = new List<GroupSubscriptionViewDto>();
            foreach (var key in form.Keys)
            {
                if (key == null)
                    continue;

                if (key.StartsWith("GroupSubscriptionId"))
                {
                    // When there is no '-', IndexOf returns -1, so idx is 0 and the whole key
                    // becomes the suffix.
                    var idx = key.IndexOf("-", StringComparison.CurrentCultureIgnoreCase) + 1;
                    var suffix = key.Substring(idx);
					// The value of the id key itself is the row's subscription id.
					var groupSubscription = new GroupSubscriptionViewDto { GroupSubscriptionId = (string)form[key] };

					var statusTemp = 0;
	                foreach (var item in form.Keys)
	                {
		                // Empty dates are skipped and keep their default. Convert.ToDateTime
		                // parses with the server's current culture.
		                if (item == ("startDate-" + suffix) && !string.IsNullOrEmpty((string)form[item]))
		                {
		                    groupSubscription.StartDate = Convert.ToDateTime((string)form[item]);
		                }
		                else if (item == ("status-" + suffix))
		                {
		                    // Parsed with the invariant culture; an empty or non-numeric status
		                    // throws FormatException.
		                    statusTemp = int.Parse((string)form[item], NumberStyles.Integer, CultureInfo.InvariantCulture);
		                }
		                else if (item == ("CreationDate-" + suffix) && !string.IsNullOrEmpty((string)form[item]))
		                {
		                    groupSubscription.CreatedDate = Convert.ToDateTime((string)form[item]);
		                }
		                else if (item == ("UserGroupId-" + suffix))
		                {
		                    groupSubscription.UserGroupId = Convert.ToInt32((string)form[item]);
		                }
		                else if (item == ("packageId-" + suffix))
		                {
		                    groupSubscription.ServicePackageId = Convert.ToInt32((string)form[item]);
		                }
		                else if (item == ("PackageName-" + suffix))
		                {
		                    groupSubscription.ServicePackageName = (string)form[item];
		                }
		                else if (item == ("ArticleNumber-" + suffix))
		                {
		                    groupSubscription.ArticleNumber = (string)form[item];
		                }
		                else if (item == ("Lifetime-" + suffix))
		                {
		                    // The posted number is cast straight to the lifetime enum.
		                    groupSubscription.Lifetime = (ServicePackageLifetime)Convert.ToInt32((string)form[item]);
                        }
                    }

                    groupSubscription.Status = (GroupSubscriptionStatus)statusTemp;
					result.Add(groupSubscription);
                }
            }

            return result;
        }

        /// <summary>
        /// A read-only page with the same data load and ViewBag as Edit GET, except for editStatus.
        /// </summary>
        public ActionResult View([FromRoute]int id)
        {
#pragma warning disable 618
            var result = ApiRepository.GetUserGroupByIdWithGroupSubscriptions(id, SessionToken).ToViewModel();
#pragma warning restore 618
            var role = Session.UserPrivileges;
            ViewBag.UserRole = role;
            SetDCDealerViewBag();
            ViewBag.DealersDictionary = GetDealersDictionary(result.DistributionChannelId);
            return View(result);
        }

        /// <summary>
        /// Deletes each group on its own, so one failure does not stop the rest. Id 1 is filtered
        /// out without a count or an error. The CannotDeleteSubExists fault gets a localised
        /// message and other fault codes get an empty one. Exceptions that are not
        /// SbcFaultException propagate and end the loop. Example: ids [1,5,7] where 7 fails gives
        /// recordsDeletedCount 1, errors {"7": ...} and result "".
        /// </summary>
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public JsonResult Delete([FromBody]int[] ids)
        {
            var errors = new Dictionary<string, string>();
            var recordsDeletedCount = 0;

            foreach (var groupId in ids.Where(groupId => groupId != 1 ))
            {
                try
                {
                    ApiRepository.DeleteUserGroup(groupId, SessionToken);
                    recordsDeletedCount++;
                }
                catch (SbcFaultException ex)
                {
                    var message = ex.Code.Equals("CannotDeleteSubExists")
                        ? Lang.Raw("IDS_USERGROUP_DELETE_SUBS_ERROR")
                        : string.Empty;

                    errors.Add(groupId.ToString(CultureInfo.InvariantCulture), message);
                }
            }

            var result = Json(new { result = errors.Any() ? "" : "OK", errors, recordsDeletedCount });
            return result;
        }

        /// <summary>
        /// Empty entries are dropped, so "2,,5" gives [2,5]. Each group id costs one API call for
        /// its members. If group 2 has [1,3] and group 5 has [3,4], the union yields [1,3,4], with
        /// each user id once.
        /// </summary>
        [HttpPost]
        public JsonResult GetDistinctUserIdsByGroupIds([FromBody]GetDistinctUserIdsByGroupIdsViewModel model)
        {
            var members = new List<int>();
            members = model.SelectedUserGroupIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture))
                .SelectMany(groupId => ApiRepository.GetUserGroupById(groupId, SessionToken).Members)
                .Union(members)
                .Distinct()
                .ToList();

            return Json(members);
        }

        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        [HttpPost]
        public JsonResult CheckMemberSubscriptionsByGroupIdAndUserIds([FromBody] CheckMemberSubscriptionsByGroupIdAndUserIdsViewModel model)
        {
            // Counts the member subscriptions the pending selection would create.
            var membersSubscriptionsToCreate = this.GetMemberSubscriptionsToCreateCount(model.GroupId, model.CurrentUserSelection, model.ActivatedGroupSubscriptionPackageIds);
            // True when any user removed from the stored membership still has subscriptions tied
            // to this group.
            var subscriptionExists = ApiRepository.GetSubscriptionsByGroupIdAndUserIds(model.GroupId, GetRemovedUsersFromGroup(model.GroupId, model.CurrentUserSelection, ApiRepository), SessionToken).Any();
            return Json(new
            {
                subscriptionExists,
                membersSubscriptionsToCreateCount = membersSubscriptionsToCreate,
            });
        }

        /// <summary>
        /// The count has two parts. (1) For each newly activated package id, every selected user,
        /// not only newly added ones, who lacks a subscription for it is counted. (2) If users were
        /// added, for each of the group's packages whose group subscription is Activated, each
        /// added active user without a subscription is counted. One user and package pair can be
        /// counted in both parts. Example: activated "10", selection "1,2", user 2 already
        /// subscribed gives 1 from part 1.
        /// </summary>
        private int GetMemberSubscriptionsToCreateCount(int groupId, string currentUserSelection, string activatedGroupSubscriptionPackageIds)
        {
            var memberSubscriptionsCountToBeCreated = 0;
            // Splitting the selection requires it to be non-null and made only of integers.
            var usersAddedToGroup = GetUsersAddedToGroup(groupId, currentUserSelection).ToList();
            if (!string.IsNullOrEmpty(activatedGroupSubscriptionPackageIds))
            {
                // Split keeps empty entries, so the list must have no trailing or double commas,
                // or int.Parse throws.
                var packageIds = activatedGroupSubscriptionPackageIds.Trim().Split(',').Select(int.Parse).ToList();
                var currentUserSelectionList = currentUserSelection.Split(',').Select(int.Parse).ToList();
                foreach (var packageId in packageIds)
                {
                    foreach (var userId in currentUserSelectionList)
                    {
                        var subscriptionByUserIdAndPackageId = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, userId, packageId);
                        if (subscriptionByUserIdAndPackageId == null)
                        {
                            memberSubscriptionsCountToBeCreated++;
                        }
                    }
                }
            }

            // This costs one API call per package, plus calls per package for each added user.
            if (usersAddedToGroup.Any())
            {
                var servicePackageIds = ApiRepository.GetPackageIdsByGroupId(SessionToken, groupId);
                foreach (var packageId in servicePackageIds)
                {
                    var subscriptionByUserGroupIdAndPackageId = ApiRepository.GetGroupSubscriptionByUserGroupIdAndPackageId(SessionToken, groupId, packageId);
                    if (subscriptionByUserGroupIdAndPackageId.Status == GroupSubscriptionStatus.Activated)
                    {
                        foreach (var userId in usersAddedToGroup)
                        {
                            var user = ApiRepository.GetUser(userId, SessionToken);

#pragma warning disable 618
                            // Users who are not active never count toward new subscriptions.
                            if (UserStatus.Active == user.Status)
#pragma warning restore 618
                            {
                                var subscriptionByUserIdAndPackageId = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, userId, packageId);
                                if (subscriptionByUserIdAndPackageId == null)
                                {
                                    memberSubscriptionsCountToBeCreated++;
                                }
                            }
                        }
                    }
                }
            }

            return memberSubscriptionsCountToBeCreated;
        }

        /// <summary>
        /// type "transfer" returns the transfer list and any other value returns the delete list.
        /// There is no paging, so rows are numbered from 1 and the total is the list length. Dates
        /// are converted to the server's local time and shown as yyyy-MM-dd, or as "" when null.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult ListMemberSubscriptionsByGroupIdAndUserIds(DataTableParameters parameters)
        {
            var groupId = parameters.GetInt32("groupId", 0);
            var currentUserSelection = parameters.GetString("currentUserSelection", string.Empty);
            var type = parameters.GetString("type", string.Empty);

            // Both lists are always computed, even though only one of them is returned.
            GetMemberSubscriptionToTransferAndDelete(groupId, currentUserSelection, out var subscriptionsToTransfer, out var subscriptionsToDelete);

            if (type == "transfer")
            {
                var dataWithIndexing = subscriptionsToTransfer.Select((r, index) => new SubscriptionOverviewViewModel
                {
                    SNo = 1 + index,
                    SubscriptionId = r.SubscriptionId,
                    StartDate = (r.StartDate == null ? "" : r.StartDate.Value.ToLocalTime().ToString("yyyy-MM-dd")),
                    ExpiryDate = (r.ExpiryDate == null ? "" : r.ExpiryDate.Value.ToLocalTime().ToString("yyyy-MM-dd")),
                    Company = r.CompanyName,
                    UserName = r.UserName,
                    ArticleNumber = r.ArticleNumber,
                    PackageName = r.ServicePackageName,
                }).ToArray();

                return Json(new { result = "OK", records = dataWithIndexing, totalRecordCount = dataWithIndexing.Length });
            }
            else
            {
                var dataWithIndexing = subscriptionsToDelete.Select((r, index) => new SubscriptionOverviewViewModel
                {
                    SNo = 1 + index,
                    SubscriptionId = r.SubscriptionId,
                    StartDate = (r.StartDate == null ? "" : r.StartDate.Value.ToLocalTime().ToString("yyyy-MM-dd")),
                    ExpiryDate = (r.ExpiryDate == null ? "" : r.ExpiryDate.Value.ToLocalTime().ToString("yyyy-MM-dd")),
                    Company = r.CompanyName,
                    UserName = r.UserName,
                    ArticleNumber = r.ArticleNumber,
                    PackageName = r.ServicePackageName,
                }).ToList();

                return Json(new { result = "OK", records = dataWithIndexing, totalRecordCount = dataWithIndexing.Count });
            }
        }

        /// <summary>
        /// With groupId 0 both lists stay empty and no API call is made. Each subscription of a
        /// removed user is checked against the other groups that hold the same package, leaving out
        /// this group and group 1. If any of them has an Activated group subscription and still
        /// contains the user, the subscription goes to transfer; otherwise it goes to delete.
        /// Example: user 7 leaves group 4 while group 9 has package 10 activated and still contains
        /// 7, so the subscription goes to transfer.
        /// </summary>
        private void GetMemberSubscriptionToTransferAndDelete(int groupId, string currentUserSelection, out List<SubscriptionOverviewDto> subscriptionsToTransfer, out List<SubscriptionOverviewDto> subscriptionsToDelete)
        {
            subscriptionsToTransfer = new List<SubscriptionOverviewDto>();
            subscriptionsToDelete = new List<SubscriptionOverviewDto>();

            if (groupId == 0)
            {
                return;
            }

            var membersSubscriptions = ApiRepository.GetSubscriptionsByGroupIdAndUserIds(groupId, GetRemovedUsersFromGroup(groupId, currentUserSelection, ApiRepository), SessionToken);
            foreach (var memberSubscription in membersSubscriptions)
            {
                var hasAllowEveryoneGroupTransfer = false;
                var userGroupIds = ApiRepository.GetGroupIdsByPackageId(SessionToken, memberSubscription.ServicePackageId).ToList();
                // List.Remove drops only the first occurrence of the id.
                userGroupIds.Remove(groupId);

                userGroupIds.Remove(1); // remove Everyone group for now

                foreach (var userGroupId in userGroupIds)
                {
                    var subscription = ApiRepository.GetGroupSubscriptionByUserGroupIdAndPackageId(SessionToken, userGroupId,
                        memberSubscription.ServicePackageId);

                    if (subscription != null && subscription.Status == GroupSubscriptionStatus.Activated)
                    {
                        var userGroup = ApiRepository.GetUserGroupById(userGroupId, SessionToken).ToViewModel();
                        if (userGroup.AssignedMemberIds != null && userGroup.AssignedMemberIds.Contains(memberSubscription.UserId))
                        {
                            hasAllowEveryoneGroupTransfer = true;
                            // One qualifying group is enough to mark the subscription for
                            // transfer.
                            break;
                        }
                    }
                }

                if (hasAllowEveryoneGroupTransfer)
                {
                    subscriptionsToTransfer.Add(memberSubscription);
                }
                else
                {
                    subscriptionsToDelete.Add(memberSubscription);
                }
            }
        }

        /// <summary>
        /// The name must be present and at most 30 characters, and only then is it checked for
        /// uniqueness, which saves an API call. A returned id of 0, or the group's own id, passes:
        /// renaming group 5 to its current name returns 5 and adds no error.
        /// </summary>
        private void ValidateGroupDetails(ModelStateDictionary modelErrors, UserGroupVM groupToValidate)
        {
            if (string.IsNullOrEmpty(groupToValidate.UserGroupName))
            {
                modelErrors.AddModelError("UserGroupName", Lang.Raw("IDS_USER_GROUPS_ERROR_GROUPNAME_REQUIRED"));
            }
            else if (groupToValidate.UserGroupName.Length > 30)
            {
                modelErrors.AddModelError("UserGroupName", Lang.Raw("IDS_USER_GROUPS_ERROR_GROUPNAME_LENGTH_EXCEEDED"));
            }
            else
            {
                var userGroupId = ApiRepository.GetUserGroupIdByName(groupToValidate.UserGroupName, SessionToken);
                if (userGroupId!= 0 && userGroupId != groupToValidate.Id)
                    ModelState.AddModelError("UserGroupName", string.Format(Lang.Raw("IDS_USER_GROUPS_ERROR_GROUPNAME_MUST_BE_UNIQUE"), groupToValidate.UserGroupName));
            }

            // The description is optional but may have at most 256 characters.
            if (!string.IsNullOrEmpty(groupToValidate.Description) && groupToValidate.Description.Length > 256)
            {
                modelErrors.AddModelError("Description", Lang.Raw("IDS_USER_GROUPS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
            }

            // A null member list is written back as an empty array, so later code on the model
            // never sees null.
            groupToValidate.AssignedMemberIds = groupToValidate.AssignedMemberIds ?? Array.Empty<int>();
            if (groupToValidate.AssignedMemberIds.Length == 0)
            {
                modelErrors.AddModelError("Members", Lang.Raw("IDS_USER_GROUPS_ERROR_MEMBERS_EMPTY"));
            }
        }

        /// <summary>
        /// Returns the stored members that are missing from the current selection. Example: stored
        /// [1,2,3] and selection "2,3,4" give [1]. The selection must be a non-empty list of
        /// integers, or int.Parse throws.
        /// </summary>
        private IList<int> GetRemovedUsersFromGroup(int groupId, string currentUserSelection, IUAMAdminServiceContract apiRepository)
        {
            var removedUsers = new List<int>();

            var currentUserSelectionList = currentUserSelection.Split(',').Select(int.Parse).ToList();
            var initialGroup = apiRepository.GetUserGroupById(groupId, SessionToken).ToViewModel();
            if (initialGroup.AssignedMemberIds != null)
            {
                foreach (var userId in initialGroup.AssignedMemberIds)
                {
                    if (currentUserSelectionList.IndexOf(userId) == -1)
                    {
                        removedUsers.Add(userId);
                    }
                }
            }

            return removedUsers;
        }

        /// <summary>
        /// The reverse of GetRemovedUsersFromGroup: selection "2,3,4" against stored [1,2,3] gives
        /// [4]. With no stored members, every selected user counts as added, and duplicates in the
        /// selection are kept.
        /// </summary>
        private IEnumerable<int> GetUsersAddedToGroup(int groupId, string currentUserSelection)
        {
            var currentUserSelectionList = currentUserSelection.Split(',')
                .Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture)).ToArray();

            IList<int> initialGroupMembers = new List<int>();
            var initialGroup = ApiRepository.GetUserGroupById(groupId, SessionToken).ToViewModel();
            if (initialGroup.AssignedMemberIds != null)
            {
                initialGroupMembers = initialGroup.AssignedMemberIds.ToList();
            }

            var usersAddedToGroup = currentUserSelectionList.Where(item => initialGroupMembers.IndexOf(item) == -1).ToList();
            return usersAddedToGroup;
        }
    }
}
