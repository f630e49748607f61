/*
 * Contract for the source of downloadable GNSS data, where every query covers a GPS start time
 * plus a duration. Ephemeris addresses come grouped by GPS time and observation addresses come per
 * reference station. Precise ephemeris addresses can be asked for from a named provider, null by
 * default. Message groups are fetched asynchronously, with or without a cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload
{
    /// <summary>
    /// GNSS data to download from the internet for an observation time span.
    /// </summary>
    public interface IGNSSDataRepository
    {
        IDictionary<GPSTime, List<GNSSDownloadItem>> GetEphemerisDataUrls(GPSTime observationStart, TimeSpan duration);

        Task<List<GNSSMessageGroup>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration);

        Task<List<GNSSMessageGroup>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration, CancellationToken cancellationToken);

        IEnumerable<Uri> GetNavigationDataUrls(GPSTime observationStart, TimeSpan duration);

        IEnumerable<Uri> GetObservationsDataUrls(IEnumerable<IGNSSReferenceStation> stations, GPSTime observationStart, TimeSpan duration);

        IEnumerable<Uri> GetPreciseEphemerisDataUrls(GPSTime observationStart, TimeSpan duration, string dataProvider = null);
    }
}
