/*
 * WCF service contract of the GNSS download web service. Compared with the repository interface,
 * it uses concrete List and Dictionary types and returns message groups as raw byte arrays. It
 * names stations by string id and picks precise ephemeris with a final-orbits flag instead of a
 * provider name. No operation takes a cancellation token.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Service.Contracts.GnssInternetDownload
{
    /// <summary>
    /// The GNSS data download web service: addresses of navigation, ephemeris and observation files, and message groups.
    /// </summary>
    [ServiceContract]
    public interface IGNSSDataRepositoryService
    {
        [OperationContract]
        Dictionary<GPSTime, List<GNSSDownloadItem>> GetEphemerisDataUrls(GPSTime observationStart, TimeSpan duration);

        [OperationContract]
        Task<List<byte[]>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration);

        [OperationContract]
        List<Uri> GetNavigationDataUrls(GPSTime observationStart, TimeSpan duration);

        [OperationContract]
        List<Uri> GetObservationsDataUrls(List<string> stationIds, GPSTime observationStart, TimeSpan duration);

        [OperationContract]
        List<Uri> GetPreciseEphemerisDataUrls(GPSTime observationStart, TimeSpan duration, bool useFinalOrbits);
    }
}
