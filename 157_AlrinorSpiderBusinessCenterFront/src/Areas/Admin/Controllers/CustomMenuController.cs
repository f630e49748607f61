/*
 * Admin pages for custom menu entries: listing, viewing, creating, editing, reordering and
 * deleting them through ApiRepository. MasterAdmin, SupportViewer and Operator can read them, but
 * every change needs MasterAdmin. After each successful change, Application.SetCustomMenus reloads
 * the menus from the repository so the navigation reflects it. Add and Edit share ValidateEntries;
 * after a validation failure or a duplicate label they show the form again with its option
 * dictionaries rebuilt.
 */
using System;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    public class CustomMenuController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult Index() => View();

        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            var queryDetails = parameters.ToQueryDetails();
            // Paging and sorting come from the table parameters; each entry is converted with
            // ToOverViewModel for the grid.
            var customMenus = ApiRepository.GetAllCustomMenus(queryDetails);

            var customMenusVM= customMenus.CustomMenuList.Select(x => x.ToOverViewModel()).ToList();

            return Json(new { status = "OK", resultList= customMenusVM, totalCount = customMenus.TotalCount });
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult Delete([FromBody] int[] ids)
        {
            // Each id is deleted on its own. A failure records its message and the loop goes on,
            // so some entries can be deleted while the response still reports ERROR, with
            // failedEntries keyed by id.
            var failedEntries = new Dictionary<int, string>();
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteCustomMenu(id, SessionToken);
                    // Menus are reloaded after each single delete, so Application state is current
                    // even if a later id fails.
                    Application.SetCustomMenus(ApiRepository);
                }
                catch (Exception ex)
                {
                    failedEntries.Add(id, ex.Message);
                }
            }

            return Json(new { status = failedEntries.Any() ? "ERROR" : "OK", failedEntries = failedEntries });
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            var model = new CustomMenuDetailViewModel
            {
                StatusDictionary = GetStatusDictionary(),
                ShowInDictionary = GetShowInDictionary()
            };
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add([FromForm] CustomMenuDetailViewModel model)
        {
            // Clearing Id makes the save create a new entry even if the form posted an id.
            model.Id = null;
            ValidateEntries(model);

            if (ModelState.IsValid)
            {
                try
                {
                    ApiRepository.SaveCustomMenu(model.ToDomainModel(), SessionToken);
                    Application.SetCustomMenus(ApiRepository);
                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                    // The name of the submit button decides the next page: SaveAndCloseDetailsTab
                    // returns to the list, anything else opens an empty Add form for the next
                    // entry.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                    {
                        return RedirectToAction("Index");
                    }
                    return RedirectToAction("Add");
                }
                catch (SbcFaultException ex) when (ex.Code == "LabelAlreadyExistsException")
                {
                    // The backend fault for a duplicate label becomes a field error that names the
                    // label; other exceptions are not caught.
                    ModelState.AddModelError("label", string.Format(Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_UNIQUE_LABEL_REQUIRED"), model.Label));
                }
            }
            // The dictionaries are rebuilt before the form is shown again, because the view's
            // dropdowns need them.
            model.StatusDictionary = GetStatusDictionary();
            model.ShowInDictionary = GetShowInDictionary();
            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id)
        {
            var customMenu = ApiRepository.GetCustomMenuById(id, SessionToken);
            var model = customMenu.ToDetailViewModel();
            model.StatusDictionary = GetStatusDictionary();
            model.ShowInDictionary = GetShowInDictionary();
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromForm] CustomMenuDetailViewModel model)
        {
            // Display type 2 turns EmbededInSBC on before validation, so the HTTPS rule in
            // ValidateEntries applies to it; key 2 in GetShowInDictionary is likewise the embedded
            // option.
            if (model.SideNavigationDisplayType == 2)
            {
                model.EmbededInSBC = true;
            }
            ValidateEntries(model);

            if (ModelState.IsValid)
            {
                try
                {
                   // The id from the route replaces any id posted in the form, so the save updates
                   // the entry being edited.
                   model.Id = id;
                   ApiRepository.SaveCustomMenu(model.ToDomainModel(), SessionToken);
                   Application.SetCustomMenus(ApiRepository);
                   NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                   // Without SaveAndCloseDetailsTab the method falls through and shows the edit
                   // form again with the saved values.
                   if (Request.Form.ContainsKey("SaveAndCloseDetailsTab"))
                   {
                       return RedirectToAction("Index");
                    }
                }
                catch (SbcFaultException ex) when (ex.Code == "LabelAlreadyExistsException")
                {
                    ModelState.AddModelError("label", string.Format(Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_UNIQUE_LABEL_REQUIRED"), model.Label));
                }
            }     
            model.StatusDictionary = GetStatusDictionary();
            model.ShowInDictionary = GetShowInDictionary();
            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Move([FromRoute] int id, [FromBody] MoveCustomMenuViewModel model)
        {
            // The repository reports whether the move happened; false answers ERROR and the menus
            // are not reloaded.
            bool result = ApiRepository.MoveCustomMenu(id, model.IsSourceBelowTarget, SessionToken);

            if (result)
            {
                Application.SetCustomMenus(ApiRepository);
                return Json(new { status = "OK" });
            }

            return Json(new { status = "ERROR" });
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult View([FromRoute] int id)
        {
            // Read-only view built from the same detail model as Edit.
            var customMenu = ApiRepository.GetCustomMenuById(id, SessionToken);
            var model = customMenu.ToDetailViewModel();
            model.StatusDictionary = GetStatusDictionary();
            model.ShowInDictionary = GetShowInDictionary();
            return View(model);
        }

        private Dictionary<int, string> GetStatusDictionary()
        {
            // Key 1 is published and key 2 is hidden.
            return new Dictionary<int, string> { { 1, Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_STATUS_PUBLISHED") }, { 2, Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_STATUS_HIDDEN") } };
        }
        private Dictionary<int, string> GetShowInDictionary()
        {
            // Key 1 opens the entry in a new tab and key 2 embeds it in the application.
            return new Dictionary<int, string> { { 1, Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_OPENIN_NEW_TAB_TEXT") }, { 2, Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_EMBEDDED_IN_SBC_TEXT") } };
        }

        private void ValidateEntries(CustomMenuDetailViewModel model)
        {
            var IsHttpsConfigured = Request.IsHttps;

            // Label and Url are checked separately, so both errors can be reported at once; the
            // caller reads ModelState.IsValid afterwards.
            if (string.IsNullOrEmpty(model.Label))
            {
                ModelState.AddModelError("Label", Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_LABEL_REQUIRED"));
            }
            if (string.IsNullOrEmpty(model.Url))
            {
                ModelState.AddModelError("Url", Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_URL_REQUIRED"));
            }
            // if relative and not starting with '/'
            else if (Uri.IsWellFormedUriString(model.Url, UriKind.Relative) && !model.Url.StartsWith("/", StringComparison.OrdinalIgnoreCase))
            {
                ModelState.AddModelError("Url", Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_URL_RELATIVE_INVALID"));
            }
            // if neither a valid absolute uri starting with 'http' nor a valid relative uri starting with '/'
            else if ((!model.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase) || !Uri.IsWellFormedUriString(model.Url, UriKind.Absolute)) &&
                     (!model.Url.StartsWith("/", StringComparison.OrdinalIgnoreCase) || !Uri.IsWellFormedUriString(model.Url, UriKind.Relative)))
            {
                // For example "reports/daily" fails the relative rule above and "/reports/daily"
                // passes. An absolute URL must both start with "http" and be well formed, so other
                // schemes are rejected here.
                ModelState.AddModelError("Url", Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_URL_INVALID"));
            }
            else if (model.EmbededInSBC && IsHttpsConfigured && model.Url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)){
                ModelState.AddModelError("Url", Lang.Raw("IDS_CUSTOM_MENU_ENTRIES_URL_HTTPS_VALIDATION"));
            }
        }
    }
}
