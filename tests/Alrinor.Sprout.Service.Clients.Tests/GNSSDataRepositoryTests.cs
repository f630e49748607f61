/*
 * Checks that GNSSDataRepository turns a start time and a duration into download URLs only for
 * days that GnssDataService reports as available, both for navigation data and for per-station
 * observations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Clients.GnssInternetDownload;
using CloudServices.Server;
using Xunit;

namespace Alrinor.Sprout.Service.Clients.Tests
{
    public class GNSSDataRepositoryTests
    {
        [Fact]
        public void DataUrls_AreTheFilesOfTheObservationDaysAndStations()
        {
            var service = new GnssDataService();
            // Navigation files exist for three days, and the third is several days after the
            // second.
            service.NavigationDays.AddRange(new[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 2), new DateTime(2024, 3, 5) });
            // Observation files exist only for the second day, under a key that joins station id
            // and provider with an underscore.
            service.ObservationDays["BASE1_SmartNet"] = new List<DateTime> { new DateTime(2024, 3, 2) };
            var repository = new GNSSDataRepository(service);
            var start = new GPSTime(new DateTime(2024, 3, 1, 22, 0, 0, DateTimeKind.Utc));
            var station = new GNSSReferenceStation { StationId = "BASE1", DataProvider = "SmartNet" };

            // The span starts at 22:00 UTC and lasts four hours, so it ends at 02:00 the next day.
            // Only the first two navigation days fall inside it, and the later day is left out.
            var navigation = repository.GetNavigationDataUrls(start, TimeSpan.FromHours(4)).Select(u => u.AbsolutePath);
            // Only the second day has observations for the station, so a single URL results even
            // though the span touches two days.
            var observations = repository.GetObservationsDataUrls(new[] { station }, start, TimeSpan.FromHours(4)).Select(u => u.AbsolutePath);

            Assert.Equal(new[] { "/gnss/nav/20240301.nav", "/gnss/nav/20240302.nav" }, navigation);
            Assert.Equal(new[] { "/gnss/obs/BASE1_SmartNet/20240302.obs" }, observations);
        }
    }
}
