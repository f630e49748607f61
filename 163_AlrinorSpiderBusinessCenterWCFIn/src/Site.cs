/*
 * Defines the WCF data contract for a site: inherited sensor and activity state from SiteState,
 * plus location, antenna, receiver, operator and server details. A small SiteEditUIDto carries
 * only the fields a visibility edit needs. Every property is a DataMember, so each travels in the
 * message. Any member absent on receipt keeps its default value, such as 0 for Id or null for the
 * two lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// The KnownType entry lets the serializer accept a ModifiedSite instance wherever a Site is
    /// declared; without it such an instance fails to serialize or deserialize.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ModifiedSite))]
    public class Site : SiteState
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string SiteServerName { get; set; }

        [DataMember]
        public int SiteServerId { get; set; }

        [DataMember]
        public string NetworkServerHostName { get; set; }

        [DataMember]
        public DateTime LastUpdate { get; set; }

        [DataMember]
        public int RefStationId { get; set; }

        [DataMember]
        public string SiteName { get; set; }

        [DataMember]
        public string SiteCode { get; set; }

        [DataMember]
        public string SiteMarkerName { get; set; }

        [DataMember]
        public string SiteMarkerNumber { get; set; }

        /// <summary>
        /// Latitude, longitude and height are non-nullable doubles, so an unset position arrives as
        /// 0 rather than null.
        /// </summary>
        [DataMember]
        public double SiteLatitude { get; set; }

        [DataMember]
        public double SiteLongitude { get; set; }

        [DataMember]
        public double SiteHeight { get; set; }

        [DataMember]
        public string AntennaType { get; set; }

        [DataMember]
        public string AntennaManufacturer { get; set; }

        [DataMember]
        public string AntennaRinexName { get; set; }

        [DataMember]
        public string AntennaSerialNumber { get; set; }

        [DataMember]
        public double AntennaTotalVerticalHeight { get; set; }

        [DataMember]
        public string ReceiverType { get; set; }

        [DataMember]
        public string ReceiverManufacturer { get; set; }

        [DataMember]
        public string ReceiverFirmwareVersion { get; set; }

        [DataMember]
        public string ReceiverSerialNumber { get; set; }

        [DataMember]
        public string OperatorAgencyName { get; set; }

        [DataMember]
        public string OperatorAgencyStreet { get; set; }

        [DataMember]
        public string OperatorAgencyCity { get; set; }

        [DataMember]
        public string OperatorAgencyState { get; set; }

        [DataMember]
        public string OperatorAgencyZipCode { get; set; }

        [DataMember]
        public string OperatorAgencyCountry { get; set; }

        [DataMember]
        public string OperatorContactName { get; set; }

        [DataMember]
        public string OperatorContactEmail { get; set; }

        [DataMember]
        public string OperatorContactPhone { get; set; }

        [DataMember]
        public string OperatorContactMobilePhone { get; set; }

        [DataMember]
        public bool HideFromUserInterface { get; set; }

        /// <summary>
        /// NetworkServerId and NetworkServer are serialized independently; nothing here keeps the
        /// id and the nested object in step.
        /// </summary>
        [DataMember]
        public int? NetworkServerId { get; set; }

        [DataMember]
        public NetworkServer NetworkServer { get; set; }

        [DataMember]
        public IList<ClustersXSites> ClusterSites { get; set; }

        [DataMember]
        public IList<CellsXSites> SiteCells { get; set; }
    }

    /// <summary>
    /// Carries only Id and HideFromUserInterface, so an edit through this type sends no other site
    /// data.
    /// </summary>
    [DataContract]
    public class SiteEditUIDto
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public bool HideFromUserInterface { get; set; }
    }
}
