/*
 * Converts a site record in both directions between the service contract model and the core model,
 * one property at a time, so neither side needs to reference the other's type. Scalar properties
 * are assigned directly. Nested members such as the network server, cluster sites, cells and state
 * values go through their own ToCoreModel or ToWcfModel extensions, picked by each property's
 * static type. The list overloads and the paged MultipleResult overload reuse the single-item
 * methods, so a property added to Site must be mapped in both single-item methods to survive a
 * round trip.
 */
using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="Site"/>.
    /// </summary>
    public static class SiteExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.Site ToCoreModel(this Site wcfModel)
        {
            // A null source gives a null result instead of an exception, which lets the list
            // overloads pass null elements straight through.
            if (wcfModel == null)
            {
                return null;
            }

            // Only the properties listed here are carried over; any property left out keeps the
            // target type's default value after conversion.
            var coreModel = new CoreModel.Site
            {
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

            // The result is a new object, so setting its scalar properties later does not change
            // the WCF object it came from.
            return coreModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.Site> ToCoreModel(this System.Collections.Generic.IList<Site> wcfModels)
        {
            // A null list stays null rather than becoming an empty list, so callers can still tell
            // "no list" apart from "a list with no sites".
            if (wcfModels == null)
            {
                return null;
            }

            // Order and count are kept, and null elements stay null because the single-item method
            // returns null for them; for example [siteA, null] becomes [coreA, null]. ToList runs
            // the conversion at once, so later changes to the input list do not reach the result.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static Site ToWcfModel(this CoreModel.Site coreModel)
        {
            // Same null rule as the reverse direction: a null core site maps to a null WCF site.
            if (coreModel == null)
            {
                return null;
            }

            // This must stay in step with the assignments in ToCoreModel; a property mapped in one
            // direction but not the other is lost on a round trip.
            var wcfModel = new Site
            {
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

            // The nested values were converted by their own extension methods, so whatever those
            // methods return for null or empty input ends up in these properties unchanged.
            return wcfModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<Site> ToWcfModel(this System.Collections.Generic.IList<CoreModel.Site> coreModels)
        {
            // As in the reverse list overload, a null input yields null and not an empty list.
            if (coreModels == null)
            {
                return null;
            }

            // Each element is converted by the single-item ToWcfModel, so nulls, order and length
            // carry through, and the new list is built eagerly.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static MultipleResult<Site> ToWcfModel(this CoreModel.MultipleResult<CoreModel.Site> coreModel)
        {
            // TotalCount is copied as given and is not recomputed from Entries, so it can differ
            // from the array length, for example a count of 250 with only 25 entries in a paged
            // result. Entries become an array, while the list overloads above return lists.
            return coreModel == null ? null : new MultipleResult<Site> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
