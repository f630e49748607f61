/*
 * Serves the admin pages for regions: a JSON list for a data table, plus view, add, edit and bulk
 * delete, all through ApiRepository with the caller's session token. The Add and Edit posts each
 * work in two modes. A form that carries the RefreshMapFromKml key only turns an uploaded KML file
 * into GeoJSON and shows the form again. Any other post checks the fields, builds a Region, checks
 * the name against existing regions and saves. Errors build up in ModelState and are shown when
 * the form is redrawn; only the Add views get map settings through FillMapInformation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.Commons.Kml.Extentions;
using Alrinor.Spider.Commons.Kml.Util;


namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
  /// <summary>
  /// Any of these roles may list and view regions; the actions that change data narrow this to
  /// MasterAdmin and Operator.
  /// </summary>
  [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
  public class RegionsController : SbcAdminControllerBase
  {
    /// <summary>
    /// The search text goes to the view unchanged and defaults to empty when the query has none.
    /// </summary>
    public ActionResult Index([FromQuery] string search = "")
    {
      ViewBag.search = search;
      ViewBag.UserRole = Session.UserPrivileges;

      return View();
    }

    [HttpPost]
    public JsonResult List(DataTableParameters parameters)
    {
      var queryDetails = parameters.ToQueryDetails();
      var result = ApiRepository.GetRegionsInMemory(SessionToken, queryDetails);

      // Serial numbers carry on across pages: with SkipSize 20 the first row gets 21 and the
      // second gets 22, because index starts at 0.
      var sNo = queryDetails.SkipSize + 1;

      var regions = result.Entries
        .Select(
          (r, index) =>
            new RegionListViewModel
            {
              SNo = sNo + index,
              Id = r.Id,
              Name = r.Name ?? string.Empty,
              Description = r.Description ?? string.Empty,
              RegionType = r.RegionType,
              PolygonStatus = r.PolygonStatus
            })
        .ToList();

      // TotalRecordCount is the full count reported by the repository, not the size of this page,
      // so the table can page through every region.
      return Json(new { Result = "OK", Records = regions, TotalRecordCount = result.TotalCount });
    }


    [HttpPost]
    [Authorize(Roles = "MasterAdmin, Operator")]
    public JsonResult Delete([FromBody] int[] ids)
    {
      // Each id is deleted separately, so one failure does not stop the rest; failed ids are keyed
      // by their invariant-culture text.
      var errors = new Dictionary<string, string>();
      var deleted = 0;

      foreach (var id in ids)
      {
        try
        {
          ApiRepository.DeleteRegion(id, SessionToken);
          ++deleted;
        }
        catch (SbcFaultException fault)
        {
          // Only a fault coded CannotDeleteRegion passes its message through; other
          // SbcFaultExceptions store an empty message, and any other exception type leaves the
          // action.
          errors.Add(id.ToString(CultureInfo.InvariantCulture), fault.Code.Equals("CannotDeleteRegion") ? fault.Message : "");
        }
      }

      // Result is "OK" only when no id failed, and Records counts the successes: for ids [3, 5]
      // where 5 fails, the response is Result "", Errors {"5": ...}, Records 1.
      return Json(new {Result = errors.Any() ? "" : "OK", Errors = errors, Records = deleted});
    }
 
  
    [Authorize(Roles = "MasterAdmin, Operator")]
    public ActionResult Add()
    {
      // The empty form still needs the user's map settings, or the map cannot be drawn.
      return View(FillMapInformation(new RegionCreateViewModel()));
    }


    [HttpPost]
    [Authorize(Roles = "MasterAdmin, Operator")]
    public ActionResult Add([FromForm] RegionCreateViewModel viewModel)
    {
      Region region = null;

      // A KML refresh post only loads geometry, so the field rules are skipped for it; otherwise
      // the form would report errors on fields that are not filled in yet.
      if (!Request.Form.ContainsKey("RefreshMapFromKml"))
      {
        // The required check tests only for null, while the length limits (50 for the name, 600
        // for the description) apply to non-empty text.
        if (viewModel.Name == null)
        {
          ModelState.AddModelError("Name", Lang.Raw("IDS_REGION_VIEW_NAME_REQUIRED"));
        }

        if (!string.IsNullOrEmpty(viewModel.Name) && viewModel.Name.Length > 50)
        {
          ModelState.AddModelError("Name", Lang.Raw("IDS_REGIONS_ERROR_NAME_LENGTH_EXCEEDED"));
        }

        if (!string.IsNullOrEmpty(viewModel.Description) && viewModel.Description.Length > 600)
        {
          ModelState.AddModelError("Description", Lang.Raw("IDS_REGIONS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
        }

        if (viewModel.GeographyGeoJSON == null)
        {
          ModelState.AddModelError("GeographyGeoJSON", Lang.Raw("IDS_REGION_POLYGON_STRING_REQUIRED"));
        }
      }

      if (Request.Form.ContainsKey("RefreshMapFromKml"))
      {
        if (viewModel.KmlFile == null)
        {
          ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_FILE_REQUIRED"));
        }
        else
        {
          try
          {
            // On success the posted GeoJSON is replaced by the polygon from the file; on any
            // failure the posted value is kept.
            viewModel.GeographyGeoJSON = LoadGeoJsonStringFromFile(viewModel.KmlFile);
            NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_REGION_KML_FILE_LOADED_MESSAGE"));
          }
          catch (ArgumentException exc) when(exc.Message == "Number of points must be 0 or >=3")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTENOUGHPOINTS"));
          }
          catch (ArgumentException exc) when(exc.Message == "points must form a closed linestring")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_DISCONTINUEDPOLYGONE"));
          }
          catch (Exception ex)
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTKML"));
          }
        }

        // A refresh never saves, even when the file loaded, so the user can check the new shape
        // before submitting again.
        return View("Add", FillMapInformation(viewModel));
      }
      else
      {
        if (ModelState.IsValid)
        {
          try
          {
            // Converting the model can throw the same geometry errors as KML parsing, so they are
            // reported under KmlFile even though the shape came from the GeoJSON field.
            region = viewModel.ToRegion();
          }
          catch (ArgumentException exc) when(exc.Message == "Number of points must be 0 or >=3")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTENOUGHPOINTS"));
          }
          catch (ArgumentException exc) when(exc.Message == "points must form a closed linestring")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_DISCONTINUEDPOLYGONE"));
          }
          catch (Exception ex)
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTKML"));
          }

          // region stays null when the conversion failed, which skips both the duplicate check and
          // the save.
          if (region != null)
          {
            // A non-null result means the name is already used by another region.
            var duplicate = ApiRepository.GetRegionByName(region.Name, SessionToken);

            if (duplicate != null)
            {
              ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_REGION_DUPLICATE_NAME"), region.Name));
            }

            if (ModelState.IsValid)
            {
              // The id comes from the server's add call; it is stored on the region so the detail
              // view shows the saved record.
              region.Id = ApiRepository.AddRegion(region, SessionToken);
              NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_SAVE_CONFIRMATIONMESSAGE"));

              // Closing depends on SaveAndClose having a non-empty value; otherwise the new
              // region's detail page is shown.
              if (!string.IsNullOrEmpty((string) Request.Form["SaveAndClose"]))
              {
                return RedirectToAction("Index");
              }

              return View("View", new RegionDetailViewModel(region));
            }
          }
        }

        return View("Add", FillMapInformation(viewModel));
      }
    }

    public ActionResult View([FromRoute] int id)
    {
      var region = ApiRepository.GetRegionInMemory(id, SessionToken);

      // An unknown id returns 404 rather than an empty page.
      if (region == null)
      {
        return NotFound();
      }
      ViewBag.UserRole = Session.UserPrivileges;

      return View(new RegionDetailViewModel(region));
    }


    [Authorize(Roles = "MasterAdmin, Operator")]
    public ActionResult Edit([FromRoute] int id)
    {
      var region = ApiRepository.GetRegionInMemory(id, SessionToken);

      // An unknown id returns 404 before the edit form is built.
      if (region == null)
      {
        return NotFound();
      }

      return View(new RegionEditViewModel(region));
    }


    [HttpPost]
    [Authorize(Roles = "MasterAdmin, Operator")]
    public ActionResult Edit([FromRoute] int id, [FromForm] RegionEditViewModel viewModel)
    {
      // The same field rules as Add apply, and they are skipped in the same way for a KML refresh.
      if (!Request.Form.ContainsKey("RefreshMapFromKml"))
      {
        if (viewModel.Name == null)
        {
          ModelState.AddModelError("Name", Lang.Raw("IDS_REGION_VIEW_NAME_REQUIRED"));
        }

        if (!string.IsNullOrEmpty(viewModel.Name) && viewModel.Name.Length > 50)
        {
          ModelState.AddModelError("Name", Lang.Raw("IDS_REGIONS_ERROR_NAME_LENGTH_EXCEEDED"));
        }

        if (!string.IsNullOrEmpty(viewModel.Description) && viewModel.Description.Length > 600)
        {
          ModelState.AddModelError("Description", Lang.Raw("IDS_REGIONS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
        }

        if (viewModel.GeographyGeoJSON == null)
        {
          ModelState.AddModelError("GeographyGeoJSON", Lang.Raw("IDS_REGION_POLYGON_STRING_REQUIRED"));
        }
      }

      if (Request.Form.ContainsKey("RefreshMapFromKml"))
      {
        if (viewModel.KmlFile == null)
        {
          ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_FILE_REQUIRED"));
        }
        else
        {
          try
          {
            viewModel.GeographyGeoJSON = LoadGeoJsonStringFromFile(viewModel.KmlFile);
          }
          catch (ArgumentException exc) when(exc.Message == "Number of points must be 0 or >=3")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTENOUGHPOINTS"));
          }
          catch (ArgumentException exc) when(exc.Message == "points must form a closed linestring")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_DISCONTINUEDPOLYGONE"));
          }
          catch (Exception ex)
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTKML"));
          }
        }

        // Unlike Add, the edit form is redrawn without reloading map settings.
        return View("Edit", viewModel);
      }
      else
      {
        if (ModelState.IsValid)
        {
          Region region = null;

          try
          {
            // The route id overrides any posted id, so the save always targets the region in the
            // URL.
            viewModel.Id = id;
            region = viewModel.ToRegion();
          }
          catch (ArgumentException exc) when(exc.Message == "Number of points must be 0 or >=3")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTENOUGHPOINTS"));
          }
          catch (ArgumentException exc) when(exc.Message == "points must form a closed linestring")
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_DISCONTINUEDPOLYGONE"));
          }
          catch (Exception ex)
          {
            ModelState.AddModelError("KmlFile", Lang.Raw("IDS_REGION_KML_NOTKML"));
          }

          if (region != null)
          {
            // This check receives the whole region, whereas Add checks only by name.
            var duplicate = ApiRepository.DoesRegionAlreadyExist(SessionToken, region);

            if (duplicate)
            {
              ModelState.AddModelError("Name", string.Format(Lang.Raw("IDS_REGION_DUPLICATE_NAME"), region.Name));
            }

            if (ModelState.IsValid)
            {
              ApiRepository.ModifyRegion(region, SessionToken);
              NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_SAVE_CONFIRMATIONMESSAGE"));

              // Here only the presence of SaveAndClose counts, not its value; otherwise the Edit
              // GET action runs again, reloading the region from the repository so the form shows
              // the stored values.
              return Request.Form.ContainsKey("SaveAndClose") ? RedirectToAction("Index") : Edit(region.Id);
            }
          }
        }

        return View("Edit", viewModel);
      }
    }

    private RegionCreateViewModel FillMapInformation(RegionCreateViewModel viewModel)
    {
      // Map settings come from the maps of the current user.
      viewModel.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));
      return viewModel;
    }

    private static string LoadGeoJsonStringFromFile(IFormFile kmlFile)
    {
      // The upload stream is disposed when reading ends; parse errors are not caught here but pass
      // up to the callers' catch blocks. The KML is parsed, reduced to the inner-area polygon of
      // its regions, and written out as GeoJSON text.
      using (var kmlStream = kmlFile.OpenReadStream())
      {
        var reader = new KmlReader();
        var kmldata = reader.ParseFromKmlStream(kmlStream);
        var region = kmldata.Regions.GetInnerAreaPolygon();
        var jsonString = region.ToGeoJson();
        return jsonString;

      }
      
    }
  }
}
