/*
 * Shows the live rover status map and stores each user's map layer choices in their preferences.
 * Layer choices travel as one comma-separated string. PackLayers writes the site flag, the
 * map/table view, then sorted region ids, and UnpackLayers reads that layout back, using defaults
 * for anything missing or unparsable. RoverStatus checks product access, then builds its view
 * model from the user's maps, configuration and, where allowed, site markers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
    [Authorize(Roles = "User, EnterpriseConsumer")]
    public sealed class RealTimeController : SbcUserControllerBase
    {
        #region actions

        [HttpGet]
        public ActionResult Index()
        {
            // Index has no view of its own and only forwards to RoverStatus.
            return RedirectToAction(nameof(RoverStatus));
        }

        [HttpGet]
        public ActionResult RoverStatus()
        {
            // Because && binds tighter than ||, this rejects either consumer privilege only when
            // the session lacks the rover status product; plain users always pass.
            if (Session.UserPrivileges == WCFInterfaces.UserPrivileges.EnterpriseConsumer &&
                Session.HasRoverStatusProduct is false ||
                Session.UserPrivileges == WCFInterfaces.UserPrivileges.ChildEnterpriseConsumer &&
                Session.HasRoverStatusProduct is false)
            {
                throw new SbcUnAuthorizedAccessException();
            }

            return View("~/Views/RealTime/RoverStatus.cshtml", BuildRoverStatusViewModel());
        }

        [HttpPost]
        public ActionResult ChangeLayerSettings([FromBody] ChangeLayerSettingsViewModel model)
        {
            // Child enterprise consumers get an empty JSON object, and nothing is written to
            // preferences.
            if (Session.UserPrivileges == WCFInterfaces.UserPrivileges.ChildEnterpriseConsumer)
            {
                return Json(new { });
            }

            // The full user is loaded because the whole preferences object is passed to the
            // update, with only RealTimeLayers changed here.
            WcfUser user = ApiRepository.GetUser(this.CurrentUserId, this.SessionToken);

            user.Preferences.RealTimeLayers = PackLayers(model.Regions, model.MapTableView, model.SiteSelected);

            ApiRepository.UpdateUserPreferences(user.CredentialId, user.Preferences, SessionToken);

            return Json(user.Preferences.RealTimeLayers);
        }

        #endregion actions

        #region Private methods

        /// <summary>
        /// Example: siteSelected true, mapTableView "1" and regions [7, 3] give "True,1,3,7". A
        /// null mapTableView writes the enum name Split, and null or empty regions add no trailing
        /// comma.
        /// </summary>
        private static string PackLayers(int[] regions, string mapTableView, bool siteSelected)
        {
            StringBuilder sb = new StringBuilder(siteSelected.ToString(CultureInfo.InvariantCulture));
            sb.Append(",");
            sb.Append(mapTableView != null ? mapTableView.ToString(CultureInfo.InvariantCulture) : MapTableViewOrientation.Split.ToString());

            if (regions != null && regions.Any())
            {
                sb.Append(",");
                sb.Append(string.Join(",", regions.OrderBy(x => x).Select(r => r.ToString(CultureInfo.InvariantCulture))));
            }

            return sb.ToString();
        }

        private static Tuple<bool, int, int[]> UnpackLayers(string realTimeLayers)
        {
            if (!string.IsNullOrEmpty(realTimeLayers))
            {
                // Empty entries are dropped, so ",," yields no layers and falls through to the
                // defaults at the end.
                string[] layers = realTimeLayers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (layers.Any())
                {
                    var index = 0;
                    // An unparsable first entry still occupies position 0 and makes the site layer
                    // default to selected.
                    bool siteSelected = bool.TryParse(layers[index], out bool site) ? site : true;

                    var mapViewIndex = ++index;
                    var mapView = 2;
                    if (layers.Length > mapViewIndex)
                    {
                        // Position 1 falls back to 2 when it is not an integer, for example the
                        // text Split that PackLayers writes for a null view.
                        mapView = int.TryParse(layers[mapViewIndex], out int tmp) ? int.Parse(layers[mapViewIndex]) : 2;
                    }

                    // Skip(2) takes everything after the two fixed positions. For "True,1,3,x,-4"
                    // the result is [3], because failed parses become -1 and negatives are
                    // filtered out.
                    var regions = layers.Skip(++index).Select(x => int.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out int y) ? y : -1).
                               Where(x => x >= 0).ToArray();
                    return Tuple.Create(siteSelected, mapView, regions);
                }
            }

            return Tuple.Create(true, 2, Array.Empty<int>());
        }

        private RoverStatusViewModel BuildRoverStatusViewModel()
        {
            var userMapsResult = ApiRepository.GetUserMaps(this.CurrentUserId, this.SessionToken);

            var roverStatusViewModel = new RoverStatusViewModel();
            RTDMViewModelExtensions.LoadRTDMSettingsFromConfiguration(roverStatusViewModel, this.SessionToken, this.Request);
            roverStatusViewModel.OldDataTimeout = TimeSpan.FromMinutes(5);
            roverStatusViewModel.MapZoomLastUpdate = this.Application.MapOriginLastUpdate;
            roverStatusViewModel.LoadMapSettingsFromConfiguration(userMapsResult);

            Tuple<bool, int, int[]> layers = UnpackLayers(userMapsResult?.RealTimeLayers);
            roverStatusViewModel.IsSiteMapLayerSelected = layers.Item1;
            // Item2 is cast straight to the enum, so a stored number outside its defined values
            // passes through unchanged.
            roverStatusViewModel.MapTableViewOrientation = (MapTableViewOrientation)layers.Item2;

            // Sites are queried only for sessions allowed to see them; otherwise Sites keeps the
            // model's default.
            if (Session.CanSeeSitesOnLiveView)
            {
                WcfQueryDetails queryDetailsSites = new WcfQueryDetails();
                SiteMapMarker[] getAllSitesWithSRSLocations = ApiRepository.GetAllSites(queryDetailsSites, this.SessionToken)
                    .Select(s => s.SiteToMarker()).ToArray();
                roverStatusViewModel.Sites = getAllSitesWithSRSLocations;
            }

            return roverStatusViewModel;
        }

        #endregion
    }
}
