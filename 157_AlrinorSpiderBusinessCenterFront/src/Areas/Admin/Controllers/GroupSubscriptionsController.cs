/*
 * Serves the admin pages and JSON endpoints for group subscriptions: paged lists, view, add, edit
 * and bulk delete, each passing the session token to ApiRepository. The GET actions store the page
 * the user came from in Session.RedirectTo. The POST actions read it back to choose where to
 * redirect after a save. A failed or plain save re-renders the form; POST Edit does this by
 * calling GET Edit, which reloads the subscription from the API.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// These roles may read. Every action that creates, changes or deletes narrows access to
    /// MasterAdmin, DistributionChannelAdministrator and Operator.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
    public class GroupSubscriptionsController : SbcAdminControllerBase
    {
        public ActionResult Index()
        {
            ViewBag.UserRole = Session.UserPrivileges;

            return View("Index");
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // The count and the page are fetched with the same query details, so TotalRecordCount
            // matches the filter the data table used for paging.
            var queryDetails = parameters.ToQueryDetails();
            var totalCount = ApiRepository.GetGroupSubscriptionsCount(SessionToken, queryDetails);
            var result = ApiRepository.GetAllGroupSubscriptions(SessionToken, queryDetails);

            // Row numbers continue across pages. With SkipSize 20, the rows get SNo 21, 22 and so
            // on; with SkipSize 0 they start at 1.
            var sNo = 1;
            if (queryDetails.SkipSize > 0)
            {
                sNo = queryDetails.SkipSize + 1;
            }

            // Status is sent as its int value. Dates are formatted without local-time conversion,
            // unlike ListMemberSubscriptions, and a missing date becomes an empty string.
            var listToReturn = result.Select((r, index) => new
            {
                SNo = sNo + index,
                Status = (int)r.Status,
                r.UserGroupId,
                r.GroupSubscriptionId,
                r.ServicePackageId,
                r.UserGroupName,
                StartDate = r.StartDate.HasValue ? r.StartDate.Value.ToString("yyyy-MM-dd") : "",
                r.ServicePackageName,
                r.ArticleNumber,
                r.CreatedByUser,
                CreatedDate = r.CreatedDate.HasValue ? r.CreatedDate.Value.ToString("yyyy-MM-dd") : "",
                r.DistributionChannelName,
                r.DealerName
            });
            // Result, Records and TotalRecordCount form the response shape that the data table
            // client reads.
            return Json(new { Result = "OK", Records = listToReturn, TotalRecordCount = totalCount });
        }

        [HttpGet]
        public ActionResult View([FromQuery] int userGroupId, [FromQuery] int packageId, 
             [FromQuery] bool fromSubscription = false ,[FromQuery] string fromPage = "GroupSubscriptions" )
        {
            // Opening from a member subscription selects the memberSubscriptions tab for the view.
            if (fromSubscription)
            {
                HttpContext.SetCurrentTab("memberSubscriptions");
                }
            ViewBag.UserRole = Session.UserPrivileges;

            var dto = ApiRepository.GetGroupSubscriptionByUserGroupIdAndPackageId(SessionToken, userGroupId, packageId);
            // The status label is set only when the API returned a subscription. Status 1 maps to
            // active, 2 to pending, and any other value passes null to Lang.Raw.
            var viewModel = dto.ToDetailViewModel();
            if (dto != null)
            {
                ViewBag.SubscriptionStatusLabel =  Lang.Raw(GetStatusLabel(viewModel.Status));
            }
            // The origin is kept in the session so that a later POST Edit can redirect back to it.
            // ViewBag.NavigateTo gets the value even when it is empty.
            if (!string.IsNullOrEmpty(fromPage))
            {
                Session.RedirectTo = fromPage;
            }

            ViewBag.NavigateTo = fromPage;
            return View(viewModel);
        }

        /// <summary>
        /// Maps a numeric subscription status to its resource key and returns null for anything
        /// other than 1 or 2.
        /// </summary>
        private static string GetStatusLabel(int status)
        {
            switch (status)
            {
                case 1:
                    return "IDS_SUBSCRIPTION_STATUS_ACTIVE";
                case 2:
                    return "IDS_SUBSCRIPTION_STATUS_PENDING";
                default:
                    return null;
            }
        }


        /// <summary>
        /// Also called directly by POST Edit to re-render the form with fresh data after a save
        /// attempt.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Edit([FromQuery] int userGroupId, [FromQuery] int packageId,
            [FromQuery] string @from ="GroupSubscriptions")
        {
            var dto = ApiRepository.GetGroupSubscriptionByUserGroupIdAndPackageId(SessionToken, userGroupId, packageId);
            if (!string.IsNullOrEmpty(@from))
            {
                Session.RedirectTo = @from;
            }
            ViewBag.NavigateTo = @from;
            // The form posts this value back as existingUserGroupId. POST Edit uses it to build
            // the update and, when the update fails, to reload the original subscription.
            ViewBag.existingUserGroupId = dto.UserGroupId;
            ViewBag.UserRole = Session.UserPrivileges;
            
            return View(dto.ToDetailViewModel());
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Edit([FromForm] GroupSubscriptionDetailViewModel model, [FromForm]bool alreadyActivated, [FromForm] int existingUserGroupId = 0)
        {
            bool subscriptionUpdated = false;
            ViewBag.UserRole = Session.UserPrivileges;
            // NavigateTo comes from the session that GET Edit or View filled.
            if (!string.IsNullOrEmpty(Session.RedirectTo))
            {
                ViewBag.NavigateTo = Session.RedirectTo;
            }

            // A subscription the form marks as already activated is rejected with a model error,
            // and the API is never called.
            if (alreadyActivated)
            {
                ModelState.AddModelError("GroupSubscriptionId", Lang.Raw("IDS_GROUP_SUBSCRIPTIONS_ERROR_SUBSCRIPTION_ALREADY_ACTIVATED"));
            }
            else
            {
                try
                {
                    var gSubscriptionEditDto = model.ToGSEditModel(Session, existingUserGroupId);
                    // Status 2 (pending) always sends no start date. Otherwise a DateTime.MinValue
                    // start, meaning the form gave no date, is sent as null.
                    if (model.Status == 2)
                    {
                        gSubscriptionEditDto.StartDate = null;
                    } else if (gSubscriptionEditDto.StartDate == DateTime.MinValue)
                    {
                        gSubscriptionEditDto.StartDate = null;
                    }

                    subscriptionUpdated = ApiRepository.UpdateGroupSubscription(SessionToken, gSubscriptionEditDto);
                    if (subscriptionUpdated)
                    {
                        var navigateTo = Session.RedirectTo;
                        NotificationBoxes.AddSuccessMessage(this,Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                        // Only the save-and-close buttons redirect: an origin containing "Log"
                        // goes to the Log index, and any other origin goes to GroupSubscriptions.
                        // A plain save falls through and re-renders the form with the success
                        // message.
                        if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") || Request.Form.ContainsKey("SaveAndCloseEnterpriseConsumptionsTab"))
                        {
                            return !string.IsNullOrEmpty(navigateTo)
                                ? RedirectToAction("Index", navigateTo.Contains("Log") ? "Log" : "GroupSubscriptions")
                                : RedirectToAction("Index", "GroupSubscriptions");
                        }
                    }
                    else
                    {
                        NotificationBoxes.AddErrorMessage(this, Lang.Raw("IDS_GROUP_SUBSCRIPTION_SEARCH_CANNOT_EDIT"));
                    }

                    // After a save attempt, the posted user group becomes the existing one for the
                    // re-rendered form.
                    ViewBag.existingUserGroupId = model.UserGroupId;
                }
                catch (SbcFaultException ex)
                {
                    // Two fault codes become form errors. The license-count message is shown as
                    // sent, while the NoAccesToArticle message is looked up through Lang.Raw. Any
                    // other fault is rethrown.
                    switch (ex.Code)
                     {
                         case "LicenseCountExceededException":
                             ModelState.AddModelError("", ex.Message);
                             break;
                         case "NoAccesToArticle":
                             ModelState.AddModelError("", Lang.Raw(ex.Message));
                             break;
                         default:
                             throw;
                     }
                }   
            }

            // Re-renders through GET Edit. After a successful update it loads by the new
            // UserGroupId; otherwise it loads by existingUserGroupId so the form shows the stored
            // subscription.
            return Edit(subscriptionUpdated ? model.UserGroupId : existingUserGroupId, model.PackageId,
                ViewBag.NavigateTo);
        }

        /// <summary>
        /// GET Add treats a userGroupId of 0 or 1 as no selection and stores -1. PackageId starts
        /// at -1, and a subscription id is requested from the API before the form is shown.
        /// </summary>
        [HttpGet]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add([FromQuery] int userGroupId = 0, [FromQuery] string @from = "Subscriptions")
        {
            if (!string.IsNullOrEmpty(@from))
            {
                Session.RedirectTo = @from;
            }
            ViewBag.NavigateTo = @from;

            var model = new GroupSubscriptionDetailViewModel
            {
                UserGroupId = (userGroupId == 0 || userGroupId == 1) ? -1 : userGroupId,
                PackageId = -1,
                GroupSubscriptionId = ApiRepository.GetSubscriptionId(SessionToken)
            };
            // Both Add actions call this, so a re-rendered form still has its distribution channel
            // list and role.
            SetViewBagForAddView();

            return View(model);
        }

        private void SetViewBagForAddView()
        {

            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);
            ViewBag.UserRole = Session.UserPrivileges;
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add([FromForm] GroupSubscriptionDetailViewModel model)
        {
            if (!string.IsNullOrEmpty(Session.RedirectTo))
            {
                ViewBag.NavigateTo = Session.RedirectTo;
            }

            // The -1 placeholders set by GET Add fail here. The package error is added only when
            // the group passed, so at most one selection error shows at a time.
            if (model.UserGroupId < 0)
            {
                ModelState.AddModelError("userId", Lang.Raw("IDS_GROUP_SUBSCRIPTIONS_ERROR_SELECT_USER_GROUP"));
            }
            if (model.PackageId < 0 && ModelState.IsValid)
            {
                ModelState.AddModelError("packageId", Lang.Raw("IDS_SUBSCRIPTIONS_ERROR_SELECT_PACKAGE"));
            }

            if (ModelState.IsValid)
            {
                try
                {
                    // The creation time is stored as an invariant-culture string so its format
                    // does not depend on the server culture.
                    model.CreationDate = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                    var addDto = model.ToGSAddModel();
                    // The converted start date is kept only when the form field had text; an empty
                    // field sends null.
                    addDto.StartDate = !string.IsNullOrEmpty(model.StartDate) ? addDto.StartDate : null;
                    addDto.ActionByUserId = CurrentUserId;
                    var subscriptionAdded = ApiRepository.AddGroupSubscription(SessionToken, addDto);

                    if (subscriptionAdded)
                    {
                        NotificationBoxes.AddSuccessMessage(this,Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                        var navigateTo = Session.RedirectTo;
                        // Save-and-close returns to UserGroups when the origin contains
                        // "UserGroups", and to GroupSubscriptions otherwise. A plain save opens
                        // the Edit page of the new subscription.
                        if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                        {
                            return !string.IsNullOrEmpty(navigateTo) ? RedirectToAction("Index", navigateTo.Contains("UserGroups") ? "UserGroups" : "GroupSubscriptions") : RedirectToAction("Index","GroupSubscriptions");
                        }

                        return RedirectToAction("Edit", new
                        {
                            userGroupId = model.UserGroupId, packageId = model.PackageId
                        });
                    }

                    // Reached only when the API reports the add as not done.
                    NotificationBoxes.AddErrorMessage(this, Lang.Raw("IDS_GROUP_SUBSCRIPTION_SEARCH_CANNOT_ADD"));
                }
                catch (SbcFaultException ex)
                    when (ex.Code == "LicenseCountExceededException")
                {
                    // The catch filter takes only the license-count fault; any other
                    // SbcFaultException propagates out of the action.
                    ModelState.AddModelError("", ex.Message);
                }
            }

            // Failed validation and failed adds fall through to here and re-render the form with
            // the posted values.
            SetViewBagForAddView();

            return View(model);
        }

        /// <summary>
        /// Returns the group, its member count (0 when Members is null), the package ids already
        /// linked to the group and the group ids already linked to the package.
        /// </summary>
        [HttpGet]
        public JsonResult GetUserGroupDetails([FromQuery] int userGroupId, [FromQuery] int packageId)
        {
            var userGroup = ApiRepository.GetUserGroupById(userGroupId, SessionToken);
            var selectedGroupPackageIds =
                new List<int>(ApiRepository.GetPackageIdsByGroupId(SessionToken, userGroupId)) ;
            var selectedPackageGroupIds =
                new List<int>(ApiRepository.GetGroupIdsByPackageId(SessionToken, packageId));  
            return Json(new { userGroup = userGroup.ToViewModel(), Count = userGroup.Members?.Count ?? 0, selectedGroupPackageIds ,selectedPackageGroupIds});
        }

        [HttpPost]
        public JsonResult ListMemberSubscriptions(DataTableParameters parameters)
        {
            // Both ids come from extra data table parameters and default to 0 when absent.
            var userGroupId = parameters.GetInt32("userGroupId", 0);
            var packageId = parameters.GetInt32("packageId", 0);
            var queryDetails = parameters.ToQueryDetails();
            var totalCount = ApiRepository.GetMemberSubscriptionsCount(SessionToken, queryDetails, userGroupId, packageId);
            var result = ApiRepository.GetMemberSubscriptions(SessionToken, queryDetails, userGroupId, packageId);

            var sNo = 1;
            if (queryDetails.SkipSize > 0)
            {
                sNo = queryDetails.SkipSize + 1;
            }

            // QuotaLimit divides ConsumptionLimit by 3600, so 7200 becomes 2. Dates are converted
            // to local time before formatting, and missing dates become empty strings.
            var listToReturn = result.Select((r, index) => new SubscriptionOverviewViewModel
            {
                SNo = sNo + index,
                Status = (int)r.Status,
                UserId = r.UserId,
                PackageId = r.ServicePackageId,
                SubscriptionId = r.SubscriptionId,
                PackageName = r.ServicePackageName,
                ArticleNumber = r.ArticleNumber,
                UserName = r.UserName,
                Company = r.CompanyName,
                QuotaLimit = r.ConsumptionLimit != 0 ? r.ConsumptionLimit / 3600 : r.ConsumptionLimit,
                ExpiryDate = r.ExpiryDate.HasValue? r.ExpiryDate.Value.ToLocalTime().ToString("yyyy-MM-dd"):"",
                StartDate = r.StartDate.HasValue?r.StartDate.Value.ToLocalTime().ToString("yyyy-MM-dd"):"",
                CreatedByUser = r.CreatedByUser,
                CreationDate = r.CreatedDate.HasValue ? r.CreatedDate.Value.ToLocalTime().ToString("yyyy-MM-dd") : ""
            });
            return Json(new { Result = "OK", Records = listToReturn, TotalRecordCount = totalCount });
        }

        [HttpPost]
        public JsonResult GetMemberSubscriptionsToCreateCount([FromBody] GetMemberSubscriptionsToCreateCountRequestViewModel model)
        {
            // Asks the API how many member subscriptions pairing this group with this package
            // would create, without creating them.
            var count = ApiRepository.EstimatedNewMemberSubscriptions(SessionToken, model.UserGroupId, model.PackageId);
            return Json(new {Result = "OK", Count = count});
        }

        /// <summary>
        /// Each id is deleted on its own, so one failure or fault does not stop the rest of the
        /// batch.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public JsonResult Delete([FromBody] string[] ids)
        {
            var sbcError = new Dictionary<string, string>();
            var success = 0;
            foreach (var id in ids)
            {
                try
                {
                    var isDelete = ApiRepository.DeleteGroupSubscription(id, SessionToken);
                    if (isDelete)
                        success++;
                    else
                    {
                        // A false result records a localized message that includes the id.
                        sbcError.Add(id, string.Format(Lang.Raw("IDS_SUBSCRIPTIONS_VIEW_SUBSCRIPTION_IS_DELETE_FALSE_ERROR"), id));
                    }
                }
                catch (SbcFaultException e)
                {
                    sbcError.Add(id, e.Message);
                }
            }
            
            // Result is "OK" only when no id failed. ErrorMessage maps each failed id to its
            // message, and SuccessDeletedCount counts the ids deleted.
            return Json(new { Result = sbcError.Any() ? "" : "OK", ErrorMessage = sbcError, SuccessDeletedCount = success });
        }
    }
}
