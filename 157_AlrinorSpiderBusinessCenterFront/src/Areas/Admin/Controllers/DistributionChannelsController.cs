/*
 * Serves the admin pages for distribution channels: a paged JSON list for a data grid, batch
 * deletion with a per-id error report, and add, edit and read-only view forms that carry the
 * channel's themes. Read actions load the channel from ApiRepository, convert it to a view model
 * and attach a theme list from ThemesUtility.EnsureNewCustomTheme plus a dictionary built from
 * that list. Post actions rebuild themes from the request with ThemesUtility.ToThemesModel,
 * validate through ValidateFormEntries and call the repository, then redirect or render the form
 * again. Session.RedirectTo is written by the GET Edit and View actions and read by POST Edit to
 * decide where Save and Close returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// These roles may reach every action; Delete, both Edit actions and both Add actions also
    /// carry a MasterAdmin-only attribute, and both attributes must be satisfied.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, Operator")]
    public sealed class DistributionChannelsController : SbcAdminControllerBase
    {
        /// <summary>
        /// Handed to ThemesUtility whenever a theme is added or modified.
        /// </summary>
        private readonly IHostingEnvironment _hostingEnvironment;

        public DistributionChannelsController(IHostingEnvironment hostingEnvironment)
        {
            this._hostingEnvironment = hostingEnvironment;
        }

        [HttpGet]
        // GET: Admin/DistributionChannels
        public ActionResult Index([FromQuery] string search = "")
        {
            // Passed back so the view can prefill its search box from the query string.
            ViewBag.search = search;
            ViewBag.UserRole = Session.UserPrivileges;
            return View();
        }

        // POST: Admin/DistributionChannels/List
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // The same query details drive both the count and the page query, so the total and the
            // rows share one filter.
            var wcfQueryDetails = parameters.ToQueryDetails();

            var totalCount = ApiRepository.GetDistributionChannelsCount(wcfQueryDetails, SessionToken);
            var distributionChannels = ApiRepository.GetDistributionChannels(wcfQueryDetails, SessionToken);

            // Gives continuous row numbers across pages: with SkipSize 20 the first row gets 21
            // and the second 22.
            var sNo = wcfQueryDetails.SkipSize + 1;
            var lstDistributionChannels = new List<DistributionChannelVM>();
            // Null names and descriptions become empty strings, and a channel without a company
            // gets an empty company name and number.
            lstDistributionChannels.AddRange(distributionChannels.Select((dc, index) => new DistributionChannelVM
            {
                SNo = sNo + index,
                Id = dc.Id,
                Name = dc.Name ?? string.Empty,
                Description = dc.Description ?? string.Empty,
                CompanyName = dc.Company != null ? dc.Company.Name : "",
                CompanyNo = dc.Company != null ? dc.Company.Number : "",
                MembersCount = dc.MembersCount,
                SubscriptionsCount = dc.SubscriptionsCount

            }).ToList());

            // recordsTotal is the count of all matching channels, not just this page, so the grid
            // can size its pager.
            return Json(new
            {
                result = "OK",
                data = lstDistributionChannels,
                recordsTotal = totalCount
            });
        }

        // POST: Admin/DistributionChannels/Delete
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Delete([FromBody] int[] ids)
        {
            // Keys are channel ids as invariant-culture strings; values are localized reasons
            // shown to the user.
            var errorList = new Dictionary<string, string>();
            var resultCount = 0;

            // Each id is deleted on its own call, so one refusal does not stop the rest. Only
            // SbcFaultException is caught; any other exception ends the request, and channels
            // already deleted stay deleted.
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteDistributionChannel(id, SessionToken);
                    resultCount++;
                }
                catch (SbcFaultException ex)
                {
                        // Known refusal codes map to localized messages; any other code still
                        // marks the id as failed, but with an empty message.
                        switch (ex.Code)
                    {
                        case "CannotDeleteDealersExist":
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DC_VIEW_DC_DELETE_DEALER_ERROR"));
                            break;

                        case "CannotDeleteUsersExist":
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DC_VIEW_DC_DELETE_USER_ERROR"));
                            break;

                        case "CannotDeleteUserGroupsExist":
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DC_VIEW_DC_DELETE_USERGROUP_ERROR"));
                            break;

                        case "CannotDeleteArticlesExist":
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DC_VIEW_DC_DELETE_ARTICLE_ERROR"));
                            break;

                        case "CannotDeleteOrdersExist":
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), Lang.Raw("IDS_DC_VIEW_DC_DELETE_ORDER_ERROR"));
                            break;

                        default:
                            errorList.Add(id.ToString(CultureInfo.InvariantCulture), "");
                            break;
                    }
                } 
            }


            // Example: ids 1, 2 and 3 where channel 2 still has dealers gives result "", Error
            // holding key "2" with the dealer message, and Success 2. result is "OK" only when
            // nothing failed.
            return Json(new
            {
                result = errorList.Any() ? "" : "OK",
                Error = errorList,
                Success = resultCount
            });
        }

        //Edit Default (fromPage="DistributionChannels") Or Log view
        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromQuery] string fromPage = "DistributionChannels")
        {            
            // Dictionary of channels, using the localized direct-channel label, for the edit view.
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT"), false);

            // Remembers the calling page for the later POST; an empty fromPage leaves any earlier
            // value in the session.
            if(!String.IsNullOrEmpty(fromPage))
            {
                Session.RedirectTo = fromPage;
            }
            ViewBag.NavigateTo = fromPage;

            var domainModel = ApiRepository.GetDistributionChannelById(id, SessionToken);
            var model = domainModel.ToViewModel();

            // The channel's themes go through EnsureNewCustomTheme with the channel id, and the
            // result feeds both the list and the dictionary.
            var themes = ApiRepository.GetThemes(model.Id, SessionToken);
            var ensureCustomTheme = ThemesUtility.EnsureNewCustomTheme(themes, model.Id);
            model.Themes = new ThemeViewModel
            {
                ThemesList = ensureCustomTheme, 
                ThemesDictionary = GetThemesDictionary(ensureCustomTheme, model.Id)
            };
            
            return EditView(model);
        }

        private ViewResult EditView(DistributionChannelViewModel model)
        {
            // Shared by both Edit actions, so a form rendered again after a failed save still gets
            // its package ids.
            var servicePackageIds = ApiRepository.GetServicePackageIDsBySalesOrg(model.Id, SessionToken);
            ViewBag.PackageIds = servicePackageIds.ToArray();
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromForm] DistributionChannelViewModel model)
        {          
            // The route id wins over any Id posted in the form.
            model.Id = id;
            // ToThemesModel fills ThemesList from the request and sorts themes into ones to modify
            // and one to add; it also receives ModelState.
            model.Themes = new ThemeViewModel{ ThemesList = new List<ThemeModel>()};
            List<ThemeModel> themesToBeModified;
            ThemeModel themeToBeAdded;
            ThemesUtility.ToThemesModel(ModelState, Lang, Request, model.Themes, model.Id, out themesToBeModified, out themeToBeAdded);

            // Uses the page stored by the GET action so the rendered form can link back to it.
            if(!String.IsNullOrEmpty(Session.RedirectTo))
            {
                ViewBag.NavigateTo = Session.RedirectTo;
            }

            // isAdd false: the name checks run only when the channel is not direct.
            ValidateFormEntries(model, false);

            if (ModelState.IsValid)
            {
                try
                {
                    // The channel is saved first and themes afterwards, so a fault from the
                    // channel update leaves themes untouched.
                    ApiRepository.ModifyDistributionChannel(model.ToDomainModel(), SessionToken);
                    ThemesUtility.AddNewTheme(themeToBeAdded, ApiRepository, SessionToken, _hostingEnvironment, Application);
                    ThemesUtility.ModifyExistingThemes(themesToBeModified, ApiRepository, _hostingEnvironment, SessionToken, Application);

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Save and Close returns to the Log index when the stored page contains "Log";
                    // otherwise, or when nothing is stored, to this controller's Index.
                    if (Request.Form.ContainsKey("SaveAndClose"))
                    {
                        var returnUrl = Session.RedirectTo;
                        return !String.IsNullOrEmpty(returnUrl) ? returnUrl.Contains("Log") ? RedirectToAction("Index", "Log") : RedirectToAction("Index") : RedirectToAction("Index");
                    }

                    // When staying on the page, themes are reloaded from the service so the form
                    // shows the saved state. This also sets ThemesDictionary, so the fallback
                    // below is skipped.
                    var themes = ApiRepository.GetThemes(model.Id, SessionToken);
                    var ensureCustomTheme = ThemesUtility.EnsureNewCustomTheme(themes, model.Id);
                    model.Themes = new ThemeViewModel
                    {
                        ThemesList = ensureCustomTheme,
                        ThemesDictionary = GetThemesDictionary(ensureCustomTheme, model.Id)
                    };
                }
                catch (SbcFaultException ex)
                {
                    // The two known faults become form errors and the form is shown again; any
                    // other fault is rethrown.
                    switch (ex.Code)
                    {
                        case "DistributionChannelNameMustBeUnique":
                            ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_MUST_BE_UNIQUE"), model.Name));
                            break;
                        case "CannotUnassignSubscriptionExists":
                            ModelState.AddModelError("", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_CANT_UNASSIGN_SUBSCRIPTION_EXISTS"));
                            break;
                        default:
                            throw;
                    }
                }
            }

            // Null when validation failed or a fault was caught, so the dictionary is built from
            // the themes posted in the form.
            if (model.Themes.ThemesDictionary == null)
            {
                model.Themes.ThemesDictionary = GetThemesDictionary(model.Themes.ThemesList, model.Id);
            }
            return EditView(model);
        }
        //View - Default (fromPage="DistributionChannels") Or Log view
        [HttpGet]
        public ActionResult View([FromRoute] int id, [FromQuery] string fromPage = "DistributionChannels")
        {
            // Read-only page, allowed to all four roles; it records fromPage like Edit does.
            var domainModel = ApiRepository.GetDistributionChannelById(id, SessionToken);
            ViewBag.UserRole = Session.UserPrivileges;

            if(!String.IsNullOrEmpty(fromPage))
            {
                Session.RedirectTo = fromPage;
            }
            ViewBag.NavigateTo = fromPage;

            // Loads package ids itself here rather than through EditView.
            var servicePackageIds = ApiRepository.GetServicePackageIDsBySalesOrg(domainModel.Id, SessionToken);

            ViewBag.PackageIds = servicePackageIds.ToArray();

            var model = domainModel.ToViewModel();

            var themes = ApiRepository.GetThemes(domainModel.Id, SessionToken);
            var ensureCustomTheme = ThemesUtility.EnsureNewCustomTheme(themes, domainModel.Id);
            model.Themes = new ThemeViewModel
            {
                ThemesList = ensureCustomTheme,
                ThemesDictionary = GetThemesDictionary(ensureCustomTheme, domainModel.Id)
            };

            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            var model = new DistributionChannelViewModel();
            // With no channel yet, themes are fetched with a null channel id and the custom theme
            // is prepared for id -1.
            var themes = ApiRepository.GetThemes(null, SessionToken);
            var ensureCustomTheme = ThemesUtility.EnsureNewCustomTheme(themes, -1);
            model.Themes = new ThemeViewModel
            {
                ThemesList = ensureCustomTheme,
                ThemesDictionary = GetThemesDictionary(ensureCustomTheme, model.Id)
            };
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add([FromForm] DistributionChannelViewModel model)
        {
            // Themes are rebuilt from the posted form just as in POST Edit.
            model.Themes = new ThemeViewModel { ThemesList = new List<ThemeModel>() };
            ThemeModel themeToBeAdded;
            List<ThemeModel> themesToBeModified;
            ThemesUtility.ToThemesModel(ModelState, Lang, Request, model.Themes, model.Id, out themesToBeModified, out themeToBeAdded);

            // isAdd true: the name checks run whether or not the channel is direct.
            ValidateFormEntries(model);

            int distributionChannelId;
            if (ModelState.IsValid)
            {
                try
                {
                    // The new theme can only be linked after the service returns the channel's id.
                    distributionChannelId = ApiRepository.AddDistributionChannel(model.ToDomainModel(), SessionToken);
                    if (themeToBeAdded != null)
                    {
                        themeToBeAdded.DistributionChannelId = distributionChannelId;
                        ThemesUtility.AddNewTheme(themeToBeAdded, ApiRepository, SessionToken, _hostingEnvironment, Application);
                    }

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Save and Close goes to the list; otherwise a redirect to Add opens a fresh
                    // empty form.
                    return Request.Form.ContainsKey("SaveAndClose") ? RedirectToAction("Index") : (ActionResult)RedirectToAction("Add");
                }
                catch (SbcFaultException ex) when (ex.Code == "DistributionChannelNameMustBeUnique")
                {
                    ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_MUST_BE_UNIQUE"), model.Name));
                }
            }

            // Rebuilt from the posted themes so the form can be shown again.
            model.Themes.ThemesDictionary = GetThemesDictionary(model.Themes.ThemesList, model.Id);
            return View(model);
        }
        /// <summary>
        /// Records errors in ModelState and returns nothing; callers read ModelState.IsValid
        /// afterwards. In each name and company chain only the first failing check adds an error.
        /// </summary>
        private void ValidateFormEntries(DistributionChannelViewModel model, bool isAdd = true)
        {
            // Name rules: present, no double quote, at most 50 characters. On edit they apply only
            // to non-direct channels.
            if (!model.IsDirect)
            {
                if (string.IsNullOrEmpty(model.Name))
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_REQUIRED"));
                }
                else if(model.Name.Contains("\""))
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
                }
                else if (model.Name.Length > 50)
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_LENGTH_EXCEEDED"));
                }
            }

            if (isAdd)
            {
                if (string.IsNullOrEmpty(model.Name))
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_REQUIRED"));
                }
                else if(model.Name.Contains("\""))
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
                }
                else if (model.Name.Length > 50)
                {
                    ModelState.AddModelError("Name", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_LENGTH_EXCEEDED"));
                }
            }
            

            // The name may not equal the localized direct-channel label, compared after
            // lowercasing both sides; if the label were "Direct", "DIRECT" would be rejected as
            // not unique.
            if (!string.IsNullOrEmpty(model.Name) && model.Name.ToLower().Equals(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_DIRECT").ToLower()))
            {
                ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_CHANNEL_NAME_MUST_BE_UNIQUE"), model.Name));
            }

            // Company name is required for every channel, may not contain a double quote and may
            // be at most 65 characters.
            if (string.IsNullOrEmpty(model.CompanyName))
            {
                ModelState.AddModelError("CompanyName", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_DISTRIBUTION_COMPANY_REQUIRED"));
            }
            else if(model.CompanyName.Contains("\""))
            {
                ModelState.AddModelError("CompanyName", Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
            }
            else if (model.CompanyName.Length >65)
            {
                ModelState.AddModelError("CompanyName", Lang.Raw("IDS_USER_PROFILE_ERROR_COMPANY_LENGTH_EXCEEDED"));
            }

            // Support mail is optional; length is checked before format, so a 70-character address
            // reports only the length error.
            if (!string.IsNullOrEmpty(model.SupportMail) && model.SupportMail.Length > 65)
            {
                ModelState.AddModelError("SupportMail", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_ERROR_EMAIL_LENGTH_EXCEEDED"));
            }
            else if (!string.IsNullOrEmpty(model.SupportMail) && !UserValidationHelper.EmailRegex.IsMatch(model.SupportMail))
            {
               ModelState.AddModelError("SupportMail", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_EMAIL_FORMAT_ERR"));
            }

            // The 256-character description limit applies only to non-direct channels.
            if (!model.IsDirect)
            {
               if (!string.IsNullOrEmpty(model.Description) && model.Description.Length > 256)
               {
                  ModelState.AddModelError("Description", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
               }
            }

            // Hotline is optional and limited to 256 characters for every channel.
            if (!string.IsNullOrEmpty(model.SupportHoline) && model.SupportHoline.Length > 256)
            {
                ModelState.AddModelError("SupportHoline", Lang.Raw("IDS_DISTRIBUTIONCHANNELS_ERROR_HOTLINE_LENGTH_EXCEEDED1"));
            }

            // Each theme needs a banner; the error key carries its position, for example
            // "Banner-0" for the first theme.
            if (model.Themes != null)
            { 
                for (var index = 0; index < model.Themes.ThemesList.Count; index++)
                {
                    if (model.Themes.ThemesList[index].Banner == null)
                    {
                        ModelState.AddModelError("Banner-"+index, Lang.Raw("IDS_SETTINGS_INVALID_FORMAT_LOGO"));
                    }
                    else if(model.Themes.ThemesList[index].Banner != null && Convert.FromBase64String(model.Themes.ThemesList[index].Banner).Length > 1024*1024*50)
                    {
                        ModelState.AddModelError("Banner-" + index, string.Format(Lang.Raw("IDS_SETTINGS_MAX_SIZE_LIMIT_IN_MB_REACHED_LOGO"), 50));
                    }
                }
            }
        }
    }
}
