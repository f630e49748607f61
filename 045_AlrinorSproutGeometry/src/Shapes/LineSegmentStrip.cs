using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    ///     Provides methods for working with <see cref="LineSegmentStrip" />.
    /// </summary>
    [Serializable]
    public class LineSegmentStrip : Curve, IList<IPoint3>
    {
        [DataMember(Name = "fc")]
        private readonly bool forceClose;

        // Contains the points of our strip
        [DataMember(Name = "p")]
        private readonly List<IPoint3> points;

        /// <inheritdoc />
        public LineSegmentStrip(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            points = new List<IPoint3>();
        }

        /// <inheritdoc />
        public LineSegmentStrip(IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.points = new List<IPoint3>();

            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            AddRange(points);
        }

        /// <inheritdoc />
        protected LineSegmentStrip(IEnumerable<IPoint3> points, bool forceClose, DimensionKind dimension)
            : base(dimension)
        {
            this.points = new List<IPoint3>();

            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            AddRange(points);
            this.forceClose = forceClose;
        }

        /// <inheritdoc />
        protected LineSegmentStrip(bool forceClose, DimensionKind dimension)
            : base(dimension)
        {
            points = new List<IPoint3>();
            this.forceClose = forceClose;
        }

        /// <summary>
        ///     Gets or sets the capacity
        /// </summary>
        /// <value>The capacity</value>
        public int Capacity
        {
            get
            {
                return points.Capacity;
            }

            set
            {
                // Zero and negative values are silently ignored; setting a value below Count still
                // throws from List.
                if (value > 0)
                {
                    points.Capacity = value;
                }
            }
        }

        /// <summary>
        ///     Gets the number of elements contained in the
        ///     <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </summary>
        /// <returns>
        ///     The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1" />.
        /// </returns>
        public int Count
        {
            get
            {
                return points.Count;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether to force the closing line-segment.
        /// </summary>
        public bool ForceClose
        {
            get
            {
                return forceClose;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only.
        /// </summary>
        /// <returns>
        ///     true if the <see cref="T:System.Collections.Generic.ICollection`1" /> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///     Gets the points.
        /// </summary>
        public IList<IPoint3> Points
        {
            get
            {
                // The live internal list is returned, so edits through it bypass the null checks
                // of Add, Insert and the indexer.
                return points;
            }
        }

        /// <summary>
        ///     Gets or sets the element at the specified index.
        /// </summary>
        /// <returns>
        ///     The element at the specified index.
        /// </returns>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <exception cref="T:System.ArgumentNullException">
        ///     The property is set to <c>null</c>.
        /// </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        ///     <paramref name="index" /> is not a valid index in the
        ///     <see cref="T:System.Collections.Generic.IList`1" />.
        /// </exception>
        public IPoint3 this[int index]
        {
            get
            {
                return points[index];
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                points[index] = value;
            }
        }

        /// <summary>
        ///     Creates a reduced <see cref="LineSegmentStrip" /> using the Douglas-Peucker algorithm.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="maximalTolerance">The maximal tolerance.</param>
        /// <returns></returns>
        public static LineSegmentStrip CreateDouglasPeuckerReduction2D(IEnumerable<IPoint3> points, double maximalTolerance)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // Reduction works on the 2D projection of the points; the input is materialised into a
            // list first.
            return new LineSegmentStrip(
                Point2.SequenceDouglasPeuckerReduction2D(points.ToList(), maximalTolerance).Cast<IPoint3>());
        }

        /// <summary>
        ///     Builds a new <see cref="LineSegmentStrip" /> from the given sequence (<paramref name="points" />) of
        ///     <see cref="IPoint3" />.
        ///     Only the first point of each new line segment in the sequence is added to the result. If the distance between the
        ///     start and the end point of a
        ///     line segment is less than the specified <paramref name="maximalChordTolerance" /> only the start point is added to
        ///     the result. At the points
        ///     where the straight line segments intersect the circular arc (from which this line segments have been derived) the
        ///     distance to the circular arc is
        ///     equal to the <paramref name="maximalChordTolerance" />. If the line segment wouldn't intersect the arc the
        ///     distance is slightly smaller than
        ///     the <paramref name="maximalChordTolerance" />.
        ///     With the <paramref name="maximalEdgeLengthForChordToleranceCheck" /> you can specify the maximal length of an edge
        ///     a line segment may have to check
        ///     the maximal <paramref name="maximalChordTolerance" />. If the edge length of the line segment is longer the new
        ///     point is added without a check.
        /// </summary>
        /// <param name="points">Line list to process.</param>
        /// <param name="maximalChordTolerance">Avoid to distance from line segment start point to next points.</param>
        /// <param name="maximalEdgeLengthForChordToleranceCheck">
        ///     Line segment edge length in accordance to reduce false
        ///     positive line segment reductions.
        /// </param>
        /// <returns></returns>
        public static LineSegmentStrip CreateWithMaximalChordTolerance(
                IEnumerable<IPoint3> points,
                double maximalChordTolerance,
                double maximalEdgeLengthForChordToleranceCheck)
        {
            return new LineSegmentStrip(
                Point3.SequenceMaximalChordTolerance(points, maximalChordTolerance, maximalEdgeLengthForChordToleranceCheck),
                DimensionKind.XYZ);
        }

        /// <summary>
        ///     Builds a new <see cref="LineSegmentStrip" /> from the given sequence of
        ///     <see cref="IPoint3" />.
        ///     Only the first point of each new line segment in the sequence is added to the result. If the distance between the
        ///     start and the end point of a
        ///     line segment and the points are closer to each other than the specified
        ///     <paramref name="minimumDistanceBetweenConsecutivePoints" /> the point is ignored.
        /// </summary>
        /// <param name="points">Line list to process.</param>
        /// <param name="minimumDistanceBetweenConsecutivePoints">Minimum point distance in line segment list.</param>
        /// <returns></returns>
        public static LineSegmentStrip CreateWithMinimumDistance(IEnumerable<IPoint3> points, double minimumDistanceBetweenConsecutivePoints)
        {
            return new LineSegmentStrip(Point3.SequenceMinimumDistance(points, minimumDistanceBetweenConsecutivePoints), DimensionKind.XYZ);
        }

        /// <summary>
        ///     Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(IPoint3 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            points.Add(item);
        }

        /// <inheritdoc />
        public void AddRange(IEnumerable<IPoint3> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Capacity is grown from the incoming sequence before adding, then each item goes
            // through Add so a null element still throws; items added before that null remain in
            // the list.
            points.Grow(items);
            // The sequence is enumerated a second time here, so a one-shot enumerable may yield
            // different or no items.
            items.ForEach(Add);
        }

        /// <summary>
        ///     Clears this instance.
        /// </summary>
        public void Clear()
        {
            points.Clear();
        }

        /// <summary>
        ///     Determines whether the <see cref="T:System.Collections.Generic.ICollection`1" /> contains a specific value.
        /// </summary>
        /// <returns>
        ///     true if <paramref name="item" /> is found in the <see cref="T:System.Collections.Generic.ICollection`1" />;
        ///     otherwise, false.
        /// </returns>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1" />.</param>
        public bool Contains(IPoint3 item)
        {
            return points.Contains(item);
        }

        /// <summary>
        ///     Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(IPoint3[] array, int arrayIndex)
        {
            points.CopyTo(array, arrayIndex);
        }

        /// <inheritdoc />
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            existingBoundingBox.Merge(points);
        }

        /// <inheritdoc />
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return points;
        }

        /// <summary>
        ///     Returns the end point of the shape.
        /// </summary>
        /// <returns>The <see cref="IPoint3" /> representing the end point.</returns>
        public override IPoint3 GetEndPoint()
        {
            ThrowIfEmpty();
            return points.Back();
        }

        /// <summary>
        ///     Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        ///     A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<IPoint3> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        /// <inheritdoc />
        public override double GetLength()
        {
            // The parameterless overload measures in XYH, not in the strip's own dimension;
            // callers needing another metric must pass it explicitly.
            return GetLength(DimensionKind.XYH);
        }

        public override double GetLength(DimensionKind dimensionKind)
        {
            return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
        }

        /// <inheritdoc />
        public override IEnumerable<LineSegment> GetLineSegments()
        {
            // With forceClose set, the sequence also yields the segment from the last point back
            // to the first, so length and point lookups include the closing edge.
            return LineSegment.Sequence(points, GetDimension(), forceClose);
        }

        /// <inheritdoc />
        public override IPoint3 GetPointAtLength(double length)
        {
            return GetPointAtLength(length, DimensionKind.XYH);
        }

        /// <inheritdoc />
        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
        {
            // Boundary handling is tried first, then the segment walk; if both give null, the end
            // point is returned, so an empty strip throws from GetEndPoint rather than returning
            // null.
            return this.GetBoundaryPointAtLength(length, dimensionKind) ?? GetLineSegments().GetPointAtLength(length, dimensionKind)
                   ?? GetEndPoint();
        }

        /// <inheritdoc />
        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
        {
            var result = this.GetBoundaryPointAtLength(length, dimensionKind, out tangent);
            if (result != null)
            {
                return result;
            }

            result = GetLineSegments().GetPointAtLength(length, dimensionKind, out tangent);
            if (result != null)
            {
                return result;
            }

            // Falling through both lookups means the length lies past the chain, so the result is
            // clamped to the end point with the outgoing tangent of the last segment.
            tangent = GetTangentOut();
            return GetEndPoint();
        }

        /// <inheritdoc />
        public override ICurve GetReversed()
        {
            // The reversed strip keeps the closing flag and dimension, so a closed chain stays
            // closed; only the vertex order changes, and the point instances themselves are
            // shared, not cloned.
            return new LineSegmentStrip(Points.Reverse(), forceClose, Dimension);
        }

        /// <summary>
        ///     Returns the start point of the shape.
        /// </summary>
        /// <returns>The <see cref="IPoint3" /> representing the start point.</returns>
        public override IPoint3 GetStartPoint()
        {
            ThrowIfEmpty();
            return points.Front();
        }

        /// <inheritdoc />
        public override Vector3D GetTangentAtLength(double length)
        {
            return GetTangentAtLength(length, DimensionKind.XYH);
        }

        /// <inheritdoc />
        public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
        {
            var result = this.GetBoundaryTangentAtLength(length, dimensionKind);
            // A NaN tangent from the boundary check means the length is not at a boundary, so the
            // segment walk decides the direction.
            return result.IsNaN ? GetLineSegments().GetTangentAtLength(length, dimensionKind) : result;
        }

        /// <inheritdoc />
        public override Vector3D GetTangentIn()
        {
            // With zero or one point there is no segment, so a zero vector is returned instead of
            // throwing; the closing edge is never considered here.
            if (points.Count <= 1)
            {
                return Vector3D.Zero;
            }

            return new LineSegment(points[0], points[1], Dimension).GetTangentIn();
        }

        /// <inheritdoc />
        public override Vector3D GetTangentOut()
        {
            if (points.Count <= 1)
            {
                return Vector3D.Zero;
            }

            // Only the last two stored points define the outgoing direction, even when the strip
            // is forced closed.
            return new LineSegment(points[points.Count - 2], points[points.Count - 1], Dimension).GetTangentOut();
        }

        /// <inheritdoc />
        public override IEnumerable<IPoint3> GetVertices()
        {
            return points;
        }

        /// <summary>
        ///     Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1" />.
        /// </summary>
        /// <returns>
        ///     The index of <paramref name="item" /> if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1" />.</param>
        public int IndexOf(IPoint3 item)
        {
            return points.IndexOf(item);
        }

        /// <summary>
        ///     Inserts the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, IPoint3 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            points.Insert(index, item);
        }

        /// <summary>
        ///     Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Remove(IPoint3 item)
        {
            return points.Remove(item);
        }

        /// <summary>
        ///     Removes at the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            points.RemoveAt(index);
        }

        /// <summary>
        ///     Returns a new shape without the specified point.
        /// </summary>
        /// <param name="point">The point to remove.</param>
        /// <param name="equalityComparer">The equality comparer to use.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"><paramref name="equalityComparer"/> is <code>null</code>.</exception>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point is treated as "nothing to remove" and returns this instance unchanged,
            // before the comparer is even checked.
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException("equalityComparer");
            }

            // When nothing matches, the same instance is returned, so callers can compare
            // references to detect that no change was made.
            if (!points.Contains(point, equalityComparer))
            {
                return this;
            }

            // Every point equal under the comparer is dropped, not just the first, so duplicates
            // of the same location all vanish together.
            var newPoints = points.WhereNot(p => equalityComparer.Equals(p, point)).ToList();

            // The result type shrinks with the remaining count: none gives null, one gives the
            // point itself, two give a single segment, and three or more a new strip. The new
            // strip does not keep forceClose.
            switch (newPoints.Count)
            {
                case 0:
                    return null;
                case 1:
                    return newPoints[0];
                case 2:
                    return new LineSegment(newPoints[0], newPoints[1], Dimension);
                default:
                    return new LineSegmentStrip(newPoints, Dimension);
            }
        }

        public IShape RemovePointAtIndex(int index)
        {
            // An out-of-range index is ignored and this instance is returned rather than throwing,
            // unlike RemoveAt.
            if (index < 0 || index >= points.Count)
                return this;

            // The list is copied so this strip is left untouched; only the returned shape lacks
            // the vertex.
            var newPoints = new List<IPoint3>(points);

            newPoints.RemoveAt(index);
            switch (newPoints.Count)
            {
                case 0:
                    return null;
                case 1:
                    return newPoints[0];
                case 2:
                    return new LineSegment(newPoints[0], newPoints[1], Dimension);
                default:
                    return new LineSegmentStrip(newPoints, Dimension);
            }
        }

        /// <inheritdoc />
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // The context records visited shapes; a strip already added is skipped so shared
            // geometry is not transformed twice. Without a context, every call transforms.
            if (context == null || context.Add(this))
            {
                foreach (var point in points.WhereNotNull())
                {
                    // Points are transformed in place, so any other shape holding the same point
                    // instances moves too.
                    point.Transform(ref transform, context);
                }
            }
        }

        /// <inheritdoc />
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                foreach (var point in points.WhereNotNull())
                {
                    // The first failing point stops the loop and returns false; points before it
                    // have already been transformed and are not rolled back.
                    if (!point.Transform(shapeTransform, context))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        ///     Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        ///     An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitLineSegmentStrip(this);
        }

        private void ThrowIfEmpty()
        {
            // Start and end points need at least one vertex; an empty strip is the only state
            // rejected.
            if (points.Count < 1)
            {
                throw new InvalidOperationException("Bad state!");
            }
        }
    }
}
