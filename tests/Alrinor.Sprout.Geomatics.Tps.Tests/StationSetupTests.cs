/*
 * Checks station setup methods on synthetic observations generated from a known station at N 1000,
 * E 2000, H 100 with an orientation of 0.5 rad, so a correct solution returns those values. The
 * tests cover a resection from three control points, a height transfer with one biased height
 * difference, and a refused height request for multiple backsights. They also cover the default
 * options of orienting to an object and the scaling of coordinate deviations by a quality record.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Tps.Tests
{
    public class StationSetupTests
    {
        // Station at N 1000, E 2000, H 100 with the circle zero turned by 0.5 rad; instrument 1.5 m, reflector 1.8 m.
        private const double Orientation = 0.5;

        /// <summary>
        /// Inverts the geometry of a sight from the known station. atan2(de, dn) gives the azimuth
        /// from north toward east, and subtracting the orientation gives the circle reading,
        /// wrapped into [0, 2pi); for A, at dn 100 and de 0, that reading is 2pi - 0.5.
        /// </summary>
        private static TPSSetupObservation Observation(TPSInstrumentSetup setup, string id, double n, double e, double h)
        {
            var target = new TechnicalPoint { PointRole = PointRole.Control, Position = new Position(CoordinateReferenceSystem.LocalGrid, n, e, h, DimensionKind.XYZ) };
            target.AbstractPoint = new AbstractPoint(id);
            double dn = n - 1000.0, de = e - 2000.0, dh = h - 100.0;
            double distance = System.Math.Sqrt(dn * dn + de * de);
            double hz = System.Math.Atan2(de, dn) - Orientation;
            // The sight runs from the instrument axis at H + 1.5 to the reflector at h + 1.8, so
            // its height difference is dh + 0.3; for A that is 1.3 m over 100 m.
            var measurement = new TPSMeasurement
            {
                HorizontalAngle = hz < 0 ? hz + 2 * System.Math.PI : hz,
                VerticalAngle = System.Math.PI / 2 - System.Math.Atan2(dh - 1.5 + 1.8, distance),
                HorizontalDistance = distance,
                VerticalDistance = dh - 1.5 + 1.8,
                SlopeDistance = System.Math.Sqrt(distance * distance + System.Math.Pow(dh - 1.5 + 1.8, 2)),
                Source = setup,
                Target = new TPSTarget { TechnicalPoint = target, ReflectorHeight = 1.8 },
            };
            // PositionAndHeight lets each target count toward both the plan position and the
            // height.
            return new TPSSetupObservation { Measurement = measurement, TargetSource = target, FreeStationTargetUsage = FreeStationTargetUsage.PositionAndHeight };
        }

        [Fact]
        public void Resection_FindsStationOrientationAndHeight()
        {
            // The NaN station coordinates leave position and height to the resection, and the
            // options ask it for all three results.
            var setup = new TPSInstrumentSetup
            {
                InstrumentHeight = 1.5,
                TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, double.NaN, double.NaN, double.NaN, DimensionKind.XYZ) },
                SetupApplication = new TPSSetupApplication
                {
                    SetupMethod = TPSSetupMethod.Resection,
                    SetupCalculationOptions = SetupCalculationOptions.Position | SetupCalculationOptions.Height | SetupCalculationOptions.Orientation,
                },
            };
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "A", 1100.0, 2000.0, 101.0));
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "B", 1000.0, 2100.0, 99.0));
            // A lies north, B east, and C 100 m south and 50 m west, 111.80 m away, so the targets
            // surround the station on different sides.
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "C", 900.0, 1950.0, 100.5));

            var stationSetup = new StationSetup(new Lazy<ITransformationSetProvider>(() => null), setup);

            Assert.True(stationSetup.TryCalculate());
            // X holds north and Y holds east, matching how the helper computed dn and de.
            Assert.Equal(1000.0, setup.TechnicalPoint.Position.X, 6);
            Assert.Equal(2000.0, setup.TechnicalPoint.Position.Y, 6);
            Assert.Equal(100.0, setup.TechnicalPoint.Position.Z, 6);
            Assert.Equal(Orientation, setup.OrientationAzimuth, 9);
        }

        [Fact]
        public void HeightTransfer_TakesTheMeanHeightFromTheTargets()
        {
            // Known station position; no options set, so the setup method chooses them.
            var setup = new TPSInstrumentSetup
            {
                InstrumentHeight = 1.5,
                TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 1000.0, 2000.0, double.NaN, DimensionKind.XYZ) },
                SetupApplication = new TPSSetupApplication { SetupMethod = TPSSetupMethod.HeightTransfer },
            };
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "A", 1100.0, 2000.0, 101.0));
            var second = Observation(setup, "B", 1000.0, 2100.0, 99.0);
            // B reads its height difference 0.02 m too large, so the station lands 0.01 m low.
            second.Measurement.VerticalDistance += 0.02;
            setup.SetupApplication.SetupObservations.Add(second);

            var stationSetup = new StationSetup(new Lazy<ITransformationSetProvider>(() => null), setup);

            Assert.True(stationSetup.TryCalculate());
            // A gives 101 + 1.8 - 1.5 - 1.3 = 100; B, reading -0.68 instead of -0.7, gives 99 +
            // 1.8 - 1.5 + 0.68 = 99.98; their mean is 99.99.
            Assert.Equal(99.99, setup.TechnicalPoint.Position.Z, 6);
            // The known plan position is kept.
            Assert.Equal(1000.0, setup.TechnicalPoint.Position.X, 6);
        }

        [Fact]
        public void MultipleBacksights_HeightAskedAfterTheObservations_IsRefused()
        {
            // Position and height are known, and only orientation is asked for.
            var setup = new TPSInstrumentSetup
            {
                InstrumentHeight = 1.5,
                TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 1000.0, 2000.0, 100.0, DimensionKind.XYZ) },
                SetupApplication = new TPSSetupApplication { SetupMethod = TPSSetupMethod.MultipleBacksights, SetupCalculationOptions = SetupCalculationOptions.Orientation },
            };
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "A", 1100.0, 2000.0, 101.0));
            setup.SetupApplication.SetupObservations.Add(Observation(setup, "B", 1000.0, 2100.0, 99.0));

            var stationSetup = new StationSetup(new Lazy<ITransformationSetProvider>(() => null), setup);
            // No height list was built for the observations, so the height cannot be computed.
            stationSetup.ComputeHeight = true;

            Assert.False(stationSetup.TryCalculate());
        }

        [Fact]
        public void OrientToObject_AcceptsItsOwnDefaultOptions()
        {
            // The defaults that the method produces for itself must pass its own validity check.
            var options = TPSSetupNumerics.ToSetupComputationParameters(TPSSetupMethod.OrientToObject);
            Assert.True(TPSSetupNumerics.AreValidSetupCalculationOptions(options, TPSSetupMethod.OrientToObject));
        }

        [Fact]
        public void ComputeStandardDeviations_GivesXAndYTheirOwnDeviations()
        {
            var position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) { Quality = new Quality { MeanError = 2.0, Q11 = 4.0, Q22 = 9.0, Q33 = 1.0 } };
            TpsQualityNumerics.ComputeStandardDeviations(position, out double x, out double y, out double z);
            // Each deviation is the mean error times the square root of its cofactor: 2 * sqrt(4)
            // = 4 and 2 * sqrt(9) = 6.
            Assert.Equal(4.0, x, 9);
            Assert.Equal(6.0, y, 9);
        }
    }
}
