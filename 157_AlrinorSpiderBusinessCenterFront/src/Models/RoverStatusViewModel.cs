/*
 * Data for the live rover status page, built on the shared map settings. It holds regions paired
 * with flags, sites, clusters and cells, display options, real-time data endpoints, the session
 * token, connection event types by id, and GeoJSON per region id.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.AspNetCore.Html;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class RoverStatusViewModel : MapViewModelBase, IRTDMViewModel
    {
        public IEnumerable<Tuple<bool, Region>> Regions { get; set; }

        public bool IsSiteMapLayerSelected { get; set; }

        public TimeSpan OldDataTimeout { get; set; }

        public long MapZoomLastUpdate { get; set; }

        public MapTableViewOrientation MapTableViewOrientation { get; set; }

        public IEnumerable<SiteMapMarker> Sites { get; set; }

        public IEnumerable<ClusterViewModel> Clusters { get; set; }

        public IEnumerable<CellViewModel> Cells { get; set; }

        /// <summary>
        /// Replaces every "12345678" in the localized text with "812435" and then passes the result
        /// through ToJson. Wrapping it in HtmlString stops Razor from HTML-encoding it again. A
        /// null localizedText throws.
        /// </summary>
        public IHtmlContent PrepareLiveViewArticleNumber(string localizedText)
        {
            return new HtmlString(localizedText.Replace("12345678",
                "812435").ToJson());
        }

        public string RTDMControlChannelEndpoint { get; set; }

        public string RTDMDataChannelEndpoint { get; set; }

        public string SBCSessionToken { get; set; }

        public bool IsLogViewSelected { get; set; }

        public IDictionary<int, RoverConnectionEventType> RoverConnectionEventTypes { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so reading it never returns null unless a caller assigns
        /// null.
        /// </summary>
        public Dictionary<int, string> RegionGeographyJsons { get; set; } = new Dictionary<int, string>();
    }
}
