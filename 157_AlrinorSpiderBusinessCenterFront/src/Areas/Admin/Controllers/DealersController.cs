/*
 * Serves the admin pages and JSON endpoints for listing, viewing, adding, editing and deleting
 * dealers, with role attributes on the class and stricter ones on the modifying actions. Each
 * action calls ApiRepository with the current SessionToken and turns SbcFaultException codes into
 * localized messages: ModelState field errors, ViewBag.DependencyError, or per-id JSON entries.
 * Add and Edit both run ValidateFormEntries first and reach the repository only while ModelState
 * stays valid. Edit GET and View store their fromPage origin in Session.RedirectTo, which the Edit
 * POST reads later to choose where Save and Close returns.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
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

    /// <summary>
    /// Dealers controller class.
    /// </summary>
    [AuthorizeAttribute(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, Operator")]
    public sealed class DealersController : SbcAdminControllerBase
    {
        /// <summary>
        /// Displays the only page for the manage dealers tab.
        /// </summary>
        /// <param name="search">The search query.</param>
        /// <returns>The one and only page</returns>
        [HttpGet]
        public new ActionResult Index([FromQuery] string search = "")
        {
            // Echoes the query-string search back to the view; when the parameter is absent it
            // binds as the empty default.
            ViewBag.search = search;
            ViewBag.UserRole = Session.UserPrivileges;
            return View();
        }

        /// <summary>
        /// Provides a list of dealers.
        /// </summary>
        /// <param name="parameters">The search and paging parameters.</param>
        /// <returns>The JSON representation of the list of dealers.</returns>
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // The DataTables paging and search parameters are converted into the repository query,
            // whose result supplies both the entries and the overall TotalCount.
            var queryDetails = parameters.ToQueryDetails();
            var queryResult = ApiRepository.GetDealers(queryDetails, SessionToken);

            // Serial numbers continue across pages because the Select index is added to this base:
            // with StartIndex 20 the first row gets SNo 21, the next 22.
            var sNo = parameters.StartIndex + 1;
            var dealers = new List<DealerOverview>();
            // A null name becomes empty and a dealer without a distribution channel shows the
            // localized direct label. Sold-to names are joined with commas for the cell, and with
            // one "name, number" line per company for the tooltip.
            dealers.AddRange(queryResult.Entries.Select(
                (dealer, index) => new DealerOverview
            {
                SNo = sNo + index,
                Id = dealer.Id,
                Name = dealer.Name ?? string.Empty,
                DistributionChannelName =
                    dealer.DistributionChannel != null ?
                        dealer.DistributionChannel.Name :
                        Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"),
                SoldToCompanyName = string.Join(", ", dealer.SoldToCompanies.Select(sc => sc.Name)),
                SoldToCompanyToolTip = string.Join("\n", dealer.SoldToCompanies.Select(sc => sc.Name + ", " + sc.Number)),
                MembersCount = dealer.MembersCount,
                SubscriptionsCount = dealer.SubscriptionsCount
            }).ToList());

            // Total is the repository's overall count rather than the number of rows here, so the
            // client can page past this batch.
            return Json(new
            {
                Result = "OK",
                Data = dealers,
                Total = queryResult.TotalCount
            });
        }

        /// <summary>
        /// Delete dealers.
        /// </summary>
        /// <param name="ids">The array of dealer identifiers for the dealers to delete.</param>
        /// <returns>JSON containing result of delete operation.</returns>
        [HttpPost]
        [AuthorizeAttribute(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Delete([FromBody] int[] ids)
        {
            // Errors are keyed by the dealer id as invariant-culture text. If the same id appears
            // twice in ids and fails both times, Dictionary.Add throws ArgumentException.
            var errors = new Dictionary<string, string>();
            var deletedCount = 0;

            // Each id is deleted in its own call, so a failure does not stop the rest.
            // deletedCount counts only calls that returned without SbcFaultException; other
            // exception types are not caught and end the request.
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteDealer(id, SessionToken);
                    deletedCount++;
                }
                catch (SbcFaultException exception)
                {
                    switch (exception.Code)
                    {
                        case "CannotDeleteUsersExist":
                            errors.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DEALERS_VIEW_DEALER_DELETE_USER_ERROR"));
                            break;

                        case "CannotDeleteUserGroupsExist":
                            errors.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DEALERS_VIEW_DEALER_DELETE_USERGROUP_ERROR"));
                            break;

                        case "CannotDeleteOrdersExist":
                            errors.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DEALERS_VIEW_DEALER_DELETE_COMPANIES_ERROR"));
                            break;

                        default:
                            // Unrecognized fault codes still mark the id as failed, only with an
                            // empty message.
                            errors.Add(id.ToString(CultureInfo.InvariantCulture), string.Empty);
                            break;
                    }
                }
            }

            // Result is "OK" only when every id was deleted. For example, three ids with one
            // blocked by users give an empty Result, Data holding that one id, and ReportCount 2.
            return Json(new
            {
                Result = errors.Any() ? string.Empty : "OK",
                Data = errors,
                ReportCount = deletedCount
            });
        }

        /// <summary>
        /// Adds the dealer
        /// </summary>
        /// <returns>The GET add dealer page</returns>
        [HttpGet]
        [AuthorizeAttribute(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add()
        {
            ViewBag.DistributionChannelsDictionary =
                GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);

            return View(new DealerViewModel());
        }

        /// <summary>
        /// Adds the dealer
        /// </summary>
        /// <param name="model">The dealer model.</param>
        /// <returns>The POST add dealer page</returns>
        [HttpPost]
        [AuthorizeAttribute(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Add([FromForm] DealerViewModel model)
        {
            // The dropdown source is set before validation, so a form shown again after errors
            // still has its channel list.
            ViewBag.DistributionChannelsDictionary =
                GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);

            // Any error added here makes ModelState invalid, so the repository is skipped and the
            // form is shown again with its messages.
            ValidateFormEntries(model);

            if (ModelState.IsValid)
            {
                try
                {
                    ApiRepository.AddDealer(model.ToDomainAddModel(), SessionToken);

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Either save-and-close button name in the posted form returns to the list;
                    // any other submit redirects to a fresh Add page. Redirecting after success
                    // keeps a browser refresh from posting the form again.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") || Request.Form.ContainsKey("SaveAndCloseCompaniesTab"))
                    {
                        return RedirectToAction("Index");
                    }
                    else
                    {
                        return RedirectToAction("Add");
                    }
                }
                catch (SbcFaultException exception) when (exception.Code.Equals("DealerNameMustBeUnique"))
                {
                    // Only the name-uniqueness fault is handled here; the when filter lets every
                    // other SbcFaultException propagate out of the action.
                    ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_DEALERS_DEALER_NAME_MUST_BE_UNIQUE"), model.Name));
                }
            }

            // Reached when validation failed or the name clashed; the posted model is rendered
            // again with its errors.
            return View(model);
        }

        /// <summary>
        /// Displays the edit dealer page.
        /// </summary>
        /// <param name="id">The unique identfier of the dealer.</param>
        /// <param name="fromPage">The navigation origin source.</param>
        /// <returns>The edit dealer page</returns>
        [HttpGet]
        [AuthorizeAttribute(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Edit([FromRoute] int id, [FromQuery] string fromPage = "Dealers")
        {
            ViewBag.DistributionChannelsDictionary =
            GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
            // An empty fromPage leaves the previous Session.RedirectTo in place, while
            // ViewBag.NavigateTo still receives the value as passed.
            if (!string.IsNullOrEmpty(fromPage))
            {
                Session.RedirectTo = fromPage;
            }

            ViewBag.NavigateTo = fromPage;
            var dealer = ApiRepository.GetDealerById(id, SessionToken);
            ViewBag.UserRole = Session.UserPrivileges;
            return View(dealer.ToViewModel());
        }

        /// <summary>
        /// Modifies the dealer.
        /// </summary>
        /// <param name="id">The unique identfier of the dealer.</param>
        /// <param name="model">The dealer model.</param>
        /// <returns>The redirection to the overview page when saved and closed, otherwise the edit dealer page</returns>
        [HttpPost]
        [AuthorizeAttribute(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public ActionResult Edit([FromRoute] int id, [FromForm] DealerViewModel model)
        {
            // These fault codes are handled in place below. The filter compares them ordinally, so
            // case must match exactly, and any other code propagates.
            var searchString = new[]
            {
                "DealerNameMustBeUnique",
                "CannotChnageSOUserSubscriptionsExist",
                "CannotChnageSOImplicitOrderExist"
            };

            ViewBag.DistributionChannelsDictionary =
            GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
            ValidateFormEntries(model);

            if (ModelState.IsValid)
            {
                try
                {
                    // The route id wins: it overwrites any Id posted in the form before the edit
                    // model is built.
                    model.Id = id;
                    ApiRepository.ModifyDealer(model.ToDomainEditModel(), SessionToken);

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                    var navigateTo = Session.RedirectTo;
                    // Without the Save and Close button, the success path falls through and
                    // renders the edit view again with the saved model and the success message.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                    {
                        // Goes to the Log controller's index when the stored origin contains
                        // "Log", for example "Log" or "AuditLog". Every other value, including
                        // empty or null, goes to this controller's index.
                        return !string.IsNullOrEmpty(navigateTo) ? navigateTo.Contains("Log") ? RedirectToAction("Index", "Log") : RedirectToAction("Index") : RedirectToAction("Index");
                    }
                }
                catch (SbcFaultException exception) when (searchString.Contains(exception.Code, StringComparer.Ordinal))
                {
                    // The two sold-to cases set a page-level message instead of a field error, so
                    // ModelState stays valid for them while the view still shows the message.
                    switch (exception.Code)
                    {
                        case "DealerNameMustBeUnique":
                            ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_DEALERS_DEALER_NAME_MUST_BE_UNIQUE"), model.Name));
                            break;
                        case "CannotChnageSOUserSubscriptionsExist":
                            ViewBag.DependencyError = string.Format(Lang.Raw("IDS_DEALERS_DEALER_CANNOT_CHANGE_SO"));
                            break;
                        case "CannotChnageSOImplicitOrderExist":
                            ViewBag.DependencyError = string.Format(Lang.Raw("IDS_DEALERS_DEALER_IMPLICIT_CANNOT_CHANGE_SO"));
                            break;
                    }
                }
            }
            // UserRole is set on every path that renders the edit view, including after a failed
            // save.
            ViewBag.UserRole = Session.UserPrivileges;
            return View(model);
        }

        /// <summary>
        /// Views the dealer.
        /// </summary>
        /// <param name="id">The unique identifier of the dealer.</param>
        /// <param name="fromPage">The navigation origin source.</param>
        /// <returns>The dealer view model</returns>
        [HttpGet]
        public ActionResult View([FromRoute] int id, [FromQuery] string fromPage = "Dealers")
        {
            // Read-only counterpart of the Edit GET and open to every class-level role, including
            // SupportViewer. It records fromPage the same way.
            ViewBag.DistributionChannelsDictionary =
            GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);
            var dealer = ApiRepository.GetDealerById(id, SessionToken);
            ViewBag.UserRole = Session.UserPrivileges;
            if (!string.IsNullOrEmpty(fromPage))
            {
                Session.RedirectTo = fromPage;
            }

            ViewBag.NavigateTo = fromPage;
            return View(dealer.ToViewModel());
        }

        /// <summary>
        /// Checks add to ModelState instead of returning early, so one post can report errors on
        /// several fields at once. The name checks are exclusive: an empty name reports only
        /// "required", a name with a double quote only the quote error, and the 50-character limit
        /// is checked only after both pass.
        /// </summary>
        private void ValidateFormEntries(DealerViewModel model)
        {
            // Dealer Name
            if (string.IsNullOrEmpty(model.Name))
            {
                this.ModelState.AddModelError("Name", Lang.Raw("IDS_DEALERS_DEALER_NAME_REQUIRED"));
            }
            else if (model.Name.Contains("\""))
            {
                ModelState.AddModelError("Name", Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
            }
            else if (model.Name.Length > 50)
            {
                this.ModelState.AddModelError("Name", Lang.Raw("IDS_DEALERS_DEALER_NAME_LENGTH_EXCEEDED"));
            }

            // An empty SupportMail is allowed. A non-empty value over 65 characters reports the
            // length error and skips the regex, so at most one mail error appears.
            if (!string.IsNullOrEmpty(model.SupportMail) && model.SupportMail.Length > 65)
            {
                this.ModelState.AddModelError("SupportMail", Lang.Raw("IDS_DEALERS_ERROR_EMAIL_LENGTH_EXCEEDED"));
            }
            else if (!string.IsNullOrEmpty(model.SupportMail) && !WCFInterfaces.Helpers.UserValidationHelper.EmailRegex.IsMatch(model.SupportMail))
            {
                this.ModelState.AddModelError("SupportMail", Lang.Raw("IDS_DEALERS_EMAIL_FORMAT_ERR"));
            }

            // Description is optional and limited to 256 characters.
            if (!string.IsNullOrEmpty(model.Description) && model.Description.Length > 256)
            {
                this.ModelState.AddModelError("Description", Lang.Raw("IDS_DEALERS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
            }

            // SupportHoline is optional and limited to 256 characters, the same as Description.
            if (!string.IsNullOrEmpty(model.SupportHoline) && model.SupportHoline.Length > 256)
            {
                this.ModelState.AddModelError("SupportHoline", Lang.Raw("IDS_DEALERS_ERROR_HOTLINE_LENGTH_EXCEEDED"));
            }

            // Turns a missing sold-to selection into an empty array, so later use of the model
            // sees no null. This runs whether or not validation passed.
            model.SoldToCompanies = model.SoldToCompanies ?? Array.Empty<int>();
        }
    }
}
