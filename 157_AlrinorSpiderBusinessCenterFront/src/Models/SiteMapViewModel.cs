using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// One site marker on the map, holding its position, receiver and antenna details, and status.
    /// </summary>
    public class SiteMapMarker
    {
        public int Id { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Height { get; set; }
        public string SiteCode { get; set; }
        public string SiteServer { get; set; }
        public int SiteServerId { get; set; }
        public string SiteName { get; set; }
        public int SiteId { get; set; }
        public string NetworkServerHostName { get; set; }
        public string MarkerNumber { get; set; }
        public string MarkerName { get; set; }
        public string ReceiverManufacturer { get; set; }
        public string ReceiverSerialNumber { get; set; }
        public string ReceiverType { get; set; }
        public string ReceiverFirmWare { get; set; }
        public string AntennaManufacturer { get; set; }
        public string AntennaType { get; set; }
        public string AntennaSerialNumber { get; set; }
        public double AntennaHeight { get; set; }
        public int ReferenceStationId { get; set; }
        public SiteStatus Status { get; set; }
        /// <summary>
        /// Kept as a preformatted string, not a date.
        /// </summary>
        public string LastUpdateDateTime { get; set; }
        public bool HideFromUserInterface { get; set; }
        public bool UsedForNetworkProcessing { get; set; }
    }

    /// <summary>
    /// Marker carrying a deletion flag, used to report map changes.
    /// </summary>
    public class ModifiedSiteMapMarker : SiteMapMarker
    {
        public bool Deleted { get; set; }
    }
    /// <summary>
    /// Represents the View Model to show the site markers on the map.
    /// </summary>
    public sealed class SiteMapViewModel : MapViewModelBase, IRTDMViewModel
    {
        public SiteMapMarker[] Markers { get; set; }

        /// <summary>
        /// Stored as a long; its unit is not set here.
        /// </summary>
        public long MapZoomLastUpdate { get; set; }

        public bool IsSiteStatusLayerSelected { get; set; }
        public bool IsNetworkStatusLayerelected { get; set; }
        public IEnumerable<Tuple<bool, Region>> Regions{get;set;}
        /// <summary>
        /// Starts as an empty dictionary, so views can read it without a null check.
        /// </summary>
        public Dictionary<int, string> RegionGeographyJsons { get; set; } = new Dictionary<int, string>();
        public string RTDMControlChannelEndpoint { get; set; }
        public string RTDMDataChannelEndpoint { get; set; }
        public string SBCSessionToken { get; set; }
    }

    /// <summary>
    /// Represents the View Model to update whether the marker of the Site is hidden on the map
    /// </summary>
    public sealed class SiteMapUpdateStateViewModel
    {
        /// <summary>
        /// Represents the Id of the Site
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Only this flag and Id are copied into the DTO.
        /// </summary>
        public bool HideFromUserInterface { get; set; }

        /// <summary>
        /// Converts the View Model to the EditSiteUI DTO holding the Hide from UI value for the site.
        /// </summary>
        public SiteEditUIDto ToWcfModel()
        {
            return new SiteEditUIDto
            {
                Id = Id,
                HideFromUserInterface = HideFromUserInterface
            };
        }
    }

}
