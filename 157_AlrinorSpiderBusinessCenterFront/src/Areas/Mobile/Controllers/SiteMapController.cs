/*
 * Builds the mobile site map page and supplies later site updates for it. SiteMap loads the user's
 * map settings once and uses them for map configuration. Through UnpackLayers, the same settings
 * supply the site-status and network-status flags and the preselected regions; markers for all
 * sites are then added. GetModifiedSites passes the client's IfModifiedSince time and its known
 * sites to the API and returns markers for whatever sites come back.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Mobile.Controllers
{
    using System;
    using System.Linq;

    using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
    using Alrinor.Spider.BusinessCenter.Frontend.Utils;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;

    using Models;

    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User, EnterpriseConsumer")]
    public sealed class SiteMapController : SbcMobileControllerBase
    {
        [Filters.CheckSessionToken, HttpGet]
        public ActionResult SiteMap([FromQuery] string from = null)
        {
            var userMaps = this.ApiRepository.GetUserMaps(this.CurrentUserId, SessionToken);

            var viewModel = new Models.SiteMapViewModel
            {
                MapZoomLastUpdate = Application.MapOriginLastUpdate
            };
            viewModel.LoadMapSettingsFromConfiguration(userMaps);
            viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, this.Request);

            // A null userMaps yields both layers shown and no regions selected.
            var layersPreferences = UnpackLayers(userMaps?.SiteMapLayers);
            viewModel.IsSiteStatusLayerSelected = layersPreferences.Item1;
            viewModel.IsNetworkStatusLayerelected = layersPreferences.Item2;

            // As on the live view, only global-level users get regions, each flagged by whether
            // its id was saved and sorted by name.
            if (this.Session.UserPrivileges.ToCoreModel().IsGlobalLevel())
            {
                viewModel.Regions = this.ApiRepository.GetRegionsWithPolygons(this.SessionToken)
                    .Select(x => Tuple.Create(layersPreferences.Item3.Contains(x.Id), x))
                    .OrderBy(x => x.Item2.Name)
                    .ToArray();
            }

            var sites = this.ApiRepository.GetAllSites(new WCFInterfaces.WcfQueryDetails(), this.SessionToken);
            viewModel.Markers = sites.Select(s => s.SiteToMarker()).ToArray();

            // True only when from equals "service" in any letter case; a missing parameter gives
            // false.
            this.ViewBag.FromService = "service".Equals(from, System.StringComparison.OrdinalIgnoreCase);
            return this.View("SiteMap", viewModel);
        }

        /// <summary>
        /// Expects the site-status flag, then the network-status flag, then region ids. For
        /// example, "true,false,5" gives (true, false, [5]) and "false" gives (false, true, []).
        /// Null or empty input gives both flags true and no ids.
        /// </summary>
        private static Tuple<bool, bool, int[]> UnpackLayers(string siteMapLayers)
        {
            if (!string.IsNullOrEmpty(siteMapLayers))
            {
                var tokens = siteMapLayers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (tokens.Any())
                {
                    // Unparsable flags count as true, and a missing second token also leaves the
                    // network layer shown.
                    var siteMarkersLayerVisibility = !bool.TryParse(tokens[0], out var parsed) || parsed;
                    var networkLayerVisibility = tokens.Length < 2 || !bool.TryParse(tokens[1], out parsed) || parsed;

                    // Region ids start at the third token; unparsable or negative ones are
                    // dropped.
                    var visibleLayers = tokens.Skip(2)
                        .Select(x => int.TryParse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var id) ? id : -1)
                        .Where(x => x >= 0).ToArray();

                    return Tuple.Create(siteMarkersLayerVisibility, networkLayerVisibility, visibleLayers);
                }
            }

            return Tuple.Create(true, true, Array.Empty<int>());
        }

        public ActionResult GetModifiedSites([FromBody] Models.GetModifiedSitesViewModel viewModel)
        {
            // Each returned site goes through SiteToMarker, the same mapping SiteMap uses, so
            // updated markers match the initial ones.
            var updatedSites = this.ApiRepository.GetModifiedSites(viewModel.IfModifiedSince, viewModel.ExistingSites, this.SessionToken);

            return this.Json(updatedSites.Select(s => s.SiteToMarker()).ToArray());
        }
    }
}
