/*
 * Triangle fan stored as an ordered point list: the first point is a hub shared by every triangle,
 * and each consecutive pair of later points closes one triangle with it. The list is exposed
 * through IList, and Add, Insert and the indexer setter reject null. Area sums the triangles, and
 * perimeter keeps only edges that occur in exactly one triangle. RemovePoint returns a new shape
 * and leaves this one untouched. Both Transform overloads change the points in place and may skip
 * the fan depending on the transformation context.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Contracts;
    using Extensions;
    using JetBrains.Annotations;
    using Math;
    using Utility;

    [Serializable]
    public class TriangleFan : Face,
        IList<IPoint3>,
        ITriangleCollection
    {
        /// <summary>
        /// Serialized as "p"; each constructor creates it, and Points, GetVertices and
        /// GetConstructionVertices return this live list rather than a copy.
        /// </summary>
        [DataMember(Name = "p")]
        private readonly List<IPoint3> points;

        public TriangleFan([NotNull] IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            this.points = new List<IPoint3>();
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            // AddRange sends every point through Add, so a null point throws after the earlier
            // points were already stored.
            this.AddRange(points);
        }

        public TriangleFan(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            points = new List<IPoint3>();
        }

        /// <inheritdoc />
        public int Capacity
        {
            get
            {
                return points.Capacity;
            }

            set
            {
                // Zero or negative values are ignored silently; a value below Count still reaches
                // List and throws ArgumentOutOfRangeException.
                if (value > 0)
                {
                    points.Capacity = value;
                }
            }
        }

        /// <inheritdoc />
        public int Count
        {
            get
            {
                return points.Count;
            }
        }

        /// <inheritdoc />
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IPoint3> Points
        {
            get
            {
                return points;
            }
        }

        /// <inheritdoc />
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

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <inheritdoc />
        public void Add(IPoint3 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            points.Add(item);
        }

        /// <inheritdoc />
        public void AddRange([NotNull] IEnumerable<IPoint3> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            points.Grow(items);
            // Each item goes through Add, so nulls are rejected one at a time.
            items.ForEach(Add);
        }

        /// <inheritdoc />
        public void Clear()
        {
            points.Clear();
        }

        /// <inheritdoc />
        public bool Contains(IPoint3 item)
        {
            return points.Contains(item);
        }

        /// <inheritdoc />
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
        public override double GetArea()
        {
            // The default measures in XYH, not the XYZ the fan gets by default.
            return GetArea(DimensionKind.XYH);
        }

        /// <inheritdoc />
        public override double GetArea(DimensionKind dimensionKind)
        {
            // Sums the fan's triangles: points A,B,C,D give ABC and ACD. With fewer than three
            // points there are no triangles and the area is 0.
            double aeras = (from triangle in GetTriangles()
                    select triangle.GetArea(dimensionKind)).Sum();
            return aeras;
        }

        /// <inheritdoc />
        public override double GetPerimeter()
        {
            return GetPerimeter(DimensionKind.XYH);
        }

        /// <inheritdoc />
        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            // Only edges unique across all triangles count. For A,B,C,D the diagonal AC is shared
            // by ABC and ACD, so if the comparer matches it both ways, the perimeter is
            // AB+BC+CD+DA.
            double perimeter = (from lineSegment in GetOuterLineSegments()
                    select lineSegment.GetLength(dimensionKind)).Sum();
            return perimeter;
        }

        /// <inheritdoc />
        public override IEnumerable<IBoundary> GetBoundaries()
        {
            // A fan reports no boundaries at all.
            yield break;
        }

        /// <inheritdoc />
        public IEnumerator<IPoint3> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        /// <inheritdoc />
        public IEnumerable<LineSegment> GetLineSegments()
        {
            LineSegment lineSegment = null;
            using (var enumerator = points.GetEnumerator())
            {
                // Walks the points as an open polyline, giving n-1 segments for n points; these
                // are not the fan's triangle edges, and they are always built in XYZ.
                if (enumerator.MoveNext())
                {
                    var lastValue = enumerator.Current;

                    while (enumerator.MoveNext())
                    {
                        var current = enumerator.Current;
                        lineSegment = new LineSegment(lastValue, current, DimensionKind.XYZ);
                        yield return lineSegment;
                        lastValue = current;
                    }
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Triangle> GetTriangles()
        {
            IPoint3 pointA = null;
            using (var enumerator = points.GetEnumerator())
            {
                // The hub is the first point, and pointB slides along the rest. Five points P0..P4
                // give (P0,P1,P2), (P0,P2,P3) and (P0,P3,P4), so n points yield n-2 triangles and
                // fewer than three yield none.
                if (enumerator.MoveNext())
                {
                    pointA = enumerator.Current;
                    if (enumerator.MoveNext())
                    {
                        var pointB = enumerator.Current;
                        while (enumerator.MoveNext())
                        {
                            var pointC = enumerator.Current;
                            // Triangles are always XYZ; callers pass their own DimensionKind when
                            // measuring them.
                            yield return new Triangle(pointA, pointB, pointC, DimensionKind.XYZ);
                            pointB = pointC;
                        }
                    }
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<IPoint3> GetVertices()
        {
            return points;
        }

        /// <inheritdoc />
        public int IndexOf(IPoint3 item)
        {
            return points.IndexOf(item);
        }

        /// <inheritdoc />
        public void Insert(int index, IPoint3 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            points.Insert(index, item);
        }

        /// <inheritdoc />
        public bool Remove(IPoint3 item)
        {
            return points.Remove(item);
        }

        /// <inheritdoc />
        public void RemoveAt(int index)
        {
            points.RemoveAt(index);
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return points;
        }

        /// <inheritdoc />
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // A null point leaves the fan as it is and returns the same instance.
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }

            // If the comparer finds no match, the same instance comes back; otherwise a new shape
            // is built and this fan is not modified.
            if (!GetConstructionVertices().Contains(point, equalityComparer))
            {
                return this;
            }

            // Contains succeeded, so First cannot fail here. Dropping the hub turns the remaining
            // points into a LineSegmentStrip instead of a fan.
            if (equalityComparer.Equals(point, points.First()))
            {
                return new LineSegmentStrip(points.WhereNot(p => equalityComparer.Equals(p, point)), Dimension);
            }

            // Every point matching the comparer is removed, duplicates included. Removing P2 from
            // P0..P4 leaves P0,P1,P3,P4, which gives the triangles (P0,P1,P3) and (P0,P3,P4).
            return new TriangleFan(points.WhereNot(p => equalityComparer.Equals(p, point)), Dimension);
        }

        /// <inheritdoc />
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // When the context's Add reports false, nothing is transformed; with a null context,
            // every call transforms all points.
            if (context != null && !context.Add(this))
            {
                return;
            }

            foreach (var point in points.WhereNotNull())
            {
                point.Transform(ref transform, context);
            }
        }

        /// <inheritdoc />
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context != null && !context.Add(this))
            {
                // Skipping the fan counts as success.
                return true;
            }

            foreach (IPoint3 point in points.WhereNotNull())
            {
                // Stops at the first point that fails, and points already transformed keep their
                // new values.
                if (!point.Transform(shapeTransform, context))
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            // Double dispatch, so the visitor gets the concrete fan type.
            return visitor.VisitTriangleFan(this);
        }

        private IEnumerable<LineSegment> GetOuterLineSegments()
        {
            var list = new List<LineSegment>();
            foreach (Triangle triangle in GetTriangles())
            {
                list.AddRange(triangle.GetLineSegments());
            }

            // Groups all triangle edges with LineSegmentComparer.Instance and keeps the groups of
            // size one; the query is deferred but runs over a list that is already filled.
            return list.GroupBy(lineSegment => lineSegment, LineSegmentComparer.Instance)
                       .Where(g => g.Count() == 1)
                       .Select(g => g.Key);
        }
    }
}
