/*
 * Checks Module1.IsWithinWindow using a window from second 10800 to second 14400 of GPS week 2100.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Gnss.Tests
{
    public class EphemerisWindowTests
    {
        private static readonly GPSTime Start = new GPSTime(2100, 10800);
        private static readonly GPSTime End = new GPSTime(2100, 14400);

        [Fact]
        public void An_ephemeris_is_used_when_its_reference_time_lies_in_the_widened_window()
        {
            var ephemeris = new GpsEphemeris { WN = 2100, Toe = 7200 };

            // Widening by one hour moves the start to 10800 − 3600 = 7200, which reaches Toe.
            // Widening by 59 minutes stops at 7260, which does not.
            Assert.True(Module1.IsWithinWindow(Start, End, TimeSpan.FromHours(1), ephemeris));
            Assert.False(Module1.IsWithinWindow(Start, End, TimeSpan.FromMinutes(59), ephemeris));
        }

        [Fact]
        public void A_galileo_almanac_week_is_moved_onto_the_gps_week_scale()
        {
            // Week 1076 plus 1024 gives 2100, and Toa 12000 then lies inside the window without
            // any widening.
            var almanac = new GalileoAlmanac { WN = 2100 - 1024, Toa = 12000 };

            Assert.True(Module1.IsWithinWindow(Start, End, TimeSpan.Zero, almanac));
        }
    }
}
