/*
 * Derives geometric construction data from curves. CreateConstrainedPointSets clusters curves by
 * repeatedly merging those whose minimum enclosing circles overlap, then joins, deduplicates and
 * subdivides each cluster into a ConstrainedPointSet. The two tangency methods walk the decomposed
 * parts of a horizontal alignment in order. For each curved part they intersect the ray along its
 * incoming tangent with the ray pointing back along its outgoing tangent, and they carry a tangent
 * ray across later parts to form compound points. IterateTangencyIntersectionPoints adds
 * elevations by advancing a second enumerator over the vertical alignment in step, and falls back
 * to CreateTangencyIntersectionPoints when no vertical part exists.
 */
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Triangulation.Sets;
using Alrinor.Sprout.Math;
using NLog;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Provides a set of utilities regarding generic ICurve objects.
    /// </summary>
    public static partial class CurveUtils
    {
        /// <summary>
        /// Groups curves whose bounding circles overlap and creates a constrained point set for
        /// each group. Curves that overlap no other curve are collected into one common group.
        /// </summary>
        /// <param name="curves">The curves to group.</param>
        /// <param name="maxError">The maximal error used for joining and subdividing the curves.</param>
        /// <param name="maxLineSegmentLength">The maximal length of a line segment of a subdivided curve.</param>
        /// <param name="maxDeflectionAngle">The maximal deflection angle used for joining the curves.</param>
        public static IEnumerable<ConstrainedPointSet> CreateConstrainedPointSets(
            IEnumerable<ICurve> curves,
            double maxError,
            double maxLineSegmentLength,
            double maxDeflectionAngle)
        {
            // The method is an iterator, so this check and everything below run only when
            // enumeration starts; a null input yields an empty sequence, not an exception.
            if (curves == null)
                yield break;

            List<ICurve> curveList = curves.ToList();
            // groups and groupsBoundingCircle are parallel lists: index i of one always describes
            // index i of the other, so every add or removal below must touch both.
            List<List<ICurve>> groups = new List<List<ICurve>>();
            List<Circle> groupsBoundingCircle = new List<Circle>();

            curveList.ForEach(curve =>
            {
                groups.Add(new List<ICurve> { curve });
                // Each starting group is a single curve, bounded by the smallest circle around
                // that curve's vertices.
                groupsBoundingCircle.Add(Circle.CreateMinimumEnclosingCircle(curve.GetVertices()));
            });

            // Zero or one curve yields no point set at all, since grouping needs at least two
            // curves.
            if (groups.Count <= 1)
                yield break;

            // Merge groups as long as their bounding circles overlap
            bool merged;
            // Passes repeat until one finishes without a merge, because a merged group's larger
            // circle can overlap groups that were already checked against it earlier.
            do
            {
                merged = false;
                for (int i = 0; i < groups.Count - 1; i++)
                {
                    Circle first = groupsBoundingCircle[i];
                    for (int j = i + 1; j < groups.Count; j++)
                    {
                        Circle second = groupsBoundingCircle[j];
                        Vector2D distance = Point2.VectorFromPoints(first.Center, second.Center);
                        // Circles count as overlapping only when the center distance is below the
                        // sum of the radii; circles that just touch stay separate. Example:
                        // centers 5 apart with radii 2 and 3 give exactly 0 and are not merged.
                        if (distance.Length() - first.Radius - second.Radius < 0)
                        {
                            groups[i].AddRange(groups[j]);
                            // The merged circle is rebuilt from all vertices of the combined group
                            // rather than derived from the two old circles.
                            groupsBoundingCircle[i] = Circle.CreateMinimumEnclosingCircle(groups[i].SelectMany(curve => curve.GetVertices()));
                            groups.RemoveAt(j);
                            groupsBoundingCircle.RemoveAt(j);
                            // Removing index j shifts the next group into j, so j is stepped back
                            // so that group is tested in the next iteration.
                            j--;
                            merged = true;
                        }
                    }
                }
            } while (merged);

            // Collect the single curves into one common group
            groups.Add(groups.Where(group => group.Count == 1).Select(group => group[0]).ToList());
            // This drops every single-curve group, whose curves were just copied into the appended
            // group, and also drops that appended group when it holds one curve or none, so a lone
            // curve that overlaps nothing yields no point set. Example: merged groups {A,B}, {C},
            // {D} become {A,B} and {C,D}.
            groups.RemoveAll(group => group.Count <= 1);

            foreach (List<ICurve> group in groups)
            {
                ConstrainedPointSet pointSet = new ConstrainedPointSet(maxError);
                // The pairs from Join are reduced to distinct curves by SymmetricCurveComparer and
                // sorted so that curves with the highest integer value are added to the point set
                // first.
                foreach (KeyValuePair<ICurve, int> pair in Join(group, false, maxDeflectionAngle, maxError)
                    .Distinct(SymmetricCurveComparer.Instance)
                    .OrderByDescending(pair => pair.Value))
                {
                    // Each curve is subdivided into distinct vertices within maxError and
                    // maxLineSegmentLength before it enters the set, tagged with its integer
                    // value.
                    pointSet.AddCurve(ShapeUtils.DistinctSubdivision(pair.Key.GetVertices(), maxError, maxLineSegmentLength), pair.Value);
                }

                // Point sets are yielded lazily, one per group, so joining and subdivision for
                // later groups run only while the caller keeps enumerating.
                yield return pointSet;
            }
        }

        /// <summary>
        /// Collects a stream of tangency intersection points, iterating over a horizontal alignment
        /// and a vertical coordinate series.
        /// 
        /// If vertical is null then only the tangency intersection points of the horizontal alignment
        /// will be collected.
        /// </summary>
        /// <param name="horizontal">The horizontal alignment</param>
        public static IEnumerable<TangencyIntersectionPoint> IterateTangencyIntersectionPoints(
            ICurve horizontal,
            ICurve vertical,
            double startDistanceAlong,
            double distanceOffset,
            double verticalOffset,
            double minimalHorizontalLength)
        {
            // As in any iterator, this throws on the first MoveNext, not at the call itself.
            if (horizontal == null)
                throw new ArgumentNullException(nameof(horizontal));

            IEnumerator<ICurve> horizontalParts = ShapeUtils.Decompose(horizontal).GetEnumerator();
            IEnumerator<ICurve> verticalParts = (vertical == null) ? null : ShapeUtils.Decompose(vertical).GetEnumerator();

            // The finally block runs when enumeration ends or when the caller disposes the
            // iterator early, releasing both part enumerators.
            try
            {
                // A vertical alignment that decomposes into no parts is treated like a null one
                // and takes the horizontal-only path below.
                bool verticalMoveNext = verticalParts != null && verticalParts.MoveNext();

                if (verticalMoveNext)
                {
                    // Variables holding single elements of the current horizontal group
                    ICurve currHorLine = null;
                    // The two rays are intersected later to form a compound point; clockwise is
                    // the turn direction of the part that set currTangentLine, and round counts
                    // the parts entered since then.
                    Ray3? prevTangentLine = null;
                    Ray3? currTangentLine = null;
                    bool clockwise = false;
                    int round = 0;

                    // Horizontal step distance variables
                    ICurve currVertical;
                    // currHorizontalRight serves as the current part's start distance and
                    // currHorizontalLeft as its end distance, as the start, tap and finish
                    // elevations below show.
                    double currHorizontalLeft = 0, currHorizontalRight = 0;
                    bool moveNext = true;

                    // Set the iterator right before the alignment begins
                    ForwardHorizontalIteratorTo(horizontalParts, distanceOffset, ref moveNext, ref currHorLine,
                        ref currHorizontalLeft, ref currHorizontalRight, true, minimalHorizontalLength);

                    // If no horizontal part is reached, nothing is yielded.
                    if (moveNext)
                    {
                        currVertical = verticalParts.Current;

                        // verticalLeft takes the X of the current vertical part's end and
                        // verticalRight the X of its start; elevations are evaluated at distances
                        // relative to verticalRight.
                        double verticalLeft = currVertical.GetEndPoint().GetX();
                        double verticalRight = currVertical.GetStartPoint().GetX();

                        do
                        {
                            // Only curved parts get a tangency intersection point of their own;
                            // straight parts only close an open tangent ray below.
                            if (!ShapeUtils.IsStraight(currHorLine))
                            {
                                /*
                                 * INTERSECTION POINTS
                                 *  
                                 * Construct three points on the curve to allow for future circle calculations
                                 * (1.) The first point is taken right at the beginning of the curve: Start
                                 * (2.) The second point is taken somewhere along the middle of the curve: Tap
                                 * (3.) The third point is taken right at the end of the curve: Finish
                                 */

                                ForwardVerticalIteratorTo(verticalParts, startDistanceAlong, currHorizontalRight, ref
                                    verticalMoveNext, ref currVertical, ref verticalLeft, ref verticalRight, false, minimalHorizontalLength);

                                // The start elevation is the vertical part's value at the
                                // horizontal start distance minus that part's start X, plus
                                // verticalOffset.
                                IPoint3 pStart = currHorLine.GetStartPoint();
                                pStart = new Point3(pStart.GetX(), pStart.GetY(), verticalOffset +
                                                    EvaluateAtX(currVertical, startDistanceAlong, currHorizontalRight - verticalRight, minimalHorizontalLength),
                                                    DimensionKind.XYH);

                                // Half of the distance span, so the tap lies midway. Example: a
                                // part from 100 to 160 gives 30 and a tap at 130; with a vertical
                                // part starting at X 120 the local X passed on is 10.
                                double xDistance = (currHorizontalLeft - currHorizontalRight) / 2;

                                // Get elevation for tap
                                ForwardVerticalIteratorTo(verticalParts, startDistanceAlong, currHorizontalRight + xDistance, ref
                                    verticalMoveNext, ref currVertical, ref verticalLeft, ref verticalRight, false, minimalHorizontalLength);

                                // The tap position is taken at XY length xDistance along the part,
                                // while its elevation uses the distance currHorizontalRight +
                                // xDistance.
                                IPoint3 pTap = currHorLine.GetPointAtLength(xDistance, DimensionKind.XY);
                                pTap = new Point3(pTap.GetX(), pTap.GetY(), verticalOffset +
                                                  EvaluateAtX(currVertical, startDistanceAlong, currHorizontalRight + xDistance - verticalRight, minimalHorizontalLength),
                                                  DimensionKind.XYH);

                                // The three vertical lookups run in increasing distance order
                                // (start, tap, finish) because the vertical enumerator can only
                                // move forward.
                                ForwardVerticalIteratorTo(verticalParts, startDistanceAlong, currHorizontalLeft, ref
                                    verticalMoveNext, ref currVertical, ref verticalLeft, ref verticalRight, false, minimalHorizontalLength);

                                IPoint3 pFinish = currHorLine.GetEndPoint();
                                pFinish = new Point3(pFinish.GetX(), pFinish.GetY(), verticalOffset +
                                                     EvaluateAtX(currVertical, startDistanceAlong, currHorizontalLeft - verticalRight, minimalHorizontalLength),
                                                     DimensionKind.XYH);

                                // The outgoing tangent is negated so both rays point toward the
                                // corner: one leaves the start along the incoming direction, the
                                // other leaves the end going backward.
                                Vector3D tangentIn = currHorLine.GetTangentIn();
                                Vector3D tangentOut = -currHorLine.GetTangentOut();

                                // Only the XY components are intersected; if the rays do not meet,
                                // this curved part yields no point of its own.
                                if (Segment2.Intersects(pStart, new Vector2D(tangentIn.X, tangentIn.Y),
                                    pFinish, new Vector2D(tangentOut.X, tangentOut.Y), out Vector2D intersection2d))
                                {
                                    // intersection point can be directly computed
                                    double zCoord = double.NaN;
                                    // The plane through start, tap and finish supplies the
                                    // corner's elevation, found by casting a vertical ray onto it.
                                    Plane3 plane = new Plane3(pStart.ToVector3(), pTap.ToVector3(), pFinish.ToVector3());
                                    // The ray starts one unit below the lowest of the three
                                    // elevations and points up. Example: elevations 10, 12 and 11
                                    // place its origin at 9.
                                    Ray3 ray = new Ray3(new Vector3D(intersection2d,
                                            System.Math.Min(System.Math.Min(pStart.GetZ(), pFinish.GetZ()), pTap.GetZ()) - 1), Vector3D.UnitZ);

                                    double? intersection = ray.Intersects(plane);
                                    // At the corner's XY the plane can lie below the ray's origin,
                                    // so the direction is flipped and the test repeated.
                                    if (!intersection.HasValue)
                                    {
                                        ray.Direction *= -1;
                                        intersection = ray.Intersects(plane);
                                    }

                                    // If neither direction hits the plane, as with a vertical
                                    // plane, zCoord stays NaN.
                                    if (intersection != null)
                                        zCoord = (ray.Position + ray.Direction * intersection.Value).Z;

                                    yield return
                                        new TangencyIntersectionPoint
                                        {
                                            Start = pStart,
                                            Intersection = new Vector3D(intersection2d, zCoord),
                                            End = pFinish
                                        };
                                }

                                // The first curved part at the start, or after a straight has
                                // closed the ray, opens a tangent ray at its start and records its
                                // turn direction.
                                if (currTangentLine == null)
                                {
                                    currTangentLine = new Ray3(pStart.ToVector3(), tangentIn);
                                    clockwise = ShapeUtils.IsClockwise(currHorLine);
                                    round = 0;
                                }

                                else if (clockwise != ShapeUtils.IsClockwise(currHorLine))
                                {
                                    // A change in turn direction makes this part's start ray the
                                    // handover ray; because round is reset to 0 here, the round >
                                    // 1 test below fails on this part and the ray only becomes the
                                    // new currTangentLine.
                                    prevTangentLine = new Ray3(pStart.ToVector3(), tangentIn);
                                    round = 0;
                                }
                            }
                            else
                            {
                                // construct tangent line on arc start
                                if (currTangentLine != null)
                                {
                                    // The straight's start elevation uses the vertical part
                                    // reached last, since the vertical enumerator is not advanced
                                    // for straight parts.
                                    IPoint3 tmp = currHorLine.GetStartPoint();
                                    tmp = new Point3(tmp.GetX(), tmp.GetY(), verticalOffset + EvaluateAtX(currVertical,
                                        startDistanceAlong, currHorizontalRight - verticalRight, minimalHorizontalLength),
                                        DimensionKind.XYH);

                                    // The reversed tangent makes this ray point back toward the
                                    // preceding curves, facing the ray held in currTangentLine.
                                    prevTangentLine = new Ray3(tmp.ToVector3(), -currHorLine.GetTangentIn());
                                }
                            }

                            // round > 1 means at least two parts followed the one that set
                            // currTangentLine. Example: clothoid, arc and clothoid turning the
                            // same way, then a straight: round is 3 at the straight, so the ray at
                            // the first clothoid's start meets the reversed ray at the straight's
                            // start. A clothoid followed directly by a straight has round 1 and
                            // yields nothing.
                            if (prevTangentLine.HasValue)
                            {
                                // Calculate "inner" intersection point
                                if (round > 1)
                                {
                                    Vector3D p1 = currTangentLine.Value.Position, p2 = prevTangentLine.Value.Position;

                                    // The compound point gets no elevation: Z is NaN, and Start
                                    // and End are the two ray origins.
                                    if (Segment2.Intersects(
                                        new Vector2D(p1.X, p1.Y), new Vector2D(currTangentLine.Value.Direction.X, currTangentLine.Value.Direction.Y),
                                        new Vector2D(p2.X, p2.Y), new Vector2D(prevTangentLine.Value.Direction.X, prevTangentLine.Value.Direction.Y),
                                        out Vector2D intersection2d))
                                    {
                                        /*
                                         * Note that if combined clothoids (C-C) have turning angles (Kappa) of different
                                         * orientation/magnitude straight-clothoid-combinations must also be addressed. Therefore,
                                         * assign a value which signals that the endpoint of the PREVTANGENT acts as a STARTPOINT
                                         * for the CURRTANGENT's ENDPOINT
                                         */

                                        yield return new TangencyIntersectionPoint
                                        {
                                            Start = new Point3(p1, DimensionKind.XYZ),
                                            Intersection = new Vector3D(intersection2d, double.NaN),
                                            End = new Point3(p2, DimensionKind.XYZ),
                                            CompoundSegment = true
                                        };
                                    }
                                }

                                // After a straight no ray stays open; after a direction change the
                                // handover ray continues with the new part's turn direction and a
                                // fresh count.
                                if (ShapeUtils.IsStraight(currHorLine))
                                    currTangentLine = null;
                                else
                                {
                                    currTangentLine = prevTangentLine;
                                    clockwise = ShapeUtils.IsClockwise(currHorLine);
                                    round = 0;
                                }

                                // Cleared so that each part hands over a ray at most once.
                                prevTangentLine = null;
                            }

                            // Advances to the part that starts at the current end distance; when
                            // none remains, moveNext ends the loop.
                            ForwardHorizontalIteratorTo(horizontalParts, currHorizontalLeft, ref moveNext,
                                ref currHorLine, ref currHorizontalLeft, ref currHorizontalRight, true, minimalHorizontalLength);

                            // round is incremented only when another part follows, so it counts
                            // the parts entered since the last reset.
                            if (moveNext)
                                round++;
                            else
                                currVertical = null;
                        } while (moveNext);
                    }
                }

                else
                {
                    // Return intersection points just for horizontal alignment
                    foreach (var pair in CreateTangencyIntersectionPoints(horizontal))
                    {
                        // Without vertical parts, the horizontal-only results, including
                        // PredecessorK, RadiusIn and Flatness, are passed through unchanged.
                        yield return pair;
                    }
                }
            }
            finally
            {
                horizontalParts.Dispose();
                verticalParts?.Dispose();
            }
        }

        /// <summary>
        /// Collects the tangency intersection points of a horizontal alignment.
        /// </summary>
        /// <param name="horizontal">The horizontal alignment</param>
        public static IEnumerable<TangencyIntersectionPoint> CreateTangencyIntersectionPoints(ICurve horizontal)
        {
            // Also checked only on the first MoveNext, because this method is an iterator too.
            if (horizontal == null)
                throw new ArgumentNullException(nameof(horizontal));

            // This is the same tangent-ray bookkeeping as in IterateTangencyIntersectionPoints,
            // but in plain XY: every intersection Z is NaN and Start and End keep the part's own
            // coordinates.
            Ray3? currTangentLine = null;
            Ray3? prevTangentLine = null;
            bool clockwise = false;
            int round = 0;

            foreach (ICurve currHorLine in ShapeUtils.Decompose(horizontal))
            {
                if (!ShapeUtils.IsStraight(currHorLine))
                {
                    IPoint3 pStart = currHorLine.GetStartPoint();
                    Vector3D tangentIn = currHorLine.GetTangentIn();
                    IPoint3 pFinish = currHorLine.GetEndPoint();
                    Vector3D tangentOut = -currHorLine.GetTangentOut();

                    if (Segment2.Intersects(pStart, new Vector2D(tangentIn.X, tangentIn.Y),
                        pFinish, new Vector2D(tangentOut.X, tangentOut.Y), out Vector2D intersection2d))
                    {
                        // Besides the corner, each point carries ParameterK, the incoming radius
                        // and Flatness of the curved part that produced it.
                        yield return new TangencyIntersectionPoint
                        {
                            Start = pStart,
                            Intersection = new Vector3D(intersection2d, double.NaN),
                            End = pFinish,
                            PredecessorK = ParameterK(currHorLine),
                            RadiusIn = ShapeUtils.RadiusIn(currHorLine),
                            Flatness = Flatness(currHorLine)
                        };
                    }

                    if (currTangentLine == null)
                    {
                        currTangentLine = new Ray3(pStart.ToVector3(), tangentIn);
                        clockwise = ShapeUtils.IsClockwise(currHorLine);
                        round = 0;
                    }
                    else if (clockwise != ShapeUtils.IsClockwise(currHorLine))
                    {
                        prevTangentLine = new Ray3(pStart.ToVector3(), tangentIn);
                        round = 0;
                    }
                }
                else
                {
                    // construct tangent line on arc start
                    if (currTangentLine != null)
                        prevTangentLine = new Ray3(currHorLine.GetStartPoint().ToVector3(), -currHorLine.GetTangentIn());
                }

                if (prevTangentLine.HasValue)
                {
                    // Calculate "inner" intersection point
                    if (round > 1)
                    {
                        Vector3D p1 = currTangentLine.Value.Position, p2 = prevTangentLine.Value.Position;

                        if (Segment2.Intersects(
                            new Vector2D(p1.X, p1.Y), new Vector2D(currTangentLine.Value.Direction.X, currTangentLine.Value.Direction.Y),
                            new Vector2D(p2.X, p2.Y), new Vector2D(prevTangentLine.Value.Direction.X, prevTangentLine.Value.Direction.Y),
                            out Vector2D intersection2d))
                        {
                            // Here the extra values come from currHorLine, which is the straight
                            // that closed the ray, not the curve that opened it.
                            yield return new TangencyIntersectionPoint
                            {
                                Start = new Point3(p1, DimensionKind.XYZ),
                                Intersection = new Vector3D(intersection2d, double.NaN),
                                End = new Point3(p2, DimensionKind.XYZ),
                                CompoundSegment = true,
                                PredecessorK = ParameterK(currHorLine),
                                RadiusIn = ShapeUtils.RadiusIn(currHorLine),
                                Flatness = Flatness(currHorLine)
                            };
                        }
                    }

                    if (ShapeUtils.IsStraight(currHorLine))
                        currTangentLine = null;
                    else
                    {
                        currTangentLine = prevTangentLine;
                        clockwise = ShapeUtils.IsClockwise(currHorLine);
                        round = 0;
                    }

                    prevTangentLine = null;
                }

                // Unlike the elevation variant, round increments after every part, including the
                // last one.
                round++;
            }
        }
    }
}
