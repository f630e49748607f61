/*
 * Adjusts an open level line between two control heights and checks the misclosure, how the two
 * balance methods spread it over the setups, the height of the turning point, and the failure when
 * a setup lacks its foresight.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Level.Tests
{
    public class LevelLineAdjustmentTests
    {
        private static TechnicalPoint Point(PointRole role, double z)
        {
            var point = new TechnicalPoint { PointRole = role };
            point.Position.X = 0.0;
            point.Position.Y = 0.0;
            point.Position.Z = z;
            return point;
        }

        /// <summary>
        /// Each setup has one active backsight and one active foresight at the same sight length,
        /// so it covers twice that distance.
        /// </summary>
        private static LevelSetup Setup(ITechnicalPoint back, double backReading, ITechnicalPoint fore, double foreReading, double sight)
        {
            var setup = new LevelSetup();
            setup.Measurements.Add(new LevelMeasurement { Kind = LevelMeasurementKind.BacksightOne, IsActive = true, StaffReading = backReading, HorizontalDistance = sight, Target = new LevelTarget { TechnicalPoint = back } });
            setup.Measurements.Add(new LevelMeasurement { Kind = LevelMeasurementKind.ForesightOne, IsActive = true, StaffReading = foreReading, HorizontalDistance = sight, Target = new LevelTarget { TechnicalPoint = fore } });
            return setup;
        }

        // Open line A -> B -> C, A at 100.000 and C at 100.500: measured 0.500 + 0.010 misses by 0.010.
        private static LevelLineApplication Line(out TechnicalPoint turningPoint)
        {
            var start = Point(PointRole.Control, 100.0);
            var end = Point(PointRole.Control, 100.5);
            turningPoint = Point(PointRole.LevelMeasured, double.NaN);
            var line = new LevelLineApplication { Method = LevelMethod.BF, StartPoint = start, EndPoint = end };
            // Setup one gives 1.500 - 1.000 = 0.500 over 60 m and setup two gives 1.200 - 1.190 =
            // 0.010 over 40 m, 100 m in all.
            line.LevelSetups.Add(Setup(start, 1.500, turningPoint, 1.000, 30.0));
            line.LevelSetups.Add(Setup(turningPoint, 1.200, end, 1.190, 20.0));
            return line;
        }

        [Fact]
        public void LevelLine_EquallyBalancedSpreadsMisclosureOverSetups()
        {
            var line = Line(out var turningPoint);

            Assert.True(new LevelLineAdjustment(line, 100.0, 100.5).TryCalculate(LevelLineBalanceMethod.Equally));

            Assert.Equal(0.010, line.Result.LevelLineError, 6);
            Assert.Equal(100.0, line.Distance, 6);
            Assert.Equal(-0.005, line.LevelSetups[0].Result.HeightDifferenceCorrection, 6);
            // Equally gives each of the two setups half of -0.010, so the turning point is 100.000
            // + 0.500 - 0.005.
            Assert.Equal(100.495, turningPoint.Position.Z, 6);
        }

        [Fact]
        public void LevelLine_ByDistanceCorrectsInShareOfLineLength()
        {
            var line = Line(out var turningPoint);

            // Without explicit heights the results match the other test, so the start and end
            // points' own heights of 100.0 and 100.5 are used.
            Assert.True(new LevelLineAdjustment(line).TryCalculate(LevelLineBalanceMethod.ByDistance));

            // The first setup is 60 m of the 100 m line, so it takes 0.006 of the 0.010 misclosure.
            Assert.Equal(-0.004, line.LevelSetups[1].Result.HeightDifferenceCorrection, 6);
            // 100.000 + 0.500 - 0.006 = 100.494; the second setup takes the remaining 0.004.
            Assert.Equal(100.494, turningPoint.Position.Z, 6);
        }

        [Fact]
        public void LevelLine_FailsWhenBacksightHasNoForesight()
        {
            var line = Line(out _);
            // Removing the second setup's foresight leaves its backsight unmatched.
            line.LevelSetups[1].Measurements.RemoveAt(1);

            Assert.False(new LevelLineAdjustment(line, 100.0, 100.5).TryCalculate(LevelLineBalanceMethod.Equally));
        }
    }
}
