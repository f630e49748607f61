/*
 * Checks the coordinate-geometry routines on a local grid: line intersection with and without
 * extension, arcs through three points, position from bearing and distance, station and offset
 * along a line, distance-distance intersection with a left or right choice, and forward
 * intersection from two oriented setups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Xunit;

public class CogoCalculationTests
{
    /// <summary>
    /// All positions share one local grid, so an empty transformation set suffices.
    /// </summary>
    private static readonly TransformationSetProvider Provider = TransformationSetProvider.Empty;

    /// <summary>
    /// X is northing and Y is easting; without a height the position is two-dimensional.
    /// </summary>
    private static DataSourcedPosition Grid(double northing, double easting, double height = double.NaN)
    {
        return new DataSourcedPosition(null, new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, height, double.IsNaN(height) ? Alrinor.Sprout.Geometry.Contracts.DimensionKind.XY : Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ));
    }

    [Fact]
    public void TwoLinesIntersectWhereTheyCross_AndNotBeyondTheirEndsUnlessExtended()
    {
        Assert.True(CogoIntersectionCalculation.ComputeIntersectionLineAndLine(Provider, Grid(0, 0), Grid(10, 10), 0, Grid(0, 10), Grid(10, 0), 0, false, CogoDistanceKind.Grid, out var crossing));
        Assert.Equal(5, crossing.X, 9);
        Assert.Equal(5, crossing.Y, 9);

        // These short segments, (0,0) to (1,1) and (0,10) to (1,9), stop well before their
        // crossing at (5,5), so only the extended call finds it.
        Assert.False(CogoIntersectionCalculation.ComputeIntersectionLineAndLine(Provider, Grid(0, 0), Grid(1, 1), 0, Grid(0, 10), Grid(1, 9), 0, false, CogoDistanceKind.Grid, out _));
        Assert.True(CogoIntersectionCalculation.ComputeIntersectionLineAndLine(Provider, Grid(0, 0), Grid(1, 1), 0, Grid(0, 10), Grid(1, 9), 0, true, CogoDistanceKind.Grid, out crossing));
        Assert.Equal(5, crossing.Y, 9);
    }

    [Fact]
    public void ArcFromThreePoints_GivesCentreRadiusDirectionAndStationOfAnOffsetPoint()
    {
        var s = Math.Sqrt(50);
        // s = sqrt(50) puts the middle point on the radius-10 circle at 45 degrees, so the points
        // run a quarter circle from north to east, which is clockwise in azimuth.
        Assert.True(CogoArcCalculation.ComputeArcBasePosition(Provider, Grid(10, 0), Grid(s, s), Grid(0, 10), Grid(0, 12), CogoDistanceKind.Grid,
            out var basePosition, out var center, out var radius, out var isClockwise, out var arcDistance, out var offsetRight));
        Assert.Equal(0, center.X, 9);
        Assert.Equal(0, center.Y, 9);
        Assert.Equal(10, radius, 9);
        Assert.True(isClockwise);
        Assert.Equal(10 * Math.PI / 2, arcDistance, 9);
        // Point (0, 12) lies 2 m outside the arc's end at (0, 10), and outside is left on a
        // clockwise arc, so the right offset is -2 and the station is the full 10π/2.
        Assert.Equal(-2, offsetRight, 9);
        Assert.Equal(10, basePosition.Y, 9);

        // The offset point found from that station and offset is the point measured.
        Assert.True(CogoArcCalculation.ComputeArcOffsetPosition(Provider, Grid(10, 0), Grid(s, s), Grid(0, 10), arcDistance, offsetRight, CogoDistanceKind.Grid, out var offsetPosition));
        Assert.Equal(0, offsetPosition.X, 9);
        Assert.Equal(12, offsetPosition.Y, 9);
    }

    [Fact]
    public void PositionByBearingAndDistance_CarriesTheHeightDifference()
    {
        // Bearing π/2 is due east, so the 50 m adds to easting only, and the height difference of
        // 2 lifts 10 to 12.
        Assert.True(CogoPositionCalculation.ComputePosition(Provider, Grid(100, 200, 10), Math.PI / 2, 50, 2, CogoDistanceKind.Grid, out var position));
        Assert.Equal(100, position.X, 9);
        Assert.Equal(250, position.Y, 9);
        Assert.Equal(12, position.Z, 9);
    }

    [Fact]
    public void LineBasePoint_GivesStationAndRightOffset_AndOffsetPointGoesBack()
    {
        // The line runs east from easting 0 to 10 at azimuth π/2, and (-3, 4) lies 4 m along it
        // and 3 m south, which is its right side.
        Assert.True(CogoLineSegmentCalculation.ComputeLineBasePosition(Provider, Grid(0, 0), Grid(0, 10), Grid(-3, 4), CogoDistanceKind.Grid,
            out var basePosition, out var along, out var right, out var length, out var azimuth));
        Assert.Equal(4, along, 9);
        Assert.Equal(3, right, 9);
        Assert.Equal(10, length, 9);
        Assert.Equal(Math.PI / 2, azimuth, 9);
        Assert.Equal(0, basePosition.X, 9);

        Assert.True(CogoLineSegmentCalculation.ComputeLineOffsetPosition(Provider, Grid(0, 0), Grid(0, 10), along, right, CogoDistanceKind.Grid, out var offsetPosition));
        Assert.Equal(-3, offsetPosition.X, 9);
        Assert.Equal(4, offsetPosition.Y, 9);
    }

    [Fact]
    public void CogoApplication_IsRecalculatedFromItsParameter_PickingTheLeftOrRightCrossing()
    {
        var parameter = new CogoIntersectionParameter();
        // Circles of radius 5 about (0,0) and (0,8) meet at easting 4 and northing ±3, since 3² +
        // 4² = 5².
        parameter.Method = CogoIntersectionMethod.DistanceAndDistance;
        parameter.DistanceKind = CogoDistanceKind.Grid;
        parameter.Point1 = Grid(0, 0).Position;
        parameter.Point2 = Grid(0, 8).Position;
        parameter.Distance1 = 5;
        parameter.Distance2 = 5;
        // Looking from Point1 towards Point2, due east, right is south, so the right crossing has
        // northing -3.
        parameter.ResultSelectionMethod = CogoResultSelectionMethod.Right;
        var application = new CogoApplication();
        application.Parameter = parameter;

        Assert.True(new CogoCalculation().TryCalculate(Provider, application));
        var right = ((ICogoPointResult)application.Results.Single()).TechnicalPoint.Position;
        Assert.Equal(-3, right.X, 9);
        Assert.Equal(4, right.Y, 9);

        parameter.ResultSelectionMethod = CogoResultSelectionMethod.Left;
        Assert.True(new CogoCalculation().TryCalculate(Provider, application));
        Assert.Equal(3, ((ICogoPointResult)application.Results.Single()).TechnicalPoint.Position.X, 9);

        parameter.Distance2 = 1;
        // Radii 5 and 1 sum to 6, less than the 8 m between centres, so the circles never meet and
        // the calculation fails.
        Assert.False(new CogoCalculation().TryCalculate(Provider, application));
    }

    [Fact]
    public void ForwardIntersection_CrossesTheRaysOfTwoOrientedSetups_AndTakesHeightsFromTheVerticalAngles()
    {
        // Station A at (0, 0, 100) sees the target at (10, 10) due north-east, station B at
        // (0, 20, 100) sees it north-west; both level with the instrument 1 m above the station.
        var a = new TPSInstrumentSetup { InstrumentHeight = 1, OrientationAzimuth = 0, TechnicalPoint = new TechnicalPoint { Position = Grid(0, 0, 100).Position } };
        var b = new TPSInstrumentSetup { InstrumentHeight = 1, OrientationAzimuth = Math.PI, TechnicalPoint = new TechnicalPoint { Position = Grid(0, 20, 100).Position } };
        var parameter = new CogoForwardIntersectionParameter();
        parameter.HeightCalculationKind = CogoHeightCalculationKind.Average;
        parameter.Measurements.Add(new TPSMeasurement { Source = a, HorizontalAngle = Math.PI / 4, VerticalAngle = Math.PI / 2 });
        // A's orientation 0 plus π/4 gives azimuth 45°, and B's orientation π plus 3π/4 gives
        // 7π/4; a vertical angle of π/2 is a level sight.
        parameter.Measurements.Add(new TPSMeasurement { Source = b, HorizontalAngle = 3 * Math.PI / 4, VerticalAngle = Math.PI / 2 });

        Assert.True(new CogoCalculation().TryCalculate(Provider, parameter, out var results));
        var result = (ICogoForwardIntersectionResult)results.Single();
        Assert.Equal(10, result.TechnicalPoint.Position.X, 9);
        Assert.Equal(10, result.TechnicalPoint.Position.Y, 9);
        // Level sights put the target at instrument height, 100 + 1 = 101 from both setups, so
        // their average is also 101.
        Assert.Equal(101, result.TechnicalPoint.Position.Z, 9);
        // The two rays meet exactly at (10, 10), so neither azimuth needs a correction.
        Assert.All(result.AzimuthResiduals, r => Assert.Equal(0, r, 9));
    }
}
