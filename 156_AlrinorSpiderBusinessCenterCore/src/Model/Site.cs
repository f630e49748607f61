using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Contains the identifiers that can be used to uniquely identify a site in the system.
    /// </summary>
    public sealed class SiteUniqueId
    {
        /// <summary>
        /// Plain pass-through to SiteId. Reading or writing either property changes the same value.
        /// </summary>
        public int SiteIdBackingField
        {
            get
            {
                return this.SiteId;
            }
            set
            {
                this.SiteId = value;
            }
        }
        /// <summary>
        /// Gets or sets the unique identifier of this site.
        /// </summary>
        /// <remarks>
        /// Site identifiers are allocated sequentially in the order of creation,
        /// and unique for each distinct combination of network server and site code. I.e. one such
        /// pair will only ever have one site id assigned to it, even if the server is restarted.
        /// Note that since each network can potentially have any combination of these pairs,
        /// wrongly generated or mistyped site ids are possible when the network is different. I.e.
        /// if the server with the domain server-1.network-1.com has a site with id 517, and another
        /// later added server of the same domain on another network also has a site with the same id,
        /// these sites can be clearly uniquely distinguished by their network address. However, if their
        /// domain names are different, but can only be distinguished by their network addresses that
        /// are obscure numbers, there is a good chance that mistakes are made where the site identifier
        /// of one is given on the other's network.
        /// </remarks>
        public int SiteId { get; set; }

        /// <summary>
        /// Gets or sets the address of the network the site is located on.
        /// This may either the fully qualified domain name (e.g. foo.net.com) or
        /// a literal IP address (e.g. "10.2.1.1").
        /// </summary>
        public string SiteServerHostName { get; set; }
    }


    /// <summary>
    /// A site's state related to data processing.
    /// </summary>
    public class SiteState
    {
        /// <summary>
        /// Gets or sets the unique identifier of the site this status is about.
        /// </summary>
        public SiteUniqueId SiteUniqueId { get; set; }
        /// <summary>
        /// Gets or sets a flag containing all supported services provided by the site. For example, a site
        /// can have RTK and/or RTD services as a single service, or in any combination.
        /// </summary>
        public SiteSensorStateFlags SiteSensorState { get; set; }
        /// <summary>
        /// Gets or sets the runtime state of the site. This tells how the site is currently producing correction data:
        /// if working properly, no data, or sleeping with no data.
        /// </summary>
        public RawDataStatusComActivity RawDataStatusComActivity { get; set; }

        /// <summary>
        /// Formats as "sensor state/activity" for logs and debugging. The unique id is left out, so
        /// two sites with the same state print identically.
        /// </summary>
        public override string ToString()
        {
            // Each enum prints by its name. A flags value prints its set names separated by
            // commas.
            return $"{SiteSensorState}/{RawDataStatusComActivity}";
        }
    }

    /// <summary>
    /// Represents a Alrinor Spider Reference Station, Cluster, or Single ultra.
    /// </summary>
    ///
    public class Site : SiteState
    {
        /// <summary>
        /// Empty lists, not null, so cluster and cell membership can be added to without null
        /// checks.
        /// </summary>
        public Site()
        {
            ClusterSites = new List<ClustersXSites>();
            SiteCells = new List<CellsXSites>();
        }
        /// <summary>
        /// The unique identifier for this site on this network.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// The unique identifier for this site on the network server 
        /// that owns this site.
        /// </summary>
        [Required, StringLength(256)]
        public string SiteServerName { get; set; }
        /// <summary>
        /// The unique numerical identifier of the server instance
        /// that owns this site.
        /// </summary>
        public int SiteServerId { get; set; }
        /// <summary>
        /// The network name the server that owns this site is in.
        ///</summary>
        [Required, StringLength(256)]
        public string NetworkServerHostName { get; set; }
        /// <summary>
        /// Last update timestamp.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// The permanent station ID.
        /// </summary>
        public int RefStationId { get; set; }
        /// <summary>
        /// Human readable name of the site.
        /// </summary>
        [Required, StringLength(256)]
        public string SiteName { get; set; }
        /// <summary>
        /// Unique site code.
        /// </summary>
        [Required, StringLength(256)]
        public string SiteCode { get; set; }
        /// <summary>
        /// The desired marker name for this site.
        /// </summary>
        [Required, StringLength(256)]
        public string SiteMarkerName { get; set; }
        /// <summary>
        /// Marker number for this site.
        /// </summary>
        [Required, StringLength(256)]
        public string SiteMarkerNumber { get; set; }
        /// <summary>
        /// Geographic latitude of the site including its height.
        /// </summary>
        public double SiteLatitude { get; set; }
        /// <summary>
        /// Geographic longitude of the site including its height.
        /// </summary>
        public double SiteLongitude { get; set; }
        /// <summary>
        /// Geographic height of the site above WGS-84 ellipsoid.
        /// </summary>
        public double SiteHeight { get; set; }
        /// <summary>
        /// Type of <see cref="AntennaManufacturer">antenna manufacture</see>'s antenna.
        /// </summary>
        [Required, StringLength(256)]
        public string AntennaType { get; set; }
        /// <summary>
        /// Name of the antenna manufacturer.
        /// </summary>
        [Required, StringLength(256)]
        public string AntennaManufacturer { get; set; }
        /// <summary>
        /// RINEX name of the antenna.
        /// </summary>
        [Required, StringLength(256)]
        public string AntennaRinexName { get; set; }
        /// <summary>
        /// Serial number of this antenna.
        /// </summary>
        [Required, StringLength(256)]
        public string AntennaSerialNumber { get; set; }
        /// <summary>
        /// Vertical height of the antenna above instrument height.
        /// </summary>
        public double AntennaTotalVerticalHeight { get; set; }
        /// <summary>
        /// Type of the receiver used on this site.
        /// </summary>
        [Required, StringLength(256)]
        public string ReceiverType { get; set; }
        /// <summary>
        /// Manufacture name of the receiver.
        /// </summary>
        [Required, StringLength(256)]
        public string ReceiverManufacturer { get; set; }
        /// <summary>
        /// Firmware version of the receiver.
        /// </summary>
        [Required, StringLength(256)]
        public string ReceiverFirmwareVersion { get; set; }
        /// <summary>
        /// Serial number of the receiver.
        /// </summary>
        [Required, StringLength(256)]
        public string ReceiverSerialNumber { get; set; }
        /// <summary>
        /// Name of the company that operates this site.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyName { get; set; }
        /// <summary>
        /// Street address of the operator.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyStreet { get; set; }
        /// <summary>
        /// City of the operator.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyCity { get; set; }
        /// <summary>
        /// State of the operator.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyState { get; set; }
        /// <summary>
        /// Zip code of the operator.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyZipCode { get; set; }
        /// <summary>
        /// Country of the opeartor.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorAgencyCountry { get; set; }
        /// <summary>
        /// Name of the operator contact person.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorContactName { get; set; }
        /// <summary>
        /// Email address of the operator person.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorContactEmail { get; set; }
        /// <summary>
        /// Phone number of the operator person.
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorContactPhone { get; set; }
        /// <summary>
        /// Mobile phone number of the operator (if available).
        /// </summary>
        [Required, StringLength(256)]
        public string OperatorContactMobilePhone { get; set; }
        /// <summary>
        /// Whether or not to hide this reference station from all user interface lists and other resource listings.
        /// </summary>
        public bool HideFromUserInterface { get; set; }
        /// <summary>
        /// Nullable, so a site can exist without a linked NetworkServer row. NetworkServerHostName
        /// is required either way.
        /// </summary>
        public int? NetworkServerId { get; set; }
        /// <summary>
        /// Navigation property for NetworkServerId.
        /// </summary>
        public NetworkServer NetworkServer { get; set; }
        /// <summary>
        /// Join rows linking this site to clusters.
        /// </summary>
        public IList<ClustersXSites> ClusterSites { get; set; }
        /// <summary>
        /// Join rows linking this site to cells.
        /// </summary>
        public IList<CellsXSites> SiteCells { get; set; }
    }

    /// <summary>
    /// Site together with the kind of change made to it, so one list can carry sites that were
    /// changed in different ways.
    /// </summary>
    public class ModifiedSite : Site
    {
        /// <summary>
        /// Says which kind of modification the site data describes.
        /// </summary>
        public SiteModifyType ModifyType { get; set; }
    }

    /// <summary>
    /// The SiteEditUIDto is used by the SBC for editing the limit parameters of AlrinorSiteEdit user interface.
    /// </summary>
    public sealed class SiteEditUIDto
    {
        /// <summary>
        /// The unique identifier of the reference station.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Whether or not to hide this reference station from all user interface lists and other resource listings. ISBC do NOT forward this flag to Smart ISBC.
        /// When set to TRUE, the reference station is shown as not connected so the user cannot use the station.
        /// </summary>
        public bool HideFromUserInterface { get; set; }
    }
    
}
