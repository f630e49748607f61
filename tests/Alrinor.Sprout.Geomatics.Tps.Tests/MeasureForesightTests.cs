/*
 * Checks the foresight calculation on synthetic readings from a station at the local origin with
 * zero orientation. The backsight lies 100 m along X, and the foresight is read at pi/2 and 50 m;
 * its coordinates start as NaN and must be filled in by TryCalculate. Each target carries two
 * observations, and each of those is also added to the matching set of the application, so the
 * sets and the targets share the same objects. A second test maps a mean face to both faces.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Tps.Tests
{
    public class MeasureForesightTests
    {
        /// <summary>
        /// Slope and horizontal distance are equal, and the vertical distance and reflector height
        /// are zero, so each reading describes a level sight with nothing to correct in height.
        /// </summary>
        private static TPSMeasurement Reading(TPSInstrumentSetup setup, TechnicalPoint target, double hz, double v, double distance)
        {
            return new TPSMeasurement
            {
                HorizontalAngle = hz,
                VerticalAngle = v,
                SlopeDistance = distance,
                HorizontalDistance = distance,
                VerticalDistance = 0.0,
                Source = setup,
                Target = new TPSTarget { TechnicalPoint = target, Reflector = TPSReflector.Default, ReflectorHeight = 0.0 },
            };
        }

        private static TPSMeasureForesightTarget Target(TPSMeasureForesightApplication application, TPSInstrumentSetup setup, TechnicalPoint point, double hz, double distance)
        {
            var target = new TPSMeasureForesightTarget
            {
                IsActive = true,
                Reduced = new TPSReducedMeasurement { Target = new TPSTarget { TechnicalPoint = point, ReflectorHeight = 0.0 } },
            };
            // Index i addresses application.Sets, so the application needs at least two sets
            // before this helper runs; the test adds them first.
            for (int i = 0; i < 2; i++)
            {
                // Face two of the second set reads 0.0002 rad high.
                var observation = new TPSMeasureForesightObservation
                {
                    IsActive = true,
                    FaceOne = Reading(setup, point, hz, System.Math.PI / 2, distance),
                    FaceTwo = Reading(setup, point, hz + System.Math.PI + 0.0002 * i, 3 * System.Math.PI / 2, distance),
                };
                target.Observations.Add(observation);
                application.Sets[i].Observations.Add(observation);
            }

            return target;
        }

        [Fact]
        public void TryCalculate_ReducesBothFacesAndPlacesTheForesight()
        {
            var station = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) };
            var setup = new TPSInstrumentSetup { TechnicalPoint = station, InstrumentHeight = 0.0, OrientationAzimuth = 0.0 };
            var application = new TPSMeasureForesightApplication { Parameter = new TPSMeasureForesightParameter() };
            application.Sets.Add(new TPSMeasureForesight());
            application.Sets.Add(new TPSMeasureForesight());
            var backsight = new TechnicalPoint { PointRole = PointRole.Control, AbstractPoint = new AbstractPoint("B"), Position = new Position(CoordinateReferenceSystem.LocalGrid, 100, 0, 0, DimensionKind.XYZ) };
            // The NaN coordinates mark the foresight as unknown, so the asserts only pass if the
            // calculation writes a position.
            var foresight = new TechnicalPoint { PointRole = PointRole.TPSMeasured, AbstractPoint = new AbstractPoint("F"), Position = new Position(CoordinateReferenceSystem.LocalGrid, double.NaN, double.NaN, double.NaN, DimensionKind.XYZ) };
            application.Backsight = Target(application, setup, backsight, 0.0, 100.0);
            application.Foresights.Add(Target(application, setup, foresight, System.Math.PI / 2, 50.0));

            // The transformation provider is a Lazy that yields null.
            Assert.True(new MeasureForesight(new Lazy<ITransformationSetProvider>(() => null), setup, application).TryCalculate(ObservationKind.OneAndTwo));

            // Reduced direction (pi/2 + pi/2 + 0.0001) / 2, so the point lands 50 m east, 0.0025 m south.
            Assert.Equal(System.Math.PI / 2 + 0.00005, application.Foresights[0].Reduced.HorizontalAngle, 9);
            // With the reduced direction pi/2 + 0.00005 and zero orientation, 50 * cos(0.00005) is
            // about 50 along Y, and -50 * sin(0.00005) = -0.0025 along X.
            Assert.Equal(50.0, foresight.Position.Y, 6);
            Assert.Equal(-0.0025, foresight.Position.X, 4);
        }

        [Fact]
        public void ToObservationKind_ReducesAMeanFromBothFaces()
        {
            Assert.Equal(ObservationKind.OneAndTwo, TPSMeasureForesightNumerics.ToObservationKind(Dom.Tps.FaceKind.Mean));
        }
    }
}
