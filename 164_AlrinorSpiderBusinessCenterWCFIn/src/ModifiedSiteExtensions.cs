/*
 * Maps a changed site record between the contract ModifiedSite and the Core.Model ModifiedSite, in
 * both directions. Most members are plain values that are assigned straight across: names, codes,
 * coordinates, antenna, receiver and operator details, and flags. ModifyType and the related
 * objects and collections go through their own ToCoreModel or ToWcfModel converters. NetworkServer
 * uses the converters in NetworkServerExtensions. The list overloads and the MultipleResult
 * overload reuse the single-object converters for each element. Null input gives null output
 * throughout.
 */
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class ModifiedSiteExtensions
    {
        /// <summary>
        /// ToCoreModel and ToWcfModel assign the same set of members in the same order. A property
        /// added to ModifiedSite has to be added to both converters, or it will be lost when a
        /// value crosses in one direction.
        /// </summary>
        public static CoreModel.ModifiedSite ToCoreModel(this ModifiedSite wcfModel)
        {
            // Returning null here lets a ModifiedSite nested inside another model be converted
            // without a null check at the call site.
            if (wcfModel == null) return null;
            // Only the last six members and ModifyType go through converters. NetworkServer is
            // handled by NetworkServerExtensions.ToCoreModel, so a null NetworkServer stays null,
            // while NetworkServerId is copied separately and is not derived from the NetworkServer
            // object.
            return new CoreModel.ModifiedSite
            {
                ModifyType = wcfModel.ModifyType.ToCoreModel(),
                Id = wcfModel.Id,
                SiteServerName = wcfModel.SiteServerName,
                SiteServerId = wcfModel.SiteServerId,
                NetworkServerHostName = wcfModel.NetworkServerHostName,
                LastUpdate = wcfModel.LastUpdate,
                RefStationId = wcfModel.RefStationId,
                SiteName = wcfModel.SiteName,
                SiteCode = wcfModel.SiteCode,
                SiteMarkerName = wcfModel.SiteMarkerName,
                SiteMarkerNumber = wcfModel.SiteMarkerNumber,
                SiteLatitude = wcfModel.SiteLatitude,
                SiteLongitude = wcfModel.SiteLongitude,
                SiteHeight = wcfModel.SiteHeight,
                AntennaType = wcfModel.AntennaType,
                AntennaManufacturer = wcfModel.AntennaManufacturer,
                AntennaRinexName = wcfModel.AntennaRinexName,
                AntennaSerialNumber = wcfModel.AntennaSerialNumber,
                AntennaTotalVerticalHeight = wcfModel.AntennaTotalVerticalHeight,
                ReceiverType = wcfModel.ReceiverType,
                ReceiverManufacturer = wcfModel.ReceiverManufacturer,
                ReceiverFirmwareVersion = wcfModel.ReceiverFirmwareVersion,
                ReceiverSerialNumber = wcfModel.ReceiverSerialNumber,
                OperatorAgencyName = wcfModel.OperatorAgencyName,
                OperatorAgencyStreet = wcfModel.OperatorAgencyStreet,
                OperatorAgencyCity = wcfModel.OperatorAgencyCity,
                OperatorAgencyState = wcfModel.OperatorAgencyState,
                OperatorAgencyZipCode = wcfModel.OperatorAgencyZipCode,
                OperatorAgencyCountry = wcfModel.OperatorAgencyCountry,
                OperatorContactName = wcfModel.OperatorContactName,
                OperatorContactEmail = wcfModel.OperatorContactEmail,
                OperatorContactPhone = wcfModel.OperatorContactPhone,
                OperatorContactMobilePhone = wcfModel.OperatorContactMobilePhone,
                HideFromUserInterface = wcfModel.HideFromUserInterface,
                NetworkServerId = wcfModel.NetworkServerId,
                NetworkServer = wcfModel.NetworkServer.ToCoreModel(),
                ClusterSites = wcfModel.ClusterSites.ToCoreModel(),
                SiteCells = wcfModel.SiteCells.ToCoreModel(),
                SiteUniqueId = wcfModel.SiteUniqueId.ToCoreModel(),
                SiteSensorState = wcfModel.SiteSensorState.ToCoreModel(),
                RawDataStatusComActivity = wcfModel.RawDataStatusComActivity.ToCoreModel()
            };
        }

        /// <summary>
        /// Builds a new List with one converted entry per input entry in the same order; a null
        /// entry comes out as null.
        /// </summary>
        public static System.Collections.Generic.IList<CoreModel.ModifiedSite> ToCoreModel(this System.Collections.Generic.IList<ModifiedSite> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// This is the reverse of ToCoreModel. NetworkServer goes through
        /// NetworkServerExtensions.ToWcfModel, and the nested collections and state objects use
        /// their own ToWcfModel converters.
        /// </summary>
        public static ModifiedSite ToWcfModel(this CoreModel.ModifiedSite coreModel)
        {
            // The guard gives a null result for a null source, as every converter here does, so
            // callers that convert nested values can pass nulls through.
            if (coreModel == null) return null;
            return new ModifiedSite
            {
                ModifyType = coreModel.ModifyType.ToWcfModel(),
                Id = coreModel.Id,
                SiteServerName = coreModel.SiteServerName,
                SiteServerId = coreModel.SiteServerId,
                NetworkServerHostName = coreModel.NetworkServerHostName,
                LastUpdate = coreModel.LastUpdate,
                RefStationId = coreModel.RefStationId,
                SiteName = coreModel.SiteName,
                SiteCode = coreModel.SiteCode,
                SiteMarkerName = coreModel.SiteMarkerName,
                SiteMarkerNumber = coreModel.SiteMarkerNumber,
                SiteLatitude = coreModel.SiteLatitude,
                SiteLongitude = coreModel.SiteLongitude,
                SiteHeight = coreModel.SiteHeight,
                AntennaType = coreModel.AntennaType,
                AntennaManufacturer = coreModel.AntennaManufacturer,
                AntennaRinexName = coreModel.AntennaRinexName,
                AntennaSerialNumber = coreModel.AntennaSerialNumber,
                AntennaTotalVerticalHeight = coreModel.AntennaTotalVerticalHeight,
                ReceiverType = coreModel.ReceiverType,
                ReceiverManufacturer = coreModel.ReceiverManufacturer,
                ReceiverFirmwareVersion = coreModel.ReceiverFirmwareVersion,
                ReceiverSerialNumber = coreModel.ReceiverSerialNumber,
                OperatorAgencyName = coreModel.OperatorAgencyName,
                OperatorAgencyStreet = coreModel.OperatorAgencyStreet,
                OperatorAgencyCity = coreModel.OperatorAgencyCity,
                OperatorAgencyState = coreModel.OperatorAgencyState,
                OperatorAgencyZipCode = coreModel.OperatorAgencyZipCode,
                OperatorAgencyCountry = coreModel.OperatorAgencyCountry,
                OperatorContactName = coreModel.OperatorContactName,
                OperatorContactEmail = coreModel.OperatorContactEmail,
                OperatorContactPhone = coreModel.OperatorContactPhone,
                OperatorContactMobilePhone = coreModel.OperatorContactMobilePhone,
                HideFromUserInterface = coreModel.HideFromUserInterface,
                NetworkServerId = coreModel.NetworkServerId,
                NetworkServer = coreModel.NetworkServer.ToWcfModel(),
                ClusterSites = coreModel.ClusterSites.ToWcfModel(),
                SiteCells = coreModel.SiteCells.ToWcfModel(),
                SiteUniqueId = coreModel.SiteUniqueId.ToWcfModel(),
                SiteSensorState = coreModel.SiteSensorState.ToWcfModel(),
                RawDataStatusComActivity = coreModel.RawDataStatusComActivity.ToWcfModel()
            };
        }

        /// <summary>
        /// A null list gives null. Otherwise each ModifiedSite is converted through the
        /// single-object ToWcfModel into a new List of the same length.
        /// </summary>
        public static System.Collections.Generic.IList<ModifiedSite> ToWcfModel(this System.Collections.Generic.IList<CoreModel.ModifiedSite> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<ModifiedSite> ToWcfModel(this CoreModel.MultipleResult<CoreModel.ModifiedSite> coreModel)
        {
            if (coreModel == null) return null;
            // TotalCount is passed through unchanged, so a page of 20 entries can still report 500
            // in all. Entries must be non-null because Select is called on it directly, and the
            // result becomes an array.
            return new MultipleResult<ModifiedSite>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
            };
        }
    }
}
