#region Using Directives

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Intersectors;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using System.Linq;

#endregion

namespace Alrinor.Sprout.Geometry.Shapes
{
	/// <summary>
	/// Defines a ellipse in 3D.
	/// </summary>
	[Serializable]
	public class Ellipse : PlaneFace, IIntersectable
	{
		/// <summary>
		/// Gets the center of the ellipse.
		/// </summary>
		/// <value>The center of the ellipse.</value>
		public IPoint3 Center
		{
			get
			{
				// Vertices[0] is the centre. The axes, radii and normal are all measured from it.
				return this.Vertices[0];
			}
		}

		/// <summary>
		/// Gets the major axis direction.
		/// </summary>
		public Vector3D MajorAxis => (Vector3D)( this.Vertices[1] - this.Vertices[0] ).NormalizedVe();

		/// <summary>
		/// Gets the major axis radius.
		/// </summary>
		public double MajorRadius => ( this.Vertices[1] - this.Vertices[0] ).LengthVe();

		/// <summary>
		/// Gets the minor axis direction.
		/// </summary>
		public Vector3D MinorAxis => (Vector3D)this.MajorAxis.Cross( this.Normal );

		/// <summary>
		/// Gets the minor axis radius.
		/// </summary>
		public double MinorRadius => ( this.Vertices[2] - this.Vertices[0] ).LengthVe();

		/// <summary>
		/// Gets the plane normal.
		/// </summary>
		/// <value>The plane normal.</value>
		public override Vector3D Normal
		{
			get
			{
				// Vertices[3] is read as a point whose offset from the centre gives the normal
				// direction; its distance from the centre has no effect because the offset is
				// normalized.
				return (Vector3D)( this.Vertices[3] - this.Vertices[0] ).NormalizedVe();
			}
		}

		/// <summary>
		/// Extends the bounding box of this instance to include the argument point cloud.
		/// </summary>
		/// <param name="existingBoundingBox">The existing bounding box to extend.</param>
		public override void ExtendBoundingBox( ref AxisAlignedBox existingBoundingBox )
		{
		}

		/// <summary>
		/// Gets the surface area of this <see cref="Shape" />.
		/// </summary>
		/// <returns>The surface area of this <see cref="Shape" />.</returns>
		public override double GetArea()
		{
			// Area is PI * a * b, with the radii read as distances from the centre to Vertices[1]
			// and Vertices[2]. For a = 2, b = 1 the area is about 6.28.
			return System.Math.PI * this.MajorRadius * this.MinorRadius;
		}

		/// <summary>
		/// Gets the surface area of this <see cref="Shape" />.
		/// </summary>
		/// <returns>The surface area of this <see cref="Shape" />.</returns>
		public override double GetArea( DimensionKind dimensionKind )
		{
			return System.Math.PI * this.MajorRadius * this.MinorRadius;
		}

		/// <summary>
		/// Returns the boundary loops.
		/// </summary>
		public override IEnumerable<IBoundary> GetBoundaries()
		{
			// The shape is its own single boundary loop.
			yield return this;
		}

		/// <summary>
		/// Gets the circumference of this <see cref="Shape" />.
		/// </summary>
		/// <returns>The circumference of this <see cref="Shape" />.</returns>
		public override double GetPerimeter()
		{
			double a = this.MajorRadius;
			double b = this.MinorRadius;

			// Ramanujan's first approximation, with a and b as the two radii. For a = 2, b = 1: PI
			// * (9 - sqrt(7 * 5)) = about 9.69. For a circle (a = b = r) it gives exactly 2 * PI *
			// r.
			return System.Math.PI * ( 3 * ( a + b ) - System.Math.Sqrt( ( ( 3 * a ) + b ) * ( a + ( 3 * b ) ) ) );
		}

		/// <summary>
		/// Gets the circumference of this <see cref="Shape" />.
		/// </summary>
		/// <returns>The circumference of this <see cref="Shape" />.</returns>
		public override double GetPerimeter( DimensionKind dimensionKind )
		{
			double a = this.MajorRadius;
			double b = this.MinorRadius;

			return System.Math.PI * ( 3 * ( a + b ) - System.Math.Sqrt( ( ( 3 * a ) + b ) * ( a + ( 3 * b ) ) ) );
		}

