/*
 * Serves the admin site map. It renders a map page with site markers, region outlines and the
 * user's saved layer choices, returns changed sites as JSON for refreshes, updates which sites are
 * hidden, and exports all sites as a KML download. Layer choices are stored per user as one
 * comma-separated string. ChangeLayerSettings writes that string through PackLayers, and SiteMap
 * reads it back through UnpackLayers. A public action builds the same view with reduced markers
 * from the login-page site query.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Mime;
using System.Text;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    public sealed class SiteMapController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User")]
        [CheckSessionToken]
        [HttpGet]
        public ActionResult SiteMap([FromQuery] string from = null)
        {
            var userMaps = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);
            var viewModel = new SiteMapViewModel { MapZoomLastUpdate = Application.MapOriginLastUpdate };
            viewModel.LoadMapSettingsFromConfiguration(userMaps);
            viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, Request);

            // When userMaps or its SiteMapLayers is null, UnpackLayers returns its defaults: both
            // layers selected and no regions.
            var layersPreferences = UnpackLayers(userMaps?.SiteMapLayers);
            viewModel.IsSiteStatusLayerSelected = layersPreferences.Item1;
            viewModel.IsNetworkStatusLayerelected = layersPreferences.Item2;

            // Only global-level users get the region list and outlines. In each region tuple,
            // Item1 is true when that region's id was among the stored layer selections.
            if (Session.UserPrivileges.ToCoreModel().IsGlobalLevel())
            {
                var regions = ApiRepository.GetRegionsWithRegionalRestriction(SessionToken);
                viewModel.Regions = regions
                    .Select(x => Tuple.Create(layersPreferences.Item3.Contains(x.Id), x))
                    .OrderBy(x => x.Item2.Name);

                foreach (var region in regions)
                {
                    // Regions without geography still appear in the list but get no GeoJSON entry.
                    if (region.WcfGeography != null)
                    {
                        viewModel.RegionGeographyJsons.Add(
                            region.Id,
                            SbcControllerBase.GetGeoJsonFromWkbGeography(region.WcfGeography));
                    }
                }
            }

            var sites = ApiRepository
                .GetAllSites(new WcfQueryDetails(), SessionToken);

            viewModel.Markers = sites
                .Select(s => s.SiteToMarker())
                .ToArray();

            // True only when the query value `from` equals "service", ignoring case. A missing
            // value gives false.
            ViewBag.FromService = "service".Equals(from, StringComparison.OrdinalIgnoreCase);

            return View(viewModel);
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User")]
        [CheckSessionToken]
        [HttpPost]
        public ActionResult GetModifiedSites([FromBody] GetModifiedSitesViewModel viewModel)
        {
            // The client sends its last-update time and the sites it already holds. Only the sites
            // the repository returns are mapped to markers, the same way as on the initial page.
            var sites = ApiRepository
                .GetModifiedSites(viewModel.IfModifiedSince, viewModel.ExistingSites, SessionToken);

            return Json(sites
                .Select(s => s.SiteToMarker())
                .ToArray());
        }
        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult UpdateSiteHideStatus([FromBody] SiteMapUpdateStateViewModel[] sites)
        {
            bool retVal = false;
            // A null body, for example JSON that failed to bind, answers false without calling the
            // repository.
            if (sites == null)
                return Json(new { Data = false });
            var siteList = sites.Select(s => s.ToWcfModel()).ToList();
            try
            {
                retVal = ApiRepository.UpdateSiteHideFromUserInterface(this.SessionToken, siteList);
                return Json(new { Data = retVal });
            }
            catch (Exception ex)
            {
                return Json(new { Data = retVal, Message = ex.Message });
            }
        }

        [AllowAnonymous]
        [HttpGet]
        [DisableCustomResponseHeaderFilter]
        public ActionResult SiteMapPublic()
        {
            // This action has no role or session-token filter. Its markers use the reduced
            // SiteToMarkerMin mapping.
            var userMaps = ApiRepository.GetUserMaps(CurrentUserId, SessionToken);
            var viewModel = new SiteMapViewModel { MapZoomLastUpdate = Application.MapOriginLastUpdate };
            viewModel.LoadMapSettingsFromConfiguration(userMaps);
            viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, Request);
            var sites = ApiRepository
                .GetAllSitesForLoginPage();
            viewModel.Markers = sites
                .Select(s => s.SiteToMarkerMin())
                .ToArray();
            return View(viewModel);
        }

        [HttpPost]
        public ActionResult ChangeLayerSettings([FromBody] ChangeLayerSettingsViewModel model)
        {
            var user = ApiRepository.GetUser(CurrentUserId, SessionToken);

            // Replaces the whole stored layer string and echoes it back to the client.
            user.Preferences.SiteMapLayers = PackLayers(model.Regions, model.NetworkStatus, model.SiteSelected);
            ApiRepository.UpdateUserPreferences(user.CredentialId, user.Preferences, SessionToken);

            return Json(user.Preferences.SiteMapLayers);
        }

        /// <summary>
        /// Packs the layer choices as the site flag, then the network flag, then the region ids in
        /// ascending order. For example, regions [5,2], networkStatus false and siteSelected true
        /// give "True,False,2,5". With null or empty regions the result is just "True,False".
        /// </summary>
        private static string PackLayers(int[] regions, bool networkStatus, bool siteSelected)
        {
            var retVal = new StringBuilder(siteSelected.ToString(CultureInfo.InvariantCulture));
            retVal.Append(",");
            retVal.Append(networkStatus.ToString(CultureInfo.InvariantCulture));
            if (regions != null && regions.Any())
            {
                retVal.Append(",");
                retVal.Append(string.Join(",", regions.OrderBy(x => x).Select(r => r.ToString(CultureInfo.InvariantCulture))));
            }

            return retVal.ToString();
        }

        /// <summary>
        /// Reverses PackLayers. A null, empty or comma-only string yields (true, true, no regions).
        /// Region entries that fail to parse or are negative are dropped, so "False,True,2,x,-3,5"
        /// gives (false, true, [2,5]).
        /// </summary>
        private static Tuple<bool, bool, int[]> UnpackLayers(string siteMapLayers)
        {
            if (!string.IsNullOrEmpty(siteMapLayers))
            {
                var splittedString = siteMapLayers
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (splittedString.Any())
                {
                    bool siteSelected;
                    // TryParse sets the out value to false when it fails, so the failure test
                    // comes first. An unreadable entry counts as true; otherwise the parsed value
                    // is used.
                    siteSelected = !bool.TryParse(splittedString[0], out siteSelected) || siteSelected;

                    bool networkStatus;
                    // A stored value holding only one entry counts as selected too.
                    networkStatus = splittedString.Length < 2 || !bool.TryParse(splittedString[1], out networkStatus) || networkStatus;

                    var regions = splittedString
                        .Skip(2)
                        .Select(x => int.TryParse(x, NumberStyles.Integer, CultureInfo.InvariantCulture, out var outX) ? outX : -1)
                        .Where(x => x >= 0)
                        .ToArray();

                    return Tuple.Create(siteSelected, networkStatus, regions);
                }
            }

            return Tuple.Create(true, true, Array.Empty<int>());
        }

        public ActionResult DownloadKml()
        {
            // The doubled braces in this interpolated string leave literal {{Site Name}}-style
            // placeholders in the tooltip template. Only the labels are filled in, through
            // Lang.Raw.
            var toolTipTemplates = $@"<body><table width='250'><tr><td>{Lang.Raw("IDS_SITEMAP_SITE_NAME_LABEL")}</td><td>{{{{Site Name}}}}</td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_SITE_CODE_LABEL")}</td><td>{{{{Site Code}}}}</td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_RTCMID_LABEL")}</td><td>{{{{RTCM Id}}}}</td></tr><tr height='10'><td></td><td></td></tr><tr><td><Strong>{Lang.Raw("IDS_SITEMAP_POSITION_HEADING")}</Strong></td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_LATITUDE_LABEL")}</td><td>{{{{Latitude}}}}</td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_LONGITUDE_LABEL")}</td><td>{{{{Longitude}}}}</td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_HEIGHT_LABEL")}</td><td>{{{{Elevation}}}}</td></tr><tr height='10'><td></td><td></td></tr><tr><td><Strong>{Lang.Raw("IDS_SITEMAP_HARDWARE_TAB_HEADING")}</Strong></td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_RECEIVER_TYPE_LABEL")}</td><td>{{{{Receiver Type}}}}</td></tr><tr><td>{Lang.Raw("IDS_SITEMAP_ANTENNA_TYPE_LABEL")}</td><td>{{{{Antenna Type}}}}</td></tr></table></body>";
            // The file name is a yyyyMMddHHmmss stamp of local server time followed by _Sites.kml.
            // Inline false marks the response as an attachment.
            Response.Headers[Microsoft.Net.Http.Headers.HeaderNames.ContentDisposition] = new ContentDisposition { FileName = $"{DateTime.Now.ToString("yyyyMMddHHmmss")}_Sites.kml", Inline = false }.ToString();

            var sites = ApiRepository.GetAllSites(new WcfQueryDetails(), SessionToken);
            // The AgencyName configuration value is passed to ComposeXml as its user argument.
            string user = ApiRepository.GetConfiguration("AgencyName");
            var kmlContent = KmlExporter.ComposeXml(sites, toolTipTemplates, user);

            return Content(kmlContent, "application/vnd.google-earth.kml+xml");
        }
    }
}
