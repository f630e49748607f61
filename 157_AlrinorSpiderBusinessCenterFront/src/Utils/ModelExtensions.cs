/*
 * Turns service-layer site records into map-marker view models, and uploaded form files into email
 * attachments. Both Site and ModifiedSite go through one private status rule, so a marker's Status
 * always comes from the sensor flags and the raw-data activity in the same way. The ModifiedSite
 * path stops early for deletions and then sends only the id and a deleted flag. Attachment
 * conversion is lazy: each file stream is opened and read only when the returned sequence is
 * enumerated, and again on every enumeration.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Frontend.Models;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;
    using Microsoft.AspNetCore.Http;

    /// <summary>
    /// Model extensions helper class
    /// </summary>
    public static class ModelExtensions
    {
        /// <summary>
        /// Get Site Status.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns>The <see cref="SiteStatus"/>.</returns>
        public static SiteStatus GetSiteStatus(this Site site)
        {
            // Both GetSiteStatus overloads pass the same two fields to the shared rule, so a Site
            // and a ModifiedSite in the same state get the same status.
            return ReceivingNoData(site.SiteSensorState, site.RawDataStatusComActivity);
        }

        /// <summary>
        /// Get Site Status.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns>The <see cref="SiteStatus"/>.</returns>
        public static SiteStatus GetSiteStatus(this ModifiedSite site)
        {
            return ReceivingNoData(site.SiteSensorState, site.RawDataStatusComActivity);
        }

        /// <summary>
        /// Site is Receiving No data or Receiving data.
        /// </summary>
        /// <param name="siteSensorState">The Site Sensor State.</param>
        /// <param name="rawDataStatus">The Raw Data Status.</param>
        /// <returns>The <see cref="SiteStatus"/>.</returns>
        private static SiteStatus ReceivingNoData(SiteSensorStateFlags siteSensorState, RawDataStatusComActivity rawDataStatus)
        {
            // None is tested first because HasFlag(Connected) is also false for None, and without
            // this check a site with no flags at all would be reported as Disconnected instead of
            // Unavailable.
            if (siteSensorState == SiteSensorStateFlags.None)
            {
                return SiteStatus.Unavailable;
            }

            // A site with some flags set but not Connected ends here. The raw-data activity is
            // only looked at for connected sites.
            if (!siteSensorState.HasFlag(SiteSensorStateFlags.Connected))
            {
                return SiteStatus.Disconnected;
            }

            // A connected site counts as receiving when activity is ReceiveData or NO_SITE_ERROR.
            // Any other activity value falls through to ReceivingNoData.
            if (rawDataStatus == RawDataStatusComActivity.ReceiveData || rawDataStatus == RawDataStatusComActivity.NO_SITE_ERROR)
            {
                return SiteStatus.ReceivingData;
            }

            return SiteStatus.ReceivingNoData;
        }

        /// <summary>
        /// Map Site to MapMarker Object.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns>The <see cref="SiteMapMarker"/>.</returns>
        public static SiteMapMarker SiteToMarker(this Site site)
        {
            // UsedForNetworkProcessing is true exactly when the DisableNetproc bit is clear in the
            // sensor flags. For example, flags with Connected and DisableNetproc set give false.
            return new SiteMapMarker
            {
                Id = site.Id,
                Latitude = site.SiteLatitude,
                Longitude = site.SiteLongitude,
                Height = site.SiteHeight,
                SiteServer = site.SiteServerName,
                SiteName = site.SiteName,
                SiteId = site.SiteUniqueId.SiteId,
                SiteCode = site.SiteCode,
                NetworkServerHostName = site.NetworkServerHostName,
                MarkerName = site.SiteMarkerName,
                MarkerNumber = site.SiteMarkerNumber,
                LastUpdateDateTime = site.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"),
                ReceiverManufacturer = site.ReceiverManufacturer,
                ReceiverType = site.ReceiverType,
                ReceiverSerialNumber = site.ReceiverSerialNumber,
                ReceiverFirmWare = site.ReceiverFirmwareVersion,
                AntennaManufacturer = site.AntennaManufacturer,
                AntennaType = site.AntennaType,
                AntennaSerialNumber = site.AntennaSerialNumber,
                AntennaHeight = site.AntennaTotalVerticalHeight,
                ReferenceStationId = site.RefStationId,
                Status = site.GetSiteStatus(),
                HideFromUserInterface = site.HideFromUserInterface,
                UsedForNetworkProcessing = ((int)site.SiteSensorState & (int)SiteSensorStateFlags.DisableNetproc) == 0,
                SiteServerId = site.SiteServerId
            };
        }

        /// <summary>
        /// Map Site to ModifiedMapMarker Object.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns>The <see cref="SiteMapMarker"/>.</returns>
        public static ModifiedSiteMapMarker SiteToMarker(this ModifiedSite site)
        {
            // A deleted marker carries only Id and Deleted = true. Every other field keeps its
            // default, and no status is worked out for it.
            if (site.ModifyType == SiteModifyType.Deleted)
            {
                return new ModifiedSiteMapMarker { Deleted = true, Id = site.Id };
            }

            // This mapping repeats the Site overload field for field, so a field added to one
            // should be added to the other as well.
            return new ModifiedSiteMapMarker
            {
                Id = site.Id,
                Latitude = site.SiteLatitude,
                Longitude = site.SiteLongitude,
                Height = site.SiteHeight,
                SiteServer = site.SiteServerName,
                SiteName = site.SiteName,
                SiteId = site.SiteUniqueId.SiteId,
                SiteCode = site.SiteCode,
                NetworkServerHostName = site.NetworkServerHostName,
                MarkerName = site.SiteMarkerName,
                MarkerNumber = site.SiteMarkerNumber,
                LastUpdateDateTime = site.LastUpdate.ToString("yyyy-MM-dd HH:mm:ss"),
                ReceiverManufacturer = site.ReceiverManufacturer,
                ReceiverType = site.ReceiverType,
                ReceiverSerialNumber = site.ReceiverSerialNumber,
                ReceiverFirmWare = site.ReceiverFirmwareVersion,
                AntennaManufacturer = site.AntennaManufacturer,
                AntennaType = site.AntennaType,
                AntennaSerialNumber = site.AntennaSerialNumber,
                AntennaHeight = site.AntennaTotalVerticalHeight,
                ReferenceStationId = site.RefStationId,
                Status = site.GetSiteStatus(),
                HideFromUserInterface = site.HideFromUserInterface,
                UsedForNetworkProcessing = ((int)site.SiteSensorState & (int)SiteSensorStateFlags.DisableNetproc) == 0,
                SiteServerId = site.SiteServerId
            };
        }

        /// <summary>
        /// Map Site to MapMarker Object (With minimum Information)
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns>The <see cref="SiteMapMarker"/>.</returns>
        public static SiteMapMarker SiteToMarkerMin(this Site site)
        {
            // Only position, height and code are filled in. Id, Status and the rest stay at their
            // defaults, so this marker cannot be told apart from others by Id.
            return new SiteMapMarker
            {
                Latitude = site.SiteLatitude,
                Longitude = site.SiteLongitude,
                Height = site.SiteHeight,
                SiteCode = site.SiteCode
            };
        }

        /// <summary>
        /// Converts the files to a model.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>The <see cref="IEnumerable{EmailAttachment}"/>.</returns>
        public static IEnumerable<EmailAttachment> ToModel(this IEnumerable<IFormFile> files)
        {
            // A null sequence gives null, not an empty sequence, and null entries in it are
            // skipped.
            return files?.Where(x => x != null)
                .Select(x =>
                {
                    // The buffer is sized from the reported Length, so the whole file is held in
                    // memory. If the stream ends early, the bytes after the last read stay zero.
                    byte[] buffer = new byte[x.Length];
                    using (Stream fileStream = x.OpenReadStream())
                    {
                        // One Read call is not guaranteed to fill the buffer, so Read is repeated
                        // until the buffer is full or the stream ends.
                        var bytesRead = 0;
                        int read;
                        // Each call asks only for the bytes still missing. For example, with
                        // Length 10 and a first read of 6, the next call asks for 4 at offset 6. A
                        // read of 0 ends the loop.
                        while (bytesRead < buffer.Length && (read = fileStream.Read(buffer, bytesRead, (int)x.Length - bytesRead)) > 0)
                        {
                            bytesRead += read;
                        }
                    }

                    // ContentType and FileName are copied unchanged from the uploaded form file.
                    return new EmailAttachment
                    {
                        Content = buffer,
                        ContentType = x.ContentType,
                        FileName = x.FileName
                    };
                });
        }
    }
}
