/*
 * Checks GPSTime's conversion between DateTime and week plus time of week, its leap second table,
 * its arithmetic, and its rejection of weeks and dates before the GPS epoch.
 */
using System;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Math.Tests
{
    public class GPSTimeTests
    {
        [Fact]
        public void DateTimeConvertsToGpsWeekAndBack()
        {
            var utc = new DateTime(2020, 6, 15, 12, 0, 0, DateTimeKind.Utc);
            var gpsTime = new GPSTime(utc);

            Assert.Equal(2110, gpsTime.GPSWeek);
            // Monday 12:00 is 36 hours, 129600 s, after the Sunday on which the GPS week starts;
            // the 18 leap seconds by which GPS time runs ahead of UTC bring it to 129618.
            Assert.Equal(129618.0, gpsTime.TimeOfWeek, 6);
            Assert.Equal(utc, gpsTime.ToDateTime(DateTimeKind.Utc));
        }

        [Fact]
        public void LeapSecondsFollowTheTableAndEphemeralEntries()
        {
            Assert.Equal(0.0, GPSTime.GetLeapSeconds(44785.0));
            Assert.Equal(1.0, GPSTime.GetLeapSeconds(44786.0));
            Assert.Equal(15.0, GPSTime.GetLeapSeconds(55000.0));

            // Adding 18 at 57754 is refused, 19 at 90000 is accepted, and a second entry at 90000
            // is refused; the accepted entry lives in static state and changes lookups after 90000
            // only.
            Assert.False(GPSTime.TryAddLeapSeconds(57754.0, 18.0));
            Assert.True(GPSTime.TryAddLeapSeconds(90000.0, 19.0));
            Assert.False(GPSTime.TryAddLeapSeconds(90000.0, 20.0));
            Assert.Equal(19.0, GPSTime.GetLeapSeconds(90001.0));
            Assert.Equal(18.0, GPSTime.GetLeapSeconds(89999.0));
        }

        [Fact]
        public void TimeOfWeekCarriesIntoWeekAndArithmeticWorks()
        {
            var time = new GPSTime(10, GPSTime.SecondsPerWeek - 1.0);
            var later = time + TimeSpan.FromSeconds(2);

            Assert.Equal(11, later.GPSWeek);
            // One second before the end of week 10, plus two seconds, carries into week 11 at time
            // of week 1.
            Assert.Equal(1.0, later.TimeOfWeek, 9);
            Assert.Equal(TimeSpan.FromSeconds(2), later - time);
            Assert.True(time < later);
            // later is 2 s after time, so it counts as smaller or equal within a 3 s tolerance but
            // not within 1 s.
            Assert.True(later.IsSmallerOrEqualTo(time, TimeSpan.FromSeconds(3)));
            Assert.False(later.IsSmallerOrEqualTo(time, TimeSpan.FromSeconds(1)));
        }

        [Fact]
        public void InvalidWeekAndDateAreRejected()
        {
            Assert.False(GPSTime.IsValidGPSWeek(-1));
            // 1979 lies before the GPS epoch, so the date is invalid.
            Assert.False(GPSTime.IsValidDateTime(new DateTime(1979, 1, 1, 0, 0, 0, DateTimeKind.Utc)));
            Assert.Throws<ArgumentException>(() => Conversion.GPSTimeToDateTime(-1, 0.0, DateTimeKind.Utc));
            Assert.Throws<ArgumentException>(() => Conversion.ModifiedJulianDateToGPSTime(40000.0));
        }

        [Fact]
        public void GpsTimeSystemRunsAheadOfUtcByTheLeapSeconds()
        {
            var utc = new DateTime(2020, 6, 15, 12, 0, 0, DateTimeKind.Utc);
            var gpsClock = utc.ApplyTimeSystem(TimeSystemKind.Gps);

            Assert.Equal(utc.AddSeconds(18), gpsClock);
            Assert.Equal(utc, gpsClock.AddLeapSeconds());
        }
    }
}
