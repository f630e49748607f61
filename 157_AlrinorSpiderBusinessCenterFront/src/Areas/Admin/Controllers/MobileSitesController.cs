/*
 * Runs the admin pages for mobile site entries: a license-gated index, a JSON list for a paged
 * table, add, edit and view forms, bulk delete and reordering, each passing the session token to
 * ApiRepository. Both Add and Edit posts go through Save. Save builds an image from the upload or
 * the hidden data-URL field, validates the form, caps the number of new sites, saves and
 * redirects, or else re-renders the Edit view. GetProject maps repository items to view models.
 * RednerPredefinedImages fills the ViewBag page-mode dropdown and predefined images that the Add,
 * Edit and View forms and Save's re-render all need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System.Globalization;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections;
using Microsoft.FeatureManagement;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Roles listed here apply to every action; the data-changing actions narrow this to
    /// MasterAdmin with their own attribute.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public sealed class MobileSitesController : SbcAdminControllerBase
    {
        /// <summary>
        /// Cap on the total number of sites, checked only when Save creates a new one; it is also
        /// passed to the index view.
        /// </summary>
        private const int MaxPagesLimit = 7;

        // GET: Admin/MobileSites
        public ActionResult Index()
        {
            // Returns 401 before any view data is set when the application lacks the license flag.
            if (!Application.IsSmartNetLicense) {
                return Unauthorized();
            }

            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.MaxPagesLimit = MaxPagesLimit;
            return View();
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            var queryDetails = parameters.ToQueryDetails();
            var res = ApiRepository.GetMobileWebSites(queryDetails, SessionToken);
            // Select passes each item's position, so SequenceNumber restarts at 1 on every
            // returned page; three sites give 1, 2 and 3.
            var items = res.Sites.Select(GetProject()).ToList();

            // totalCount comes from the repository, not from items.Count, so the table can page
            // beyond the current slice.
            return Json(new { status = "OK", list = items, totalCount = res.TotalCount });
        }

        //Get an empty mobile site for input
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            // An empty URL makes the dropdown select the default-mode entry.
            RednerPredefinedImages(string.Empty);
            return View(new MobileSiteViewModel());
        }

        //Post modifications to mobile site
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add
        (
            [FromForm] MobileSiteViewModel model,
            [FromForm] IFormFile imageUpload,
            [FromForm] string imageHidden
        )
        {
            // A null id is how Save tells a new site from an existing one.
            return Save(null, model, imageUpload, imageHidden);
        }

        //Get a single mobile site for display
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] byte id)
        {
            // The single-site lookup reuses the list query, filtered through the "siteId" ExtraBag
            // key.
            var details = new WcfQueryDetails
            {
                ExtraBag = new Dictionary<string, object>
                {
                    ["siteId"] = id
                }
            };
            // SingleOrDefault gives null for no match, which becomes a 404, and throws if more
            // than one site comes back.
            var item = ApiRepository.GetMobileWebSites(details, SessionToken).Sites.SingleOrDefault();
            if (item == null) {
                return NotFound();
            }

            RednerPredefinedImages(item.Info.Url);
            // Index 0 gives the single item SequenceNumber 1.
            var site = GetProject()(item, 0);
            return View(site);
        }

        //Post modifications to mobile site
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit
        (
            [FromRoute] byte id,
            [FromForm] MobileSiteViewModel model,
            [FromForm] IFormFile imageUpload,
            [FromForm] string imageHidden
        )
        {
            return Save(id, model, imageUpload, imageHidden);
        }

        //Get a single mobile site for display
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult View([FromRoute] byte id)
        {
            var details = new WcfQueryDetails
            {
                ExtraBag = new Dictionary<string, object>
                {
                    ["siteId"] = id
                }
            };
            var item = ApiRepository.GetMobileWebSites(details, SessionToken).Sites.SingleOrDefault();
            if (item == null)
            {
                return NotFound();
            }

            RednerPredefinedImages(item.Info.Url);
            var site = GetProject()(item, 0);
            return View(site);
        }

        //Delete a single mobile site
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult Delete
        (
            [FromBody] int[] ids
        )
        {
            // Per-id failures are collected rather than stopping the loop; only SbcFaultException
            // is caught, so any other exception ends the request.
            var errors = new Dictionary<string, string>();
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteMobileWebSite(id, SessionToken);
                }
                catch (SbcFaultException e)
                {
                    errors.Add(id.ToString(CultureInfo.InvariantCulture), e.Message);
                }
            }

            // status is "OK" only when nothing failed, and an empty ids array also yields "OK";
            // otherwise it is an empty string and errors maps each id string to its message.
            return Json(new { status = errors.Any() ? "" : "OK", errors = errors });
        }

        // Swap the position of an element with a given target
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Swap([FromRoute] byte id, [FromBody] MobileSitesSwapRequestViewModel model)
        {
            // IsSourceBelowTarget tells the repository on which side of the target the moved item
            // lands; a false return means nothing moved.
            var retValue = ApiRepository.MoveMobileWebSite(id, model.TargetId, model.IsSourceBelowTarget, SessionToken);
            //returns obj empty will trigger success callback
            return retValue ? Json(new { }) : Json(new { status = "MoveMobileWebSite returned with no effect" });
        }

        /// <summary>
        /// Errors are keyed by the view model's property names, with image problems under ImgUrl,
        /// so the form shows them next to the matching fields.
        /// </summary>
        private void ValidateEntries(MobileSiteViewModel model, MobileSiteImage siteImage, bool isNew)
        {
            if (string.IsNullOrEmpty(model.Label))
            {
                ModelState.AddModelError("Label", Lang.Raw("IDS_MOBILESITE_VIEW_LABEL_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(model.Label) && model.Label.Length > 32)
            {
                // Labels must be 1 to 32 characters; a 33-character label fails here.
                ModelState.AddModelError("Label", Lang.Raw("IDS_MOBILESITE_VIEW_LABEL_LENGTH_EXCEEDED"));
            }

            if (string.IsNullOrEmpty(model.Url))
            {
                ModelState.AddModelError("Url", Lang.Raw("IDS_MOBILESITE_VIEW_URL_REQUIRED"));
            }
            else if (!Uri.IsWellFormedUriString(model.Url, UriKind.Absolute) &&
                     (!model.Url.StartsWith("~/", StringComparison.OrdinalIgnoreCase) ||
                     !Uri.IsWellFormedUriString(model.Url, UriKind.Relative)))
            {
                ModelState.AddModelError("Url", Lang.Raw("IDS_MOBILESITE_VIEW_URL_INVALID"));
            }

            // An image is required only when adding; an edit with no new or hidden image passes
            // with a null image.
            if (isNew && siteImage == null)
            {
                ModelState.AddModelError("ImgUrl", Lang.Raw("IDS_MOBILESITE_VIEW_IMAGE_REQUIRED"));
            }

            if (siteImage != null)
            {
                if (!UsersUtility.IsImage(siteImage.ContentType))
                {
                    ModelState.AddModelError("ImgUrl", Lang.Raw("IDS_MOBILESITE_VIEW_IMAGE_INVALID_FORMAT"));
                }
                else if (siteImage.Data.Length > 16 * 1024)
                {
                    ModelState.AddModelError("ImgUrl", Lang.Raw("IDS_MOBILESITE_VIEW_IMAGE_SIZE"));
                }
            }
        }

        /// <summary>
        /// Returns a delegate shaped for Select's (item, index) overload, so List, Edit and View
        /// share one mapping.
        /// </summary>
        private Func<MobileSiteItem, int, MobileSiteViewModel> GetProject()
        {
            return (MobileSiteItem site, int index) => new MobileSiteViewModel
            {
                Id = site.Info.Id,
                SortId = site.Info.SortId,
                Label = site.Info.Label,
                Url = site.Info.Url,
                UrlLocal = !site.Info.Url.StartsWith("~/", StringComparison.OrdinalIgnoreCase) ? site.Info.Url : Url.Content(site.Info.Url),
                ImgUrl = ToImageUrl(site.Image.ContentType, site.Image.Data),
                SequenceNumber = 1 + index
            };
        }

        /// <summary>
        /// An uploaded file takes precedence; without one, the hidden field is parsed as a data URL
        /// so that a re-posted form keeps its earlier image.
        /// </summary>
        private static MobileSiteImage ConvertToImage(IFormFile image, string imageEncoded)
        {
            if (image == null)
            {
                return FromImageUrl(imageEncoded);
            }

            // The buffer is sized from the reported length, and ReadExactly throws if the stream
            // ends before it is filled.
            var imageData = new byte[image.Length];
            using (var stream = image.OpenReadStream())
            {
                stream.ReadExactly(imageData, 0, imageData.Length);
            }

            return new MobileSiteImage
            {
                ContentType = image.ContentType,
                Data = imageData
            };
        }
        private static string ToImageUrl(string contentType, byte[] imageData)
        {
            // For example, "image/png" with the bytes 1, 2, 3 gives "data:image/png;base64,AQID".
            return "data:" + contentType + ";base64," + Convert.ToBase64String(imageData);
        }

        private static MobileSiteImage FromImageUrl(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return null;
            }

            // Splits at the first ';' only, so "data:image/png;base64,AQID" becomes
            // "data:image/png" and "base64,AQID".
            var parts = imageUrl.Split(new[] { ';' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 ||
                parts[0].StartsWith("data:", StringComparison.OrdinalIgnoreCase) == false ||
                parts[1].StartsWith("base64,", StringComparison.OrdinalIgnoreCase) == false)
            {
                // Any other shape yields null, which for a new site then triggers the
                // image-required error.
                return null;
            }

            // Convert.FromBase64String throws FormatException on an invalid payload, and nothing
            // catches it here.
            return new MobileSiteImage
            {
                ContentType = parts[0].Substring("data:".Length),
                Data = Convert.FromBase64String(parts[1].Substring("base64,".Length))
            };
        }

        private void RednerPredefinedImages(string currentUrl)
        {
            var sites = ApiRepository.GetPredefinedMobileWebSites(SessionToken);

            // The default-mode entry comes after the predefined modes, with an empty Value.
            var items = GetPageModes(sites)
                .Union(new List<SelectListItem>
                {
                    new SelectListItem
                    {
                        Value = string.Empty,
                        Text = Lang.Raw("IDS_MOBILESITE_VIEW_DEFAULT_MODE")
                    }
                }).ToList();

            // A URL that matches no mode, compared case-insensitively, falls back to the default
            // entry.
            if (string.IsNullOrEmpty(currentUrl) || !items.Any(x => x.Value.Equals(currentUrl, StringComparison.OrdinalIgnoreCase)))
            {
                currentUrl = string.Empty;
            }

            ViewBag.PageModes = new SelectList(items, "Value", "Text", currentUrl);
            // The view gets each predefined mode's image bytes keyed by its URL; ToDictionary
            // throws if two modes share a URL.
            ViewBag.PredefinedImages = sites.ToDictionary(x => x.Url, x => x.Image.Data);
        }

        private IEnumerable<SelectListItem> GetPageModes(IList<MobileSiteModel> sites)
        {
            if (sites == null)
            {
                return Array.Empty<SelectListItem>();
            }

            return sites.Select(x => new SelectListItem
            {
                Text = Lang.Raw(x.Label),
                Value = x.Url
            }).ToArray();
        }

        private ActionResult Save
        (
            [FromRoute] byte? id,
            [FromForm] MobileSiteViewModel model,
            [FromForm] IFormFile imageUpload,
            [FromForm] string imageHidden
        )
        {
            var isNew = id == null;

            // A null model returns 404 before any image work or validation.
            if (model == null)
            {
                return NotFound();
            }

            // The image is built before validation so that validation and the error re-render both
            // use the same object.
            var siteImage = ConvertToImage(imageUpload, imageHidden);
            ValidateEntries(model, siteImage, isNew);

            if (ModelState.IsValid)
            {
                try
                {
                    // With PageSize int.MaxValue, the count covers all sites: with 7 already
                    // saved, adding an 8th shows the limit message and falls through to the
                    // re-render. Edits skip this check.
                    if (isNew  && ApiRepository.GetMobileWebSites(new WcfQueryDetails { PageSize = int.MaxValue }, SessionToken).TotalCount >= MaxPagesLimit)
                    {
                        // The localized message takes the limit as its format argument.
                        string exceededLimitMsg = string.Format(Lang.Raw("IDS_MOBILESITE_VIEW_LIMIT"), MaxPagesLimit);
                        NotificationBoxes.AddErrorMessage(this, exceededLimitMsg);
                    }
                    else
                    {
                        var obj = new MobileSiteModel
                        {
                            Id = id,
                            Label = model.Label,
                            Url = model.Url,
                            Image = siteImage
                        };

                        // The returned value is the saved site's id and becomes the redirect
                        // target for Edit.
                        int result = ApiRepository.SaveMobileWebSite(obj, SessionToken);

                        NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_SAVE_CONFIRMATIONMESSAGE"));

                        // A "SaveAndClose" key in the posted form returns to the index; otherwise
                        // the saved site opens for further editing.
                        return HttpContext.Request.Form.ContainsKey("SaveAndClose") ? RedirectToAction("Index") :
                        RedirectToAction("Edit", new
                        {
                            id = result
                        });
                    }
                }
                catch (SbcFaultException e) when (e.Code == "LabelAlreadyExistsException")
                {
                    // A duplicate label becomes a form-level error, and other faults propagate.
                    ModelState.AddModelError("", e.Message);
                }

            }

            // The preview is rebuilt from the converted image so the re-rendered form keeps the
            // upload without the user choosing the file again.
            model.ImgUrl = siteImage != null ? ToImageUrl(siteImage.ContentType, siteImage.Data) : null;
            // The submitted URL decides which page mode the dropdown preselects.
            RednerPredefinedImages(model.Url);

            // Both add and edit failures render the Edit view.
            return View("Edit", model);

        }

    }
}
