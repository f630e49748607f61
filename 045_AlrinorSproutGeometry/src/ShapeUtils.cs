using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Utils for Shape
    /// </summary>
    public static class ShapeUtils
    {
        /// <summary>
        /// Tolerance for comparing positions. The 2D comparer ignores Z.
        /// </summary>
        private static readonly IEqualityComparer<IPoint3> PositionComparer = new Point3Comparer(1e-07);
        private static readonly IEqualityComparer<IPoint3> PositionComparer2d = new Point2Comparer(1e-07);

        /// <summary>
        /// Converts a shape to a <see cref="LineSegmentStrip"/>.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns></returns>
        [CanBeNull]
        public static LineSegmentStrip AsLineSegmentStrip(this IShape shape)
        {
            switch (shape)
            {
                case LineSegmentStrip strip: return strip;
                // A LineSegment is wrapped as a new two-point strip in the same dimension. Other
                // shapes give null.
                case LineSegment line: return new LineSegmentStrip(line.Dimension) { line.Start, line.End };
                default: return null;
            }
        }

        /// <summary>
        /// Converts the segment of the polyline/spline to a line.
        /// This can split a spline or replace a polyline segment with a line.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <param name="pointIndex">The index of the point in the segment.</param>
        /// <param name="curveIndex">The index of the curve in the polyline. Ignored in the spline case.</param>
        /// <returns></returns>
        [CanBeNull]
        public static ICurve ConvertSegmentToLine(IShape shape, int pointIndex, int curveIndex)
        {
            switch (shape)
            {
                case Spline polyline:
                    var dimension = shape.GetDimension();
                    var splinePoints = polyline.FitPoints.ToList();
                    // Spline with two points is too simple to be split
                    if (splinePoints.Count == 2)
                        return new LineSegment(splinePoints[0], splinePoints[1], dimension);
                    // pointIndex must be in 0..Count-2 so that secondIndex is a valid fit point.
                    var point = splinePoints[pointIndex];
                    int firstIndex = pointIndex;
                    int secondIndex = pointIndex + 1;
                    var line = new LineSegment(point, splinePoints[secondIndex], dimension);
                    // Fit points are split at secondIndex. The first part keeps points
                    // 0..pointIndex, and the second part starts at pointIndex+1, so both share
                    // their endpoints with the new line.
                    ICurve first = Simplified(new Spline(polyline.InterpolationKind, splinePoints.Take(secondIndex), dimension));
                    ICurve second = Simplified(new Spline(polyline.InterpolationKind, splinePoints.Skip(secondIndex), dimension));

                    // At the ends, the empty-side spline is left out and not emitted as a
                    // degenerate piece.
                    if (firstIndex == 0)
                        return Simplified(new Polyline(new[] { line, second }, dimension));

                    if (secondIndex == splinePoints.Count - 1)
                        return Simplified(new Polyline(new[] { first, line }, dimension));

                    return Simplified(new Polyline(new[] { first, line, second }, dimension));
                case Polyline polyline2:
                    // The selected sub-curve is converted recursively, and its pieces are spliced
                    // in place of it. The curves before and after keep their order.
                    var splitLine = ConvertSegmentToLine(polyline2[curveIndex], pointIndex, 0);
                    if (splitLine == null)
                        return null;

                    // A nested polyline result is flattened so the outer polyline holds its pieces
                    // directly.
                    var lines = splitLine is Polyline innerPolyline ? innerPolyline.Curves : new[] { splitLine };
                    var first2 = polyline2.Take(curveIndex);
                    var second2 = polyline2.Skip(curveIndex + 1);
                    return Simplified(new Polyline(first2.Concat(lines).Concat(second2), shape.GetDimension()));
                default: return null;
            }
        }
        
        /// <summary>
        /// Converts the segment of the line to a spline. This function decomposes
        /// line segment strips and polylines.
        /// </summary>
        /// <remarks>Curveindex is ignored if shape is a LineSegmentStrip</remarks>
        /// <param name="shape">The shape.</param>
        /// <param name="pointIndex">The index of the point in the segment.</param>
        /// <param name="curveIndex">The index of the curve in the polyline.</param>
        /// <returns></returns>
        [CanBeNull]
        public static ICurve ConvertSegmentToSpline(IShape shape, int pointIndex, int curveIndex)
        {
            if (shape.AsLineSegmentStrip() is LineSegmentStrip strip)
            {
                // A single segment becomes a two-point Hermite spline with no split.
                if (strip.Count == 2)
                    return new Spline(InterpolationKind.Hermite, strip, strip.Dimension);

                int firstIndex2 = pointIndex;
                int secondIndex2 = pointIndex + 1;

                // The first segment becomes a spline, and the remaining strip starts at point 1 so
                // that it shares the spline's end point.
                if (firstIndex2 == 0)
                {
                    var spline = new Spline(InterpolationKind.Hermite, strip.Take(2), strip.Dimension);
                    var lines = Simplified(new LineSegmentStrip(strip.Skip(count: 1), strip.Dimension));
                    return Simplified(new Polyline(new[] { spline, lines }, strip.Dimension));
                }

                // The last segment becomes a spline from pointIndex to the end point. The
                // preceding strip keeps points 0..pointIndex.
                if(secondIndex2 == strip.Count - 1)
                {
                    var lines = Simplified(new LineSegmentStrip(strip.Take(secondIndex2), strip.Dimension));
                    var spline = new Spline(InterpolationKind.Hermite, strip.Skip(firstIndex2), strip.Dimension);
                    return Simplified(new Polyline(new[] { lines, spline }, strip.Dimension));
                }

                ICurve first = Simplified(new LineSegmentStrip(strip.Take(secondIndex2), strip.Dimension));
                // The middle case: the spline covers exactly pointIndex and pointIndex+1, and both
                // neighbouring strips overlap it by one shared point.
                var second = new Spline(InterpolationKind.Hermite, strip.Skip(firstIndex2).Take(2), strip.Dimension);
                ICurve third = Simplified(new LineSegmentStrip(strip.Skip(secondIndex2), strip.Dimension));
                return Simplified(new Polyline(new[] {first, second, third }, strip.Dimension));
            }

            if (shape is Polyline polyline)
            {
                var segment = polyline[curveIndex];
                if (segment == null)
                    return null;

                var splitSpline = ConvertSegmentToSpline(segment, pointIndex, 0);
                if (splitSpline == null)
                    return null;

                var splines = splitSpline is Polyline innerPolyline ? innerPolyline.Curves : new[] { splitSpline };
                var first2 = polyline.Take(curveIndex);
                var second2 = polyline.Skip(curveIndex + 1);
                return Simplified(new Polyline(first2.Concat(splines).Concat(second2), shape.GetDimension()));
            }

            return null;
        }

        /// <summary>
        /// Convert the given segment to an arc
        /// </summary>
        /// <param name="shape">The shape</param>
        /// <param name="midPoint">The mid point of segment</param>
        /// <returns>The converted curve</returns>
        [CanBeNull]
        public static ICurve ConvertToArc(ICurve shape, IPoint3 midPoint)
        {
            // Line Segment Strip
            if (shape.AsLineSegmentStrip() is LineSegmentStrip lineSegmentStrip)
            {
                if (lineSegmentStrip.Count < 3)
                    return null;

                // midPoint is located with Shape.PointComparer, so it must match an existing
                // vertex within tolerance. When it is not found, null is returned.
                var index = lineSegmentStrip.Points.ToList().FindIndex(p => Shape.PointComparer.Equals(p, midPoint));

                if (index <= 0 || index == lineSegmentStrip.Points.Count - 1)
                    return null;

                var startPoint = lineSegmentStrip[index - 1];
                var endPoint = lineSegmentStrip[index + 1];

                var dimension = shape.GetDimension();
                // Arcs are built in XYZ when the source is XYH.
                var arcDimensionKind = dimension == DimensionKind.XYH ? DimensionKind.XYZ : dimension;
                var newArc = new Arc(startPoint, midPoint, endPoint, arcDimensionKind);

                // Only three points => Only one segment was selected
                if (lineSegmentStrip.Points.Count == 3)
                    return newArc;

                // The arc consumes points 0..2, so the remaining strip starts at point 2.
                if (index == 1)
                {
                    var lines = Simplified(new LineSegmentStrip(lineSegmentStrip.Skip(count: 2), dimension));
                    return new Polyline(new[] { newArc, lines }, dimension);
                }

                // The arc consumes the last three points, so the leading strip ends at index-1,
                // which is the arc's start.
                if (index == lineSegmentStrip.Points.Count - 2)
                {
                    var lines = Simplified(new LineSegmentStrip(lineSegmentStrip.Take(index), dimension));
                    return new Polyline(new[] { lines, newArc }, dimension);
                }

                // The leading strip covers 0..index-1 and the trailing one covers index+1..end.
                // Each shares one endpoint with the arc.
                var lines2 = Simplified(new LineSegmentStrip(lineSegmentStrip.Skip(index + 1), dimension));
                var lines3 = Simplified(new LineSegmentStrip(lineSegmentStrip.Take(index), dimension));
                return new Polyline(new[] { lines3, newArc, lines2 }, dimension);
            }

            // Spline
            switch (shape)
            {
                case Spline spline:
                    if (spline.Count < 3)
                        return null;

                    var fitPoints = spline.FitPoints.ToList();
                    var index2 = fitPoints.IndexOf(midPoint);

                    // The index is zero or the last element => The point cannot be the middle of an arc
                    if (index2 <= 0 || index2 == fitPoints.Count - 1)
                        return null;

                    var startPoint2 = fitPoints[index2 - 1];
                    var endPoint2 = fitPoints[index2 + 1];

                    var dimension2 = shape.GetDimension();
                    var arcDimensionKind2 = dimension2 == DimensionKind.XYH ? DimensionKind.XYZ : dimension2;
                    var newArc2 = new Arc(startPoint2, midPoint, endPoint2, arcDimensionKind2);

                    // Only three points => Only one segment was selected
                    if (fitPoints.Count == 3)
                        return newArc2;

                    if (index2 == 1)
                    {
                        var splinePoints = fitPoints.Skip(count: 2);
                        var newSpline = Simplified(new Spline(spline.InterpolationKind, splinePoints, dimension2));
                        return new Polyline(new[] { newArc2, newSpline }, dimension2);
                    }

                    if (index2 == fitPoints.Count - 2)
                    {
                        var splinePoints = fitPoints.Take(index2);
                        var newSpline = Simplified(new Spline(spline.InterpolationKind, splinePoints, dimension2));
                        return new Polyline(new[] { newSpline, newArc2 }, dimension2);
                    }

                    var splinePoints2 = fitPoints.Take(index2);
                    var splinePoints3 = fitPoints.Skip(index2 + 1);

                    var newSpline2 = Simplified(new Spline(spline.InterpolationKind, splinePoints3, dimension2));
                    var newSpline3 = Simplified(new Spline(spline.InterpolationKind, splinePoints2, dimension2));
                    return new Polyline(new[] { newSpline3, newArc2, newSpline2 }, dimension2);

                // Polyline
                case Polyline polyline:
                    // Picks the first sub-curve containing midPoint. When midPoint is a shared
                    // junction, the earlier curve wins, and its conversion may return null because
                    // the point is at its end.
                    var segment = polyline.Curves.FirstOrDefault(c => c.GetConstructionVertices().Contains(midPoint, Shape.PointComparer));

                    if (segment == null)
                        return null;

                    var convertedSegment = ConvertToArc(segment, midPoint);
                    if (convertedSegment == null)
                        return null;

                    var index3 = polyline.IndexOf(segment);

                    var first3 = polyline.Take(index3);
                    var second3 = polyline.Skip(index3 + 1);
                    var third3 = convertedSegment is Polyline innerPolyline ? innerPolyline.Curves : new[] { convertedSegment };
                    var curves = first3.Concat(third3).Concat(second3).ToList();

                    // A single resulting curve is returned unwrapped.
                    return GetPolylineOrCurve(curves);
            }

            return null;
        }

        /// <summary>
        /// Decomposes polylines and line segment strips into line segments.
        /// </summary>
        /// <param name="curve">The curve. Can be a <see cref="Polyline"/>, <see cref="LineSegmentStrip"/> or <see cref="ICurve"/>.</param>
        public static IEnumerable<ICurve> Decompose(this ICurve curve)
            => curve switch
            {
                Polyline polyline => polyline.SelectMany(c => c.Decompose()),
                LineSegmentStrip strip => strip.GetLineSegments(),
                _ => curve != null ? new[] { curve } : Enumerable.Empty<ICurve>()
            };

        /// <summary>
        /// Decomposes polylines.
        /// </summary>
        /// <param name="curve">The curve. Can be a <see cref="Polyline"/> or <see cref="ICurve"/>.</param>
        public static IEnumerable<ICurve> DecomposePolyline(this ICurve curve)
            => curve switch
            {
                Polyline polyline => polyline.SelectMany(c => c.DecomposePolyline()),
                _ => curve != null ? new[] { curve } : Enumerable.Empty<ICurve>()
            };
        
        /// <summary>
        /// Decimates the specified list of 2d points to reduce their count until the maximum error or the
        /// maximum allowed collinearity error has been reached.
        /// </summary>
        /// <param name="points">The points to decimate.</param>
        /// <param name="maximumError">The maximum error (cannot be greater than the distance between two points)</param>
        /// <param name="maximumCollinearityError">The maximum collinearity error (a low error does not necessarily
        /// provide the best performance as collinearity tests are expensive).</param>
        /// <param name="maximumLengthForCollinearityCheck">The maximum length to take the collinearity into account
        /// for two successive points (it optimizes performance by skipping collinearity tests for long segments in
        /// imprecise geometries).</param>
        /// <returns>The successive points of the decimated curve starting by the first point and ending by the
        /// last point.</returns>
        [Pure]
        public static IEnumerable<IPoint2> DistinctCollinear(IEnumerable<IPoint2> points,
            double maximumError,
            double maximumCollinearityError,
            double maximumLengthForCollinearityCheck = double.NaN)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // The maximum error must be at least double precision
            var enableCollinearityCheck = maximumCollinearityError > 1e-12 &&
                                          !double.IsNaN(maximumLengthForCollinearityCheck);

            // Squared here to avoid computing it for each edge
            if (enableCollinearityCheck)
                maximumLengthForCollinearityCheck *= maximumLengthForCollinearityCheck;

            // A sliding window: p0 is the last kept anchor, p1 is the pending candidate, and p2 is
            // the incoming point. p0 is emitted lazily on the first point that breaks
            // collinearity.
            IPoint2 p0 = null;
            IPoint2 p1 = null;
            IPoint2 p2 = null;

            bool returnedP0 = false;
            bool hasCollinearPoints = false;

            foreach (var p in points)
            {
                if (p is null)
                    continue;

                p2 = p;

                // Skip duplicate points
                if (p1 is object && Point2.AlmostEqual(p2, p1, maximumError))
                    continue;

                if (p0 is null)
                {
                    // Store the previous point to be able to return it
                    if (p1 is object)
                        p0 = p1;

                    p1 = p2;
                    continue;
                }

                // For segments at least as long as the length threshold, collinearity is tested
                // with a near-exact tolerance of 1e-12 instead of maximumCollinearityError. Long
                // segments are therefore almost never merged unless the points are truly
                // collinear.
                var maximumError2 = enableCollinearityCheck &&
                                    !(Point2.VectorFromPoints(p1, p2).LengthSquared() <
                                      maximumLengthForCollinearityCheck)
                    ? 1e-12
                    : maximumCollinearityError;

                // if p1 belongs to the 0-2 segment (p0-p1-p2 are collinear)
                if (Point2.AreCollinear(p0, p1, p2, maximumError2))
                {
                    // Replace the middle point unless the end point is
                    // close to the 0 point
                    if (!Point2.AlmostEqual(p0, p2, maximumError))
                        p1 = p2;

                    hasCollinearPoints = true;
                    continue;
                }

                // if the start and end points are close enough, replace the
                // current segment with a point
                if (Point2.AlmostEqual(p0, p2, maximumError))
                {
                    hasCollinearPoints = true;
                    continue;
                }

                if (!returnedP0)
                {
                    returnedP0 = true;
                    yield return p0;
                }

                // Emitting p1 promotes it to the new anchor, so the window starts a fresh run from
                // there.
                hasCollinearPoints = false;
                p0 = p1;
                yield return p0;

                p1 = p2;
            }

            // The end point cannot be removed as we don't know where the user
            // will put the next point
            if (returnedP0)
            {
                yield return hasCollinearPoints ? p2 : p1;
            }
            else
            {
                if (p0 is object)
                    yield return p0;

                if (p1 is object)
                    yield return p1;
            }
        }

        /// <summary>
        /// Decimates the specified list of 3d points to reduce their count until the maximum error or the
        /// maximum allowed collinearity error has been reached.
        /// </summary>
        /// <param name="points">The points to decimate.</param>
        /// <param name="maximumError">The maximum error (cannot be greater than the distance between two points)</param>
        /// <param name="maximumCollinearityError">The maximum collinearity error (a low error does not necessarily
        /// provide the best performance as collinearity tests are expensive).</param>
        /// <param name="maximumLengthForCollinearityCheck">The maximum length to take the collinearity into account
        /// for two successive points (it optimizes performance by skipping collinearity tests for long segments in
        /// imprecise geometries).</param>
        /// <returns>The successive points of the decimated curve starting by the first point and ending by the
        /// last point.</returns>
        [Pure]
        public static IEnumerable<IPoint3> DistinctCollinear(IEnumerable<IPoint3> points,
            double maximumError,
            double maximumCollinearityError,
            double maximumLengthForCollinearityCheck = double.NaN)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // The maximum error must be at least double precision
            var enableCollinearityCheck = maximumCollinearityError > 1e-12 &&
                                          !double.IsNaN(maximumLengthForCollinearityCheck);

            // Squared here to avoid computing it for each edge
            if (enableCollinearityCheck)
                maximumLengthForCollinearityCheck *= maximumLengthForCollinearityCheck;

            IPoint3 p0 = null;
            IPoint3 p1 = null;
            IPoint3 p2 = null;

            bool returnedP0 = false;
            bool hasCollinearPoints = false;

            foreach (var p in points)
            {
                if (p is null)
                    continue;

                p2 = p;

                // Skip duplicate points
                if (p1 is object && Point3.AlmostEqual(p2, p1, maximumError))
                    continue;

                if (p0 is null)
                {
                    // Store the previous point to be able to return it
                    if (p1 is object)
                        p0 = p1;

                    p1 = p2;
                    continue;
                }

                // This measures the segment length in XY only, so for 3D points the length
                // threshold ignores Z.
                var maximumError2 = enableCollinearityCheck &&
                                    !(Point2.VectorFromPoints(p1, p2).LengthSquared() <
                                      maximumLengthForCollinearityCheck)
                    ? 1e-12
                    : maximumCollinearityError;

                // if p1 belongs to the 0-2 segment (p0-p1-p2 are collinear)
                if (Point3.AreCollinear(p0, p1, p2, maximumError2))
                {
                    // Replace the middle point unless the end point is
                    // close to the 0 point
                    if (!Point3.AlmostEqual(p0, p2, maximumError))
                        p1 = p2;

                    hasCollinearPoints = true;
                    continue;
                }

                // if the start and end points are close enough, replace the
                // current segment with a point
                if (Point3.AlmostEqual(p0, p2, maximumError))
                {
                    hasCollinearPoints = true;
                    continue;
                }

                if (!returnedP0)
                {
                    returnedP0 = true;
                    yield return p0;
                }

                hasCollinearPoints = false;
                p0 = p1;
                yield return p0;

                p1 = p2;
            }

            // The end point cannot be removed as we don't know where the user
            // will put the next point
            if (returnedP0)
            {
                yield return hasCollinearPoints ? p2 : p1;
            }
            else
            {
                if (p0 is object)
                    yield return p0;

                if (p1 is object)
                    yield return p1;
            }
        }

        /// <summary>
        /// Decimates the specified list of 3d points to reduce their count until the maximum error or the
        /// maximum allowed segment length has been reached.
        /// </summary>
        /// <remarks>This function can only be used directly if the sequence of points describes a continuous curve
        /// defined by line segments in 3D space. It adds more points to the original curve/polyline.</remarks>
        /// <param name="points">The points to decimate.</param>
        /// <param name="maximumError">The maximum error (cannot be greater than the distance between two points)</param>
        /// <param name="maximumSegmentLength">The maximum allowed length for any segment of the present point.</param>
        /// <returns>The successive points of the decimated curve starting by the first point and ending by the
        /// last point.</returns>
        [Pure]
        public static IEnumerable<IPoint3> DistinctSubdivision(IEnumerable<IPoint3> points,
            double maximumError,
            double maximumSegmentLength)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            // A non-positive or NaN limit turns subdivision off, and only duplicate removal
            // remains.
            if (maximumSegmentLength <= 0 || double.IsNaN(maximumSegmentLength))
                maximumSegmentLength = double.MaxValue;

            IPoint3 previousPoint = null;
            // A single scratch segment is reused for every pair to avoid an allocation per point.
            // It is mutated before each use.
            var curve = new LineSegment(DimensionKind.XYZ);

            foreach (var p in points)
            {
                if (p is null)
                    continue;

                if (previousPoint is object)
                {
                    // Skip duplicate points
                    if (Point3.AlmostEqual(previousPoint, p, maximumError))
                        continue;
                    
                    curve.Start = previousPoint;
                    curve.End = p;
                    var length = curve.GetLength();

                    if (length > maximumSegmentLength)
                    {
                        // There may be more refined solutions but this one
                        // is conservative (the longest segments have the
                        // shortest intermediary ones) and faster
                        var segmentLength = length / System.Math.Ceiling(length / maximumSegmentLength);

                        // We cannot initialize the length with zero as we need to make sure the last point is
                        // not added by mistake otherwise it will be added again later on
                        length -= segmentLength / 2;

                        for (var i = segmentLength; i < length; i += segmentLength)
                            yield return curve.GetPointAtLength(i);
                    }
                }

                yield return p;
                previousPoint = p;
            }
        }

        /// <summary>
        /// Gets the shape and the index of the intersected line under the specified ray in a
        /// compatible shape (line segment, polyline or composite curve).
        /// </summary>
        /// <param name="shape">The shape that can be intersected by the ray.</param>
        /// <param name="ray">The ray that intersects the shape.</param>
        /// <param name="constructionPointIndex">Index of the construction point if there is an intersection.</param>
        /// <param name="curveIndex">The index of the curve.</param>
        /// <returns>True if the ray intersects the shape.</returns>
        [Pure]
        public static bool GetIntersectedShapePosition(IShape shape, Ray3 ray, out int constructionPointIndex, out int curveIndex)
        {
            constructionPointIndex = -1;
            curveIndex = -1;

            switch (shape)
            {
                case Polyline polyline:
                    var polylineCurvesIndex = -1;
                    var polylineIndex = polyline.Count - 1;
                    var currentPolylineDistance = double.MaxValue;

                    var checkedPolylinePointIndex = -1;

                    // Reverse curves in priority because using reverse linq methods
                    // is less performant as there are other calls and we need to
                    // optimize for the fast (mouse moving event) paths
                    foreach (var segment in Enumerable.Reverse(polyline))
                    {
                        var polylineSegments = segment.GetLineSegments().ToList();

                        foreach (var lineSegment in polylineSegments)
                        {
                            var distance = ray.Distance(lineSegment, double.MaxValue, out _);

                            // Strict less-than keeps the first hit in reverse order, so on equal
                            // distances the later curve wins.
                            if (distance < currentPolylineDistance)
                            {
                                currentPolylineDistance = distance;
                                polylineCurvesIndex = polylineIndex;
                                // IndexOf relies on the equality of the segment objects. Identical
                                // segments within one curve resolve to the first one.
                                checkedPolylinePointIndex = polylineSegments.IndexOf(lineSegment);
                            }
                        }

                        polylineIndex--;
                    }

                    if (checkedPolylinePointIndex < 0)
                        return false;

                    var bestSegment = polyline[polylineCurvesIndex];
                    // Segment indices are translated to construction-point indices, because strips
                    // and curves can produce more segments than vertices.
                    constructionPointIndex = GetClosestConstructionPointBackwards(bestSegment, checkedPolylinePointIndex);
                    curveIndex = polylineCurvesIndex;
                    break;

                case Polygon polygon:
                    var polygonSegment = polygon.OuterBoundaries.First();
                    // An open outer boundary gets a closing edge from its end back to its start,
                    // so the closing side can be picked as well. Only the first outer boundary is
                    // examined.
                    if (!polygonSegment.IsClosed)
                        polygonSegment = new Polyline(
                            polygonSegment.Curves.Concat(new ICurve[]
                            {
                                new LineSegment(polygonSegment.GetEndPoint(), polygonSegment.GetStartPoint(),
                                    DimensionKind.XYZ),
                            }),
                            DimensionKind.XYZ);

                    var polygonCurvesIndex = -1;
                    var polygonIndex = polygonSegment.Count - 1;
                    var currentPolygonDistance = double.MaxValue;

                    var checkedPolygonPointIndex = -1;

                    // Reverse curves in priority because using reverse linq methods
                    // is less performant as there are other calls and we need to
                    // optimize for the fast (mouse moving event) paths
                    foreach (var segment in Enumerable.Reverse(polygonSegment))
                    {
                        var polygonSegments = segment.GetLineSegments().ToList();

                        for (var i = 0; i < polygonSegments.Count; i++)
                        {
                            var lineSegment = polygonSegments[i];
                            var distance = ray.Distance(lineSegment, double.MaxValue, out _);

                            if (distance < currentPolygonDistance)
                            {
                                currentPolygonDistance = distance;
                                polygonCurvesIndex = polygonIndex;
                                checkedPolygonPointIndex = i;
                            }
                        }

                        polygonIndex--;
                    }

                    if (checkedPolygonPointIndex < 0)
                        return false;

                    var bestPolygonSegment = polygonSegment[polygonCurvesIndex];
                    constructionPointIndex = GetClosestConstructionPointBackwards(bestPolygonSegment, checkedPolygonPointIndex);
                    curveIndex = polygonCurvesIndex;
                    break;

                case ICurve curve:
                    curveIndex = 0;
                    var currentDistance = double.MaxValue;
                    var segmentIndex = -1;

                    var curveSegments = curve.GetLineSegments().ToArray();
                    for (var i = 0; i < curveSegments.Length; i++)
                    {
                        var lineSegment = curveSegments[i];
                        var distance = ray.Distance(lineSegment, double.MaxValue, out _);

                        if (distance < currentDistance)
                        {
                            currentDistance = distance;
                            segmentIndex = i;
                        }
                    }

                    if (segmentIndex < 0)
                        return false;

                    constructionPointIndex = GetClosestConstructionPointBackwards(curve, segmentIndex);
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Converts a list of curves into a polyline or a curve if the list is one item.
        /// </summary>
        /// <param name="curves">The curves.</param>
        /// <param name="dimension">The dimension kind of the curve.</param>
        /// <returns>It could be null if the curves are null.</returns>
        [CanBeNull]
        public static ICurve GetPolylineOrCurve(
            [NotNull] IList<ICurve> curves,
            DimensionKind dimension = DimensionKind.XYZ)
        {
            if (curves == null)
                throw new ArgumentNullException(nameof(curves));

            // A single curve is returned as is. Any other count, including zero, yields a
            // Polyline.
            return curves.Count == 1 ? curves[0] : new Polyline(curves, dimension);
        }

        /// <summary>
        /// Checks if the point has XY.
        /// </summary>
        /// <param name="point">The point.</param>
        public static bool HasXY([CanBeNull] IPoint2 point)
        {
            if (point is null)
                return false;

            switch (point.GetDimension())
            {
                case DimensionKind.XY:
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    // Only XY, XYH and XYZ points can have XY, and NaN coordinates count as
                    // absent.
                    if (!double.IsNaN(point.GetX()) && !double.IsNaN(point.GetY()))
                        return true;

                    break;
            }

            return false;
        }

        /// <summary>
        /// Checks if the point has Z.
        /// </summary>
        /// <param name="point">The point.</param>
        public static bool HasZ([CanBeNull] IPoint3 point)
        {
            if (point is null)
                return false;

            switch (point.GetDimension())
            {
                case DimensionKind.Z:
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    return !double.IsNaN(point.GetZ());
            }

            return false;
        }

        /// <summary>
        /// Checks if the curve is clockwise.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public static bool IsClockwise([NotNull] this ICurve curve)
        {
            if (curve == null)
                throw new ArgumentNullException(nameof(curve));

            switch (curve)
            {
                case Polyline polyline: 
                    // A polyline counts as clockwise only if every decomposed part is. Straight
                    // parts fall through to false, so any line segment makes the whole polyline
                    // non-clockwise.
                    return Decompose(polyline).All(c => IsClockwise(c));
                case Arc arc:
                    return arc.IsClockwise();
                case TransitionCurve transitionCurve:
                    return transitionCurve.IsClockwise;
                case Parabola parabola:
                    return parabola.IsClockwise;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if all of the coordinates are NaN.
        /// </summary>
        /// <param name="value">The value.</param>
        public static bool IsNaN([NotNull] IPoint2 value) =>
            double.IsNaN(value.GetX()) && double.IsNaN(value.GetY());

        /// <summary>
        /// Checks if all of the coordinates are NaN.
        /// </summary>
        /// <param name="value">The value.</param>
        public static bool IsNaN([NotNull] IPoint3 value) =>
            double.IsNaN(value.GetX()) && double.IsNaN(value.GetY()) && double.IsNaN(value.GetZ());

        /// <summary>
        /// Checks if any of the coordinates are NaN.
        /// </summary>
        /// <param name="value">The value.</param>
        public static bool IsPartialNaN([NotNull] IPoint2 value) =>
            double.IsNaN(value.GetX()) || double.IsNaN(value.GetY());

        /// <summary>
        /// Checks if any of the coordinates are NaN.
        /// </summary>
        /// <param name="value">The value.</param>
        public static bool IsPartialNaN([NotNull] IPoint3 value) =>
            double.IsNaN(value.GetX()) || double.IsNaN(value.GetY()) || double.IsNaN(value.GetZ());

        /// <summary>
        /// Checks if the curve is straight.
        /// </summary>
        /// <param name="curve">The curve.</param>
        public static bool IsStraight([NotNull] this ICurve curve)
        {
            if (curve == null)
                throw new ArgumentNullException(nameof(curve));

            if (curve is Polyline polyline)
                return polyline.Decompose().All(c => IsStraight(c));

            return curve is LineSegment || curve is LineSegmentStrip;
        }

        /// <summary>
        /// Merges two curves if they have compatible dimensions and the
        /// start point of the second curve matches the end point of the
        /// first curve. The resulting curve is a <see cref="Polyline"/>.
        /// </summary>
        /// <param name="curveOne">The first curve.</param>
        /// <param name="curveTwo">The second curve.</param>
        [CanBeNull]
        public static ICurve MergeCurves([NotNull] ICurve curveOne, [NotNull] ICurve curveTwo)
        {
            if (curveOne == null)
                throw new ArgumentNullException(nameof(curveOne));

            if (curveTwo == null)
                throw new ArgumentNullException(nameof(curveTwo));

            // Curves merge only when the first curve's end matches the second curve's start under
            // Shape.PointComparer. Otherwise the result is null. The merged polyline is always
            // XYZ.
            if (!Shape.PointComparer.Equals(curveOne.GetEndPoint(), curveTwo.GetStartPoint()))
                return null;

            if (curveOne is Polyline polylineOne)
            {
                var newPolyline = new Polyline(polylineOne.Curves, DimensionKind.XYZ);

                if (curveTwo is Polyline polylineTwo)
                    newPolyline.AddRange(polylineTwo.Curves);
                else
                    newPolyline.Add(curveTwo);

                return Simplified(newPolyline);
            }

            if (curveTwo is Polyline polylineTwo2)
            {
                var newPolyline = new Polyline(DimensionKind.XYZ) { curveOne };
                newPolyline.AddRange(polylineTwo2.Curves);
                return Simplified(newPolyline);
            }

            return Simplified(new Polyline(new[] { curveOne, curveTwo }, DimensionKind.XYZ));
        }

        /// <summary>
        /// Calculates whether or not the provided point is within the provided polygon.
        /// </summary>
        /// <param name="vertices">The polygon used for the query in X-Y space.</param>
        /// <param name="x">The x coordinate of the position.</param>
        /// <param name="y">The y coordinate of the position.</param>
        /// <param name="maxError">The maximum error.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="vertices">vertices</paramref> can't be null.</exception>
        [Pure]
        [ContractAnnotation("vertices:null => halt")]
        public static bool PointInPolygon(IList<IPoint2> vertices, double x, double y, double maxError = 1e-12)
        {
            if (vertices == null)
                throw new ArgumentNullException(nameof(vertices));

            int i, j;
            var c = false;
            var points = vertices.Count;

            // j trails i by one vertex, starting from the last vertex, so the closing edge from
            // last to first is included. An empty list returns false.
            for (i = 0, j = points - 1; i < points; j = i++)
            {
                var pointI = vertices[i];
                var pointJ = vertices[j];

                // half-open segment
                if (System.Math.Abs(pointI.GetY() - pointJ.GetY()) <= maxError &&
                    System.Math.Abs(pointJ.GetY() - y) <= maxError &&
                    (pointI.GetX() >= x) != (pointJ.GetX() >= x))
                {
                    return true;
                }

                // Standard even-odd ray casting toward +X. The strict greater-than comparison
                // makes each edge half-open, so a vertex exactly at height y is counted once, not
                // twice. Horizontal edges never enter this branch, so the division is never by
                // zero.
                if ((pointI.GetY() > y) != (pointJ.GetY() > y))
                {
                    var intersection = (pointJ.GetX() - pointI.GetX()) * (y - pointI.GetY()) /
                                       (pointJ.GetY() - pointI.GetY()) + pointI.GetX();

                    // Points within maxError of an edge count as inside, so boundary points are
                    // inclusive.
                    if (System.Math.Abs(x - intersection) <= maxError)
                        return true;

                    if (x < intersection)
                        c = !c;
                }
            }

            return c;
        }

        /// <summary>
        /// Gets the incoming radius (e.g. radius of the start) of the specific <see cref="ICurve"/>.
        /// </summary>
        /// <param name="curve">The curve.</param>
        [Pure]
        [CanBeNull]
        public static double? RadiusIn([NotNull] this ICurve curve)
        {
            switch (curve)
            {
                case ArcBase arcBase:
                    return arcBase.Radius;
                case TransitionCurve transitionCurve:
                    // An infinite radius, as on a straight transition end, is reported as null.
                    return double.IsInfinity(transitionCurve.RadiusIn) ? null : (double?)transitionCurve.RadiusIn;
                case EllipticalArc ellipticalArc:
                    if (ellipticalArc.Start is null || ellipticalArc.Center is null)
                        return null;

                    // The radius is the start-to-centre distance, with NaN coordinates treated as
                    // 0.
                    var vector = Point3.VectorFromPoints(ellipticalArc.Start, ellipticalArc.Center).ValueNaNAware(0d);
                    return vector.Length();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the outgoing radius (e.g. radius of the end) of the specific <see cref="ICurve"/>.
        /// </summary>
        /// <param name="curve">The curve.</param>
        [Pure]
        [CanBeNull]
        public static double? RadiusOut([NotNull] this ICurve curve)
        {
            switch (curve)
            {
                case ArcBase arcBase:
                    return arcBase.Radius;
                case TransitionCurve transitionCurve:
                    return double.IsInfinity(transitionCurve.RadiusOut) ? null : (double?)transitionCurve.RadiusOut;
                case EllipticalArc ellipticalArc:
                    if (ellipticalArc.End is null || ellipticalArc.Center is null)
                        return null;

                    var vector = Point3.VectorFromPoints(ellipticalArc.End, ellipticalArc.Center).ValueNaNAware(0d);
                    return vector.Length();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Removes repeating points of a shape if it is contained in the
        /// shape's construction vertices.
        /// </summary>
        /// <remarks>This method does not modify the curve.</remarks>
        /// <param name="curve">The curve.</param>
        [CanBeNull]
        public static ICurve WithoutRepeatingPoints([CanBeNull] this ICurve curve)
        {
            // Curves without duplicates return the same instance unchanged. Unsupported curve
            // types that do have duplicates return null.
            if (curve is null || !Shape.HasDuplicates(curve.GetConstructionVertices()))
                return curve;

            if (curve.AsLineSegmentStrip() is LineSegmentStrip lines)
                return new LineSegmentStrip(
                    Shape.GetSequenceWithoutDuplicates(lines), lines.Dimension);

            switch (curve)
            {
                case Spline s:
                    return new Spline(s.InterpolationKind, Shape.GetSequenceWithoutDuplicates(s.FitPoints), s.Dimension);
                case Polyline p:
                    return new Polyline(p.Curves.Select(WithoutRepeatingPoints), p.Dimension);
            }

            return null;
        }

        public static (IPoint3, IPoint3) GetIndexAndBefore(IShape shape, int index, int curveIndex)
        {
            switch (shape)
            {
                case Polyline _:
                case Polygon _:
                    IList<ICurve> curves;
                    ICurve curve;
                    bool isClosed;

                    if (shape is Polyline polyline)
                    {
                        curves = polyline.Curves.ToList();
                        curve = curves[curveIndex];
                        isClosed = curve.IsClosed;
                    }
                    else
                    {
                        curves = ((Polygon)shape).OuterBoundaries.FirstOrDefault().Curves.ToList();
                        curve = curves[curveIndex];
                        isClosed = true;
                    }

                    // A vertex at index 0 is the junction with the previous curve. Its predecessor
                    // is taken from the previous curve, or from the last curve when the shape is
                    // closed.
                    if (index is 0)
                    {
                        // Check the previous curve to get the previous point
                        if (curveIndex > 0)
                        {
                            var previousCurve = curves[curveIndex - 1];
                            var newCurve = curve.GetConstructionVertices().ElementAt(index);
                            var pointsPreviousCurve = previousCurve.GetConstructionVertices().ToList();
                            // Count-2 is used because the previous curve's last vertex equals this
                            // curve's first one.
                            return pointsPreviousCurve.Count > 1
                                ? (pointsPreviousCurve[pointsPreviousCurve.Count - 2], newCurve)
                                : ((IPoint3)null, newCurve);
                        }

                        // First curve in a closed polyline
                        if (isClosed)
                        {
                            // Get the last curve
                            var lastCurve = curves[curves.Count - 1];
                            var newPoint = curve.GetConstructionVertices().ElementAt(index);
                            var lastVertices = lastCurve.GetConstructionVertices().ToList();
                            var previousVertex = lastVertices.Count > 1 && Shape.PointComparer.Equals(lastVertices[lastVertices.Count - 1], newPoint)
                                ? lastVertices[lastVertices.Count - 2]
                                : lastVertices.LastOrDefault();
                            return (previousVertex, newPoint);
                        }

                        // In a simple curve the last curve will get a previous point at zero
                        return GetIndexAndBefore(curve, index, 0);
                    }

                    return GetIndexAndBefore(curve, index, 0);
                default:
                    if (shape is null)
                        return default;

                    var vertices = shape.GetConstructionVertices().ToList();
                    // Index 0 has no predecessor and returns null first.
                    var previousPoint = index > 0 ? vertices[index - 1] : null;
                    var point = vertices[index];
                    return (previousPoint, point);
            }
        }

        /// <summary>
        /// Simplifies a curve by merging it into <see cref="LineSegmentStrip"/>s and <see cref="Spline"/>s,
        /// and by removing unnecessary parts of the curve.
        /// </summary>
        /// <param name="curve">The curve.</param>
        [CanBeNull]
        public static ICurve Simplified([CanBeNull] this ICurve curve)
        {
            // Duplicate points are removed first, so the merges below never see zero-length
            // joints.
            curve = WithoutRepeatingPoints(curve);

            switch (curve)
            {
                case Polyline polyline:
                    if (polyline.Count == 1)
                        return polyline[0];

                    var uniques = new List<ICurve>();
                    var hasUniques = false;
                    var previous = polyline[0];

                    // Adjacent strips, or splines with the same interpolation and dimension, are
                    // merged. The next piece's first point is skipped because it repeats the
                    // previous end point.
                    foreach (var curveOne in polyline.Skip(1))
                    {
                        // Strip + Strip
                        if (curveOne.AsLineSegmentStrip() is LineSegmentStrip one && previous.AsLineSegmentStrip() is LineSegmentStrip previousStrip && one.Dimension == previousStrip.Dimension)
                        {
                            previous = new LineSegmentStrip(previousStrip.Concat(one.Skip(1)), previousStrip.Dimension);
                            hasUniques = true;
                            continue;
                        }

                        // Spline + Spline
                        if (curveOne is Spline spline && previous is Spline previousSpline && spline.InterpolationKind == previousSpline.InterpolationKind && spline.Dimension == previousSpline.Dimension)
                        {
                            previous = new Spline(spline.InterpolationKind, previousSpline.FitPoints.Concat(spline.FitPoints.Skip(1)), spline.Dimension);
                            hasUniques = true;
                            continue;
                        }

                        // Each flushed piece is simplified again, so a merged two-point strip
                        // turns into a LineSegment.
                        uniques.Add(Simplified(previous));
                        previous = curveOne;
                    }

                    // When nothing merged, the original instance is returned and its parts are not
                    // simplified.
                    if (!hasUniques)
                        return curve;

                    uniques.Add(Simplified(previous));

                    // This is to fix the case where Strip + Strip = Strip
                    if (uniques.Count == 1)
                        return uniques[0];

                    return new Polyline(uniques, curve.GetDimension());

                // Single Segment simplification
                case LineSegmentStrip strip:
                    // A two-point strip is reduced to the simpler LineSegment type.
                    if (strip.Count == 2)
                        return new LineSegment(strip[0], strip[1], strip.Dimension);

                    return curve;
                default:
                    return curve;
            }
        }

        /// <summary>
        /// Replaces any NaN coordinate by a zero.
        /// </summary>
        /// <param name="value">The initial value.</param>
        [Pure]
        public static Point2 ValueNaNAware([NotNull] this IPoint2 value, double nanValue = 0d) =>
            new Point2(value.GetX().ValueNaNAware(nanValue), value.GetY().ValueNaNAware(nanValue));

        /// <summary>
        /// Replaces any NaN coordinate by a zero.
        /// </summary>
        /// <param name="value">The initial value.</param>
        [Pure]
        public static Point3 ValueNaNAware([NotNull] this IPoint3 value, double nanValue = 0d) =>
            new Point3(value.GetX().ValueNaNAware(nanValue), value.GetY().ValueNaNAware(nanValue),
                value.GetZ().ValueNaNAware(nanValue), DimensionKind.XYZ);

        internal static IPoint3 GetBoundaryPointAtLength([CanBeNull] ICurve curve, double length,
            DimensionKind dimensionKind) =>
            GetBoundaryPointAtLength(curve, length, dimensionKind, out _);

        internal static IPoint3 GetBoundaryPointAtLength([CanBeNull] ICurve curve, double length,
            DimensionKind dimensionKind, out Vector3D tangent)
        {
            tangent = Vector3D.NaN;

            if (curve == null)
                throw new ArgumentNullException(nameof(curve));

            // Lengths before the start are extrapolated along the start tangent. The negative
            // length moves the point backwards from the start.
            if (length < 0)
            {
                tangent = curve.GetTangentIn();
                return GetPointAtLength(tangent, length, curve.GetStartPoint());
            }

            if (length == 0)
            {
                tangent = curve.GetTangentIn();
                return curve.GetStartPoint();
            }

            var totalLength = curve.GetLength(dimensionKind);

            if (length == totalLength)
            {
                tangent = curve.GetTangentOut();
                return curve.GetEndPoint();
            }

            // Lengths past the end are extrapolated along the end tangent by the overshoot.
            if (length > totalLength)
            {
                tangent = curve.GetTangentOut();
                return GetPointAtLength(tangent, length - totalLength, curve.GetEndPoint());
            }

            // Interior lengths return null, so callers handle them separately.
            return null;
        }

        internal static Vector3D GetBoundaryTangentAtLength(ICurve curve, double length,
            DimensionKind dimensionKind = DimensionKind.XYH)
        {
            if (curve == null)
                throw new ArgumentNullException(nameof(curve));

            if (length <= 0D)
                return curve.GetTangentIn();

            var totalLength = curve.GetLength(dimensionKind);

            // Interior lengths give NaN. Only the boundaries and beyond have a defined tangent
            // here.
            return length >= totalLength ? curve.GetTangentOut() : Vector3D.NaN;
        }


        /// <summary>
        /// Gets the closest construction point backwards to the segment index. It searches
        /// the construction vertices closer to this line and checks if the index matches the
        /// specific segment. This is useful in polylines and line segment strips as this can fix
        /// problems with duplicated constructions points, but it works in any line segment based curve.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="segmentIndex">The index of the line segment in the curve.</param>
        /// <returns>The index of the construction point closest to the segment.</returns>
        internal static int GetClosestConstructionPointBackwards(ICurve curve, int segmentIndex)
        {
            if (curve == null)
                throw new ArgumentNullException(nameof(curve));

            var segments = curve.GetLineSegments();
            var vertices = curve.GetConstructionVertices().ToList();
            var segmentVertices = segments.Select(ls => ls.Start).ToList();

            // In all cases we have seen so far the number
            // of construction vertices is the same as the
            // number of segment vertices plus one
            if (segmentVertices.Count < 2 || vertices.Count < 3)
                return 0;

            // This avoids searching for the same vertex twice (vertices can be repeated)
            var vertexCache = new Dictionary<int, int>();

            // We need to find the vertex not the segment
            for (var i = 0; i < vertices.Count; i++)
            {
                var vertex = vertices[i];
                var vertexVector = Point3.ToVector3(vertex);
                var fastVertexVector = Point2.ToVector2(vertex);
                var vertexHasZ = HasZ(vertex);

                var closestDistance = double.MaxValue;
                var closestIndex = -1;

                // PERF: Search backwards it is way faster than forward search (the close segments are at the end
                // except when there are many control points at the same coordinates, which is too rare to
                // consider in this optimization)
                for (var j = segmentVertices.Count - 1; j >= 0; j--)
                {
                    var segmentVertex = segmentVertices[j];
                    // Uses a 3D distance only when both points carry a usable Z, and otherwise
                    // falls back to XY. Mixed XY and XYZ input therefore stays comparable.
                    var distance = (HasZ(segmentVertex) && vertexHasZ)
                        ? Vector3D.DistanceSquared(Point3.ToVector3(segmentVertex), vertexVector)
                        : Vector2D.DistanceSquared(Point2.ToVector2(segmentVertex), fastVertexVector);

                    if (distance < closestDistance)
                    {
                        closestDistance = distance;
                        closestIndex = j;
                    }
                }

                // Every vertex is filled in, so the later lookups never miss a key.
                vertexCache[i] = closestIndex;
            }

            // Walks vertices from the second-to-last backwards and returns the first whose nearest
            // segment start is at or before segmentIndex. The last vertex is never returned
            // because it ends the final segment rather than starting one. If every examined vertex
            // maps past segmentIndex, the result is -1.
            for (var i = vertices.Count - 2; i >= 0; i--)
            {
                var index = vertexCache[i];
                if (index <= segmentIndex)
                    return i;
            }

            // If nothing is found, we return an invalid index
            return -1;
        }

        internal static IPoint3 GetPointAtLength([CanBeNull] IShapeEvaluator shapeEvaluator, double length)
        {
            // The evaluator is dereferenced directly, so a null evaluator throws.
            shapeEvaluator.Evaluate(length, out Vector3D position);
            return new Point3(position.X, position.Y, position.Z, DimensionKind.XYZ);
        }

        internal static IPoint3 GetPointAtLength([CanBeNull] IEnumerable<ICurve> segments, double length,
            DimensionKind dimensionKind)
        {
            foreach (var segment in segments)
            {
                var totalLength = segment.GetLength(dimensionKind);
                // A length landing exactly on a boundary moves on to the next segment. If it runs
                // past the last segment, the result is null.
                if (length / totalLength >= 1)
                    length -= totalLength;
                else
                    return segment.GetPointAtLength(length, dimensionKind);
            }

            return null;
        }

        internal static IPoint3 GetPointAtLength([CanBeNull] IEnumerable<ICurve> segments, double length,
            DimensionKind dimensionKind, out Vector3D tangent)
        {
            tangent = Vector3D.NaN;
            foreach (var segment in segments)
            {
                var totalLength = segment.GetLength(dimensionKind);
                if (length / totalLength >= 1)
                    length -= totalLength;
                else
                    return segment.GetPointAtLength(length, dimensionKind, out tangent);
            }

            return null;
        }

        internal static IPoint3 GetPointAtLength(Vector3D tangent, double length, IPoint3 origin)
        {
            var normalizedTangent = default(Vector3D);
            // The tangent is normalized so that length is measured in world units.
            Vector3D.Normalize(ref tangent, out normalizedTangent);
            var vector = length * normalizedTangent;
            return new Point3(origin.GetX() + vector.X, origin.GetY() + vector.Y, origin.GetZ() + vector.Z,
                DimensionKind.XYZ);
        }

        internal static Vector3D GetTangentAtLength(IEnumerable<ICurve> segments, double length,
            DimensionKind dimensionKind)
        {
            foreach (var segment in segments)
            {
                var totalLength = segment.GetLength(dimensionKind);
                if (length / totalLength >= 1)
                    length -= totalLength;
                else
                    return segment.GetTangentAtLength(length, dimensionKind);
            }

            return Vector3D.NaN;
        }
    }
}
