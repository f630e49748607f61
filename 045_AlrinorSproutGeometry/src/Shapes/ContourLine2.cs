namespace Alrinor.Sprout.Geometry.Shapes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// A connected sequence of (but not necessarily distinct) points, lying on a horizontal plane, defining a polyline.
    /// </summary>
    [Serializable]
    public class ContourLine2 : Curve, IList<IPoint2>
    {
        /// <summary>
        /// The elevation of the shape's plane.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "z")]
        private readonly double elevation;

        /// <summary>
        /// The points defining the line.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "p")]
        private readonly List<IPoint2> points;

        /// <summary>
        /// The contour line's vertex 2D directions.
        /// </summary>
        [NonSerialized]
        private List<Vector2D> directions;

        /// <summary>
        /// The contour line's vertex 2D length.
        /// </summary>
        [NonSerialized]
        private List<double> length;

        /// <summary>
        /// The maximum coordinates, obtained across all vertices.
        /// </summary>
        [NonSerialized]
        private Vector2D max;

        /// <summary>
        /// The minimum coordinates, obtained across all vertices.
        /// </summary>
        [NonSerialized]
        private Vector2D min;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourLine2"/> class.
        /// </summary>
        public ContourLine2()
            : base(DimensionKind.XYH)
        {
            // NaN bounds mark them as not yet computed. They stay NaN while the line has no
            // points.
            this.points = new List<IPoint2>();
            this.max = Vector2D.NaN;
            this.min = Vector2D.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourLine2"/> class.
        /// </summary>
        /// <param name="elevation">
        /// The elevation of the robot-defined XY plane.
        /// </param>
        public ContourLine2(double elevation)
            : base(DimensionKind.XYH)
        {
            this.points = new List<IPoint2>();
            this.max = Vector2D.NaN;
            this.min = Vector2D.NaN;
            this.elevation = elevation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourLine2"/> class.
        /// </summary>
        /// <param name="elevation">
        /// The elevation of the robot-defined XY plane.
        /// </param>
        /// <param name="points">
        /// An enumerable containing the 2D points.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="points"/> argument is <c>null</c>.
        /// </exception>
        public ContourLine2(double elevation, IEnumerable<IPoint2> points)
            : base(DimensionKind.XYH)
        {
            this.points = new List<IPoint2>();
            this.max = Vector2D.NaN;
            this.min = Vector2D.NaN;
            // The fields are set before the null check, so they are already initialized when the
            // exception is thrown.
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            this.elevation = elevation;
            // Goes through AddRange, so near-duplicate neighbours in the input are dropped at
            // construction time.
            this.AddRange(points);
        }

        /// <summary>
        /// Gets the accumulated lengths, in XY.
        /// </summary>
        public double[] AccumulatedLength
        {
            get
            {
                this.EvaluateLazy();
                // Returns a copy, so callers cannot change the cached lengths.
                return this.length == null ? new double[0] : this.length.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the number of elements that the <see cref="ContourLine2"/> can contain.
        /// </summary>
        public int Capacity
        {
            get
            {
                return this.points.Capacity;
            }

            set
            {
                // Zero or negative values are ignored, leaving the current capacity.
                if (value > 0)
                {
                    this.points.Capacity = value;
                }
            }
        }

        /// <summary>
        /// Gets the number of points in the contour line.
        /// </summary>
        public int Count
        {
            get
            {
                return this.points.Count;
            }
        }

        /// <summary>
        /// Gets the contour line's vertex 2D directions.
        /// </summary>
        public Vector2D[] Directions
        {
            get
            {
                this.EvaluateLazy();
                // Returns a copy, one unit vector per segment.
                return this.directions == null ? new Vector2D[0] : this.directions.ToArray();
            }
        }

        /// <summary>
        /// Gets the elevation.
        /// </summary>
        public double Elevation
        {
            get
            {
                return this.elevation;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the contour line is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the maximum XY coordinates found in this contour line.
        /// </summary>
        public Vector2D Max
        {
            get
            {
                this.EvaluateLazy();
                return this.max;
            }
        }

        /// <summary>
        /// Gets the minimum XY coordinates found in this contour line.
        /// </summary>
        public Vector2D Min
        {
            get
            {
                this.EvaluateLazy();
                return this.min;
            }
        }

        /// <summary>
        /// Gets the <see cref="IPoint2"/> instances that compose the <see cref="ContourLine2"/>.
        /// </summary>
        public IEnumerable<IPoint2> Points
        {
            get
            {
                return this.points;
            }
        }

        /// <summary>
        /// Gets or sets the point at a given index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="value"/> argument is <c>null</c>.
        /// </exception>
        public IPoint2 this[int index]
        {
            get
            {
                return this.points[index];
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.points[index] = value;
                // Replacing a point can change every later accumulated length, so the whole cache
                // is cleared.
                this.ClearCache();
            }
        }

        /// <summary>
        /// Gets an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator{T}"/> instance that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Appends a 2D point to the contour line.
        /// </summary>
        /// <param name="item">
        /// The <see cref="IPoint2"/> to append.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="item"/> argument is <c>null</c>.
        /// </exception>
        public void Add(IPoint2 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // A point nearly equal to the current last point is dropped, so a run of repeated
            // points collapses to one. The same point can still reappear later, after a different
            // point.
            if (this.points.Count == 0 || !Point2.AlmostEqual(this.points.Last(), item, GeometryPrecision.Epsilon))
            {
                this.points.Add(item);
                // Any change to the points must clear the cached lengths, directions and bounds,
                // or the lazy properties would keep returning the old values.
                this.ClearCache();
            }
        }

        /// <summary>
        /// Adds a collection of points to the end of the contour line.
        /// </summary>
        /// <param name="items">
        /// The points to be added to the end of the contour line.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="items"/> argument is <c>null</c>.
        /// </exception>
        public void AddRange(IEnumerable<IPoint2> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            this.points.Grow(items);
            // Each item is compared with the point appended just before it, so duplicates are
            // dropped both at the boundary with existing points and inside the new sequence. When
            // a null item throws, the items before it have already been appended.
            items.ForEach(
                item =>
                {
                    if (item == null)
                    {
                        throw new ArgumentNullException("item");
                    }

                    // This uses the same near-equality rule as Add, so building through the
                    // constructor or through repeated Add calls gives the same points.
                    if (this.points.Count == 0 || !Point2.AlmostEqual(this.points.Last(), item, GeometryPrecision.Epsilon))
                    {
                        this.points.Add(item);
                    }
                });

            this.ClearCache();
        }

        /// <summary>
        /// Removes all points from the contour line.
        /// </summary>
        public void Clear()
        {
            this.points.Clear();
            this.ClearCache();
        }

        /// <summary>
        /// Determines whether the contour line contains a specific value.
        /// </summary>
        /// <param name="item">
        /// The <see cref="IPoint2"/> to locate.
        /// </param>
        /// <returns>
        /// <c>true</c> if the contour line contains a specific value; otherwise <c>false</c>.
        /// </returns>
        public bool Contains(IPoint2 item)
        {
            return this.points.Contains(item);
        }

        /// <summary>
        /// Copies the points to an array.
        /// </summary>
        /// <param name="array">
        /// The <see cref="Array"/> to copy the points to.
        /// </param>
        /// <param name="arrayIndex">
        /// The index in <paramref name="array"/> at which to start the copy operation.
        /// </param>
        public void CopyTo(IPoint2[] array, int arrayIndex)
        {
            this.points.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Extends a bounding box so as to include the point.
        /// </summary>
        /// <param name="existingBoundingBox">
        /// The bounding box to extend.
        /// </param>
        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // Z is fixed to the elevation, and only X and Y change per point, so the box gains the
            // plane's height even though the points are 2D.
            Vector3D coordinates = new Vector3D(0, 0, this.elevation);
            foreach (IPoint2 point in this.points)
            {
                coordinates.X = point.GetX();
                coordinates.Y = point.GetY();
                existingBoundingBox.Merge(ref coordinates);
            }
        }

        /// <summary>
        /// Gets a sequence of points that are used to construct the shape.
        /// </summary>
        /// <returns>
        /// This set of construction points is supersets the set of points returned by GetVertices.
        /// </returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return this.GetVertices();
        }

        /// <summary>
        /// Get the 3D end point on the curve.
        /// </summary>
        /// <returns>
        /// A 3D position.
        /// </returns>
        public override IPoint3 GetEndPoint()
        {
            // A single point is enough. Only an empty line throws here.
            this.ThrowIfEmpty();
            return new Point3(this.points.Back(), this.elevation, DimensionKind.XYH);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator{T}"/> instance that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<IPoint2> GetEnumerator()
        {
            return this.points.GetEnumerator();
        }

        /// <summary>
        /// Gets the length along the curve as measured in 2D.
        /// </summary>
        /// <returns>
        /// The 2D length as measured along the curve.
        /// </returns>
        public override double GetLength()
        {
            return this.GetLength(DimensionKind.XY);
        }

        /// <summary>
        /// Gets the length along the curve as measured in certain dimension configuration.
        /// </summary>
        /// <param name="dimensionKind">
        /// The kind of dimension (XY, XYZ, XYH) in which the shape and its associated geometry is realized.
        /// </param>
        /// <returns>
        /// The length along the curve.
        /// </returns>
        public override double GetLength(DimensionKind dimensionKind)
        {
            // All three kinds measure in XY only. The points share one elevation, so there is no
            // vertical extent to add. Any other kind gives NaN.
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    {
                        return this.GetLineSegments().Sum(lineSegment => lineSegment.GetLength(DimensionKind.XY));
                    }

                default:
                    {
                        return double.NaN;
                    }
            }
        }

        /// <summary>
        /// Gets the component line segments.
        /// </summary>
        /// <returns>
        /// The sequence of component <see cref="LineSegment"/> elements, in the proper order, that starts at the start point and ends at the end point.
        /// </returns>
        public override IEnumerable<LineSegment> GetLineSegments()
        {
            return LineSegment.Sequence(this.points, this.elevation);
        }

        /// <summary>
        /// Samples points on the contour line.
        /// </summary>
        /// <param name="spacing">
        /// The constant distance to measure along the curve. This spacing determines
        /// both the length of the constant-length polyline segments used to approximate
        /// the geometry, and the number of points sampled from the curve.
        /// </param>
        /// <returns>
        /// A sequence of 3D points sampled along the contour line.
        /// </returns>
        public IEnumerable<Point3> GetPointsOnCurve(double spacing)
        {
            // Fewer than two points give an empty sequence, not even the single start point.
            if (this.points.Count > 1)
            {
                Vector2D[] directions = this.Directions;
                double[] accumulatedLength = this.AccumulatedLength;

                Point3 pt0 = new Point3(this.points[0], this.elevation, DimensionKind.XYZ);
                yield return pt0;

                double length = accumulatedLength[0];
                // The distance in length carries over from one segment to the next, so the spacing
                // is measured continuously along the whole path rather than restarting at each
                // vertex.
                for (int source = 0, target = source + 1; target < this.points.Count; ++source, ++target)
                {
                    // The spacing must be positive, otherwise this loop never ends. Samples fall
                    // every spacing units, and the last vertex is produced only when it lands
                    // exactly on a multiple of the spacing.
                    while (accumulatedLength[target] - length >= spacing)
                    {
                        Vector2D vector;
                        Point2.ToVector2(this.points[source], out vector);
                        length += spacing;
                        // The new point is the segment start moved along the unit direction by the
                        // distance past that start. For (0,0), (3,0), (3,4) with spacing 2, the
                        // output is (0,0), (2,0), (3,1), (3,3).
                        vector += (length - accumulatedLength[source]) * directions[source];
                        yield return new Point3(vector, this.elevation, DimensionKind.XYZ);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a point at a given distance along a curve as measured in 2D.
        /// </summary>
        /// <param name="length">
        /// The distance as measured along the curve. This length is measured in the
        /// geometry's native length units.
        /// </param>
        /// <returns>
        /// The point at the given distance along the curve. If the distance exceeds the overall
        /// length, the end point is returned.
        /// </returns>
        public override IPoint3 GetPointAtLength(double length)
        {
            return this.GetPointAtLength(length, DimensionKind.XYH);
        }

        /// <summary>
        /// Gets a point at a given distance along a curve as measured in the given dimension configuration.
        /// </summary>
        /// <param name="length">
        /// The distance as measured along the curve. This length is measured in the
        /// geometry's native length units.
        /// </param>
        /// <param name="dimensionKind">
        /// The kind of dimension (XY, XYZ, XYH) in which the curve and its associated geometry is realized.
        /// </param>
        /// <returns>
        /// The point at the given distance along the curve. If the distance is less than zero, the
        /// start point is returned. If the distance exceeds the overall length, the end point is
        /// returned.
        /// </returns>
        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
        {
            // Distances at or beyond the ends are resolved first, then the distance is searched
            // along the segments. The end point is used when neither gives a result.
            return
                ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind) ??
                ShapeUtils.GetPointAtLength(this.GetLineSegments(), length, dimensionKind) ??
                this.GetEndPoint();
        }

        /// <summary>
        /// Gets a point at a given distance along a curve as measured in the given dimension configuration.
        /// </summary>
        /// <param name="length">
        /// The distance as measured along the curve. This length is measured in the
        /// geometry's native length units.
        /// </param>
        /// <param name="dimensionKind">
        /// The kind of dimension (XY, XYZ, XYH) in which the curve and its associated geometry is realized.
        /// </param>
        /// <param name="tangent">
        /// The tangent of the curve, the desired designated length.
        /// </param>
        /// <returns>
        /// The point at the given distance along the curve. If the distance is less than zero, the
        /// start point is returned. If the distance exceeds the overall length, the end point is
        /// returned.
        /// </returns>
        public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
        {
            // This follows the same order as the overload without a tangent. Each step sets the
            // tangent together with the point it returns.
            IPoint3 point = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
            if (point != null)
            {
                return point;
            }

            point = ShapeUtils.GetPointAtLength(this.GetLineSegments(), length, dimensionKind, out tangent);
            if (point != null)
            {
                return point;
            }

            // In the fallback case the tangent is the outgoing tangent of the last segment,
            // matching the end point returned with it.
            tangent = this.GetTangentOut();
            return this.GetEndPoint();
        }

        /// <summary>
        /// Gets the 3D start point on the curve.
        /// </summary>
        /// <returns>
        /// A 3D position.
        /// </returns>
        public override IPoint3 GetStartPoint()
        {
            this.ThrowIfEmpty();
            return new Point3(this.points.Front(), this.elevation, DimensionKind.XYH);
        }

        /// <summary>
        /// Gets the tangent to the shape at the given distance along a curve as measured in 2D.
        /// </summary>
        /// <param name="distanceAlongCurve">
        /// The distance as measured along the curve. This length is measured in the
        /// geometry's native length units.
        /// </param>
        /// <returns>
        /// The tangent to the shape. If the distance is less than zero, the tangent to the
        /// start of the shape is returned. If the distance exceeds the overall length, the tangent
        /// to the end of the shape is returned.
        /// </returns>
        public override Vector3D GetTangentAtLength(double distanceAlongCurve)
        {
            return this.GetTangentAtLength(distanceAlongCurve, DimensionKind.XYH);
        }

        /// <summary>
        /// Gets the tangent to the shape at the given distance along a curve as measured in the given dimension configuration.
        /// </summary>
        /// <param name="distanceAlongCurve">
        /// The distance as measured along the curve. This length is measured in the
        /// geometry's native length units.
        /// </param>
        /// <param name="dimensionKind">
        /// The kind of dimension (XY, XYZ, XYH) in which the curve and its associated geometry is realized.
        /// </param>
        /// <returns>
        /// The tangent to the curve. If the distance is less than zero, the tangent of the
        /// start of the curve is returned. If the distance exceeds the overall length, the tangent
        /// of the end of the curve is returned.
        /// </returns>
        public override Vector3D GetTangentAtLength(double distanceAlongCurve, DimensionKind dimensionKind)
        {
            // A NaN tangent from the boundary check means the distance lies inside the curve, so
            // the segments are searched instead.
            Vector3D tangent = ShapeUtils.GetBoundaryTangentAtLength(this, distanceAlongCurve, dimensionKind);
            if (tangent.IsNaN)
            {
                tangent = ShapeUtils.GetTangentAtLength(this.GetLineSegments(), distanceAlongCurve, dimensionKind);
            }

            return tangent;
        }

        /// <summary>
        /// Gets the incoming tangent at the start point.
        /// </summary>
        /// <returns>
        /// The tangent as defined by the curve being inside.
        /// </returns>
        public override Vector3D GetTangentIn()
        {
            // At least two points are needed to form a segment. With fewer, the tangent is the
            // zero vector.
            if (this.points.Count < 2)
            {
                return Vector3D.Zero;
            }

            IPoint3 point0 = new Point3(this.points[0], this.elevation, DimensionKind.XYZ);
            IPoint3 point1 = new Point3(this.points[1], this.elevation, DimensionKind.XYZ);
            return new LineSegment(point0, point1, this.Dimension).GetTangentIn();
        }

        /// <summary>
        /// Gets the outgoing tangent at the end point.
        /// </summary>
        /// <returns>
        /// The tangent as defined by the curve being inside.
        /// </returns>
        public override Vector3D GetTangentOut()
        {
            if (this.points.Count < 2)
            {
                return Vector3D.Zero;
            }

            // Uses the last two points, so the tangent follows the direction of the final segment.
            IPoint3 point0 = new Point3(this.points[this.points.Count - 2], this.elevation, DimensionKind.XYZ);
            IPoint3 point1 = new Point3(this.points[this.points.Count - 1], this.elevation, DimensionKind.XYZ);
            return new LineSegment(point0, point1, this.Dimension).GetTangentOut();
        }

        /// <summary>
        /// Gets a reverse oriented <see cref="ICurve" />.
        /// </summary>
        /// <returns>
        /// The reversed curve.
        /// </returns>
        public override ICurve GetReversed()
        {
            // Reversing goes through the constructor and so through AddRange. The duplicate filter
            // runs again on the reversed order.
            return new ContourLine2(this.elevation, Enumerable.Reverse(this.points));
        }

        /// <summary>
        /// Calculates the minimum set of points, not duplicated, that define the shape.
        /// </summary>
        /// <returns>
        /// A sequence of points that define the shape.
        /// </returns>
        public override IEnumerable<IPoint3> GetVertices()
        {
            foreach (IPoint2 point in this.points)
            {
                IPoint3 surrogatePoint = point as IPoint3;
                // A point that is already 3D and at this elevation is returned as the same
                // instance, not a copy. Any other point is lifted onto the plane as a new Point3.
                if (surrogatePoint != null && MathPrecision.AlmostEqual(this.elevation, surrogatePoint.GetZ()))
                {
                    yield return surrogatePoint;
                }
                else
                {
                    yield return new Point3(point, this.elevation, DimensionKind.XYZ);
                }
            }
        }

        /// <summary>
        /// Searches for the specified object and returns the zero-based index of the first occurrence within the polyline.
        /// </summary>
        /// <param name="item">
        /// The object to locate in the polyline.
        /// </param>
        /// <returns>
        /// The zero-based index of the first occurrence of <paramref name="item"/> within the entire polyline.
        /// </returns>
        public int IndexOf(IPoint2 item)
        {
            return this.points.IndexOf(item);
        }

        /// <summary>
        /// Inserts an element into the polyline at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index at which item should be inserted.
        /// </param>
        /// <param name="item">
        /// The object to add at the <paramref name="index"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="item"/> argument is <c>null</c>.
        /// </exception>
        public void Insert(int index, IPoint2 item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Unlike Add, Insert and the indexer store the point without the near-duplicate check.
            this.points.Insert(index, item);
            this.ClearCache();
        }

        /// <summary>
        /// Removes the first occurrence of a specific point from the polyline.
        /// </summary>
        /// <param name="item">
        /// The object to be removed from the polyline.
        /// </param>
        /// <returns>
        /// <c>true</c> if <paramref name="item"/> was successfully removed from the polyline; otherwise, <c>false</c>.
        /// </returns>
        public bool Remove(IPoint2 item)
        {
            if (this.points.Remove(item))
            {
                this.ClearCache();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the polyline item at the specified index.
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the item to remove.
        /// </param>
        public void RemoveAt(int index)
        {
            this.points.RemoveAt(index);
            this.ClearCache();
        }

        /// <summary>
        /// Limit the supporting vertices by removing a point..
        /// </summary>
        /// <param name="point">
        /// The supporting point to be removed. Notice that this point may be transformed along the way (matrix on prepend) and, hence, this equality comparison must account for floating point precision.
        /// </param>
        /// <param name="equalityComparer">
        /// The custom equality comparer.
        /// </param>
        /// <returns>
        /// The limited shape.
        /// </returns>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // The shape is returned as it is, whatever point or comparer is passed.
            return this;
        }

        /// <summary>
        /// Applies the specified transformation to the shape (equivalent to matrix multiplication).
        /// </summary>
        /// <param name="transform">
        /// The transformation.
        /// </param>
        /// <param name="context">
        /// The transformation context that might be used to discriminate shapes from being transformed multiple times.
        /// </param>
        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // A context that already holds this shape returns false from Add, so a shape reached
            // twice in one pass is transformed only once. A null context means there is no such
            // tracking.
            if (context == null || context.Add(this))
            {
                // The points are transformed in place, so anything else that holds the same point
                // instances sees the change.
                foreach (IPoint2 point in this.points.WhereNotNull())
                {
                    point.Transform(ref transform, context);
                }
            }
        }

        /// <summary>
        /// Applies the specified transformation to the shape (equivalent to matrix multiplication).
        /// </summary>
        /// <param name="shapeTransform">
        /// The transformation.
        /// </param>
        /// <param name="context">
        /// The transformation context that might be used to discriminate shapes from being transformed multiple times.
        /// </param>
        /// <returns>
        /// A value indicating whether the transformation was applied.
        /// </returns>
        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                foreach (IPoint2 point in this.points.WhereNotNull())
                {
                    // Stops at the first point that refuses the transform and returns false.
                    // Points before it stay transformed.
                    if (!point.Transform(shapeTransform, context))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts a ShapeVisitor.
        /// </summary>
        /// <param name="visitor">
        /// The visitor instance calling the method.
        /// </param>
        /// <returns>
        /// A shape, as obtained by calling the appropriate "visit" method (e.g. VisitContourLine2) with this shape as parameter.
        /// </returns>
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitContourLine2(this);
        }

        /// <summary>
        /// Clears the cached data structures.
        /// </summary>
        private void ClearCache()
        {
            // Clearing the lists is what triggers a rebuild on the next read. The bounds are reset
            // to NaN so an empty line reports no extent.
            this.directions = null;
            this.length = null;
            this.min = Vector2D.NaN;
            this.max = Vector2D.NaN;
        }

        /// <summary>
        /// Performs the calculation, lazily.
        /// </summary>
        private void EvaluateLazy()
        {
            // The rebuild runs under SyncRoot so that concurrent readers do not each fill the
            // shared lists at the same time.
            lock (this.SyncRoot)
            {
                // With no points nothing is computed, so the lists stay null and Min and Max stay
                // NaN.
                if (this.points.Count > 0)
                {
                    if (this.length == null || this.directions == null)
                    {
                        // The caches are rebuilt together whenever either list is missing, so
                        // directions and lengths always describe the same set of points.
                        // Directions hold one entry per segment (Count - 1) and lengths one per
                        // vertex (Count), so index i in both refers to the segment starting at
                        // point i.
                        this.directions = new List<Vector2D>(this.points.Count - 1);
                        this.length = new List<double>(this.points.Count);
                        // The first point sets both bounds. After that a value below the minimum
                        // cannot also be above the maximum, so the else-if branches skip no
                        // update.
                        Point2.ToVector2(this.points[0], out this.min);
                        this.max = this.min;

                        Vector2D previous = Vector2D.Zero;
                        double cumulativeLength = 0;
                        for (int target = 0; target < this.points.Count; target++)
                        {
                            Vector2D current;
                            Point2.ToVector2(this.points[target], out current);
                            if (this.min.X > current.X)
                            {
                                this.min.X = current.X;
                            }
                            else if (this.max.X < current.X)
                            {
                                this.max.X = current.X;
                            }

                            if (this.min.Y > current.Y)
                            {
                                this.min.Y = current.Y;
                            }
                            else if (this.max.Y < current.Y)
                            {
                                this.max.Y = current.Y;
                            }

                            // Vertex 0 gets an accumulated length of 0 and no direction. Each
                            // later vertex adds the length of the segment that ends at it. For
                            // example, (0,0), (3,0), (3,4) give lengths 0, 3, 7 and directions
                            // (1,0), (0,1).
                            if (target > 0)
                            {
                                Vector2D direction = default(Vector2D);
                                Vector2D.Subtract(ref current, ref previous, out direction);
                                double vectorLength = direction.Length();
                                // The direction is divided by the segment length, so it is a unit
                                // vector only when consecutive points differ. Add and AddRange
                                // skip near-equal neighbours for this reason.
                                this.directions.Add(direction / vectorLength);

                                cumulativeLength += vectorLength;
                                this.length.Add(cumulativeLength);
                            }
                            else
                            {
                                this.length.Add(0);
                            }

                            previous = current;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws an exception if the collection is empty.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The collection is empty because there's not enough points to create a line segment.
        /// </exception>
        private void ThrowIfEmpty()
        {
            // Thrown only when there are no points at all. One point is enough for the start and
            // end.
            if (this.points.Count < 1)
            {
                throw new InvalidOperationException("The collection is empty because there's not enough points to create a contour line.");
            }
        }
    }
}
