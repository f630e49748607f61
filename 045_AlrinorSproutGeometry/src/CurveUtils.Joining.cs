/*
 * Joins, simplifies and walks chains of curve pieces inside the static CurveUtils helpers.
 * Collinear runs of line segments are merged through ShapeUtils.DistinctCollinear, either with all
 * three coordinates or on XY only, after the segments have been gathered into one connected point
 * chain. Join splits open inputs into pieces with ShapeUtils.DecomposePolyline and keeps merging
 * pairs whose ends meet. It pairs ends by tangent and distance tests, or, when no deflection angle
 * is given, by endpoint lookup in k-d trees inside SimpleJoin. Every result keeps the position of
 * the input curve it came from. The private helpers classify the joint between two consecutive
 * elements, evaluate the height of an XY element at a horizontal offset, read the flatness of
 * clothoid and Bloss elements, and advance an enumerator of elements to a distance along them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geometry
{
    public static partial class CurveUtils
    {
        /// <summary>
        /// Distincts the collinear representation of the parameter curve.
        /// </summary>
        /// <param name="curve">The curve which collinear segments are supposed to be aggregated.</param>
        /// <param name="maxError">The maximum distance two line segments are allowed to be apart from each other to remain separate segments.</param>
        /// <param name="maximumCollinearityError">The maximum distance of the points of a reference line segment from the orthogonal projection on its approximating segment to classify the supersegment as collinear.</param>
        /// <param name="maximumLengthForCollinearityCheck">Ignore statement from maximumCollinearityError, if the line segment is shorter than this threshold</param>
        /// <returns>An ICurve that is linear with unique collinear segments.</returns>
        /// <exception cref="System.ArgumentNullException">curve</exception>
        public static ICurve DistinctCollinear2D(ICurve curve, double maxError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            // A strip's points are reduced as IPoint2, cast back to IPoint3, and returned as a new
            // strip of the same dimension rather than changed in place.
            LineSegmentStrip strip = curve as LineSegmentStrip;
            if (strip != null)
            {
                return new LineSegmentStrip(ShapeUtils.DistinctCollinear(strip.Points.Cast<IPoint2>(), maxError, maximumCollinearityError, maximumLengthForCollinearityCheck).Cast<IPoint3>(), strip.GetDimension());
            }

            // A polyline is changed in place. Each member that is a strip is replaced by its
            // reduced copy, other members stay as they are, and the same polyline object is
            // returned.
            Polyline polyline = curve as Polyline;
            if (polyline != null)
            {
                for (var i = 0; i < polyline.Count; i++)
                {
                    strip = polyline[i] as LineSegmentStrip;
                    if (strip != null)
                    {
                        polyline[i] = new LineSegmentStrip(ShapeUtils.DistinctCollinear(strip.Points.Cast<IPoint2>(), maxError, maximumCollinearityError, maximumLengthForCollinearityCheck).Cast<IPoint3>(), strip.GetDimension());
                    }
                }
            }

            // Any curve that is neither a strip nor a polyline comes back unchanged.
            return curve;
        }

        /// <summary>
        /// Gets the line segments with collinear subsegment aggregates.
        /// </summary>
        /// <param name="curve">The curve which collinear segments are supposed to be aggregated.</param>
        /// <param name="maxError">The maximum distance two line segments are alllowed to be apart from each other to remain separate segments.</param>
        /// <param name="maximumCollinearityError">The maximum distance of the points of a reference line segment from the orthogonal projection on its approximating segment to classify the supersegment as collinear.</param>
        /// <param name="maximumLengthForCollinearityCheck">Ignore statement from maximumCollinearityError, if the line segment is shorter than this threshold</param>
        /// <returns>An IEnumerable of ICurve, which in collinear regions have a single LineSegment in common for the joined collinear segments.</returns>
        /// <exception cref="System.ArgumentNullException">curve</exception>
        public static IEnumerable<ICurve> GetLineSegmentsDistinctCollinear(ICurve curve, double maxError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            var points = new List<IPoint3>();
            // Only XYH and XYZ curves are reduced through the points' own AlmostEqual and the
            // IPoint3 overload. Every other dimension goes to the XY variant below.
            if (curve.GetDimension() == DimensionKind.XYH || curve.GetDimension() == DimensionKind.XYZ)
            {
                // prev holds the end of the last accepted segment. The chain is the first
                // segment's start followed by every accepted end point, so shared joints appear
                // once.
                IPoint3 prev = null;
                foreach (LineSegment ls in curve.GetLineSegments())
                {
                    // Collection stops at the first segment whose start is not within maxError of
                    // the previous end, so only the first connected run reaches the result.
                    // Example: segments A→B, B→C, D→E with D far from C give points A, B, C.
                    if (prev != null && !ls.Start.AlmostEqual(prev, maxError))
                    {
                        break;
                    }

                    if (points.Count == 0)
                    {
                        points.Add(ls.Start);
                    }

                    prev = ls.End;
                    points.Add(prev);
                }

                // The reduced points form a new strip in the curve's own dimension, and the caller
                // receives that strip's segments.
                return new LineSegmentStrip(ShapeUtils.DistinctCollinear(points, maxError, maximumCollinearityError, maximumLengthForCollinearityCheck), curve.GetDimension()).GetLineSegments();
            }

            return GetLineSegmentsDistinctCollinear2D(curve, maxError, maximumCollinearityError, maximumLengthForCollinearityCheck);
        }

        /// <summary>
        /// Gets the horizontal line segments with collinear subsegment aggregates.
        /// </summary>
        /// <param name="curve">The curve which collinear segments are supposed to be aggregated.</param>
        /// <param name="maxError">The maximum distance two line segments are alllowed to be apart from each other to remain separate segments.</param>
        /// <param name="maximumCollinearityError">The maximum distance of the points of a reference line segment from the orthogonal projection on its approximating segment to classify the supersegment as collinear.</param>
        /// <param name="maximumLengthForCollinearityCheck">Ignore statement from maximumCollinearityError, if the line segment is shorter than this threshold</param>
        /// <returns>An IEnumerable of ICurve, which in collinear regions have a single LineSegment in common for the joined collinear segments.</returns>
        /// <exception cref="System.ArgumentNullException">curve</exception>
        public static IEnumerable<ICurve> GetLineSegmentsDistinctCollinear2D(ICurve curve, double maxError, double maximumCollinearityError, double maximumLengthForCollinearityCheck)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            var points = new List<IPoint3>();
            IPoint3 prev = null;
            foreach (LineSegment ls in curve.GetLineSegments())
            {
                // Joints are compared with Point2.AlmostEqual here, where the three-dimensional
                // variant uses the points' own AlmostEqual. A gap still ends collection at the
                // first break.
                if (prev != null && !Point2.AlmostEqual(ls.Start, prev, maxError))
                {
                    break;
                }

                if (points.Count == 0)
                {
                    points.Add(ls.Start);
                }

                prev = ls.End;
                points.Add(prev);
            }

            // Points go to DistinctCollinear as IPoint2 and are cast back to IPoint3 to build a
            // strip in the curve's original dimension.
            return new LineSegmentStrip(ShapeUtils.DistinctCollinear(points.Cast<IPoint2>(), maxError, maximumCollinearityError, maximumLengthForCollinearityCheck).Cast<IPoint3>(), curve.GetDimension()).GetLineSegments();
        }

        /// <summary>
        /// Gets the points on curve in regular intervals.
        /// </summary>
        /// <param name="curve">The curve on which points shall be got.</param>
        /// <param name="spacing">The spacing between two points on the curve.</param>
        /// <returns>An IEnumerable of Point3 on the specified curve with specified spacing.</returns>
        public static IEnumerable<Point3> GetPointsOnCurve(ICurve curve, double spacing)
        {
            // Carries how far into the next segment the next point lies, so spacing
            // continues across segment joints instead of restarting at each segment.
            double remainder = spacing;
            // Because remainder starts at spacing, the first point lies one spacing from the curve
            // start, not at the start itself.
            foreach (LineSegment ls in curve.GetLineSegments())
            {
                double lsLength = ls.GetLength();
                // First point on this segment lies the carried distance from its
                // start. Example: spacing 10, previous segment ended 4 past its last point, so the
                // first point here is 6 in.
                double distance = remainder;
                Vector3D vector = ls.GetVector();
                // Only distances strictly below the segment length are emitted, so a point falling
                // exactly on a joint is produced once, at the start of the next segment. A
                // zero-length segment emits nothing and leaves remainder unchanged, so the
                // division below is never reached for it.
                while (distance < lsLength)
                {
                    // Linear interpolation: the start plus the fraction distance / length of the
                    // segment vector.
                    yield return new Point3(ls.Start.ToVector3() + distance / lsLength * vector);
                    distance += spacing;
                }

                // Example: spacing 10 over segments 25 and 30 long gives points at 10 and 20 on
                // the first. The loop exits at 30, leaving remainder 5, so the second segment gets
                // points at 5, 15 and 25.
                remainder = distance - lsLength;
            }
        }

        /// <summary>
        /// Join the specified ICurves to maximum closed curves.
        /// </summary>
        /// <param name="curves">The curves.</param>
        /// <param name="permitClosedCurves">Indicate whether closed curves may occur in results</param>
        /// <param name="maxDeflectionAngle">The maximum deflection angle between joined curve ends.</param>
        /// <param name="maxClosureError">The maximum distance of curve ends to be joined.</param>
        /// <returns>IEnumerable of ICurve.</returns>
        public static IEnumerable<KeyValuePair<ICurve, int>> Join(IEnumerable<ICurve> curves, bool permitClosedCurves, double maxDeflectionAngle, double maxClosureError)
        {
            // A null sequence yields an empty result instead of throwing.
            if (curves == null)
            {
                return System.Linq.Enumerable.Empty<KeyValuePair<ICurve, int>>();
            }

            // A NaN deflection angle switches to the endpoint-only SimpleJoin, which receives
            // maxClosureError unsquared as its k-d tree tolerance.
            if (double.IsNaN(maxDeflectionAngle))
            {
                return SimpleJoin(curves, permitClosedCurves, maxClosureError);
            }

            // Squared once here because the closure test below compares it with
            // Point3.DistanceSquared. AreJoinable and MergeCurves receive it in this squared form.
            maxClosureError = maxClosureError * maxClosureError;

            // result collects closed curves that are finished. tmpResult holds open pieces still
            // eligible for joining. Each entry pairs a curve with the position of its source in
            // curves.
            var result = new List<KeyValuePair<ICurve, int>>();
            var tmpResult = new List<KeyValuePair<ICurve, int>>();
            var i = 0;
            foreach (ICurve curve in curves)
            {
                // Closed inputs are never joined. Open ones are split by
                // ShapeUtils.DecomposePolyline, and every piece keeps the same source index i.
                if (curve.IsClosed)
                {
                    result.Add(new KeyValuePair<ICurve, int>(curve, i));
                }
                else
                {
                    foreach (ICurve polyCurve in ShapeUtils.DecomposePolyline(curve))
                    {
                        tmpResult.Add(new KeyValuePair<ICurve, int>(polyCurve, i));
                    }
                }

                i++;
            }

            // Longer pieces by XY length come first and act as anchors before shorter ones. Merged
            // curves later replace their anchor in place, and the list is not re-sorted.
            tmpResult = tmpResult.OrderByDescending(kvp => kvp.Key.GetLength(DimensionKind.XY)).ToList();

            for (var j = 0; j < tmpResult.Count; j++)
            {
                ICurve curve = tmpResult[j].Key;
                // The slack is the smaller of one twenty-fifth of the anchor's XY length and twice
                // its mean segment length, then squared. Example: XY length 100 with segments
                // averaging 1.5 gives min(4, 3) = 3 and a squared slack of 9. Enumerable.Average
                // throws on a curve with no line segments.
                double slack = System.Math.Min(curve.GetLength(DimensionKind.XY) / 25, 2 * curve.GetLineSegments().Average(ls => ls.GetLength()));
                slack *= slack;
                // p0 and p1 are the anchor's ends and stay fixed for the whole inner loop.
                IPoint3 p0 = curve.GetStartPoint();
                IPoint3 p1 = curve.GetEndPoint();
                for (var k = j + 1; k < tmpResult.Count; k++)
                {
                    var flip = false;
                    // Reset on every pass because a matching pairing below swaps curve and
                    // otherCurve, and a pair rejected as closed would otherwise leave them swapped
                    // for the next k.
                    curve = tmpResult[j].Key;
                    ICurve otherCurve = tmpResult[k].Key;
                    IPoint3 q0 = otherCurve.GetStartPoint();
                    double flatness;
                    // Start meets start: the other piece is reversed and placed first, giving
                    // reversed(other) followed by the anchor. flip only records that some pairing
                    // matched, and flatness comes from the test that succeeded.
                    if (AreJoinable(slack, p0, curve.GetTangentIn(), q0, otherCurve.GetTangentIn(), out flatness, maxClosureError, maxDeflectionAngle))
                    {
                        otherCurve = otherCurve.GetReversed();
                        flip = true;
                        var tmp = curve;
                        curve = otherCurve;
                        otherCurve = tmp;
                    }
                    else if (AreJoinable(slack, p1, curve.GetTangentOut(), q0, otherCurve.GetTangentIn(), out flatness, maxClosureError, maxDeflectionAngle))
                    {
                        flip = true;
                    }
                    else
                    {
                        IPoint3 q1 = otherCurve.GetEndPoint();
                        // Anchor start meets other end: the two swap so the other piece comes
                        // first, unreversed.
                        if (AreJoinable(slack, p0, curve.GetTangentIn(), q1, otherCurve.GetTangentOut(), out flatness, maxClosureError, maxDeflectionAngle))
                        {
                            var tmp = curve;
                            curve = otherCurve;
                            otherCurve = tmp;
                            flip = true;
                        }
                        else if (AreJoinable(slack, p1, curve.GetTangentOut(), q1, otherCurve.GetTangentOut(), out flatness, maxClosureError, maxDeflectionAngle))
                        {
                            otherCurve = otherCurve.GetReversed();
                            flip = true;
                        }
                    }

                    if (flip)
                    {
                        // The merged chain would be closed if its first start lies within the
                        // closure distance of its last end. When closed results are not permitted,
                        // this pair is skipped and the next k is tried.
                        var closed = Point3.DistanceSquared(curve.GetStartPoint(), otherCurve.GetEndPoint()) < maxClosureError;
                        if (!permitClosedCurves && closed)
                        {
                            continue;
                        }

                        // When MergeCurves returns null, the pair stays separate and the search
                        // moves on to the next k.
                        var cntResult = MergeCurves(curve, otherCurve, flatness, maxClosureError);
                        if (cntResult != null)
                        {
                            // k is removed first. Since k > j, this leaves index j valid for the
                            // following reads of tmpResult[j].
                            tmpResult.RemoveAt(k);
                            if (closed)
                            {
                                // A closed merge keeps the anchor's source index and leaves the
                                // open list for good.
                                result.Add(new KeyValuePair<ICurve, int>(cntResult, tmpResult[j].Value));
                                tmpResult.RemoveAt(j);
                            }
                            else
                            {
                                tmpResult[j] = new KeyValuePair<ICurve, int>(cntResult, tmpResult[j].Value);
                            }

                            // Setting j to -1 and breaking restarts the scan at index 0 after the
                            // loop increment. Every merge is therefore followed by a fresh pass,
                            // and the method ends only after a full pass with no merge.
                            j = -1;
                            break;
                        }
                    }
                }
            }

            // Open curves come first, followed by closed inputs and closed merges.
            tmpResult.AddRange(result);
            return tmpResult;
        }

        /// <summary>
        /// Joins the line segments to maximum possible polylines.
        /// </summary>
        /// <param name="lineSegments">The line segments.</param>
        /// <param name="maxError">The maximum error.</param>
        /// <returns>A set of polylines with maximal possible extent.</returns>
        public static IEnumerable<ICurve> JoinLineSegments(IEnumerable<LineSegment> lineSegments, double maxError)
        {
            // NaN as the deflection angle routes to SimpleJoin and forbids closed rings. Results
            // of zero length are dropped lazily, as the caller enumerates.
            foreach (KeyValuePair<ICurve, int> pair in Join(lineSegments.Cast<ICurve>(), false, double.NaN, maxError))
            {
                if (pair.Key.GetLength() > 0)
                {
                    yield return pair.Key;
                }
            }
        }

        /// <summary>
        /// Greedy endpoint matching: each open piece is looked up in two k-d trees that hold the
        /// start and end points of waiting pieces. A hit merges the pair into one curve, which is
        /// fed back for further growth.
        /// </summary>
        private static IEnumerable<KeyValuePair<ICurve, int>> SimpleJoin(IEnumerable<ICurve> curves, bool permitClosedCurves, double maximumError)
        {
            if (curves == null)
            {
                return System.Linq.Enumerable.Empty<KeyValuePair<ICurve, int>>();
            }

            // Both trees use maximumError as their tolerance. A waiting piece has its start in one
            // tree and its end in the other.
            var castStartPoint2CurveMap = new Point3KdTree<KeyValuePair<ICurve, int>>(maximumError);
            var castEndPoint2CurveMap = new Point3KdTree<KeyValuePair<ICurve, int>>(maximumError);
            var ret = new List<KeyValuePair<ICurve, int>>();
            // deferred holds pieces whose only match would close a ring while rings are forbidden.
            var deferred = new List<KeyValuePair<ICurve, int>>();
            var tmpResult = new List<KeyValuePair<ICurve, int>>();
            var i = 0;
            // Unlike Join, pieces are taken shortest first; the int stored is still the index in
            // the caller's order.
            var curveList = curves.ToList();
            foreach (int index in System.Linq.Enumerable.Range(0, curveList.Count).OrderBy(index => curveList[index].GetLength(DimensionKind.XY)))
            {
                ICurve curve = curveList[index];
                i = index;
                // Closed inputs pass straight to ret. Open inputs are split, and every piece keeps
                // the source index.
                if (curve.IsClosed)
                {
                    ret.Add(new KeyValuePair<ICurve, int>(curve, i));
                }
                else
                {
                    foreach (ICurve polyCurve in ShapeUtils.DecomposePolyline(curve))
                    {
                        tmpResult.Add(new KeyValuePair<ICurve, int>(polyCurve, i));
                    }
                }

                i++;
            }

            while (tmpResult.Count > 0)
            {
                // The front item is always processed, so a freshly merged curve reinserted at
                // index 0 is tried again at once.
                KeyValuePair<ICurve, int> valueElement = tmpResult[0];
                ICurve curve = valueElement.Key;
                tmpResult.RemoveAt(0);
                IPoint3 startPoint = curve.GetStartPoint();
                IPoint3 endPoint = curve.GetEndPoint();
                KeyValuePair<ICurve, int> other;
                var attachCurve = false;
                var flip = false;
                // Lookups run in a fixed order and stop at the first hit. Other's end at this
                // start means other then this. Other's end at this end (flip) means other then
                // reversed this. Other's start at this start (attachCurve) means reversed other
                // then this. Other's start at this end (both flags) means reversed other then
                // reversed this.
                if (!castEndPoint2CurveMap.TryGetValue(startPoint, out other) && !(flip = castEndPoint2CurveMap.TryGetValue(endPoint, out other)) && !(attachCurve = castStartPoint2CurveMap.TryGetValue(startPoint, out other))
                    && !(flip = attachCurve = castStartPoint2CurveMap.TryGetValue(endPoint, out other)))
                {
                    // No partner was found: this piece's ends are registered, and it waits for a
                    // later piece to reach it.
                    castStartPoint2CurveMap.Add(startPoint, new KeyValuePair<ICurve, int>(curve, valueElement.Value));
                    castEndPoint2CurveMap.Add(endPoint, new KeyValuePair<ICurve, int>(curve, valueElement.Value));
                    continue;
                }

                ICurve otherCurve = attachCurve ? other.Key.GetReversed() : other.Key;
                curve = flip ? curve.GetReversed() : curve;
                // Closure compares the squared distance between the combined start and end with
                // the start tree's Tolerance.
                var closed = Point3.DistanceSquared(otherCurve.GetStartPoint(), curve.GetEndPoint()) < castStartPoint2CurveMap.Tolerance;
                if (!permitClosedCurves && closed)
                {
                    // The current piece is parked in deferred, while its partner stays in the
                    // trees.
                    deferred.Add(new KeyValuePair<ICurve, int>(curve, valueElement.Value));
                    continue;
                }

                // The partner is removed under its stored, unreversed ends, which are the keys it
                // was added with.
                castStartPoint2CurveMap.Remove(other.Key.GetStartPoint());
                castEndPoint2CurveMap.Remove(other.Key.GetEndPoint());
                ICurve resultCurve;
                var stripA = otherCurve as LineSegmentStrip;
                var ls1 = otherCurve as LineSegment;
                var stripB = curve as LineSegmentStrip;
                var ls2 = curve as LineSegment;
                if (stripA != null && stripB != null)
                {
                    // Strips are cloned before they are extended, so the strips held in the trees
                    // and inputs keep their points. The second strip's first point is skipped
                    // because it repeats the joint.
                    stripA = (LineSegmentStrip)stripA.Clone();
                    stripA.AddRange(((LineSegmentStrip)curve).Points.Skip(1));
                    resultCurve = stripA;
                }
                else if (stripA != null && ls2 != null)
                {
                    stripA = (LineSegmentStrip)stripA.Clone();
                    // A trailing segment adds only its end point, since its start is the joint.
                    stripA.Add(ls2.GetEndPoint());
                    resultCurve = stripA;
                }
                else if (ls1 != null && stripB != null)
                {
                    stripB = (LineSegmentStrip)curve.Clone();
                    // A leading segment contributes only its start, inserted in front of a clone
                    // of the strip.
                    stripB.Insert(0, ls1.GetStartPoint());
                    resultCurve = stripB;
                }
                else if (ls1 != null && ls2 != null)
                {
                    // Two segments become a three-point strip in the first segment's dimension.
                    stripA = new LineSegmentStrip(ls1.Dimension) { ls1.GetStartPoint(), ls1.GetEndPoint(), ls2.GetEndPoint() };
                    resultCurve = stripA;
                }
                else
                {
                    // Any other combination becomes a polyline. A leading Polyline is extended
                    // itself, without a copy; otherwise a new XYZ polyline holds both curves.
                    var poly = otherCurve as Polyline;
                    if (poly == null)
                    {
                        poly = new Polyline(DimensionKind.XYZ);
                        poly.Add(otherCurve);
                    }

                    poly.Add(curve);
                    resultCurve = poly;
                }

                if (closed)
                {
                    // A closed merge is final and goes to ret with the current piece's source
                    // index.
                    ret.Add(new KeyValuePair<ICurve, int>(resultCurve, valueElement.Value));
                    continue;
                }

                // An open merge goes back to the front to keep growing and carries the current
                // piece's source index, not the partner's. Deferred pieces are released because
                // the changed ends may now offer them a partner that does not close a ring.
                tmpResult.Insert(0, new KeyValuePair<ICurve, int>(resultCurve, valueElement.Value));
                if (deferred.Count > 0)
                {
                    tmpResult.AddRange(deferred);
                    deferred.Clear();
                }
            }

            // The result is every piece still waiting in the start tree, then pieces that stayed
            // deferred, then closed curves.
            return castStartPoint2CurveMap.Values.Concat(deferred).Concat(ret);
        }

        /// <summary>
        /// Classifies the joint between a preceding element and a following element by their types.
        /// A missing first with a present second gives POB, and both missing give Unknown. A
        /// present first with a missing second fails every guard and also gives Unknown.
        /// </summary>
        private static PointOfInterest EstablishPointOfInterest(ICurve first, ICurve second)
        {
            if (first == null)
            {
                if (second == null)
                {
                    return PointOfInterest.Unknown;
                }

                return PointOfInterest.POB;
            }

            var firstArc = first as ArcBase;
            var firstTransition = first as TransitionCurve;
            var secondArc = second as ArcBase;
            var secondSegment = second as LineSegment;
            var secondTransition = second as TransitionCurve;
            // Cases are tested top to bottom, so the same-direction arc case must stay ahead of
            // the plain arc case below it.
            switch (first)
            {
                case LineSegment _ when secondSegment != null:
                    return PointOfInterest.PT;

                case LineSegment _ when secondArc != null:
                    return PointOfInterest.PC;

                case LineSegment _ when secondTransition != null:
                    return PointOfInterest.TS;

                case ArcBase _ when secondSegment != null && secondArc == null && secondTransition == null:
                    return PointOfInterest.PT;

                // CC when both arcs turn the same way; arcs turning opposite ways give RC.
                case ArcBase _ when secondArc != null && firstArc.IsClockwise() == secondArc.IsClockwise():
                    return PointOfInterest.CC;

                case ArcBase _ when secondArc != null:
                    return PointOfInterest.RC;

                // An arc followed by a type that no guard names falls through to Unknown.
                case ArcBase _ when secondTransition != null && secondSegment == null && secondArc == null:
                    return PointOfInterest.CS;

                case TransitionCurve _ when secondSegment != null:
                    return PointOfInterest.ST;

                case TransitionCurve _ when secondArc != null:
                    return PointOfInterest.SC;

                case TransitionCurve _ when secondTransition != null:
                    return PointOfInterest.SS;

                default:
                    return PointOfInterest.Unknown;
            }
        }

        /// <summary>
        /// Same classification for vertical elements, with Parabola in the role that transition
        /// curves have above. Line to parabola and parabola to arc give PC, arc to parabola and
        /// parabola to parabola give CC, and parabola to line gives PT.
        /// </summary>
        private static PointOfInterest EstablishVerticalPointOfInterest(ICurve first, ICurve second)
        {
            if (first == null)
            {
                if (second == null)
                {
                    return PointOfInterest.Unknown;
                }

                return PointOfInterest.POB;
            }

            var firstArc = first as ArcBase;
            var firstParabola = first as Parabola;
            var secondArc = second as ArcBase;
            var secondSegment = second as LineSegment;
            var secondParabola = second as Parabola;
            switch (first)
            {
                case LineSegment _ when secondSegment != null:
                    return PointOfInterest.PT;

                case LineSegment _ when secondArc != null:
                    return PointOfInterest.PC;

                case LineSegment _ when secondParabola != null:
                    return PointOfInterest.PC;

                case ArcBase _ when secondSegment != null && secondArc == null && secondParabola == null:
                    return PointOfInterest.PT;

                // Two arcs give CC when they turn the same way and RC otherwise. No case involving
                // a parabola yields RC.
                case ArcBase _ when secondArc != null && firstArc.IsClockwise() == secondArc.IsClockwise():
                    return PointOfInterest.CC;

                case ArcBase _ when secondArc != null:
                    return PointOfInterest.RC;

                case ArcBase _ when secondParabola != null && secondSegment == null && secondArc == null:
                    return PointOfInterest.CC;

                case Parabola _ when secondSegment != null:
                    return PointOfInterest.PT;

                case Parabola _ when secondArc != null:
                    return PointOfInterest.PC;

                case Parabola _ when secondParabola != null:
                    return PointOfInterest.CC;

                default:
                    return PointOfInterest.Unknown;
            }
        }

        /// <summary>
        /// Returns the y of an XY element at horizontal offset x from its start. It returns NaN
        /// when there is no element or the offset lies outside the element.
        /// </summary>
        private static double EvaluateAtX(ICurve segment, double startDistanceAlong, double x, double minimalHorizontalLength)
        {
            if (segment == null)
            {
                return double.NaN;
            }

            if (segment.GetDimension() != DimensionKind.XY)
            {
                throw new ArgumentException(string.Format("The dimensionality is '{0}' and must be Cartesian2D", segment.GetDimension()), "segment");
            }

            // After the shift, the accepted range runs from -minimalHorizontalLength to the
            // element's horizontal extent plus minimalHorizontalLength. Example: an element from x
            // 100 to 150 with minimal length 0.5 accepts 50.3 and returns NaN for 50.6.
            x += startDistanceAlong;
            if (x < (-minimalHorizontalLength) || x > ((segment.GetEndPoint().GetX() - segment.GetStartPoint().GetX()) + minimalHorizontalLength))
            {
                return double.NaN;
            }

            if (segment is LineSegment ls)
            {
                Vector3D tangent = ls.GetTangentIn();
                // Straight line: the start y plus the slope, tangent Y over tangent X, times the
                // offset.
                return ls.Start.GetY() + (tangent.Y / tangent.X * x);
            }

            if (segment is Arc arc)
            {
                // xDistance is the absolute x minus the centre x. Clockwise arcs take the positive
                // root and counterclockwise arcs the negative one. Example: centre (0, 0), radius
                // 5, start x -3, offset 3 gives xDistance 0 and y = 5 when clockwise. Beyond the
                // radius, Math.Sqrt returns NaN.
                var xDistance = arc.GetStartPoint().GetX() + x - arc.Center.GetX();
                var mult = arc.IsClockwise() ? 1 : -1;
                return arc.Center.GetY() + mult * System.Math.Sqrt((arc.Radius * arc.Radius) - (xDistance * xDistance));
            }

            if (segment is Parabola parabola)
            {
                // Parabolas are evaluated by ParabolaEvaluator, and only the Y of the point it
                // returns is used.
                ParabolaEvaluator.EvaluateAtHorizontalDistance(parabola, x, out Vector3D linearPoint);
                return linearPoint.Y;
            }

            // Any other element type is rejected with NotSupportedException.
            throw new NotSupportedException(string.Format("Unsupported type '{0}' in CurveUtils.EvaluateAtX", segment.GetType()));
        }

        /// <summary>
        /// Reads Flatness from a Clothoid or Bloss and maps NaN to null. Every other curve type
        /// gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static double? Flatness(this ICurve curve)
        {
            switch (curve)
            {
                case Clothoid clothoid:
                    var flatness1 = clothoid.Flatness;
                    if (double.IsNaN(flatness1))
                    {
                        return null;
                    }

                    return flatness1;

                case Bloss bloss:
                    var flatness2 = bloss.Flatness;
                    if (double.IsNaN(flatness2))
                    {
                        return null;
                    }

                    return flatness2;
            }

            return null;
        }

        /// <summary>
        /// Steps by each element's horizontal length, so distanceAlong is the horizontal distance
        /// at the end of the current element. advance and minimalHorizontalLength swap places
        /// between this signature and the one it calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void ForwardHorizontalIteratorTo(IEnumerator<ICurve> enumerator, double distanceAlongTo, ref bool hasCurve, ref ICurve curve, ref double distanceAlong, ref double distanceAlongPredecessor, bool advance, double minimalHorizontalLength)
        {
            ForwardIteratorTo(enumerator, distanceAlongTo, ref hasCurve, ref curve, ref distanceAlong, ref distanceAlongPredecessor, minimalHorizontalLength, advance, (curve2, dist) => dist + curve2.GetHorizontalLength());
        }

        /// <summary>
        /// Moves the enumerator until the current element ends at or past distanceAlongTo.
        /// distanceAlongPredecessor then holds that element's start distance and distanceAlong its
        /// end distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void ForwardIteratorTo(IEnumerator<ICurve> enumerator, double distanceAlongTo, ref bool hasCurve, ref ICurve curve, ref double distanceAlong, ref double distanceAlongPredecessor, double minimalHorizontalLength, bool advance, Func<ICurve, double, double> nextDistanceAlong)
        {
            // Once the enumerator is exhausted, the state is left exactly as it is.
            if (!hasCurve)
            {
                return;
            }

            // Steps while advance forces one, while no element has been read yet, or while the
            // target lies more than 1e-12 beyond the current end. A target equal to the end up to
            // rounding therefore stays on the current element. Example: lengths 10 and 20,
            // starting at 0 with no element, target 15: the first step covers 0 to 10, the second
            // 10 to 30, and the loop stops.
            while (advance || curve is null || distanceAlongTo > distanceAlong + 1e-12)
            {
                // advance forces at most one step and is cleared before it.
                advance = false;
                hasCurve = enumerator.MoveNext();
                if (!hasCurve)
                {
                    // At the end of the sequence hasCurve becomes false, while curve and both
                    // distances keep the last element's values.
                    break;
                }

                curve = enumerator.Current;
                distanceAlongPredecessor = distanceAlong;
                distanceAlong = nextDistanceAlong(curve, distanceAlong);
            }
        }
    }
}
