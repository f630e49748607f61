/*
 * Planar polyline of 2D points that all lie at one fixed elevation and act as a 3D curve. The
 * points live in an ordinary list exposed through the IList members, and most mutators call
 * RegisterChange after changing the list. The point-based queries lift each stored point to 3D by
 * pairing its X and Y with the elevation. So bounding boxes, endpoints, vertices, segments and
 * lengths all lie in the plane at that height. Transforms are handed to objects taken from the
 * transformation context.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    [Serializable]
    public class Contour : Curve, IList<IPoint2>
    {
        /// <summary>
        /// Z coordinate given to every point when it is lifted to 3D.
        /// </summary>
        [DataMember(Name = "z")]
        private readonly double elevation;
        /// <summary>
        /// Holds the points in order; the indexer, both enumerators and Points hand out this list
        /// or its items directly.
        /// </summary>
        [DataMember(Name = "p")]
        private readonly List<IPoint2> list;

        /// <summary>
        /// Passes straight through to the list, so setting a value below Count throws, as
        /// List&lt;T&gt; does.
        /// </summary>
        public int Capacity
        {
            [MethodImpl]
            get { return this.list.Capacity; }

            [MethodImpl]
            set { this.list.Capacity = value; }
        }

        public int Count
        {
            [MethodImpl]
            get { return this.list.Count; }
        }

        public double Elevation
        {
            [MethodImpl]
            get { return this.elevation; }
        }

        public bool IsReadOnly
        {
            [MethodImpl]
            get { return false; }
        }

        public IEnumerable<IPoint2> Points
        {
            [MethodImpl]
            get
            {
                return this.list;
            }
        }

        public IPoint2 this[int index]
        {
            [MethodImpl]
            get
            {
                return this.list[index];
            }

            [MethodImpl]
            set
            {
                this.list[index] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(IPoint2 item)
        {
            // The list is updated first, so RegisterChange runs against the list that already
            // holds the new point.
            this.list.Add(item);
            this.RegisterChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<IPoint2> items)
        {
            this.list.AddRange(items);
            this.RegisterChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.list.Clear();
            this.RegisterChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(IPoint2 item)
        {
            return this.list.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(IPoint2[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // Every point is lifted to the contour's elevation before it extends the box, so all
            // added points share one Z.
            existingBoundingBox.ExtendBy(this.Select(o => new Point3(o.X, o.Y, this.elevation).ToPoint3d()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IPoint3 GetEndPoint()
        {
            // An empty contour gives null from LastOrDefault, and that null is returned instead of
            // a point.
            IPoint2 endPoint = this.list.LastOrDefault();

            return endPoint == null ? null : new Point3(endPoint.X, endPoint.Y, this.elevation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetLength()
        {
            // Sums the lengths of the segments from GetLineSegments; the next overload does the
            // same but passes the dimension kind to each segment.
            return this.GetLineSegments().Sum(o => o.GetLength());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetLength(DimensionKind dimensionKind)
        {
            return this.GetLineSegments().Sum(o => o.GetLength(dimensionKind));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<IPoint2> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        /// <summary>
        /// For points A, B, C at elevation 5 this gives segments A-B and B-C, each end having Z 5.
        /// No segment joins C back to A unless the list repeats A at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<LineSegment> GetLineSegments()
        {
            // Every neighbour is paired; a closed contour already ends on its first point.
            return
                this.NotNull()
                    .GetProcessor().SlidingWindow(2, 1)
                    .Select(o =>
                            new LineSegment(
                                new Point3(o[0].X, o[0].Y, this.elevation), new Point3(o[1].X, o[1].Y, this.elevation)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IPoint3 GetStartPoint()
        {
            IPoint2 startPoint = this.list.FirstOrDefault();

            return startPoint == null ? null : new Point3(startPoint.X, startPoint.Y, this.elevation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Vector3D GetTangentIn()
        {
            return default(Vector3D);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Vector3D GetTangentOut()
        {
            return default(Vector3D);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<IPoint3> GetVertices()
        {
            // Lifts every point lazily in list order and keeps repeated points, unlike
            // GetConstructionVertices.
            return this.Select(o => new Point3(o.X, o.Y, this.elevation));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(IPoint2 item)
        {
            return this.list.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, IPoint2 item)
        {
            this.list.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(IPoint2 item)
        {
            // RegisterChange runs even when the point was not found and nothing was removed.
            bool result = this.list.Remove(item);

            this.RegisterChange();

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
            this.RegisterChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point3 GetPoint(IPoint2 point)
        {
            return new Point3(point.X, point.Y, this.elevation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Keeps only the first occurrence of each distinct point, in the order first seen.
            // Points are tagged with their indices and grouped by value; each group's lowest index
            // is kept, and sorting those indices restores the order. For A, B, A, C the indices 0,
            // 1, 3 survive, giving A, B, C. So a closed contour's repeated last point is dropped.
            // Grouping uses the points' own Equals and GetHashCode.
            return this.list.Select((o, i) => new { Key = i, Value = o }).GroupBy(o => o.Value)
                .Select(o => o.First().Key)
                .OrderBy(o => o)
                .Select(o => this.list[o])
                .Select(o => new Point3(o.X, o.Y, this.elevation));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // Stored points are lifted to the elevation before comparing, so the comparer sees
            // full 3D points; only the first match is removed.
            int index = this.list.FindIndex(o => equalityComparer.Equals(new Point3(o.X, o.Y, this.elevation), point));

            if (index >= 0)
            {
                this.RemoveAt(index);
            }

            // Returns this contour whether or not a point matched; a miss leaves it unchanged.
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // Builds an engine around the context's previous shape and passes this contour to
            // OnContour. It then applies the same matrix and context to the result.
            new TransformationEngine(context.PreviousShape).OnContour(this).Transform(ref transform, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            // Delegates to the context's previous shape and returns its result; this contour's
            // points are not used here.
            return context.PreviousShape.Transform(shapeTransform, context);
        }
    }
}
