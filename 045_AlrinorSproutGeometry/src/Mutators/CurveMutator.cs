/*
 * Supplies shared behaviour for mutators that build curves: checking the shape, carrying the
 * reference forward, flagging a degenerate last piece, and closing a curve. Editing operations
 * return Invalid here, and concrete mutators override them. New pieces are joined to the previous
 * mutator's shape rather than to this one's, so each step rebuilds from the state one step back.
 */
namespace Alrinor.Sprout.Geometry.Mutators
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;

    public abstract class CurveMutator : ShapeMutator
    {
        protected CurveMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension)
        {
            if (shape != null && !(shape is ICurve))
            {
                throw new ArgumentException("shape must be a curve", nameof(shape));
            }

            if (previous != null)
            {
                // The reference is inherited so that a whole chain of mutators keeps the same one.
                Reference = previous.Reference;
            }

            SetDegeneratedFlag(shape);
        }

        public override bool CanCloseShape
        {
            get
            {
                if (!(Shape is ICurve curve))
                {
                    return false;
                }

                // A curve that is already closed can't be closed again, and neither can one with a
                // single line segment; it needs at least two segments.
                if (Point3.AreEqual(curve.GetStartPoint(), curve.GetEndPoint()))
                {
                    return false;
                }

                var segments = curve.GetLineSegments();
                return segments.Skip(1).Any();
            }
        }

        public override bool CanFinish
        {
            get
            {
                if (!IsValid)
                {
                    return false;
                }

                // Two construction vertices are enough here, against three for an area.
                return Shape.GetConstructionVertices().Skip(1).Any();
            }
        }

        public override ShapeMutator AppendPoint(IPoint3 point)
        {
            return Invalid;
        }

        public override ShapeMutator CloseShape()
        {
            if (!(Shape is ICurve curve))
            {
                return Invalid;
            }

            // AppendPoint is virtual, so the concrete mutator decides how the start point is
            // added. The result is used only if it ends where it starts.
            var mutator = AppendPoint(curve.GetStartPoint());

            if (mutator.IsValid && Shapes.Shape.PointComparer.Equals(mutator.GetStartPoint(), mutator.GetEndPoint()))
            {
                return mutator;
            }

            // poly line not closing properly (last segment was not added)

            var lineSegments = ShapeUtils.AsLineSegmentStrip(curve);
            // If the append didn't close the curve, a line-segment strip gets its start point
            // added again.
            if (lineSegments != null)
            {
                return new LineMutator(new LineSegmentStrip(lineSegments, Dimension) { lineSegments.GetStartPoint() }, this, Dimension);
            }

            // Otherwise a closing segment from end to start is joined on. It is either flattened
            // into an existing polyline's curves or paired with the curve in a new polyline.
            var start = curve.GetStartPoint();
            var segment = new LineSegment(curve.GetEndPoint(), start, Dimension);

            if (curve is Polyline polyline)
            {
                return new LineMutator(ShapeUtils.GetPolylineOrCurve(polyline.Curves.Concat(new[] { segment }).ToList(), Dimension), this, Dimension);
            }

            polyline = new Polyline(new ICurve[] { curve, segment }, Dimension);
            return new LineMutator(polyline, this, Dimension);
        }

        public override IPoint3 GetEndPoint() => (Shape as ICurve)?.GetEndPoint();

        public override IPoint3 GetStartPoint() => (Shape as ICurve)?.GetStartPoint();

        public override ShapeMutator InsertPoint(IPoint3 point)
        {
            return Invalid;
        }

        public override ShapeMutator PrependPoint(IPoint3 point)
        {
            return Invalid;
        }

        protected virtual ICurve AppendToPrevious(ICurve curve)
        {
            // With no valid previous mutator, the new curve stands alone. A previous polyline is
            // extended and normalised by GetPolylineOrCurve, and any other previous shape becomes
            // the first of two curves.
            if (Previous == null || !Previous.IsValid)
            {
                return curve;
            }

            if (Previous.Shape is Polyline polyline)
            {
                return ShapeUtils.GetPolylineOrCurve(polyline.Curves.Concat(new[] { curve }).ToList(), Dimension);
            }

            return new Polyline(new[] { (ICurve)Previous.Shape, curve }, Dimension);
        }

        protected virtual ICurve PrependToPrevious(ICurve curve)
        {
            // This mirrors AppendToPrevious, with the new curve placed first.
            if (Previous == null || !Previous.IsValid)
            {
                return curve;
            }

            if (Previous.Shape is Polyline polyline)
            {
                return ShapeUtils.GetPolylineOrCurve(new[] { curve }.Concat(polyline.Curves).ToList(), Dimension);
            }

            return new Polyline(new[] { curve, (ICurve)Previous.Shape }, Dimension);
        }

        private void SetDegeneratedFlag(IShape shape)
        {
            // A strip with one segment or a spline with one fit point is degenerate. A polyline is
            // judged by its last curve, and other shapes leave the flag unchanged.
            if (shape is LineSegmentStrip strip)
            {
                IsDegeneratedShape = strip.Count == 1;
            }
            else if (shape is Spline spline)
            {
                IsDegeneratedShape = spline.FitPoints.Count() == 1;
            }
            else if (shape is Polyline polyline)
            {
                SetDegeneratedFlag(polyline.Last());
            }
        }
    }
}
