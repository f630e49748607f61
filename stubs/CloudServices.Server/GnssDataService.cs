// Stand-in for the GNSS data download web service (a SOAP service over HTTPS, which can't be hosted on
// this machine): the service object that GNSSDataRepository calls, answering with the addresses of the
// daily navigation and observation files it was given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload;

namespace CloudServices.Server
{
    public sealed class GnssDataService : IGNSSDataRepositoryService
    {
        private static readonly Uri FilesUri = new Uri("http://127.0.0.1/gnss/");

        /// <summary>
        /// The days with a navigation file.
        /// </summary>
        public List<DateTime> NavigationDays { get; } = new List<DateTime>();

        /// <summary>
        /// The days with an observation file, by station id ("station_provider").
        /// </summary>
        public Dictionary<string, List<DateTime>> ObservationDays { get; } = new Dictionary<string, List<DateTime>>();

        public List<Uri> GetNavigationDataUrls(GPSTime observationStart, TimeSpan duration) =>
            InRange(NavigationDays, observationStart, duration).Select(day => new Uri(FilesUri, $"nav/{day:yyyyMMdd}.nav")).ToList();

        public List<Uri> GetObservationsDataUrls(List<string> stationIds, GPSTime observationStart, TimeSpan duration) =>
            stationIds.Where(ObservationDays.ContainsKey)
                      .SelectMany(id => InRange(ObservationDays[id], observationStart, duration).Select(day => new Uri(FilesUri, $"obs/{id}/{day:yyyyMMdd}.obs")))
                      .ToList();

        public Dictionary<GPSTime, List<GNSSDownloadItem>> GetEphemerisDataUrls(GPSTime observationStart, TimeSpan duration) => throw new NotSupportedException();

        public Task<List<byte[]>> GetGNSSMessageGroupsAsync(GPSTime startTime, TimeSpan duration) => throw new NotSupportedException();

        public List<Uri> GetPreciseEphemerisDataUrls(GPSTime observationStart, TimeSpan duration, bool useFinalOrbits) => throw new NotSupportedException();

        private static IEnumerable<DateTime> InRange(IEnumerable<DateTime> days, GPSTime start, TimeSpan duration)
        {
            DateTime first = start.ToDateTime().Date;
            DateTime last = (start + duration).ToDateTime().Date;
            return days.Where(day => day >= first && day <= last);
        }
    }
}
