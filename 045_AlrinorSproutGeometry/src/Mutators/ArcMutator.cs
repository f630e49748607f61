/*
 * Builds a three-point arc from successive points, creating a new mutator for each point.
 * Appending fills start, then mid, then end; prepending fills end, then mid, then start. After the
 * second point the shape shows a preview line segment. The third point replaces that segment with
 * an arc joined onto the shape from two steps back. Any further point hands off to a spline or
 * line mutator that continues from the arc's last point.
 */
namespace Alrinor.Sprout.Geometry.Mutators
{
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;

    public class ArcMutator : CurveMutator
    {
        /// <summary>
        /// These are set only through object initialisers on new instances, and which of them are
        /// null shows how far the arc has been built.
        /// </summary>
        private IPoint3 end;
        private IPoint3 mid;
        private IPoint3 start;

        public ArcMutator(DimensionKind dimension = DimensionKind.XYZ)
            : this(null, null, dimension)
        {
        }

        public ArcMutator(IShape shape, ShapeMutator previous, DimensionKind dimension = DimensionKind.XYZ)
            : base(shape, previous, dimension)
        {
        }

        public override ShapeMutator PrependPoint(IPoint3 point)
        {
            if (end == null)
            {
                return new ArcMutator(Shape, this, Dimension) { end = point };
            }

            if (mid == null)
            {
                return new ArcMutator(PrependToPrevious(new LineSegment(point, end, Dimension)), this, Dimension) { end = end, mid = point };
            }

            if (start != null)
            {
                // This walks back through valid earlier mutators. The nearest spline or line
                // mutator decides how drawing continues, other kinds such as arcs are skipped, and
                // a line is the default.
                for (var previous = Previous; previous != null && previous.IsValid; previous = previous.Previous)
                {
                    if (previous is SplineMutator)
                    {
                        return new SplineMutator(Shape, this, Dimension).PrependPoint(start).PrependPoint(point);
                    }

                    if (previous is LineMutator)
                    {
                        break;
                    }
                }

                return new LineMutator(Shape, this, Dimension).PrependPoint(start).PrependPoint(point);
            }

            // PrependToPrevious works from this mutator's Previous, which holds the shape before
            // the preview segment, so the segment is dropped. For example, prepending p3, p2, p1
            // gives Arc(p1, p2, p3).
            return new ArcMutator(PrependToPrevious(new Arc(point, mid, end, Dimension)), this, Dimension) { start = point, mid = mid, end = end };
        }

        public override ShapeMutator AppendPoint(IPoint3 point)
        {
            if (start == null)
            {
                return new ArcMutator(Shape, this, Dimension) { start = point };
            }

            if (mid == null)
            {
                return new ArcMutator(AppendToPrevious(new LineSegment(start, point, Dimension)), this, Dimension) { start = start, mid = point };
            }

            if (end != null)
            {
                for (var previous = Previous; previous != null && previous.IsValid; previous = previous.Previous)
                {
                    if (previous is SplineMutator)
                    {
                        return new SplineMutator(Shape, this, Dimension).AppendPoint(end).AppendPoint(point);
                    }

                    if (previous is LineMutator)
                    {
                        break;
                    }
                }

                return new LineMutator(Shape, this, Dimension).AppendPoint(end).AppendPoint(point);
            }

            return new ArcMutator(AppendToPrevious(new Arc(start, mid, point, Dimension)), this, Dimension) { start = start, mid = mid, end = point };
        }
    }
}
