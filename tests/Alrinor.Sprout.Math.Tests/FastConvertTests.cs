/*
 * Checks that FastConvert.ToISO8601 writes a UTC time with offset +00:00 and a local time with the
 * local zone's offset, with the zone changed for the duration.
 */
using System;
using Xunit;

namespace Alrinor.Sprout.Math.Tests
{
    public class FastConvertTests
    {
        [Fact]
        public void UtcTimeWithZoneIsWrittenWithZeroOffset()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // A machine whose local zone is not UTC (Mono reads TZ).
                Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
                // TimeZoneInfo caches the local zone, so the cache is cleared for the new TZ to
                // take effect.
                TimeZoneInfo.ClearCachedData();

                var utc = new DateTime(2020, 6, 15, 12, 30, 45, DateTimeKind.Utc);
                Assert.Equal("2020-06-15T12:30:45+00:00", FastConvert.ToISO8601(utc, 0, true));
                Assert.Equal("2020-06-15T21:30:45+09:00", FastConvert.ToISO8601(utc.ToLocalTime(), 0, true));
            }
            finally
            {
                // Restores the previous TZ, deleting it if it was unset, and clears the cache
                // again so later code sees the original zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
