/*
 * Builds the mobile live-view page for users in the listed roles. RoverStatus gets its model from
 * BuildRoverStatusViewModel. That method loads the user's map settings once and uses them both for
 * map configuration and, through UnpackLayers, for the site-layer flag and the preselected region
 * ids. Regions and sites are fetched only when the session's privileges allow. Every API call
 * passes the session token.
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
    public sealed class RealTimeController : SbcMobileControllerBase
    {
        [Filters.CheckSessionToken, HttpGet]
        public ActionResult RoverStatus()
        {
            return this.View("RoverStatus", this.BuildRoverStatusViewModel());
        }

        /// <summary>
        /// Parses a comma list whose first token is the site-markers flag and whose remaining
        /// tokens are region ids; empty tokens are dropped. Null, empty or all-comma input gives
        /// (true, no ids).
        /// </summary>
        private static Tuple<bool, int[]> UnpackLayers(string realTimeLayers)
        {
            if (!string.IsNullOrEmpty(realTimeLayers))
            {
                var tokens = realTimeLayers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                if (tokens.Any())
                {
                    // An unparsable first token counts as true, so only a parsable false hides the
                    // layer.
                    var siteMarkersLayerVisibility = !bool.TryParse(tokens[0], out var parsed) || parsed;

                    // Ids that fail to parse become -1 and are removed along with any negative
                    // ids. For example, "false,3,x,7" gives (false, [3, 7]).
                    var visibleLayers = tokens.Skip(1)
                        .Select(x => int.TryParse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var id) ? id : -1)
                        .Where(x => x >= 0).ToArray();


                    return Tuple.Create(siteMarkersLayerVisibility, visibleLayers);
                }
            }

            return Tuple.Create(true, Array.Empty<int>());
        }

        private Models.RoverStatusViewModel BuildRoverStatusViewModel()
        {
            var userMaps = this.ApiRepository.GetUserMaps(this.CurrentUserId, SessionToken);

            var viewModel = new Models.RoverStatusViewModel();
            viewModel.LoadRTDMSettingsFromConfiguration(SessionToken, this.Request);
            viewModel.OldDataTimeout = TimeSpan.FromMinutes(5);
            viewModel.MapZoomLastUpdate = Application.MapOriginLastUpdate;

            viewModel.LoadMapSettingsFromConfiguration(userMaps);

            // A null userMaps falls through to the defaults: layer shown, no regions selected.
            var layersPreferences = UnpackLayers(userMaps?.RealTimeLayers);
            viewModel.IsSiteMapLayerSelected = layersPreferences.Item1;

            // Only global-level users get regions. Each region is paired with whether its id was
            // among the saved ids, and the list is sorted by name.
            if (this.Session.UserPrivileges.ToCoreModel().IsGlobalLevel())
            {
                viewModel.Regions = this.ApiRepository.GetRegionsWithPolygons(this.SessionToken)
                    .Select(x => Tuple.Create(layersPreferences.Item2.Contains(x.Id), x))
                    .OrderBy(x => x.Item2.Name)
                    .ToArray();
            }

            // Sites stay unset unless the session may see them on the live view.
            if (this.Session.CanSeeSitesOnLiveView)
            {
                viewModel.Sites = this.ApiRepository.GetAllSites(new WCFInterfaces.WcfQueryDetails(), this.SessionToken)
                                      .Select(s => s.SiteToMarker())
                                      .ToArray();
            }

            // Keyed by Id, so event type ids must be unique, because ToDictionary throws on a
            // repeated key.
            viewModel.RoverConnectionEventTypes = this.ApiRepository.GetRoverConnectionEventTypes(this.SessionToken)
                .ToDictionary(e => e.Id, e => e);

            return viewModel;
        }
    }
}
