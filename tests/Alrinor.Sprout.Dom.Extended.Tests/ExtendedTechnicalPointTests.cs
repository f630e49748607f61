using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedTechnicalPointTests
    {
        // At latitude 0, longitude 0 the local up is the earth-centred X axis and north its Z axis. The attitude turns
        // the pole (its Z axis) by 80 degrees about the earth-centred Y axis, so it leans 10 degrees from the plumb line
        // towards north, and the pole's X axis points south.
        [Fact]
        public void The_tilt_of_a_GNSS_point_is_computed_from_its_attitude()
        {
            var halfTurn = 40 * System.Math.PI / 180;
            var point = new TechnicalPoint
            {
                Position = new Position(new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.WGS84, CoordinateSystem = CoordinateSystemKind.Ellipsoidal, HeightKind = HeightKind.Ellipsoidal }, 0, 0, 100),
                GNSSPppMeasurementInfo = new GNSSPppMeasurementInfo
                {
                    AttitudeInfo = new GNSSAttitudeInfo
                    {
                        Attitude = new Quaternion4D(0, System.Math.Sin(halfTurn), 0, System.Math.Cos(halfTurn)),
                        AttitudeQuality = new Quality { MeanError = 1, Q11 = 1e-6, Q22 = 4e-6, Q33 = 9e-6, Q12 = 0, Q13 = 0, Q23 = 0 },
                    },
                },
            };

            var extended = new ExtendedTechnicalPoint(point, null, TransformationSetProvider.Empty, null, true);

            Assert.Equal(10 * System.Math.PI / 180, extended.Tilt, 9);
            Assert.Equal(0, extended.TiltDirection, 9);
            Assert.Equal(System.Math.PI, extended.Heading, 9);
            // The tilt turns about the local east axis (earth-centred Y), the heading about the plumb line (X).
            Assert.Equal(2e-3, extended.TiltStandardDeviation, 9);
            Assert.Equal(1e-3, extended.HeadingStandardDeviation, 9);
        }
    }
}
