/*
 * Serves the user-area pages for RINEX data requests, coordinate computation, coordinate
 * transformation and results, and saves the user's map position and default coordinate systems.
 * Each page action builds a view model that starts with the application's map origin timestamp and
 * the session token. It then takes map settings from XposUISettings (the session first, then
 * stored user maps) or from the configured user maps, and fills shared Xpos data. When no Xpos
 * URLs are cached, it returns an empty model with an error instead. The two POST save actions
 * change one XposUISettings object, write its string form into the user's preferences and put it
 * in the session, so later GetXposUISettings calls skip the repository.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Xpos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Newtonsoft.Json;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    /// <summary>
    /// Both attributes must pass: any signed-in user, and then one of the two comma-separated
    /// roles.
    /// </summary>
    [Authorize]
    [Authorize(Roles = "User, EnterpriseConsumer")]
    public sealed class XposController : SbcUserControllerBase
    {
        
        public ActionResult Index()
        {
            // No page of its own; the RINEX request page is the area's entry point.
            return RedirectToAction(nameof(RinexDataRequest));
        }

        [HttpPost]
        [HttpGet]
        [ProductAuthorization(false, RinexRequestRequired = true, VirtualRinexRequired = true)]
        public ActionResult RinexDataRequest()
        {
            RinexRequestSubmitAgain rinexInputDataForSubmitAgain = null;
            // A plain GET carries no content type, and reading Request.Form without a form content
            // type throws, so the ContentType check must come first.
            if (Request.ContentType != null && Request.Form.ContainsKey("resultformJson"))
            {
                // A resubmission posts the earlier request as a JSON string in this form field;
                // the view prefills from it when IsSubmitAgain is set.
                rinexInputDataForSubmitAgain = JsonConvert.DeserializeObject<RinexRequestSubmitAgain>(Request.Form["resultformJson"]);
            }

            RinexRequestViewModel model = new RinexRequestViewModel
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate,
                SBCSessionToken = this.SessionToken
            };

            if (rinexInputDataForSubmitAgain != null)
            {
                model.SubmitAgainRequestDetails = rinexInputDataForSubmitAgain;
                model.IsSubmitAgain = true;
            }

            // A null result means neither the session nor the stored user maps yielded settings,
            // so map settings fall back to configuration.
            XposUISettings uiSettings = GetXposUISettings();
            if (uiSettings == null)
            {
                model.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));
            }
            else
            {
                uiSettings.Fill(model);
                model.MapZoomLastUpdate = JsonHelper.GetJsNow();
            }

            var sites = ApiRepository.GetAllSitesForLoginPage();
            model.Markers = sites.Select(s => s.SiteToMarkerMin()).ToArray();
            string configuration = ApiRepository.GetConfiguration("RinexDataAvailabilityChartsAccess");
            // The stored setting is an integer cast to the enum; a null string converts to 0,
            // while a non-numeric string throws FormatException.
            model.RinexDataAvailability = new RinexDataAvailabilityViewModel((RinexDataAvailabilityChartsAccess) Convert.ToInt32(configuration), showRinexQuotaIndicatorIfLimited: true);

            // The URL check happens before the model is filled, but the filled model is thrown
            // away on the error path below.
            bool isXposEnabled = IsXposEnabled();
            model.FillXposViewModel(HttpContext, Application, Session, ApiRepository);
            if (!isXposEnabled)
            {
                ModelState.AddModelError("settings", string.Format(Lang.Raw("IDS_XPOS_USER_COMMUNICATION_ERROR"), "XPOS_MISSING_HOST"));
                // Returns a fresh empty model, so the view gets only the error and none of the
                // data gathered above.
                return View(new RinexRequestViewModel());
            }
            // Only the RINEX and virtual RINEX flags are used on this page.
            ProductAuthorizationAttribute.GetXposAccessState(Session, Application, out var isRinexEnabled, out var isComputeCoordinateSupportEnabled, out var isTransformationEnabled, out var isVirtualRinexSupportEnabled);
            model.IsRinexEnabled = isRinexEnabled;
            model.IsVirtualEnabled = isVirtualRinexSupportEnabled;
            return View(model);
        }

        private bool IsXposEnabled()
        {
            // Xpos counts as available when at least one URL is cached; XposUrlsCached must not be
            // null here.
            return Application.XposUrlsCached.Length > 0;
        }

        [ProductAuthorization(true, ComputeCoordRequired = true)]
        public ActionResult CoordinateComputationRequest()
        {
            var model = new ComputationRequestViewModel()
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate,
                SBCSessionToken = this.SessionToken
            };

            XposUISettings uiSettings = GetXposUISettings();
            if (uiSettings == null)
            {
                model.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));
            }
            else
            {
                uiSettings.Fill(model);
                // Each page keeps its own default coordinate system in the settings, separate from
                // the transformation one.
                model.CoordinateSystemId = uiSettings.CoordinateSystemCoordinateComputationId;
                model.MapZoomLastUpdate = JsonHelper.GetJsNow();
            }

            string configuration = ApiRepository.GetConfiguration("RinexDataAvailabilityChartsAccess");
            model.RinexDataAvailability = new RinexDataAvailabilityViewModel((RinexDataAvailabilityChartsAccess)Convert.ToInt32(configuration), showRinexQuotaIndicatorIfLimited: false);

            model.FillXposViewModel(HttpContext, Application, Session, ApiRepository);
            if (!IsXposEnabled())
            {
                ModelState.AddModelError("settings", string.Format(Lang.Raw("IDS_XPOS_USER_COMMUNICATION_ERROR"), "XPOS_MISSING_HOST"));
                return View(new ComputationRequestViewModel());
            }

            bool isComputeXposEnabled;
            bool isRinexEnabled;
            bool isTransformationEnabled;
            bool isXposVirtualEnabled;
            Application.GetXposVisibility(out isComputeXposEnabled, out isRinexEnabled, out isTransformationEnabled, out isXposVirtualEnabled);
            // Shows virtual RINEX support when the application has it switched on and the
            // session's product status is anything other than Valid.
            model.ShowVirtualRinexSupport = isXposVirtualEnabled && Session.HasXposVRinexProduct != HasSubscriptionStatus.Valid;

            return View(model);
        }


        [ProductAuthorization(true, TransformationRequired = true)]
        public ActionResult TransformationRequest()
        {
            var model = new TransformationRequestViewModel()
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate,
                SBCSessionToken = SessionToken
            };

            XposUISettings uiSettings = GetXposUISettings();
            if (uiSettings == null)
            {
                model.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));
            }
            else
            {
                uiSettings.Fill(model);
                model.CoordinateSystemId = uiSettings.CoordinateSystemCoordinateTransformationId;
                model.MapZoomLastUpdate = JsonHelper.GetJsNow();
            }

            model.FillXposViewModel(HttpContext, Application, Session, ApiRepository);
            if (!IsXposEnabled())
            {
                ModelState.AddModelError("settings", string.Format(Lang.Raw("IDS_XPOS_USER_COMMUNICATION_ERROR"), "XPOS_MISSING_HOST"));
                return View(new TransformationRequestViewModel());
            }

            return View(model);
        }


        public ActionResult Results(CancellationToken cancellationToken)
        {
            var model = new RinexRequestViewModel()
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate,
                SBCSessionToken = SessionToken
            };

            model.LoadMapSettingsFromConfiguration(ApiRepository.GetUserMaps(CurrentUserId, SessionToken));
            model.FillXposViewModel(HttpContext, Application, Session, ApiRepository);
            // Every tab state starts at false, so both error returns render with all tabs in that
            // state.
            ViewBag.CompTabState = ViewBag.RinexTabState = ViewBag.IsRinexEnabled = ViewBag.transformationsTabState = ViewBag.VirtualRinexTabState = false;

            if (!IsXposEnabled())
            {
                ModelState.AddModelError("settings", string.Format(Lang.Raw("IDS_XPOS_USER_COMMUNICATION_ERROR"), "XPOS_MISSING_HOST"));
                return View("Results", new RinexRequestViewModel());
            }

            // Any exception while reading the access state or the remote user details becomes a
            // service-not-available error, not a failed request.
            try
            {
                bool isComputeEnabled;
                bool isRinexEnabled;
                bool isTransformationEnabled;
                bool isXposVirtualRinexEnabled;
                ProductAuthorizationAttribute.GetXposAccessState(Session, Application, out isRinexEnabled, out isComputeEnabled, out isTransformationEnabled, out isXposVirtualRinexEnabled);
                XposUserDetails userDetails = ApiRepository.GetXposUserDetails(SessionToken);

                // Tri-state per tab: true if the user has at least one record, false if none but
                // the feature is enabled, null if none and disabled; e.g. 0 computations and
                // isComputeEnabled false gives null.
                ViewBag.CompTabState = userDetails.NumberOfCoordinateComputations <= 0 ? (isComputeEnabled ? false : (bool?)null) : true;
                ViewBag.RinexTabState = userDetails.NumberOfRinexDataRequests <= 0 ? (isRinexEnabled ? false : (bool?)null) : true;
                ViewBag.transformationsTabState = userDetails.NumberOfCoordinateTransformations <= 0 ? (isTransformationEnabled ? false : (bool?)null) : true;
                ViewBag.VirtualRinexTabState = userDetails.NumberOfVirtualRinexRequests <= 0 ? (isXposVirtualRinexEnabled ? false : (bool?)null) : true;
                ViewBag.IsRinexEnabled = isRinexEnabled;
                model.IsTransformationEnabled = isTransformationEnabled;
            }
            catch
            {
                ModelState.AddModelError("settings", string.Format(Lang.Raw("IDS_XPOS_USER_COMMUNICATION_ERROR"), "XPOS_SERVICE_NOT_AVAILABLE"));
                return View("Results", new RinexRequestViewModel());
            }

            return View("Results", model);
        }


        [HttpGet]
        public ActionResult CoordinateComputationReport([FromRoute] string id)
        {
            WcfUser user = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // A missing markerName query value casts to null.
            var markerName = (string)Request.Query["markerName"];
            // The report model is built from the user, the route id and the marker name, then gets
            // the same shared Xpos data as the other pages.
            var model = CoordinateComputationReportViewModelExtensions.ToReportViewModel(user, id, markerName);
            model.FillXposViewModel(HttpContext, Application, Session, ApiRepository);
            return View(model);
        }

        public ActionResult RinexParserTest()
        {
            return View();
        }

        [HttpPost]
        public void SaveLastMapPosition([FromBody] SaveLastMapPositionViewModel model)
        {
            // Visitors' map moves are ignored: nothing is kept in the session or saved remotely.
            bool isUserVisitor = UserPrivileges.Visitor == Session.UserPrivileges;
            if (isUserVisitor)
            {
                return;
            }

            // Starting from the existing settings keeps the saved coordinate system ids while only
            // position and zoom change.
            XposUISettings xposUISettings = GetXposUISettings() ?? new XposUISettings();
            xposUISettings.Lat = model.Lat;
            xposUISettings.Long = model.Lon;
            xposUISettings.Zoom = model.Zoom;

            WcfUser userPreferencesUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            // The whole settings object is stored in serialized form in the LastXposPosition
            // preference, not just the position.
            userPreferencesUser.Preferences.LastXposPosition = xposUISettings.ToString();

            // The session is updated before the remote save, so the new settings stay in place for
            // this session even if the save call throws.
            Session.XposUISettings = xposUISettings;
            ApiRepository.UpdateUserPreferences(userPreferencesUser.CredentialId, userPreferencesUser.Preferences, SessionToken);
        }

        [HttpPost]
        public IActionResult SaveDefaultCoordinateSystem([FromBody] SaveDefaultCoordinateSystemViewModel model)
        {
            bool isUserVisitor = UserPrivileges.Visitor == Session.UserPrivileges;
            if (isUserVisitor)
            {
                // Visitors get the same 204 response as a successful save, but nothing is changed.
                return NoContent();
            }

            XposUISettings xposUISettings = GetXposUISettings() ?? new XposUISettings();
            // A null field leaves that id unchanged, so one request can update either default or
            // both.
            if (model.ForComputation != null)
            {
                xposUISettings.CoordinateSystemCoordinateComputationId = model.ForComputation.Value;
            }
            if (model.ForTransformation != null)
            {
                xposUISettings.CoordinateSystemCoordinateTransformationId = model.ForTransformation.Value;
            }

            WcfUser userPreferencesUser = ApiRepository.GetUser(CurrentUserId, SessionToken);
            userPreferencesUser.Preferences.LastXposPosition = xposUISettings.ToString();
            Session.XposUISettings = xposUISettings;
            ApiRepository.UpdateUserPreferences(userPreferencesUser.CredentialId, userPreferencesUser.Preferences, SessionToken);

            return NoContent();
        }

        private XposUISettings GetXposUISettings()
        {
            // The session copy wins; the repository is asked only when the session holds nothing.
            XposUISettings uiSettings = Session.XposUISettings;
            if (uiSettings is null)
            {
                // A null user-maps result gives a null string to FromString; the parsed result is
                // not put in the session here, so every miss queries the repository again.
                string lastXpos = ApiRepository.GetUserMaps(CurrentUserId, SessionToken)?.LastXposPosition;
                uiSettings = XposUISettings.FromString(lastXpos);
            }

            return uiSettings;
        }
    }
}