		/// <summary>
		/// Creates a collection of <see cref="Triangle" />s from <see cref="Shape" />'s Points.
		/// </summary>
		public override IEnumerable<Triangle> GetTriangles()
		{
			IPoint3 center = this.Center;
			IPoint3 point = this.Vertices[1];
			IPoint3 previous = point;
			List<Triangle> triangles = new List<Triangle>();

			// Every triangle is fanned from the centre and runs from the previous outline point to
			// the next one, starting at Vertices[1], the end of the major axis. Each next point is
			// Vertices[1] carried by one division transform about the normal.
			foreach( var divisions in new Great2Vector( (Vector3D)this.Normal, 256d, 0, true ).GetGreat2Divisions() )
			{
				IPoint3 next = new Point3( (Vector3D)divisions.Transform( point.AsVector() ) );
				triangles.Add( new Triangle( center, previous, next ) );
				previous = next;
			}

			return triangles;
		}

		/// <summary>
		/// Gets the original vertices that were used to construct this instance.
		/// </summary>
		/// <returns>An <see cref="IEnumerable{IPoint3}" /> containing the original vertices that were used to construct thei instance.</returns>
		public override IEnumerable<IPoint3> GetConstructionVertices()
		{
			// Vertices are returned in stored order: centre, major axis point, minor axis point,
			// normal point.
			foreach( IPoint3 vertex in this.Vertices )
				yield return vertex;
		}

		/// <summary>
		/// Returns a new instance of <see cref="Shape" /> removing a point that falls within an <see cref="IEqualityComparer{IPoint3}" />.
		/// </summary>
		/// <param name="point">The argument point.</param>
		/// <param name="equalityComparer">The <see cref="IEqualityComparer{IPoint3}" /> to use when determining the inclusion of the point.</param>
		/// <returns>An instance of <see cref="Shape" />.</returns>
		public override IShape RemovePoint( IPoint3 point, IEqualityComparer<IPoint3> equalityComparer )
		{
			return null;
		}

		/// <summary>
		/// Applies a transformation onto this instance.
		/// </summary>
		/// <param name="transform">The transformation.</param>
		public override void Transform( ref Matrix4D transform, TransformationContext context )
		{
			// The normal point in Vertices[3] is transformed along with the others, so Normal
			// follows the transform without being recomputed.
			PlaneFace.Transform( this.Vertices, ref transform, context );
		}

		/// <summary>
		/// Applies a transformation onto this instance if it is sufficient to perform it using <see cref="IShapeTransform" />.
		/// </summary>
		/// <param name="shapeTransform">The object containing the transformation parameters.</param>
		public override bool Transform( IShapeTransform shapeTransform, TransformationContext context )
		{
			// All vertices are moved together, including the normal point, so the centre, the axes
			// and the normal stay consistent after the transform.
			Point3.Transform( this.Vertices, shapeTransform, context );

			return true;
		}

		/// <summary>
		/// Intersects this instance with the argument <see cref="Ray3" />.
		/// </summary>
		/// <param name="ray">The <see cref="Ray3" /> to intersect with.</param>
		/// <param name="tolerance">The tolerance to apply to the intersection.</param>
		/// <returns>A nullable <see cref="double" /> containing the distance of the intersection of the argument <see cref="Ray3" /> and this instance, if one occurred; otherwise null.</returns>
		double? IIntersectable.Intersects( ref Ray3 ray, double tolerance )
		{
			// The ray is tested against the infinite plane through the centre; whether the hit
			// lies within the outline is checked in the next step.
			double? distance = new PlanePrimitiveIntersector( new PlanePrimitive( this.Normal, this.Vertices[0] ) ).Intersect( ref ray, tolerance );

			// The plane hit is discarded when the hit point is not inside the shape, so only hits
			// within the outline return a distance.
			return distance.HasValue && !this.IsInside( ray.PointAlongRay( distance.Value ), new Tolerance( tolerance ) ) ? (double?)null : distance;
		}
	}
}
