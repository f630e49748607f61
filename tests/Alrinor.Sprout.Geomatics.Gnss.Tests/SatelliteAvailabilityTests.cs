/*
 * Places one GPS satellite on a circular equatorial orbit straight over latitude 0, longitude 0,
 * then checks the elevation and visibility that GNSSSatelliteAvailability reports from a station
 * beneath it and from one a quarter turn of longitude away.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Gnss.Tests
{
    public class SatelliteAvailabilityTests
    {
        [Fact]
        public void A_satellite_is_at_the_zenith_below_it_and_under_the_horizon_a_quarter_turn_away()
        {
            // A circular equatorial orbit whose node is at Greenwich at the reference time: the
            // satellite is then above latitude 0, longitude 0.
            const uint toe = 345600;
            // Omega0 is the Earth rotation rate times Toe, which cancels the rotation term at Toe
            // and leaves the node at longitude 0; SqrtA gives a semi-major axis of 26560 km.
            var ephemeris = new GpsEphemeris { SvId = 5, WN = 2100, Toe = toe, SqrtA = System.Math.Sqrt(26560e3), Omega0 = 7.2921151467e-5 * toe,
                M0 = 0, DeltaN = 0, Eccentricity = 0, ArgPerigee = 0, I0 = 0, IDot = 0, OmegaDot = 0, Cuc = 0, Cus = 0, Crc = 0, Crs = 0, Cic = 0, Cis = 0 };
            var groups = new[] { new GNSSMessageGroup { GpsEphemeris = new List<IGpsEphemeris> { ephemeris } } };
            var epochs = new[] { new GPSTime(2100, toe), new GPSTime(2100, toe + 86400) };
            // X and Y act as latitude and longitude in radians here, so aside lies 90 degrees of
            // longitude from below.
            var below = new Position { CRS = CoordinateReferenceSystem.WGS84, X = 0, Y = 0, Z = 0 };
            var aside = new Position { CRS = CoordinateReferenceSystem.WGS84, X = 0, Y = System.Math.PI / 2, Z = 0 };

            var calculation = new GNSSSatelliteAvailability();
            var fromBelow = calculation.CalculateSatelliteAvailability(below, null, EphemerisKind.Broadcast, 0.2, SatelliteSystem.None, null, epochs, null, groups);
            var fromAside = calculation.CalculateSatelliteAvailability(aside, null, EphemerisKind.Broadcast, 0.2, SatelliteSystem.None, null, epochs, null, groups);

            var zenith = Assert.Single(fromBelow.ElevationAzimuth[new GNSSSatelliteId(SatelliteSystem.GPS, 5)]);
            Assert.Equal(System.Math.PI / 2, zenith.Elevation, 6);
            Assert.Equal(GNSSElevationAzimuth.Visibility.Visible, zenith.Status);
            // From 90 degrees away the satellite, 26560 km from the centre, sits about 0.24 rad
            // below the horizon, so no cutoff angle can let it through.
            var low = Assert.Single(fromAside.ElevationAzimuth[new GNSSSatelliteId(SatelliteSystem.GPS, 5)]);
            Assert.True(low.Elevation < 0);
            Assert.Equal(GNSSElevationAzimuth.Visibility.BeyondCutOffAngle, low.Status);
            Assert.Empty(fromBelow.DOPs);
        }
    }
}
