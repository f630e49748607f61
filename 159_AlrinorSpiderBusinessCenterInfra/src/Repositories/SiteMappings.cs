/*
 * Copies the fields of a site between the stored entity and the model returned to callers, all
 * through one private Copy. ToCoreModel and ToCoreModelChanged build a new object and then set the
 * key and network server id on top of the copied fields. AssignFromCoreToDb instead writes onto an
 * existing stored site and keeps its key. Sensor state and communication activity are copied to
 * callers only when status access is allowed; the stored direction always copies them.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    /// <summary>
    /// Copies between stored sites and the sites that callers see.
    /// </summary>
    internal static class SiteMappings
    {
        /// <summary>
        /// "SiteId_SiteServerHostName", e.g. site 7 on host "gw1" gives "7_gw1".
        /// </summary>
        internal static string GetUniqueId(this Site site)
        {
            return site.SiteUniqueId.SiteId + "_" + site.SiteUniqueId.SiteServerHostName;
        }

        /// <summary>
        /// Without status access the sensor state and activity are left at their defaults.
        /// </summary>
        internal static Site ToCoreModel(this Site site, bool allowStatusAccess)
        {
            var result = new Site();
            Copy(site, result, allowStatusAccess);
            result.Id = site.Id;
            result.NetworkServerId = site.NetworkServerId;
            return result;
        }

        /// <summary>
        /// Works like ToCoreModel, but the result is a ModifiedSite already marked AddedOrModified,
        /// so a change list can carry it without a further step.
        /// </summary>
        internal static ModifiedSite ToCoreModelChanged(this Site site, bool allowStatusAccess)
        {
            var result = new ModifiedSite { ModifyType = SiteModifyType.AddedOrModified };
            Copy(site, result, allowStatusAccess);
            result.Id = site.Id;
            result.NetworkServerId = site.NetworkServerId;
            return result;
        }

        /// <summary>
        /// Id and NetworkServerId are not copied, so the stored site keeps its own key. The network
        /// server comes from the arguments, both as a host name and as the linked entity, and
        /// overwrites the host name that Copy has just set.
        /// </summary>
        internal static void AssignFromCoreToDb(this Site dbSite, Site coreSite, string networkServerName, NetworkServer networkServer)
        {
            Copy(coreSite, dbSite, true);
            dbSite.NetworkServerHostName = networkServerName;
            dbSite.NetworkServer = networkServer;
        }

        /// <summary>
        /// Copies every field except Id, NetworkServerId and the NetworkServer link; callers set
        /// those themselves.
        /// </summary>
        private static void Copy(Site from, Site to, bool withStatus)
        {
            // A fresh SiteUniqueId is made so the two sites never share one instance, which
            // matters because the context maps it as owned by each site; a null one stays null.
            to.SiteUniqueId = from.SiteUniqueId == null ? null : new SiteUniqueId { SiteId = from.SiteUniqueId.SiteId, SiteServerHostName = from.SiteUniqueId.SiteServerHostName };
            if (withStatus)
            {
                to.SiteSensorState = from.SiteSensorState;
                to.RawDataStatusComActivity = from.RawDataStatusComActivity;
            }
            to.SiteServerName = from.SiteServerName;
            to.SiteServerId = from.SiteServerId;
            to.NetworkServerHostName = from.NetworkServerHostName;
            to.LastUpdate = from.LastUpdate;
            to.RefStationId = from.RefStationId;
            to.SiteName = from.SiteName;
            to.SiteCode = from.SiteCode;
            to.SiteMarkerName = from.SiteMarkerName;
            to.SiteMarkerNumber = from.SiteMarkerNumber;
            to.SiteLatitude = from.SiteLatitude;
            to.SiteLongitude = from.SiteLongitude;
            to.SiteHeight = from.SiteHeight;
            to.AntennaType = from.AntennaType;
            to.AntennaManufacturer = from.AntennaManufacturer;
            to.AntennaRinexName = from.AntennaRinexName;
            to.AntennaSerialNumber = from.AntennaSerialNumber;
            to.AntennaTotalVerticalHeight = from.AntennaTotalVerticalHeight;
            to.ReceiverType = from.ReceiverType;
            to.ReceiverManufacturer = from.ReceiverManufacturer;
            to.ReceiverFirmwareVersion = from.ReceiverFirmwareVersion;
            to.ReceiverSerialNumber = from.ReceiverSerialNumber;
            to.OperatorAgencyName = from.OperatorAgencyName;
            to.OperatorAgencyStreet = from.OperatorAgencyStreet;
            to.OperatorAgencyCity = from.OperatorAgencyCity;
            to.OperatorAgencyState = from.OperatorAgencyState;
            to.OperatorAgencyZipCode = from.OperatorAgencyZipCode;
            to.OperatorAgencyCountry = from.OperatorAgencyCountry;
            to.OperatorContactName = from.OperatorContactName;
            to.OperatorContactEmail = from.OperatorContactEmail;
            to.OperatorContactPhone = from.OperatorContactPhone;
            to.OperatorContactMobilePhone = from.OperatorContactMobilePhone;
            to.HideFromUserInterface = from.HideFromUserInterface;
        }
    }
}
