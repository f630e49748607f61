/*
 * Exercises the sets-of-angles reduction and the grouping of instrument shots into sets. The first
 * test builds two sets over two targets by hand, adding each observation to both its set and its
 * target. It then checks the reduced directions, the active set count and the horizontal-angle
 * standard deviation. The other two tests feed a sequence of shots to Update and check that a
 * repeated point opens a new set, and that under WihoutSkippedPoints a point missing from a set
 * leaves its target inactive.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Xunit;
using FaceKind = Alrinor.Sprout.Dom.Tps.FaceKind;

namespace Alrinor.Sprout.Geomatics.Tps.Tests
{
    public class SetsOfAnglesTests
    {
        /// <summary>
        /// Every reading is a level 50 m sight, so only the angles differ between observations.
        /// </summary>
        private static TPSMeasurement Reading(TPSInstrumentSetup setup, TechnicalPoint target, double hz, double v)
        {
            return new TPSMeasurement
            {
                HorizontalAngle = hz,
                VerticalAngle = v,
                SlopeDistance = 50.0,
                HorizontalDistance = 50.0,
                VerticalDistance = 0.0,
                Source = setup,
                Target = new TPSTarget { TechnicalPoint = target, Reflector = TPSReflector.Default, ReflectorHeight = 0.0 },
            };
        }

        /// <summary>
        /// Face two reads hz + pi + faceTwoError at zenith 3pi/2, so once pi is removed the two
        /// faces differ by faceTwoError; for example, 0.1 and 0.1002 reduce to 0.1001.
        /// </summary>
        private static void Observe(TPSSetsOfAngles set, TPSSetsOfAnglesTarget target, TPSInstrumentSetup setup, TechnicalPoint point, double hz, double faceTwoError)
        {
            var observation = new TPSSetsOfAnglesObservation
            {
                IsActive = true,
                FaceOne = Reading(setup, point, hz, System.Math.PI / 2),
                FaceTwo = Reading(setup, point, hz + System.Math.PI + faceTwoError, 3 * System.Math.PI / 2),
            };
            set.Observations.Add(observation);
            target.Observations.Add(observation);
        }

        [Fact]
        public void TryCalculate_ReducesBothFacesAndAveragesTheSets()
        {
            var station = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) };
            var setup = new TPSInstrumentSetup { TechnicalPoint = station };
            TechnicalPoint first = new TechnicalPoint { AbstractPoint = new AbstractPoint("1") }, second = new TechnicalPoint { AbstractPoint = new AbstractPoint("2") };
            var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
            TPSSetsOfAnglesTarget targetOne = new TPSSetsOfAnglesTarget { IsActive = true }, targetTwo = new TPSSetsOfAnglesTarget { IsActive = true };
            application.Targets.Add(targetOne);
            application.Targets.Add(targetTwo);
            for (int i = 0; i < 2; i++)
            {
                var set = new TPSSetsOfAngles();
                application.Sets.Add(set);
                // Set one reads face two 0.0002 rad off on the first target; set two reads 0.0003 rad higher.
                Observe(set, targetOne, setup, first, 0.1000 + 0.0003 * i, i == 0 ? 0.0002 : 0.0);
                Observe(set, targetTwo, setup, second, 1.2000 + 0.0003 * i, 0.0);
            }

            var setsOfAngles = new SetsOfAngles(application, TPSSetsOfAnglesMethod.All);

            // No UseFaceTwo is set at construction, so the assert expects the calculation to turn
            // it on for observations that all carry a face two.
            Assert.True(setsOfAngles.TryCalculate());
            Assert.True(setsOfAngles.UseFaceTwo);
            // (0.1001 + 0.1003) / 2 and (1.2000 + 1.2003) / 2
            Assert.Equal(0.1002, targetOne.Reduced.HorizontalAngle, 9);
            Assert.Equal(1.20015, targetTwo.Reduced.HorizontalAngle, 9);
            // Both sets hold active observations of both targets, so both sets count.
            Assert.Equal(2, setsOfAngles.CountActiveSets);
            // Residuals -0.0001/+0.0001 and -0.00015/+0.00015 lose their set means -/+0.000125, leaving
            // four of 0.000025: sqrt(4 * 0.000025^2 / ((2 - 1) * (2 - 1))).
            Assert.Equal(0.00005, application.SdHorizontalAngle, 9);
        }

        /// <summary>
        /// Returns a factory for instrument shots that carry no distances; the zenith angle follows
        /// the face, pi/2 for face one and 3pi/2 otherwise.
        /// </summary>
        private static Func<TechnicalPoint, double, FaceKind, ITPSInstrumentMeasurement> Shots(TPSInstrumentSetup setup)
        {
            return (point, hz, face) => new TPSInstrumentMeasurement
            {
                HorizontalAngle = hz,
                VerticalAngle = face == FaceKind.One ? System.Math.PI / 2 : 3 * System.Math.PI / 2,
                FaceKind = face,
                Source = setup,
                Target = new TPSTarget { TechnicalPoint = point },
            };
        }

        [Fact]
        public void Update_PutsASecondShotToAPointIntoTheNextSet()
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) } };
            TechnicalPoint first = new TechnicalPoint { AbstractPoint = new AbstractPoint("1") }, second = new TechnicalPoint { AbstractPoint = new AbstractPoint("2") };
            var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
            var setsOfAngles = new SetsOfAngles(application, TPSSetsOfAnglesMethod.All) { UseFaceTwo = true };
            var shot = Shots(setup);

            // Set one starts with a face-two shot to 2, so its observation of 2 has no face one.
            setsOfAngles.Update(new[] { shot(second, 1.2000 + System.Math.PI, FaceKind.Two), shot(first, 0.1000, FaceKind.One), shot(first, 0.1003, FaceKind.One) });

            // The second face-one shot to 1 opens a new set, giving two sets; the first set holds
            // 2 and then 1, so its index 1 carries the 0.1000 reading.
            Assert.Equal(2, application.Sets.Count);
            Assert.Equal(0.1000, application.Sets[0].Observations[1].FaceOne.HorizontalAngle, 9);
        }

        [Fact]
        public void Update_WithoutSkippedPoints_LeavesAPointMissingFromASetInactive()
        {
            var setup = new TPSInstrumentSetup { TechnicalPoint = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 0, 0, 0, DimensionKind.XYZ) } };
            TechnicalPoint first = new TechnicalPoint { AbstractPoint = new AbstractPoint("1") }, second = new TechnicalPoint { AbstractPoint = new AbstractPoint("2") };
            var application = new TPSSetsOfAnglesApplication { Parameter = new TPSSetsOfAnglesParameter() };
            // Only face one is used here, and the WihoutSkippedPoints method decides whether a
            // point that is absent from a set stays active.
            var setsOfAngles = new SetsOfAngles(application, TPSSetsOfAnglesMethod.WihoutSkippedPoints) { UseFaceTwo = false };
            var shot = Shots(setup);

            // 1 is in both sets, 2 only in the first.
            setsOfAngles.Update(new[] { shot(first, 0.1000, FaceKind.One), shot(second, 1.2000, FaceKind.One), shot(first, 0.1003, FaceKind.One) });

            // Targets follow the order in which points are first shot, 1 then 2; point 2 is absent
            // from the second set, so its target is inactive while that of 1 stays active.
            Assert.True(application.Targets[0].IsActive);
            Assert.False(application.Targets[1].IsActive);
        }
    }
}
