using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>Represents a triangle defined by three <see cref="IPoint3" /> vertices in 3D space.</summary>
    [Serializable]
    public class Triangle : PlaneFace, IEquatable<Triangle>, IIntersectable, IContainsVertices, IContainsLineSegments
    {
        #region Constructors

        /// <summary>Default constructor. Zeroes all members.</summary>
        public Triangle( DimensionKind dimension = DimensionKind.XYZ )
            : base( dimension )
        {
            // Each vertex gets its own Point3, so the fields are never null after construction and
            // the properties keep them non-null.
            this.a = new Point3();
            this.b = new Point3();
            this.c = new Point3();
        }

        /// <summary>Constructor.</summary>
        /// <param name="a"> A.</param>
        /// <param name="b"> The point to process. </param>
        /// <param name="c"> The point to process. </param>
        public Triangle( IPoint3 a, IPoint3 b, IPoint3 c, DimensionKind dimension = DimensionKind.XYZ )
            : base( dimension )
        {
            if ( null == a )
            {
                throw new ArgumentNullException( "a" );
            }

            if ( null == b )
            {
                throw new ArgumentNullException( "b" );
            }

            if ( null == c )
            {
                throw new ArgumentNullException( "c" );
            }

            // The given points are stored as they are, so changes made to them elsewhere are seen
            // by this triangle.
            this.a = a;
            this.b = b;
            this.c = c;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the first vertex of the triangle.
        /// </summary>
        /// <exception cref="ArgumentNullException"> Thrown when the value being set is null. </exception>
        public IPoint3 A
        {
            get
            {
                return this.a;
            }

            set
            {
                if ( null == value )
                {
                    throw new ArgumentNullException( "value" );
                }

                this.a = value;
            }
        }

        /// <summary>
        /// Gets or sets the second vertex of the triangle.
        /// </summary>
        /// <exception cref="ArgumentNullException"> Thrown when the value being set is null. </exception>
        public IPoint3 B
        {
            get
            {
                return this.b;
            }

            set
            {
                if ( null == value )
                {
                    throw new ArgumentNullException( "value" );
                }

                this.b = value;
            }
        }

        /// <summary>
        /// Gets or sets the third vertex of the triangle.
        /// </summary>
        /// <exception cref="ArgumentNullException"> Thrown when the value being set is null. </exception>
        public IPoint3 C
        {
            get
            {
                return this.c;
            }

            set
            {
                if ( null == value )
                {
                    throw new ArgumentNullException( "value" );
                }

                this.c = value;
            }
        }

        /// <summary>Gets the normal.</summary>
        public override Vector3D Normal
        {
            get
            {
                Vector3D ab;
                Point3.VectorFromPoints( this.a, this.b, out ab );

                Vector3D ac;
                Point3.VectorFromPoints( this.a, this.c, out ac );

                Vector3D cross = new Vector3D();
                // The cross product is not normalized. Its direction follows the A, B, C winding
                // by the right-hand rule, and its length is twice the area, as GetArea uses. For
                // A=(0,0,0), B=(1,0,0), C=(0,1,0) it is (0,0,1).
                Vector3D.Cross( ref ab, ref ac, out cross );

                return cross;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Is equal to, taking into account a maximum absolute error for floating point comparison.
        /// </summary>
        /// <param name="a">      A triangle to compare. </param>
        /// <param name="b">      Another triangle to compare. </param>
        /// <param name="maximumError"> The maximum error amount. </param>
        /// <returns>
        /// true if the triangles are equal, within the tolerance provided.
        /// </returns>
        public static bool AlmostEqual( Triangle a, Triangle b, double maximumError )
        {
            if ( ReferenceEquals( a, b ) )
            {
                return true;
            }

            // The vertices are compared in order, one pair at a time, so the same corners in a
            // different order are not almost equal. One null triangle gives false.
            return null != a && null != b &&
                Point3.AlmostEqual( a.A, b.A, maximumError ) &&
                Point3.AlmostEqual( a.B, b.B, maximumError ) &&
                Point3.AlmostEqual( a.C, b.C, maximumError );
        }

        /// <summary>
        /// Are equal.
        /// </summary>
        /// <param name="a">      A triangle to compare. </param>
        /// <param name="b">      Another triangle to compare. </param>
        /// <returns>
        /// true if the triangles are equal.
        /// </returns>
        public static bool AreEqual( Triangle a, Triangle b )
        {
            if ( ReferenceEquals( a, b ) )
            {
                return true;
            }

            // Two nulls are already handled by the reference check above. A null a against a
            // non-null b gives false.
            return null != a && a.Equals( b );
        }

        /// <summary>
        /// Generates a new Triangle from an IndexedTriangle object.
        /// </summary>
        /// <param name="face"> The face to convert to a Triangle. </param>
        /// <param name="vertices"> A list of vertices that <paramref name="face" /> refers to. </param>
        /// <returns> Triangle created from the given IndexedTriangle face. </returns>
        public static Triangle FromIndexedTriangle( IndexedTriangle face, IList<IPoint3> vertices )
        {
            if ( null == vertices )
            {
                throw new ArgumentNullException( "vertices" );
            }

            if ( null == face )
            {
                throw new ArgumentNullException( "face" );
            }

            // A face that carries a color produces a ColoredTriangle, so the color is kept.
            // Indices outside the vertex list throw from the list indexer.
            var c = face as IColored;

            if ( null != c )
            {
                // The vertex objects are shared with the list, not copied, so later changes to
                // those points also move this triangle.
                return new ColoredTriangle( vertices[face.A], vertices[face.B], vertices[face.C], c.GetColor() );
            }

            return new Triangle( vertices[face.A], vertices[face.B], vertices[face.C] );
        }

        /// <summary>
        /// Calculates the midpoint of the specified triangle.
        /// </summary>
        /// <param name="triangle"> A triangle. </param>
        /// <returns> A midpoint. </returns>
        public static Point3 MidPoint( Triangle triangle )
        {
            if ( null == triangle )
            {
                throw new ArgumentNullException( "triangle" );
            }

            // The midpoint is the centroid: the mean of the three vertices on each axis. For
            // (0,0,0), (3,0,0), (0,3,0) it is (1,1,0). It takes the triangle's own dimension.
            return new Point3(
                ( triangle.A.GetX() + triangle.B.GetX() + triangle.C.GetX() ) / 3.0,
                ( triangle.A.GetY() + triangle.B.GetY() + triangle.C.GetY() ) / 3.0,
                ( triangle.A.GetZ() + triangle.B.GetZ() + triangle.C.GetZ() ) / 3.0,
                triangle.GetDimension()
            );
        }

        /// <summary>
        /// Refines the specified triangle such that all generated triangles/faces have a distance
        /// to center which is less or equal to the given value.
        /// </summary>
        /// <param name="triangle"> The triangle to refine. </param>
        /// <param name="maxSquaredDistanceToCenter"> The maximum squared distance to center. </param>
        /// <returns> An enumerator that allows foreach to be used to process refine in this collection. </returns>
        public static IEnumerable<Triangle> Refine( Triangle triangle, double maxSquaredDistanceToCenter )
        {
            if ( null == triangle )
            {
                throw new ArgumentNullException( "triangle" );
            }

            // The queue starts with the input triangle, so a triangle already within the threshold
            // is yielded unchanged as the only item.
            Queue<Triangle> queue = new Queue<Triangle>();
            queue.Enqueue( triangle );

            do
            {
                // Each pass either splits a triangle into four or yields it, so the output lists
                // leaf triangles in breadth-first order. Each split halves the distance from the
                // center to a vertex, which quarters the squared distance.
                triangle = queue.Dequeue();

                // The test uses the centroid, not a circumcenter. The threshold is a squared
                // distance: a threshold of 4 allows vertices up to 2 units from the centroid.
                Point3 center = MidPoint( triangle );

                // Subdivide until ALL vertices are below the threshold distance.
                if ( Point3.DistanceSquared( center, triangle.A ) > maxSquaredDistanceToCenter ||
                     Point3.DistanceSquared( center, triangle.B ) > maxSquaredDistanceToCenter ||
                     Point3.DistanceSquared( center, triangle.C ) > maxSquaredDistanceToCenter )
                {
                    DimensionKind dimension = triangle.GetDimension();

                    // Generate the midpoints of the 3 edges and use these to subdivide the triangle.
                    Point3 p1 = Point3.MidPoint( triangle.A, triangle.B );
                    Point3 p2 = Point3.MidPoint( triangle.B, triangle.C );
                    Point3 p3 = Point3.MidPoint( triangle.C, triangle.A );

                    // Each corner triangle keeps one original vertex. The vertex order in these
                    // three calls keeps the parent's winding, so the normals point the same way as
                    // the parent's.
                    queue.Enqueue( new Triangle( triangle.A, p1, p3, dimension ) );
                    queue.Enqueue( new Triangle( triangle.B, p2, p1, dimension ) );
                    queue.Enqueue( new Triangle( triangle.C, p3, p2, dimension ) );
                    // The inner triangle joins the three edge midpoints. Together with the three
                    // corner triangles it covers the parent exactly, so the total area is kept.
                    queue.Enqueue( new Triangle( p1, p2, p3, dimension ) );
                }
                else
                {
                    yield return triangle;
                }
            }
            while ( queue.Count > 0 );
        }

        /// <summary>
        /// Intersects <see cref="Ray3.Intersects(Triangle,out double)" /> with the given ray.
        /// Returns the corresponding data, if the ray intersects the triangle.
        /// </summary>
        /// <param name="ray"> A ray3 to intersect. </param>
        /// <param name="tolerance"> Maximum error to a ray, used in container iteration. </param>
        /// <param name="distanceToRay"> [out] 0 if there is an intersection, NaN otherwise. </param>
        /// <returns> Distance from ray to intersection point. null if no intersection. </returns>
        public double? Intersects( ref Ray3 ray, double tolerance, out double distanceToRay )
        {
            double? result;
            // The ray does the intersection test. The tolerance argument is not used here, and a
            // hit always reports a distance to the ray of 0.
            ray.Intersects( this, out result );

            distanceToRay = result.HasValue ? 0.0 : double.NaN;

            return result;
        }

        /// <summary>Determines if the point parameter lies on a vertex.</summary>
        /// <param name="point">The point to check.</param>
        /// <returns> true if contains, false if not.</returns>
        public bool Contains( IPoint3 point )
        {
            if ( null == point )
            {
                throw new ArgumentNullException( "point" );
            }

            // This only checks whether the point is one of the three vertices, not whether it lies
            // inside the triangle.
            return Point3.AreEqual( this.a, point ) || Point3.AreEqual( this.b, point ) || Point3.AreEqual( this.c, point );
        }

        /// <summary>Determines if the point parameter lies on a vertex.</summary>
        /// <param name="point">The point to check.</param>
        /// <param name="maximumError">The maximum error.</param>
        /// <returns> true if contains, false if not.</returns>
        public bool Contains( IPoint3 point, double maximumError )
        {
            if ( null == point )
            {
                throw new ArgumentNullException( "point" );
            }

            return
                Point3.AlmostEqual( this.a, point, maximumError ) ||
                Point3.AlmostEqual( this.b, point, maximumError ) ||
                Point3.AlmostEqual( this.c, point, maximumError );
        }

        /// <summary>
        /// Determines whether contains the specified triangle.
        /// </summary>
        /// <param name="other"> The triangle to check. </param>
        /// <returns>
        /// true when all vertices of <paramref name="other" /> are vertices of this triangle; false otherwise.
        /// </returns>
        public bool Contains( Triangle other )
        {
            if ( null == other )
            {
                throw new ArgumentNullException( "other" );
            }

            // The vertices are matched in any order, so a reordered copy, or a triangle that
            // repeats vertices of this one, counts as contained.
            return Contains( other.a ) && Contains( other.b ) && Contains( other.c );
        }

        /// <summary>
        /// Determines whether contains the specified triangle within a given maximum error.
        /// </summary>
        /// <param name="other"> The triangle to check. </param>
        /// <param name="maximumError"> The maximum error. </param>
        /// <returns>
        /// true when all vertices of <paramref name="other" /> are vertices of this triangle; false otherwise.
        /// </returns>
        public bool Contains( Triangle other, double maximumError )
        {
            if ( null == other )
            {
                throw new ArgumentNullException( "other" );
            }

            return Contains( other.a, maximumError ) && Contains( other.b, maximumError ) && Contains( other.c, maximumError );
        }

        /// <summary>Tests if this object is considered equal to another.</summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>true if the objects are considered equal, false if they are not.</returns>
        public override bool Equals( object obj )
        {
            return Equals( obj as Triangle );
        }

        /// <summary>Tests if this Shape is considered equal to another Shape.</summary>
        public override bool Equals( IShape other )
        {
            return this.Equals( other as Triangle );
        }

        /// <summary>Tests if this object is considered equal to another.</summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>true if the objects are considered equal, false if they are not.</returns>
        public bool Equals( Triangle other )
        {
            if ( null == other )
            {
                return false;
            }

            // The null check comes first, so a non-triangle passed through Equals(object) gives
            // false.
            if ( ReferenceEquals( this, other ) )
            {
                return true;
            }

            return Point3.AreEqual( this.a, other.A ) && Point3.AreEqual( this.b, other.B ) && Point3.AreEqual( this.c, other.C );
        }

        /// <summary>
        /// Extend the given bounding box <paramref name="existingBoundingBox"/> so that it is large enough to enclose this
        /// instance.
        /// </summary>
        /// <param name="existingBoundingBox">A bounding box.</param>
        public override void ExtendBoundingBox( ref AxisAlignedBox existingBoundingBox )
        {
            // The box is widened in place through the ref parameter.
            existingBoundingBox.Merge( this );
        }

        /// <summary>
        /// Calculates the area of the triangle in 3d space.
        /// </summary>
        /// <returns>The area.</returns>
        public override double GetArea()
        {
            // This overload measures in the XYH dimension.
            return GetArea( DimensionKind.XYH );
        }

        /// <summary>
        /// Calculates the area of the triangle in the given dimension.
        /// </summary>
        /// <returns>The area.</returns>
        public override double GetArea( DimensionKind dimensionKind )
        {
            switch ( dimensionKind )
            {
                case DimensionKind.XY:
                    // This is the shoelace formula on X and Y only, so Z is ignored. The absolute
                    // value makes the result the same for both windings. For (0,0), (2,0), (0,2)
                    // it gives |4|/2 = 2.
                    return System.Math.Abs(
                        ( this.a.GetX() * this.b.GetY() -
                        this.b.GetX() * this.a.GetY() +
                        this.b.GetX() * this.c.GetY() -
                        this.c.GetX() * this.b.GetY() +
                        this.c.GetX() * this.a.GetY() -
                        this.a.GetX() * this.c.GetY() ) / 2.0
                    );

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                {
                    Vector3D cross = new Vector3D();
                    Vector3D ab = new Vector3D( this.b.GetX() - this.a.GetX(), this.b.GetY() - this.a.GetY(), this.b.GetZ() - this.a.GetZ() );
                    Vector3D ac = new Vector3D( this.c.GetX() - this.a.GetX(), this.c.GetY() - this.a.GetY(), this.c.GetZ() - this.a.GetZ() );

                    Vector3D.Cross( ref ab, ref ac, out cross );

                    // Half the cross product's length is the area. For A=(0,0,0), B=(2,0,0),
                    // C=(0,2,5) the cross is (0,-10,4), its length is about 10.77, and the area is
                    // about 5.39.
                    return cross.Length() / 2.0;
                }

                default:
                    // Any dimension not handled above gives NaN rather than throwing, so callers
                    // must check the result.
                    return double.NaN;
            }
        }

        public override double GetPerimeter()
        {
            // Like GetArea, the perimeter without a dimension uses XYH.
            return this.GetPerimeter( DimensionKind.XYH );
        }

        public override double GetPerimeter( DimensionKind dimensionKind )
        {
            switch ( dimensionKind )
            {
                case DimensionKind.XY:
                    // When the vertices lie on one line, the triangle is treated as its longest
                    // edge, so the length is not counted twice. For (0,0), (1,0), (3,0) the edges
                    // are 1, 2 and 3, giving 3 instead of 6.
                    return Point3.AreCollinearXYNaNAware( this.a, this.b, this.c ) ?
                        this.GetLineSegments().Max( linesegment => linesegment.GetLength( dimensionKind ) ) :
                        this.GetLineSegments().Sum( lineSegment => lineSegment.GetLength( dimensionKind ) );

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                    // Collinear vertices in space are measured the same way as in the XY case: the
                    // longest edge replaces the sum of the three edges.
                    return Point3.AreCollinearNaNAware( this.a, this.b, this.c ) ?
                        this.GetLineSegments().Max( linesegment => linesegment.GetLength( dimensionKind ) ) :
                        this.GetLineSegments().Sum( lineSegment => lineSegment.GetLength( dimensionKind ) );

                default:
                    // As with GetArea, an unhandled dimension gives NaN.
                    return double.NaN;
            }
        }

        /// <summary>
        /// Calculates the boundaries of this object.
        /// </summary>
        /// <returns> The boundaries. </returns>
        public override IEnumerable<IBoundary> GetBoundaries()
        {
            // A triangle gives no boundaries, so the sequence is always empty.
            yield break;
        }

        /// <summary>
        /// Calculates the hash code for this object.
        /// </summary>
        /// <returns>
        /// A hash code for this object.
        /// </returns>
        public override int GetHashCode()
        {
            // The multipliers 17 and 23 make the hash depend on vertex order, so (P,Q,R) and
            // (Q,P,R) usually hash differently, in line with Equals, which compares A to A, B to B
            // and C to C and treats reordered vertices as a different triangle.
            return ( this.a != null ? this.a.GetHashCode() : 0 ) ^
                   ( this.b != null ? 17 * this.b.GetHashCode() : 0 ) ^
                   ( this.c != null ? 23 * this.c.GetHashCode() : 0 );
        }

        /// <summary>Calculates the line segments that are constructed on all the vertices.</summary>
        /// <returns>The enumerator.</returns>
        public virtual IEnumerable<LineSegment> GetLineSegments()
        {
            // The edges run A→B, B→C and C→A, in the same winding as the vertices.
            yield return new LineSegment( this.a, this.b );
            yield return new LineSegment( this.b, this.c );
            yield return new LineSegment( this.c, this.a );
        }

        /// <summary>Calculates the triangles.</summary>
        /// <returns> An enumerator that allows foreach to be used to process the triangles in this collection.</returns>
        public override IEnumerable<Triangle> GetTriangles()
        {
            // A triangle yields itself, so callers receive this instance, not a copy.
            yield return this;
        }

        /// <summary>
        /// Gets the vertices of this shape.
        /// </summary>
        /// <returns> An enumerator that allows foreach to be used to process the vertexes in this collection.</returns>
        public IEnumerable<IPoint3> GetVertices()
        {
            yield return this.a;
            yield return this.b;
            yield return this.c;
        }

        /// <summary>
        /// Gets all vertices that are used in the construction.
        /// </summary>
        /// <returns> An enumerator that allows foreach to be used to process the construction vertexes in this collection. </returns>
        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // The construction vertices are exactly the three corners, in the order A, B, C.
            return GetVertices();
        }

        /// <summary>
        /// Creates a copy of the shape with all the points being removed that are equal to <paramref name="point"/> according to <paramref name="equalityComparer"/>.
        /// The resulting object can be simplified to a lower class, eg a triangle becomes a line segment if one vertex is removed. If the shape collapses
        /// to nothing, null is returned.
        /// </summary>
        /// <param name="point">The point to remove.</param>
        /// <param name="equalityComparer">The equality comparer.</param>
        /// <returns>The shape.</returns>
        public override IShape RemovePoint( IPoint3 point, IEqualityComparer<IPoint3> equalityComparer )
        {
            if ( null == point )
            {
                // A null point matches nothing, so the triangle is returned unchanged.
                return this;
            }

            if ( null == equalityComparer )
            {
                throw new ArgumentNullException( "equalityComparer" );
            }

            // If no vertex matches, the same instance is returned rather than a copy.
            if ( !this.GetConstructionVertices().Contains( point, equalityComparer ) )
            {
                return this;
            }

            // Every vertex equal to the point is removed, so duplicate vertices go together. A
            // triangle with two equal vertices can drop to a single point.
            var points = this.GetConstructionVertices().WhereNot( v => equalityComparer.Equals( point, v ) ).ToList();

            // All three vertices matched, so nothing is left to describe a shape.
            if ( points.Count == 0 )
            {
                return null;
            }

            if ( points.Count == 1 )
            {
                // One remaining vertex is returned as the point itself, which is an IShape.
                return points[0];
            }

            if ( points.Count == 2 )
            {
                // The line segment keeps this triangle's dimension.
                return new LineSegment( points[0], points[1], Dimension );
            }

            throw new InvalidOperationException( "the length of a triangle construction vertices array should be 3" );
        }

        /// <summary>
        /// Transforms a TransformableObject, skipping nulls.
        /// </summary>
        /// <param name="transform">The transform to use.</param>
        /// <param name="context">The transformation context to glob (detect double transform).</param>
        public override void Transform( ref Matrix4D transform, TransformationContext context )
        {
            // If transformation is present in context, the Transform is already applied to the object, do not re apply it.
            if ( context == null || context.Add( this ) )
            {
                ( this.a as IShape )?.Transform( ref transform, context );

                ( this.b as IShape )?.Transform( ref transform, context );

                ( this.c as IShape )?.Transform( ref transform, context );
            }
        }

        public override bool Transform( IShapeTransform shapeTransform, TransformationContext context )
        {
            // If transformation is present in context, the Transform is already applied to the object, do not re apply it.
            if ( context == null || context.Add( this ) )
            {
                // The first vertex whose transform fails stops the work and returns false.
                // Vertices already transformed stay changed.
                if ( this.a != null && !( this.a as IShape ).Transform( shapeTransform, context ) )
                {
                    return false;
                }

                if ( this.b != null && !( this.b as IShape ).Transform( shapeTransform, context ) )
                {
                    return false;
                }

                if ( this.c != null && !( this.c as IShape ).Transform( shapeTransform, context ) )
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Accepts the particular shape visitor.
        /// </summary>
        /// <param name="visitor">
        /// The visitor.
        /// </param>
        protected internal override Shape Accept( ShapeVisitor visitor )
        {
            // The visitor may return a different shape than this one.
            return visitor.VisitTriangle( this );
        }

        #endregion

        #region Private Fields

        [DataMember( Name = "a" )]
        private IPoint3 a;

        [DataMember( Name = "b" )]
        private IPoint3 b;

        [DataMember( Name = "c" )]
        private IPoint3 c;

        #endregion
    }
}
