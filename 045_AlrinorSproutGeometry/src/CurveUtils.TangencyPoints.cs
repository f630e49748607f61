/*
 * Turns alignment curves into sequences of tangency points. It splits each curve into its pieces
 * with ShapeUtils.Decompose and walks those pieces in order. Each reported point sits at a piece's
 * start and carries its length, radius, K and flatness along with those of the previous piece; a
 * final PI point marks the end of the last piece, and arcs with a centre add an RP point. Joins
 * between two straights whose deflection does not exceed the given minimum are dropped. The
 * combined overload steps a horizontal and a vertical iterator side by side to give each point a
 * height, while a separate method samples positions and tangents at fixed distance steps.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// This class implements utility methods for curves and shapes.
    /// </summary>
    public static partial class CurveUtils
    {
        #region Track Line Utilities

        /// <summary>
        /// This method provides the tangency points of the horizontal with the height taken from the vertical at the same distance along.
        /// When there is no vertical, the tangency points of the horizontal alone are provided.
        /// </summary>
        /// <param name="horizontal">The horizontal alignment</param>
        /// <param name="vertical">The vertical alignment (can be null)</param>
        /// <param name="startDistanceAlong">The distance along at the start of the horizontal</param>
        /// <param name="distanceOffset">The distance along the horizontal from where to start</param>
        /// <param name="verticalOffset">The offset added to the height of the vertical</param>
        /// <param name="minimalHorizontalLength"></param>
        /// <param name="minimalDeflectionAngle"></param>
        /// <returns></returns>
        public static IEnumerable<TangencyPoint> CreateTangencyPoints(
            this ICurve horizontal,
            ICurve vertical,
            double startDistanceAlong,
            double distanceOffset,
            double verticalOffset,
            double minimalHorizontalLength,
            double minimalDeflectionAngle)
        {
            if (horizontal == null)
            {
                throw new ArgumentNullException(nameof(horizontal));
            }
            // Enumerators are taken by hand rather than through foreach because the helper
            // iterators advance them through ref state; the finally block below disposes both.
            var curveAtOrAfterStart = ShapeUtils.Decompose(horizontal).GetEnumerator();
            var curvesAlong = vertical == null ? null : ShapeUtils.Decompose(vertical).GetEnumerator();
            try
            {
                // With no vertical, or a vertical that decomposes into no pieces, this falls back
                // to the horizontal-only overload, which receives NaN as its height offset, so
                // every Z it reports is NaN.
                var atOrAfterIsPresentAlong = curvesAlong?.MoveNext() ?? false;
                if (!atOrAfterIsPresentAlong)
                {
                    foreach (var tangencyPoint in CreateTangencyPoints(horizontal, startDistanceAlong, double.NaN, minimalDeflectionAngle))
                    {
                        yield return tangencyPoint;
                    }
                    yield break;
                }
                // before holds the previous piece and beforePosition the last emitted position;
                // both start null, so the first piece has no predecessor values and a deflection
                // of 0.
                ICurve before = null;
                ICurve atOrAfter = null;
                var distanceAtOrAfter = 0.0;
                var distanceAlongStart = 0.0;
                var atOrAfterIsPresent = true;
                // Moves the horizontal enumerator to the piece at or after distanceOffset and
                // fills in that piece, distanceAtOrAfter (used below as the next seek target) and
                // distanceAlongStart. If no piece is found, nothing is yielded.
                CurveUtils.ForwardHorizontalIteratorTo(curveAtOrAfterStart, distanceOffset, ref atOrAfterIsPresent, ref atOrAfter, ref distanceAtOrAfter, ref distanceAlongStart, true, minimalHorizontalLength);
                if (!atOrAfterIsPresent)
                {
                    atOrAfter = null;
                    yield break;
                }
                // The vertical enumerator already sits on its first piece from the MoveNext above;
                // its start and end X are kept because the vertical is read by X, and
                // ForwardVerticalIteratorTo updates them as it moves.
                var verticalAtOrAfter = curvesAlong.Current;
                var verticalEndX = verticalAtOrAfter.GetEndPoint().GetX();
                var verticalStartX = verticalAtOrAfter.GetStartPoint().GetX();
                Point3 beforePosition = null;
                while (true)
                {
                    // Before each point the vertical is brought up to the current horizontal
                    // distance, so the height below is read from the matching vertical piece.
                    CurveUtils.ForwardVerticalIteratorTo(curvesAlong, startDistanceAlong, distanceAlongStart, ref atOrAfterIsPresentAlong, ref verticalAtOrAfter, ref verticalEndX, ref verticalStartX, false, minimalHorizontalLength);
                    // Once the horizontal is exhausted, the last piece is still held in atOrAfter
                    // and its end point becomes the closing PI position.
                    var position = atOrAfterIsPresent ? atOrAfter.GetStartPoint() : atOrAfter.GetEndPoint();
                    // The height is verticalOffset plus the vertical piece evaluated at
                    // distanceAlongStart minus that piece's start X. For example,
                    // distanceAlongStart 250 and a vertical piece starting at X 200 pass 50 to
                    // EvaluateAtX.
                    var point3 = new Point3(position.GetX(), position.GetY(), verticalOffset + CurveUtils.EvaluateAtX(verticalAtOrAfter, startDistanceAlong, distanceAlongStart - verticalStartX, minimalHorizontalLength), DimensionKind.XYH);

                    // Deflection is the absolute planar angle between this piece's incoming
                    // tangent and the previous piece's outgoing tangent.
                    double deflectionAngle = before == null ? 0.0 : Vector2D.AbsAngleBetween(atOrAfter.GetTangentIn().ToVector2D(), before.GetTangentOut().ToVector2D());
                    // A point is dropped when two straights meet with a deflection not above
                    // minimalDeflectionAngle (a NaN angle also counts as not above), unless it is
                    // the closing point. It is also dropped when its position lies within
                    // minimalHorizontalLength of the last emitted point; since beforePosition only
                    // moves on emission, a run of close points is measured against the first one
                    // kept.
                    var skip = atOrAfterIsPresent && ShapeUtils.IsStraight(atOrAfter) && before != null && ShapeUtils.IsStraight(before) && !(deflectionAngle > minimalDeflectionAngle) ||
                        Point3.AlmostEqual(beforePosition, point3, minimalHorizontalLength);
                    if (!skip)
                    {
                        beforePosition = point3;
                        // Unlike the horizontal-only overload, the tangent reported here is the
                        // piece's incoming tangent, and DistanceAlong is startDistanceAlong plus
                        // distanceAlongStart.
                        yield return new TangencyPoint()
                        {
                            PointOfInterest = atOrAfterIsPresent ? EstablishPointOfInterest(before, atOrAfter) : PointOfInterest.PI,
                            Position = point3,
                            Tangent = new Vector3D?(atOrAfter.GetTangentIn()),
                            DistanceAlong = new Nullable<double>(startDistanceAlong + distanceAlongStart),
                            Length = new Nullable<double>(atOrAfter.GetLength(DimensionKind.XY)),
                            RadiusIn = ShapeUtils.RadiusIn(atOrAfter),
                            K = ParameterK(atOrAfter),
                            Flatness = Flatness(atOrAfter),
                            PredecessorRadiusOut = before == null ? (double?)null : ShapeUtils.RadiusOut(before),
                            PredecessorK = before == null ? (double?)null : ParameterK(before),
                            PredecessorFlatness = before == null ? (double?)null : Flatness(before)
                        };
                        // Arc pieces with a centre add a radius point that carries only a
                        // position; the centre is used as given, without the height computed
                        // above.
                        var arc = atOrAfter as ArcBase;
                        if (arc?.Center != null)
                        {
                            yield return new TangencyPoint()
                            {
                                PointOfInterest = PointOfInterest.RP,
                                Position = arc.Center,
                            };
                        }
                    }
                    // The previous piece is recorded even for skipped points, so the next
                    // deflection and predecessor values always refer to the piece immediately
                    // before.
                    before = atOrAfter;
                    if (!atOrAfterIsPresent)
                    {
                        break;
                    }
                    // Seeking to distanceAtOrAfter moves on to the next piece. When that fails,
                    // the loop runs once more to emit the closing PI point, and adding the last
                    // piece's XY length moves its DistanceAlong from that piece's start to its
                    // end.
                    CurveUtils.ForwardHorizontalIteratorTo(curveAtOrAfterStart, distanceAtOrAfter, ref atOrAfterIsPresent, ref atOrAfter, ref distanceAtOrAfter, ref distanceAlongStart, true, minimalHorizontalLength);
                    if (!atOrAfterIsPresent)
                    {
                        //exhausted
                        distanceAlongStart += atOrAfter.GetLength(DimensionKind.XY);
                    }
                }
                verticalAtOrAfter = null;
                beforePosition = null;
                atOrAfter = null;
            }
            finally
            {
                // A finally block inside an iterator runs on completion, on the yield breaks above
                // and when a consumer disposes the enumeration early.
                curveAtOrAfterStart.Dispose();
                curvesAlong?.Dispose();
            }
        }
        /// <summary>
        /// Create points with their tangent at every distanceStep from distanceAlongFrom up to distanceAlongTo.
        /// </summary>
        /// <param name="vertical"></param>
        /// <param name="startDistanceAlong"></param>
        /// <param name="distanceAlongFrom"></param>
        /// <param name="distanceAlongTo"></param>
        /// <param name="distanceStep"></param>
        /// <param name="minimalHorizontalLength"></param>
        /// <returns></returns>
        public static IEnumerable<PointAlongCurve> CreatePointsAlongHorizontal(this ICurve vertical, double startDistanceAlong, double distanceAlongFrom, double distanceAlongTo, double distanceStep, double minimalHorizontalLength)
        {
            if (vertical == null)
            {
                throw new ArgumentNullException(nameof(vertical));
            }
            // Samples the decomposed curve at distanceAlongFrom and then every distanceStep up to
            // and including distanceAlongTo; for example, From 0, To 10 and step 2.5 seek 0, 2.5,
            // 5, 7.5 and 10. Positions have height 0, and DistanceAlong is startDistanceAlong plus
            // the seek distance.
            using (var curveAtOrAfterStart = ShapeUtils.Decompose(vertical).GetEnumerator())
            {
                var distanceAtOrAfter = 0.0;
                // watcher receives the distance of the current piece's start, so toSeek minus
                // watcher is the length into that piece.
                var watcher = 0.0;
                var atOrAfterIsPresent = true;
                ICurve atOrAfter = null;
                var toSeek = distanceAlongFrom;
                while (toSeek <= distanceAlongTo)
                {
                    // Because toSeek grows on each pass, the shared enumerator is only asked to
                    // move forward.
                    CurveUtils.ForwardHorizontalIteratorTo(curveAtOrAfterStart, toSeek, ref atOrAfterIsPresent, ref atOrAfter, ref distanceAtOrAfter, ref watcher, false, minimalHorizontalLength);
                    // Sampling stops at the first seek distance the helper cannot reach, even if
                    // distanceAlongTo lies further on.
                    if (!atOrAfterIsPresent)
                    {
                        break;
                    }
                    // A sample is emitted only when the seek distance is below distanceAtOrAfter;
                    // otherwise this step yields nothing and the loop goes on to the next
                    // distance.
                    if (distanceAtOrAfter > toSeek)
                    {
                        // For example, a piece whose start is at 120 and a toSeek of 130 give a
                        // point 10 along that piece, measured in XY.
                        var ipoint = atOrAfter.GetPointAtLength(toSeek - watcher, DimensionKind.XY);
                        yield return new PointAlongCurve()
                        {
                            Position = new Point3(ipoint.GetX(), ipoint.GetY(), 0.0, DimensionKind.XY),
                            Tangent = atOrAfter.GetTangentAtLength(toSeek - watcher, DimensionKind.XY),
                            DistanceAlong = startDistanceAlong + toSeek
                        };
                    }
                    toSeek += distanceStep;
                }
                atOrAfter = null;
            }
        }
        #endregion
        #region Iterators, Hooray!
        /// <summary>
        /// Create an enumerable of TangencyPoint corresponding to the decomposed horizontal.
        /// </summary>
        /// <returns>The tangency points.</returns>
        /// <param name="horizontal">Horizontal.</param>
        /// <param name="startDistanceAlong">The distance along at the start of the horizontal.</param>
        /// <param name="verticalOffset">The height given to the positions.</param>
        /// <param name="minimalDeflectionAngle">The deflection angle below which joined straights are not reported.</param>
        public static IEnumerable<TangencyPoint> CreateTangencyPoints(this ICurve horizontal, double startDistanceAlong, double verticalOffset, double minimalDeflectionAngle)
        {
            if (horizontal == null)
            {
                throw new ArgumentNullException(nameof(horizontal));
            }
            // Pieces are walked one by one, and distance accumulates their XY lengths, so each
            // point's DistanceAlong is startDistanceAlong plus the lengths of all earlier pieces.
            using (var curveAtOrAfterStart = ShapeUtils.Decompose(horizontal).GetEnumerator())
            {
                var distance = 0.0;
                ICurve before = null;
                while (true)
                {
                    var atOrAfterIsPresent = curveAtOrAfterStart.MoveNext();
                    ICurve atOrAfter;
                    // After the last piece, one extra pass reuses it to emit the closing PI at its
                    // end point; for a Polyline the enumerator's Current is taken instead.
                    if (!atOrAfterIsPresent && !(horizontal is Polyline))
                    {
                        atOrAfter = before;
                    }
                    else
                    {
                        atOrAfter = curveAtOrAfterStart.Current;
                    }
                    double deflectionAngle = before == null ? 0.0 : Vector2D.AbsAngleBetween(atOrAfter.GetTangentIn().ToVector2D(), before.GetTangentOut().ToVector2D());
                    // Skips the join of two straights whose deflection does not exceed
                    // minimalDeflectionAngle; the first point has no predecessor and the closing
                    // point has atOrAfterIsPresent false, so neither is skipped.
                    if (!(ShapeUtils.IsStraight(atOrAfter) && before != null && ShapeUtils.IsStraight(before) && !(deflectionAngle > minimalDeflectionAngle) && atOrAfterIsPresent))
                    {
                        // Example with startDistanceAlong 1000 and pieces straight 100, arc 50 and
                        // straight 80: points are emitted at 1000, at 1100 together with the arc's
                        // RP, at 1150, and as the closing PI at 1230.
                        var positionAtOrAfter = atOrAfterIsPresent ? atOrAfter.GetStartPoint() : atOrAfter.GetEndPoint();
                        // This overload reports each piece's outgoing tangent and uses
                        // verticalOffset as the height of every position.
                        yield return new TangencyPoint()
                        {
                            PointOfInterest = atOrAfterIsPresent ? EstablishPointOfInterest(before, atOrAfter) : PointOfInterest.PI,
                            Position = new Point3(positionAtOrAfter.GetX(), positionAtOrAfter.GetY(), verticalOffset, DimensionKind.XYH),
                            Tangent = new Vector3D?(atOrAfter.GetTangentOut()),
                            DistanceAlong = new double?(startDistanceAlong + distance),
                            Length = new double?(atOrAfter.GetLength(DimensionKind.XY)),
                            RadiusIn = ShapeUtils.RadiusIn(atOrAfter),
                            K = ParameterK(atOrAfter),
                            Flatness = Flatness(atOrAfter),
                            PredecessorRadiusOut = (before == null ? (double?)null : ShapeUtils.RadiusOut(before)),
                            PredecessorK = (before == null ? (double?)null : ParameterK(before)),
                            PredecessorFlatness = (before == null ? (double?)null : Flatness(before))
                        };
                        // Because the closing pass reuses the last piece, a last arc reports its
                        // centre both at its start and at the close.
                        var arc = atOrAfter as ArcBase;
                        if (arc?.Center != null)
                        {
                            yield return new TangencyPoint()
                            {
                                PointOfInterest = PointOfInterest.RP,
                                Position = arc.Center,
                            };
                        }
                    }
                    // The length is added after yielding, so the point just emitted keeps the
                    // distance of its piece's start.
                    before = atOrAfter;
                    distance += atOrAfter.GetLength(DimensionKind.XY);
                    if (!atOrAfterIsPresent)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Create an enumerable of TangencyPoint corresponding to the decomposed vertical.
        /// </summary>
        /// <returns>The tangency points.</returns>
        /// <param name="vertical">Vertical.</param>
        /// <param name="startDistanceAlong">The distance along at the start of the vertical.</param>
        /// <param name="minimalDeflectionAngle">The deflection angle below which joined straights are not reported.</param>
        public static IEnumerable<TangencyPoint> CreateVerticalTangencyPoints(this ICurve vertical, double startDistanceAlong, double minimalDeflectionAngle)
        {
            if (vertical == null)
            {
                throw new ArgumentNullException(nameof(vertical));
            }
            // Mirrors the horizontal-only overload step by step, but classifies joins with
            // EstablishVerticalPointOfInterest and sets every Z to 0, keeping the vertical's own X
            // and Y.
            using (var curveAtOrAfterStart = ShapeUtils.Decompose(vertical).GetEnumerator())
            {
                var distance = 0.0;
                ICurve before = null;
                while (true)
                {
                    var atOrAfterIsPresent = curveAtOrAfterStart.MoveNext();
                    ICurve atOrAfter;
                    // As in the horizontal overload, the last piece is reused to close at its end
                    // point unless the vertical is a Polyline.
                    if (!atOrAfterIsPresent && !(vertical is Polyline))
                    {
                        atOrAfter = before;
                    }
                    else
                    {
                        atOrAfter = curveAtOrAfterStart.Current;
                    }
                    var deflectionAngle = before == null ? 0.0 : Vector2D.AbsAngleBetween(atOrAfter.GetTangentIn().ToVector2D(), before.GetTangentOut().ToVector2D());
                    // The same straight-join rule applies: a deflection not above
                    // minimalDeflectionAngle drops the point, but never the first or the closing
                    // point.
                    if (!(ShapeUtils.IsStraight(atOrAfter) && before != null && ShapeUtils.IsStraight(before) && !(deflectionAngle > minimalDeflectionAngle) && atOrAfterIsPresent))
                    {
                        var position = atOrAfterIsPresent ? atOrAfter.GetStartPoint() : atOrAfter.GetEndPoint();
                        yield return new TangencyPoint()
                        {
                            PointOfInterest = atOrAfterIsPresent ? EstablishVerticalPointOfInterest(before, atOrAfter) : PointOfInterest.PI,
                            Position = new Point3(position.GetX(), position.GetY(), 0.0, DimensionKind.XYH),
                            Tangent = new Vector3D?(atOrAfter.GetTangentOut()),
                            DistanceAlong = new Nullable<double>(startDistanceAlong + distance),
                            Length = new Nullable<double>(atOrAfter.GetLength(DimensionKind.XY)),
                            RadiusIn = ShapeUtils.RadiusIn(atOrAfter),
                            K = ParameterK(atOrAfter),
                            Flatness = Flatness(atOrAfter),
                            PredecessorRadiusOut = before == null ? (double?)null : ShapeUtils.RadiusOut(before),
                            PredecessorK = before == null ? (double?)null : ParameterK(before),
                            PredecessorFlatness = before == null ? (double?)null : Flatness(before)
                        };
                        var arc = atOrAfter as ArcBase;
                        if (arc?.Center != null)
                        {
                            yield return new TangencyPoint()
                            {
                                PointOfInterest = PointOfInterest.RP,
                                Position = arc.Center,
                            };
                        }
                    }
                    before = atOrAfter;
                    // DistanceAlong values sum the XY lengths of the vertical's pieces, starting
                    // from startDistanceAlong.
                    distance += atOrAfter.GetLength(DimensionKind.XY);
                    if (!atOrAfterIsPresent)
                    {
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
