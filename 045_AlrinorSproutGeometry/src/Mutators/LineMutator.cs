/*
 * Grows a line-based shape one point at a time without editing it in place. Each call copies the
 * affected line strip into a new LineSegmentStrip with this mutator's Dimension, adds the point,
 * and wraps the result in a new LineMutator whose Previous is this one, so the steps form a chain
 * back to the first. A bare strip is edited directly. A Polyline has only its first, last or
 * InsertionCurveIndex-selected curve replaced, and ShapeUtils.GetPolylineOrCurve rebuilds the
 * shape from the new curve list. Any other curve is wrapped into a Polyline beside a new strip,
 * and cases that fit none of these give ShapeMutator.Invalid.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using System;
using System.Linq;

namespace Alrinor.Sprout.Geometry.Mutators
{
    public class LineMutator : CurveMutator
    {
        #region Public Constructors

        /// <summary>
        /// Starts with no shape, so the first AppendPoint call takes its null-shape branch and
        /// creates a one-point strip.
        /// </summary>
        public LineMutator(DimensionKind dimension = DimensionKind.XYZ) : this(null, null, dimension) { }

        public LineMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension) { }

        #endregion Public Constructors

        #region Public Methods

        public override ShapeMutator InsertPoint(IPoint3 point)
        {
            // InsertionIndex and InsertionCurveIndex must be set on this mutator beforehand; a
            // negative InsertionIndex yields Invalid before the shape is examined.
            var index = InsertionIndex;
            var curveIndex = InsertionCurveIndex;
            if (index < 0) return Invalid;
            var strip = ShapeUtils.AsLineSegmentStrip(Shape);
            if (strip != null)
            {
                var pts = new LineSegmentStrip(strip.Points, Dimension);
                pts.Insert(index, point);
                // Both indexes are copied onto the new mutator, so a further InsertPoint on it
                // uses the same position.
                return new LineMutator(pts, this, Dimension) { InsertionIndex = InsertionIndex, InsertionCurveIndex = InsertionCurveIndex };
            }
            // For a Polyline, InsertionCurveIndex picks the curve and InsertionIndex is the
            // position inside it. A negative curve index, one past the last curve, or a selected
            // curve that isn't a line strip gives Invalid.
            if (Shape is Polyline && curveIndex >= 0)
            {
                var poly = (Polyline)Shape;
                if (curveIndex >= poly.Count) return Invalid;
                var strip2 = ShapeUtils.AsLineSegmentStrip(poly[curveIndex]);
                if (strip2 == null) return Invalid;
                var pts2 = new LineSegmentStrip(strip2.Points, Dimension);
                pts2.Insert(index, point);
                // Rebuilds the curve list with the edited strip in place of the old one: for curve
                // index 1 of [a, b, c] this gives [a, b', c].
                var newCurves = poly.Curves.Take(curveIndex).Concat(new[] { pts2 }).Concat(poly.Curves.Skip(curveIndex + 1));
                return new LineMutator(ShapeUtils.GetPolylineOrCurve(newCurves.ToList(), Dimension), this, Dimension)
                  { InsertionIndex = InsertionIndex, InsertionCurveIndex = InsertionCurveIndex };
            }
            return Invalid;
        }

        public override ShapeMutator PrependPoint(IPoint3 point)
        {
            var strip = ShapeUtils.AsLineSegmentStrip(Shape);
            if (strip != null)
            {
                var pts = new LineSegmentStrip(strip.Points, Dimension);
                pts.Insert(0, point);
                // Unlike InsertPoint, no insertion indexes are copied onto the returned mutator
                // here or in AppendPoint.
                return new LineMutator(pts, this, Dimension);
            }

            var poly = Shape as Polyline;
            ICurve curve;
            if (poly != null)
            {
                var first = poly.Curves.First();
                var stripFirst = ShapeUtils.AsLineSegmentStrip(first);
                LineSegmentStrip newSegment;
                if (stripFirst != null)
                {
                    newSegment = new LineSegmentStrip(stripFirst.Points, Dimension);
                    newSegment.Insert(0, point);
                    return new LineMutator(
                      ShapeUtils.GetPolylineOrCurve(new[] { newSegment }.Concat(poly.Curves.Skip(1)).ToList(), Dimension), this,
                      Dimension);
                }
                // When the first curve isn't a line strip, such as an arc, a new two-point strip
                // from the point to that curve's start goes in front, leaving the curve itself
                // untouched.
                newSegment = new LineSegmentStrip(Dimension) { point, first.GetStartPoint() };
                return new LineMutator(
                  ShapeUtils.GetPolylineOrCurve(new[] { newSegment }.Concat(poly.Curves).ToList(), Dimension), this, Dimension);
            }
            // Any other shape is treated as a curve and placed after a connecting two-point strip
            // in a new Polyline.
            curve = (ICurve)Shape;
            poly = new Polyline(new[] { new LineSegmentStrip(Dimension) { point, curve.GetStartPoint() }, curve });

            return new LineMutator(poly, this, Dimension);
        }

        public override ShapeMutator AppendPoint(IPoint3 point)
        {
            if (Shape == null)
            {
                return new LineMutator(new LineSegmentStrip(Dimension) { point }, this, Dimension);
            }
            var strip = ShapeUtils.AsLineSegmentStrip(Shape);
            if (strip != null)
            {
                // The copy keeps the existing points in order and adds the new one last.
                return new LineMutator(new LineSegmentStrip(strip.Points, Dimension) { point }, this, Dimension);
            }
            var poly = Shape as Polyline;
            ICurve curve;
            if (poly != null)
            {
                var lastCurve = poly.Curves.Last();
                var stripFirst = ShapeUtils.AsLineSegmentStrip(lastCurve);
                LineSegmentStrip newSegment;
                if (stripFirst != null)
                {
                    newSegment = new LineSegmentStrip(stripFirst.Points, Dimension);
                    newSegment.Add(point);
                    // Keeps the curves ahead of the last one and swaps the last for the extended
                    // strip.
                    return new LineMutator(
                      ShapeUtils.GetPolylineOrCurve(poly.Curves.TakeWhile(c => c != lastCurve).Concat(new[] { newSegment }).ToList(), Dimension), this,
                      Dimension);
                }
                // When the last curve isn't a line strip, a strip holding only the new point is
                // appended after it; unlike PrependPoint, it does not start at the curve's end
                // point.
                newSegment = new LineSegmentStrip(Dimension) { point };
                return new LineMutator(
                  ShapeUtils.GetPolylineOrCurve(poly.Curves.Concat(new[] { newSegment }).ToList(), Dimension), this, Dimension);
            }
            // A shape that is neither a strip nor a Polyline is treated as a curve and followed by
            // a one-point strip in a new Polyline.
            curve = (ICurve)Shape;
            poly = new Polyline(new[] { curve, new LineSegmentStrip(Dimension) { point } });

            return new LineMutator(poly, this, Dimension);
        }

        #endregion Public Methods
    }
}
