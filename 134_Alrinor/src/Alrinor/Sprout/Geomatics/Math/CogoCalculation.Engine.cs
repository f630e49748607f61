/*
 * Runs the COGO calculations for intersections, line and arc offsets and base points, curve
 * segmentation and traverses. Each TryCalculate overload picks a routine by the parameter's Method
 * and returns false, with results null, on any missing input or failed step. Input points are
 * wrapped as DataSourcedPosition and the geometry is delegated to the intersection, line, arc and
 * position calculation helpers. Every computed position then passes through TryCreateResults,
 * which applies heights and builds point results. Curve results are afterwards swapped for one
 * carrying distance along and offset, while TrySegment takes its height from TryCalculateHeight
 * and PointHeight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Geomatics.Math
{
    public sealed partial class CogoCalculation
    {
        /// <summary>
        /// Maps the parameter's Method onto one intersection routine. Each bearing goes through
        /// ApplyMeridianConvergence at its own start point before it is used.
        /// </summary>
        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoIntersectionParameter parameter, out List<ICogoResult> results)
        {
            results = null;
            var kind = parameter.DistanceKind;
            // All four points are wrapped even when a method uses fewer, so indices 0 to 3 keep
            // their meaning; null slots stay null and are filtered out only when the inputs are
            // handed to TryCreateResults.
            var inputs = new[] { parameter.Point1, parameter.Point2, parameter.Point3, parameter.Point4 }.Select(p => p == null ? null : new DataSourcedPosition(p)).ToArray();
            IPosition first = null;
            IPosition second = null;
            bool found;
            switch (parameter.Method)
            {
                case CogoIntersectionMethod.BearingAndBearing:
                    // Two bearing lines from points 1 and 2, each shifted sideways by its offset,
                    // cross at one point at most, so second stays null.
                    found = CogoIntersectionCalculation.ComputeIntersectionLineAndLine(transformationSetProvider, inputs[0], ApplyMeridianConvergence(transformationSetProvider, inputs[0], parameter.Bearing1), parameter.Offset1, inputs[1], ApplyMeridianConvergence(transformationSetProvider, inputs[1], parameter.Bearing2), parameter.Offset2, parameter.ExtendLine, kind, out first);
                    break;
                case CogoIntersectionMethod.DistanceAndDistance:
                    // Circles of radius Distance1 about point 1 and Distance2 about point 2 give
                    // both crossings, and the selection below picks one.
                    found = CogoIntersectionCalculation.ComputeIntersectionCircleAndCircle(transformationSetProvider, inputs[0], parameter.Distance1, inputs[1], parameter.Distance2, kind, out first, out second);
                    break;
                case CogoIntersectionMethod.BearingAndDistance:
                    // The line from point 1 on Bearing1 is cut with the circle of radius Distance2
                    // about point 2.
                    found = CogoIntersectionCalculation.ComputeIntersectionLineAndCircle(transformationSetProvider, inputs[0], ApplyMeridianConvergence(transformationSetProvider, inputs[0], parameter.Bearing1), parameter.Offset1, inputs[1], parameter.Distance2, parameter.ExtendLine, kind, out first, out second);
                    break;
                case CogoIntersectionMethod.Points:
                    // The first line runs through points 1 and 2, the second through points 3 and
                    // 4.
                    found = CogoIntersectionCalculation.ComputeIntersectionLineAndLine(transformationSetProvider, inputs[0], inputs[1], parameter.Offset1, inputs[2], inputs[3], parameter.Offset2, parameter.ExtendLine, kind, out first);
                    break;
                case CogoIntersectionMethod.Measurements:
                    // Only those of the two measurements that are total-station measurements are
                    // used, and the residual outputs are discarded.
                    found = CogoIntersectionCalculation.ComputeMultipleForwardIntersection(transformationSetProvider, new[] { parameter.Measurement1, parameter.Measurement2 }.OfType<Dom.Tps.ITPSMeasurement>(), false, parameter.HeightCalculationKind, out first, out _, out _);
                    break;
                default:
                    // An unknown method fails with results still null.
                    return false;
            }
            if (!found)
            {
                return false;
            }
            // Of two crossings, the first lies right and the second left of the construction;
            // Left picks the second when there is one.
            var position = parameter.ResultSelectionMethod == CogoResultSelectionMethod.Left && second != null ? second : first;
            // Only one position is passed, so on success results holds exactly one element.
            return TryCreateResults(transformationSetProvider, parameter, inputs.Where(p => p != null).ToArray(), new[] { position }, out results);
        }

        /// <summary>
        /// The segment runs from the first to the last construction vertex; vertices between them
        /// play no part in the offset or base point but are still passed on as inputs.
        /// </summary>
        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoLineSegmentCalculationParameter parameter, out List<ICogoResult> results)
        {
            results = null;
            var vertices = parameter.Curve == null ? null : parameter.Curve.GetConstructionVertices().Select(v => new DataSourcedPosition(v)).ToArray();
            // A missing curve or fewer than two vertices cannot define a segment.
            if (vertices == null || vertices.Length < 2)
            {
                return false;
            }
            var start = vertices[0];
            var end = vertices[vertices.Length - 1];
            IPosition position;
            // For OffsetPoint these stay the parameter's values; BasePoint overwrites both with
            // the distance along and offset measured for the given point.
            double distanceAlong = parameter.Distance, offset = parameter.Offset;
            switch (parameter.Method)
            {
                case CogoCurveCalculationMethod.OffsetPoint:
                    if (!CogoLineSegmentCalculation.ComputeLineOffsetPosition(transformationSetProvider, start, end, distanceAlong, offset, parameter.DistanceKind, out position))
                    {
                        return false;
                    }
                    break;
                case CogoCurveCalculationMethod.BasePoint:
                    // A missing Point fails before the projection is attempted.
                    if (parameter.Point == null || !CogoLineSegmentCalculation.ComputeLineBasePosition(transformationSetProvider, start, end, new DataSourcedPosition(parameter.Point), parameter.DistanceKind, out position, out distanceAlong, out offset, out _, out _))
                    {
                        return false;
                    }
                    break;
                case CogoCurveCalculationMethod.Segmentation:
                    // Segmentation builds its own result list and never reaches
                    // TryCreateCurveResult.
                    return TrySegment(transformationSetProvider, parameter, vertices, out results);
                default:
                    return false;
            }
            return TryCreateCurveResult(transformationSetProvider, parameter, vertices, position, distanceAlong, offset, out results);
        }

        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoArcCalculationParameter parameter, out List<ICogoResult> results)
        {
            results = null;
            var vertices = parameter.Curve == null ? null : parameter.Curve.GetConstructionVertices().Select(v => new DataSourcedPosition(v)).ToArray();
            // An arc needs three construction vertices, and the first three are passed in order to
            // the arc routines.
            if (vertices == null || vertices.Length < 3)
            {
                return false;
            }
            IPosition position;
            double distanceAlong = parameter.Distance, offset = parameter.Offset;
            switch (parameter.Method)
            {
                case CogoCurveCalculationMethod.OffsetPoint:
                    if (!CogoArcCalculation.ComputeArcOffsetPosition(transformationSetProvider, vertices[0], vertices[1], vertices[2], distanceAlong, offset, parameter.DistanceKind, out position))
                    {
                        return false;
                    }
                    break;
                case CogoCurveCalculationMethod.BasePoint:
                    // Unlike the line version, distance along and offset are the last two outputs
                    // of this call.
                    if (parameter.Point == null || !CogoArcCalculation.ComputeArcBasePosition(transformationSetProvider, vertices[0], vertices[1], vertices[2], new DataSourcedPosition(parameter.Point), parameter.DistanceKind, out position, out _, out _, out _, out distanceAlong, out offset))
                    {
                        return false;
                    }
                    break;
                case CogoCurveCalculationMethod.Segmentation:
                    return TrySegment(transformationSetProvider, parameter, vertices, out results);
                default:
                    return false;
            }
            return TryCreateCurveResult(transformationSetProvider, parameter, vertices, position, distanceAlong, offset, out results);
        }

        /// <summary>
        /// Places one point from Point by azimuth, Distance and Offset. The azimuth comes either
        /// from a bearing or from an angle turned off a backsight.
        /// </summary>
        private static bool TryCalculate(ITransformationSetProvider transformationSetProvider, ICogoTraverseParameter parameter, out List<ICogoResult> results)
        {
            results = null;
            if (parameter.Point == null)
            {
                return false;
            }
            var from = new DataSourcedPosition(parameter.Point);
            double azimuth;
            if (parameter.Method == CogoTraverseMethod.Bearing)
            {
                azimuth = ApplyMeridianConvergence(transformationSetProvider, from, parameter.Angle);
            }
            else if (parameter.Method == CogoTraverseMethod.AngleRight && parameter.BacksightPoint != null)
            {
                // The angle is turned clockwise from the backsight direction.
                var station = CogoGeometry.ToGrid(transformationSetProvider, from.DataSource, from.Position);
                var backsight = new DataSourcedPosition(parameter.BacksightPoint);
                var backsightGrid = CogoGeometry.ToGrid(transformationSetProvider, backsight.DataSource, backsight.Position);
                if (station == null || backsightGrid == null)
                {
                    return false;
                }
                // Example: a backsight azimuth of 1.0 plus an Angle of 0.5 gives 1.5; the sum is
                // not wrapped into a range here.
                azimuth = CogoGeometry.Azimuth(station.X, station.Y, backsightGrid.X, backsightGrid.Y) + parameter.Angle;
            }
            else
            {
                // AngleRight without a backsight point, or any other method, fails.
                return false;
            }
            IPosition position;
            if (!CogoPositionCalculation.ComputePosition(transformationSetProvider, from.DataSource, from.Position, azimuth, parameter.Distance, double.NaN, parameter.Offset, parameter.DistanceKind, out position))
            {
                return false;
            }
            // Only the station counts as an input for the data source and height of the result.
            return TryCreateResults(transformationSetProvider, parameter, new[] { from }, new[] { position }, out results);
        }

        /// <summary>
        /// Segments the whole curve at one common height. A failed height calculation is not an
        /// error here, because segmentation goes on with a NaN height; the CRS output is not read.
        /// </summary>
        private static bool TrySegment(ITransformationSetProvider transformationSetProvider, ICogoCurveCalculationParameter parameter, DataSourcedPosition[] vertices, out List<ICogoResult> results)
        {
            var dataSource = DataSourceUtils.EstablishDataSource(vertices);
            double height;
            CoordinateReferenceSystem crs;
            if (!TryCalculateHeight(transformationSetProvider, parameter, vertices, out crs, out height))
            {
                height = double.NaN;
            }
            return CurveSegmentation(transformationSetProvider, parameter, dataSource, parameter.Curve, height, out results);
        }

        /// <summary>
        /// Builds the normal point result first, then replaces element 0 with a
        /// CogoCurveCalculationResult holding the same TechnicalPoint plus distance along and
        /// offset. This relies on a single position, so results has one element, and the cast
        /// assumes that element is an ICogoPointResult.
        /// </summary>
        private static bool TryCreateCurveResult(ITransformationSetProvider transformationSetProvider, ICogoCurveCalculationParameter parameter, DataSourcedPosition[] inputs, IPosition position, double distanceAlong, double offset, out List<ICogoResult> results)
        {
            if (!TryCreateResults(transformationSetProvider, parameter, inputs, new[] { position }, out results))
            {
                return false;
            }
            var curveResult = new CogoCurveCalculationResult();
            curveResult.TechnicalPoint = ((ICogoPointResult)results[0]).TechnicalPoint;
            curveResult.DistanceAlong = distanceAlong;
            curveResult.Offset = offset;
            results[0] = curveResult;
            return true;
        }

        /// <summary>
        /// Turns calculated local grid positions into point results: heights by the parameter's
        /// height calculation, then each converted to the CRS that most inputs use.
        /// </summary>
        private static bool TryCreateResults(ITransformationSetProvider transformationSetProvider, ICogoCalculationParameter parameter, DataSourcedPosition[] inputs, IPosition[] positions, out List<ICogoResult> results)
        {
            results = null;
            // A single null position fails the whole batch before any height or result is made.
            if (positions.Any(p => p == null))
            {
                return false;
            }
            var dataSource = DataSourceUtils.EstablishDataSource(inputs);
            // Heights are applied before the point results are built from the same positions.
            CalculateAndUpdateHeight(transformationSetProvider, parameter, dataSource, inputs, positions);
            results = positions.Select(p => (ICogoResult)CreatePointResult<CogoPointResult>(transformationSetProvider, parameter, dataSource, p)).ToList();
            return true;
        }

        /// <summary>
        /// Height of the calculated points from the parameter's height points (or else the input
        /// points), in the local grid: the smaller, larger or mean of both, or one plus its height
        /// difference.
        /// </summary>
        private static bool TryCalculateHeight(ITransformationSetProvider transformationSetProvider, ICogoCalculationParameter parameter, DataSourcedPosition[] dataSourcedPositions, out CoordinateReferenceSystem crs, out double height)
        {
            // The CRS is always reported as the local grid, since PointHeight reads Z from grid
            // positions.
            crs = CoordinateReferenceSystem.LocalGrid;
            // Each height comes from its height point when one is set, and otherwise from the
            // input at the same index.
            var height1 = PointHeight(transformationSetProvider, parameter.HeightPoint1, dataSourcedPositions, 0);
            var height2 = PointHeight(transformationSetProvider, parameter.HeightPoint2, dataSourcedPositions, 1);
            // NaN heights are dropped, so Min, Max and Average work on whatever remains; when none
            // remain, height is NaN.
            var heights = new[] { height1, height2 }.Where(h => !double.IsNaN(h)).ToArray();
            switch (parameter.HeightCalculationKind)
            {
                case CogoHeightCalculationKind.Min:
                    height = heights.Length > 0 ? heights.Min() : double.NaN;
                    break;
                case CogoHeightCalculationKind.Max:
                    height = heights.Length > 0 ? heights.Max() : double.NaN;
                    break;
                case CogoHeightCalculationKind.Average:
                // MostPrecise is handled the same as Average here.
                case CogoHeightCalculationKind.MostPrecise:
                    height = heights.Length > 0 ? heights.Average() : double.NaN;
                    break;
                case CogoHeightCalculationKind.UseHeightDifferencePoint1:
                    // Example: height1 of 100.0 and HeightDifference1 of 2.5 give 102.5; a NaN
                    // height1 gives NaN and the method returns false.
                    height = height1 + parameter.HeightDifference1;
                    break;
                case CogoHeightCalculationKind.UseHeightDifferencePoint2:
                    height = height2 + parameter.HeightDifference2;
                    break;
                case CogoHeightCalculationKind.HeightDifferenceAndHeightPoints:
                    // Example: heights 100 and NaN with differences 2 and 3 leave only 102, so the
                    // height is 102.
                    var withDifferences = new[] { height1 + parameter.HeightDifference1, height2 + parameter.HeightDifference2 }.Where(h => !double.IsNaN(h)).ToArray();
                    height = withDifferences.Length > 0 ? withDifferences.Average() : double.NaN;
                    break;
                default:
                    height = double.NaN;
                    break;
            }
            // False exactly when no height could be found.
            return !double.IsNaN(height);
        }

        private static double PointHeight(ITransformationSetProvider transformationSetProvider, IPoint3 heightPoint, DataSourcedPosition[] dataSourcedPositions, int index)
        {
            // An explicit height point wins; otherwise the input at index is used if the array is
            // long enough; otherwise the result is NaN.
            var source = heightPoint != null ? new DataSourcedPosition(heightPoint) : dataSourcedPositions != null && index < dataSourcedPositions.Length ? dataSourcedPositions[index] : null;
            var grid = source == null ? null : CogoGeometry.ToGrid(transformationSetProvider, source.DataSource, source.Position);
            return grid != null ? grid.Z : double.NaN;
        }

        /// <summary>
        /// Ellipsoidal azimuth, distance and zenith between two ellipsoidal positions (X latitude,
        /// Y longitude, Z height).
        /// </summary>
        private static void ComputeAzimuthDistanceZenith(IPosition position1, IPosition position2, double semiMajorAxis, double flattening, out double distance, out double azimuth, out double zenith)
        {
            // Only forwards the call; note that Numerics returns distance before azimuth, matching
            // this method's out parameters.
            Numerics.ComputeGeodeticAzimuthDistanceZenith(position1.X, position1.Y, position1.Z, position2.X, position2.Y, position2.Z, semiMajorAxis, flattening, out distance, out azimuth, out zenith);
        }
    }
}
