using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using System.Runtime.CompilerServices;
using System;

namespace Alrinor.Sprout.Geometry
{
  [Serializable]
  public partial struct Sphere3
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance 
    /// of the <see cref="Sphere3"/> structure.
    /// </summary>
    /// <param name="center">The center of the <see cref="Sphere3"/>.</param>
    /// <param name="radius">The radius of the <see cref="Sphere3"/>.</param>
    public Sphere3( Vector3D center, double radius )
    {
      // Radius is stored as given; nothing here rejects a negative or NaN radius, and the
      // containment tests assume it is non-negative.
      Center = center;
      Radius = radius;
    }

    /// <summary>
    /// Initializes a new instance 
    /// of the <see cref="Sphere3"/> structure.
    /// </summary>
    /// <param name="center">The center of the <see cref="Sphere3"/>.</param>
    /// <param name="radius">The radius of the <see cref="Sphere3"/>.</param>
    public Sphere3( IPoint3 center, double radius )
    {
      // Only the coordinates are kept, so later changes to the IPoint3 object do not move this
      // sphere.
      Center = Shapes.Point3.ToVector3(center);
      Radius = radius;
    }

    #endregion

    #region Overloaded operators


    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> instances are not equal.
    /// </summary>
    /// <param name="left">The left value to compare.</param>
    /// <param name="right">The right value to compare.</param>
    /// <returns>
    /// <c>true</c> if the specified <see cref="Sphere3"/> instances are not equal; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator !=( Sphere3 left, Sphere3 right )
    {
      // Exact floating-point comparison: two spheres that differ by rounding noise are reported
      // unequal, and a NaN radius makes a sphere unequal to itself.
      return ( ( left.Radius != right.Radius ) || ( left.Center != right.Center ) );
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> instances are equal.
    /// </summary>
    /// <param name="left">The left value to compare.</param>
    /// <param name="right">The right value to compare.</param>
    /// <returns>
    /// <c>true</c> if the specified <see cref="Sphere3"/> instances are equal; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator ==( Sphere3 left, Sphere3 right )
    {
      return ( ( left.Radius == right.Radius ) && ( left.Center == right.Center ) );
    }

    #endregion

    #region Static methods

    /// <summary>
    /// Creates a new sphere big enough to <see cref="AxisAlignedBox"/> that contain given points.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/>.</param>
    /// <returns>The sphere.</returns>
    public static Sphere3 CreateFromBoundingBox( AxisAlignedBox axisAlignedBox )
    {
      Sphere3 result;
      CreateFromBoundingBox( ref axisAlignedBox, out result );
      return result;
    }

    /// <summary>
    /// Creates a new sphere big enough to <see cref="AxisAlignedBox"/> that contain given points.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/>.</param>
    /// <param name="result">[OutAttribute] When the method completes, the created sphere.</param>
    public static void CreateFromBoundingBox( ref AxisAlignedBox axisAlignedBox, out Sphere3 result )
    {
      // Center is the box midpoint, e.g. Minimum (0,0,0) and Maximum (2,4,4) give (1,2,2).
      result.Center = axisAlignedBox.Min + ( ( axisAlignedBox.Max - axisAlignedBox.Min ) / 2.0 );
      // Radius is half the box diagonal, so every corner lies on the sphere; for the box above,
      // sqrt(4+16+16)/2 = 3.
      result.Radius = System.Math.Sqrt(((axisAlignedBox.Max.X - axisAlignedBox.Min.X) * (axisAlignedBox.Max.X - axisAlignedBox.Min.X) + (axisAlignedBox.Max.Y - axisAlignedBox.Min.Y) * (axisAlignedBox.Max.Y - axisAlignedBox.Min.Y) + (axisAlignedBox.Max.Z - axisAlignedBox.Min.Z) * (axisAlignedBox.Max.Z - axisAlignedBox.Min.Z))) / 2.0;
    }

    /// <summary>
    /// Creates a sphere centered at the origin which contains a given points collection.
    /// </summary>
    /// <param name="points">Collection of points.</param>
    /// <returns>The sphere centered at the origin that contains a given points collection.</returns>
    public static Sphere3 CreateFromPoints( IEnumerable< Vector3D > points )
    {
      // The center stays at the origin rather than at the points' centroid, so the result encloses
      // the points but is larger than needed when they lie far from the origin.
      Vector3D center = new Vector3D();         //center of a sphere

      // Starting at the equality threshold instead of zero keeps the radius positive when the
      // collection is empty or every point sits at the origin.
      var maxPntRadius = MathPrecision.DefaultEpsilon;

      // finding the biggest distance from the center to the points of input collection
      foreach ( var point in points )
      {
        // Only a strictly larger distance replaces the current maximum, so duplicate points change
        // nothing; points (3,4,0) and (1,0,0) give radius 5.
        if ( System.Math.Sqrt( ( center.X - point.X ) * ( center.X - point.X ) + ( center.Y - point.Y ) * ( center.Y - point.Y ) + ( center.Z - point.Z ) * ( center.Z - point.Z ) ) > maxPntRadius )
        {
          maxPntRadius = System.Math.Sqrt( ( center.X - point.X ) * ( center.X - point.X ) + ( center.Y - point.Y ) * ( center.Y - point.Y ) + ( center.Z - point.Z ) * ( center.Z - point.Z ) );
        }
      }

      // Abs has no effect here because maxPntRadius never falls below its positive starting value.
      return new Sphere3( center, System.Math.Abs( maxPntRadius ) );
    }

    /// <summary>
    /// Creates a sphere that merges two spheres.
    /// </summary>
    /// <param name="original">Original sphere that merged with additional sphere.</param>
    /// <param name="additional">Sphere that merged with original sphere.</param>
    /// <returns>Sphere that contains both input spheres.</returns>
    public static Sphere3 CreateMerged( Sphere3 original, Sphere3 additional )
    {
      //Get center distance
      double center_dist = System.Math.Abs( ( original.Center - additional.Center ).Length() );

      //If the additional sphere is inside of the original sphere return the original sphere
      if ( center_dist <= ( original.Radius - additional.Radius ) )
      {
        // This covers the additional sphere touching the original from inside as well, because the
        // test uses <=.
        return original;
      }

      //If the original sphere is inside of the additional sphere return the additional sphere
      if ( center_dist <= ( additional.Radius - original.Radius ) )
      {
        // Reached only when the original is not already enclosing, so two identical spheres return
        // the original above.
        return additional;
      }

      // The new radius spans both far surfaces; centers 10 apart with radii 2 and 3 give
      // (2+3+10)/2 = 7.5.
      Sphere3 result = new Sphere3();
      //Calculate new radius of sphere
      double new_radius = ( original.Radius + additional.Radius + center_dist ) / 2.0f;

      //Calculate center of new sphere
      Vector3D new_center = new Vector3D();
      // Transition is the fraction of the way from the original center toward the additional one,
      // here (7.5-2)/10 = 0.55, giving a center 0.55 of the way along.
      double transition = (new_radius - original.Radius) / center_dist;
      // A zero center distance makes transition 0/0 = NaN; the fallback puts the center at the
      // origin rather than at the shared center.
      if ( !double.IsNaN(transition) )
      {
        new_center.X = ( additional.Center.X - original.Center.X ) * transition + original.Center.X;
      }
      else
      {
        // Same fallback as the other two axes, so all three coordinates fall back together.
        new_center.X = 0;
      }
      if ( !double.IsNaN(transition) )
      {
        new_center.Y = ( additional.Center.Y - original.Center.Y ) * transition + original.Center.Y;
      }
      else
      {
        new_center.Y = 0;
      }
      if ( !double.IsNaN(transition) )
      {
        new_center.Z = ( additional.Center.Z - original.Center.Z ) * transition + original.Center.Z;
      }
      else
      {
        new_center.Z = 0;
      }

      //Assignment
      result.Center = new_center;
      result.Radius = new_radius;

      return result;
    }

    /// <summary>
    /// Determines whether the specified sphere merged with additional sphere.
    /// </summary>
    /// <param name="original">Original sphere that merged with additional sphere.</param>
    /// <param name="additional">Sphere that merged with original sphere.</param>
    /// <param name="result">[OutAttribute] When the method completes, the created sphere.</param>
    public static void CreateMerged( ref Sphere3 original, ref Sphere3 additional, out Sphere3 result )
    {
      // No NaN guard here, unlike the by-value overload: coincident centers that pass neither
      // containment test give a NaN center.
      double centerDistance = ( original.Center - additional.Center ).Length();
      // Length is never negative, so Abs does not change the comparison.
      if ( System.Math.Abs( centerDistance ) <= ( original.Radius - additional.Radius ) )
      {
        result = original;
        return;
      }

      if ( System.Math.Abs( centerDistance ) <= ( additional.Radius - original.Radius ) )
      {
        result = additional;
        return;
      }

      // Same formula as the by-value overload, computed in double throughout.
      double newRadius = ( ( original.Radius + additional.Radius ) + centerDistance ) / 2.0;
      double transition = ( newRadius - original.Radius ) / centerDistance;
      // Center moves from the original center along the line to the additional center by the
      // transition fraction.
      result.Center = new Vector3D( ( additional.Center.X - original.Center.X ) * transition + original.Center.X, ( additional.Center.Y - original.Center.Y ) * transition + original.Center.Y, ( additional.Center.Z - original.Center.Z ) * transition + original.Center.Z );
      result.Radius = newRadius;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains a <see cref="AxisAlignedBox" />.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/> to check.</param>
    /// <returns>The containment type.</returns>
    public ContainmentKind Contains( AxisAlignedBox axisAlignedBox )
    {
      ContainmentKind result;
      Contains( ref axisAlignedBox, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains a <see cref="AxisAlignedBox" />.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/> to check.</param>
    /// <param name="result">[OutAttribute] The containment type.</param>
    public void Contains( ref AxisAlignedBox axisAlignedBox, out ContainmentKind result )
    {
      bool intersects;
      // The cheap closest-point test runs first, so a box that does not touch the sphere is
      // reported Disjoint before the corner distances are computed.
      Intersects( ref axisAlignedBox, out intersects );
      if ( !intersects )
      {
        result = ContainmentKind.Disjoint;
        return;
      }

      // For each axis, take the box face farther from the center; together the three give the
      // farthest corner of the box.
      double farX = System.Math.Max( System.Math.Abs( Center.X - axisAlignedBox.Min.X ), System.Math.Abs( Center.X - axisAlignedBox.Max.X ) );
      double farY = System.Math.Max( System.Math.Abs( Center.Y - axisAlignedBox.Min.Y ), System.Math.Abs( Center.Y - axisAlignedBox.Max.Y ) );
      double farZ = System.Math.Max( System.Math.Abs( Center.Z - axisAlignedBox.Min.Z ), System.Math.Abs( Center.Z - axisAlignedBox.Max.Z ) );
      // The box is Contains only if its farthest corner is within the radius; squared lengths
      // avoid a square root.
      result = ( farX * farX + farY * farY + farZ * farZ <= Radius * Radius ) ? ContainmentKind.Contains : ContainmentKind.Intersects;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains the <see cref="Vector3D" />.
    /// </summary>
    /// <param name="point">The <see cref="Vector3D"/> to check.</param>
    /// <returns>The containment type.</returns>
    public ContainmentKind Contains( Vector3D point )
    {
      ContainmentKind result;
      Contains( ref point, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains the <see cref="Vector3D" />.
    /// </summary>
    /// <param name="point">The <see cref="Vector3D"/> to check.</param>
    /// <param name="result">[OutAttribute] The containment type.</param>
    public void Contains( ref Vector3D point, out ContainmentKind result )
    {
      double distanceSquared = ( Center.X - point.X ) * ( Center.X - point.X ) + ( Center.Y - point.Y ) * ( Center.Y - point.Y ) + ( Center.Z - point.Z ) * ( Center.Z - point.Z );
      // A point exactly on the surface counts as Contains; there is never an Intersects result for
      // a point.
      result = ( distanceSquared <= Radius * Radius ) ? ContainmentKind.Contains : ContainmentKind.Disjoint;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains a <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The <see cref="Sphere3"/> to check.</param>
    /// <returns>The containment type.</returns>
    public ContainmentKind Contains( Sphere3 sphere )
    {
      ContainmentKind result;
      Contains( ref sphere, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> contains a <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The <see cref="Sphere3"/> to check.</param>
    /// <param name="result">[OutAttribute] The containment type.</param>
    public void Contains( ref Sphere3 sphere, out ContainmentKind result )
    {
      double distance = ( Center - sphere.Center ).Length();
      // Touching spheres, with the distance equal to the radius sum, fall through to Intersects
      // rather than Disjoint.
      if ( Radius + sphere.Radius < distance )
      {
        result = ContainmentKind.Disjoint;
      }
      else if ( Radius - sphere.Radius < distance )
      {
        // Else-if order matters: Contains is reached only when distance <= Radius - sphere.Radius,
        // which needs this sphere to be at least as large.
        result = ContainmentKind.Intersects;
      }
      else
      {
        result = ContainmentKind.Contains;
      }
    }

    /// <summary>
    /// Checks whether the <see cref="Sphere3"/> equals an other object.
    /// </summary>
    /// <param name="obj">The other object.</param>
    /// <returns><c>true</c> if the objects are equal; <c>false</c> otherwise.</returns>
    public override bool Equals( object obj )
    {
      if ( !( obj is Sphere3 ) )
      {
        return false;
      }
      // The unbox goes to the typed overload, so both Equals paths share the same exact
      // comparison.
      return Equals( ( Sphere3 )obj );
    }

    /// <summary>
    /// Returns whether the structure is equals to an other <see cref="Sphere3"/> instance.
    /// </summary>
    /// <param name="other">The other <see cref="Sphere3"/> instance.</param>
    /// <returns><c>true</c> if the structure equals to the instance; <c>false</c> otherwise.</returns>
    public bool Equals( Sphere3 other )
    {
      return ( ( Radius == other.Radius ) && ( Center == other.Center ) );
    }

    /// <summary>
    /// Gets the hash code of this instance.
    /// </summary>
    /// <returns>The hash code of this instance.</returns>
    public override int GetHashCode()
    {
      // Summing the hashes stays consistent with Equals, since equal spheres have equal parts.
      return Radius.GetHashCode() + Center.GetHashCode();
    }


    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="AxisAlignedBox"/>.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/> to check.</param>
    /// <returns><c>true</c> if the specified <see cref="Sphere3"/> intersects with the <see cref="AxisAlignedBox"/>;<c>false</c> otherwise.</returns>
    public bool Intersects( AxisAlignedBox axisAlignedBox )
    {
      bool result;
      Intersects( ref axisAlignedBox, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="AxisAlignedBox"/>.
    /// </summary>
    /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox"/> to check.</param>
    /// <param name="result">[OutAttribute] <c>true</c> if the specified <see cref="Sphere3"/> intersects with the <see cref="AxisAlignedBox"/>; <c>false</c> otherwise.</param>
    public void Intersects( ref AxisAlignedBox axisAlignedBox, out bool result )
    {
      // Closest point of the box to the center of the sphere
      double closestX = System.Math.Max( axisAlignedBox.Min.X, System.Math.Min( Center.X, axisAlignedBox.Max.X ) );
      // Clamping each coordinate of the center into the box's range gives the nearest box point; a
      // center inside the box gives distance zero.
      double closestY = System.Math.Max( axisAlignedBox.Min.Y, System.Math.Min( Center.Y, axisAlignedBox.Max.Y ) );
      double closestZ = System.Math.Max( axisAlignedBox.Min.Z, System.Math.Min( Center.Z, axisAlignedBox.Max.Z ) );

      double distanceSquared = ( closestX - Center.X ) * ( closestX - Center.X ) + ( closestY - Center.Y ) * ( closestY - Center.Y ) + ( closestZ - Center.Z ) * ( closestZ - Center.Z );
      // Touching at exactly one point counts as intersecting.
      result = distanceSquared <= Radius * Radius;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="plane">The <see cref="Plane3"/> to check.</param>
    /// <returns>Type of plane intersection.</returns>
    public PlaneIntersectionKind Intersects( Plane3 plane )
    {
      PlaneIntersectionKind side;
      Intersects( ref plane, out side );
      return side;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Plane3"/>.
    /// </summary>
    /// <param name="plane">The <see cref="Plane3"/> to check.</param>
    /// <param name="result">[OutAttribute] Type of plane intersection.</param>
    public void Intersects( ref Plane3 plane, out PlaneIntersectionKind result )
    {
      // This is a true signed distance only if the plane normal has unit length; otherwise the
      // comparison with Radius is scaled.
      double distance = plane.Normal.X * Center.X + plane.Normal.Y * Center.Y + plane.Normal.Z * Center.Z + plane.D;
      if ( distance > Radius )
      {
        // Front means the whole sphere is on the normal's side; a sphere touching the plane falls
        // through to Intersects.
        result = PlaneIntersectionKind.Front;
      }
      else if ( distance < -Radius )
      {
        result = PlaneIntersectionKind.Back;
      }
      else
      {
        result = PlaneIntersectionKind.Intersecting;
      }
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Ray3"/>.
    /// </summary>
    /// <param name="ray">The <see cref="Ray3"/> to check.</param>
    /// <returns>The minimum distance between the ray origin and the point of intersection expressed by the <see cref="System.Nullable{T}"/> structure, if an intersection occurs; otherwise, null.</returns>
    public double? Intersects( Ray3 ray )
    {
      double? result;
      Intersects( ref ray, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Ray3"/>.
    /// </summary>
    /// <param name="ray">The <see cref="Ray3"/> to check.</param>
    /// <param name="result">[OutAttribute] The minimum distance between the ray origin and the point of intersection expressed by the <see cref="System.Nullable{T}"/> structure, if an intersection occurs; otherwise, null.</param>
    public void Intersects( ref Ray3 ray, out double? result )
    {
      double offsetX = Center.X - ray.Position.X;
      double offsetY = Center.Y - ray.Position.Y;
      double offsetZ = Center.Z - ray.Position.Z;
      double distanceSquared = offsetX * offsetX + offsetY * offsetY + offsetZ * offsetZ;
      double radiusSquared = Radius * Radius;

      // Ray origin inside of the sphere
      if ( distanceSquared <= radiusSquared )
      {
        // An origin inside or on the sphere reports distance 0 rather than the exit point.
        result = 0.0;
        return;
      }

      double projection = offsetX * ray.Direction.X + offsetY * ray.Direction.Y + offsetZ * ray.Direction.Z;
      // A sphere center behind the ray origin cannot be hit once the origin is outside the sphere.
      if ( projection < 0.0 )
      {
        result = null;
        return;
      }

      // Radius squared minus the squared distance from the center to the ray line; negative means
      // the line misses the sphere.
      double discriminant = radiusSquared - ( distanceSquared - projection * projection );
      if ( discriminant < 0.0 )
      {
        result = null;
        return;
      }

      // The nearer of the two hits along the ray; this equals a distance only if Direction is unit
      // length, e.g. center (0,0,10), radius 2, direction (0,0,1) gives 10 - 2 = 8.
      result = projection - System.Math.Sqrt( discriminant );
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The <see cref="Sphere3"/> to check.</param>
    /// <returns><c>true</c> if the specified <see cref="Sphere3"/> intersects with the <see cref="Sphere3"/>; <c>false</c> otherwise.</returns>
    public bool Intersects( Sphere3 sphere )
    {
      bool result;
      Intersects( ref sphere, out result );
      return result;
    }

    /// <summary>
    /// Determines whether the specified <see cref="Sphere3"/> intersects with a specified <see cref="Sphere3"/>.
    /// </summary>
    /// <param name="sphere">The <see cref="Sphere3"/> to check.</param>
    /// <param name="result">[OutAttribute] <c>true</c> if the specified <see cref="Sphere3"/> intersects with the <see cref="Sphere3"/>; <c>false</c> otherwise.</param>
    public void Intersects( ref Sphere3 sphere, out bool result )
    {
      double distance = ( ( Center - sphere.Center ) ).Length();
      // Spheres that just touch count as intersecting.
      result = ( ( Radius + sphere.Radius ) >= distance );
    }

    /// <summary>
    /// Returns a System.String that represents this instance.
    /// </summary>
    /// <returns>A System.String that represents this instance.</returns>
    public override string ToString()
    {
      // Number formatting follows the current culture, so the text differs between locales and is
      // not meant for parsing.
      return string.Format( CultureInfo.CurrentCulture, "Center:{0} Radius:{1}", Center, Radius );
    }

    /// <summary>
    /// Transforms the specified <see cref="Sphere3"/> with a <see cref="Matrix4D"/>.
    /// </summary>
    /// <param name="matrix">The <see cref="Matrix4D"/> specifing the transform.</param>
    /// <returns>The transformed sphere.</returns>
    public Sphere3 Transform( Matrix4D matrix )
    {
      Sphere3 result;
      Transform( ref matrix, out result );
      return result;
    }

    /// <summary>
    /// Transforms the specified <see cref="Sphere3"/> with a <see cref="Matrix4D"/>.
    /// </summary>
    /// <param name="matrix">The <see cref="Matrix4D"/> specifing the transform.</param>
    /// <param name="result">[OutAttribute] The transformed sphere.</param>
    public void Transform( ref Matrix4D matrix, out Sphere3 result )
    {
      Vector3D center = Vector3D.Transform( Center, matrix );
      // Each value is the squared length of a matrix row, i.e. the squared scale that axis picks
      // up.
      double scaleX = matrix.M11 * matrix.M11 + matrix.M12 * matrix.M12 + matrix.M13 * matrix.M13;
      double scaleY = matrix.M21 * matrix.M21 + matrix.M22 * matrix.M22 + matrix.M23 * matrix.M23;
      double scaleZ = matrix.M31 * matrix.M31 + matrix.M32 * matrix.M32 + matrix.M33 * matrix.M33;
      // Using the largest axis scale keeps the result enclosing under non-uniform scaling; scales
      // 1, 2 and 3 multiply the radius by 3.
      double radius = Radius * System.Math.Sqrt( System.Math.Max( scaleX, System.Math.Max( scaleY, scaleZ ) ) );

      result.Center = center;
      result.Radius = radius;
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Gets the point of the sphere that lies farthest in a given direction.
    /// </summary>
    /// <param name="v">The direction.</param>
    /// <param name="result">[OutAttribute] The point of the sphere farthest in the direction.</param>
    internal void SupportMapping( ref Vector3D v, out Vector3D result )
    {
      // A zero direction gives length 0 and a division yielding infinity or NaN, so callers must
      // pass a non-zero vector.
      double length = System.Math.Sqrt( v.X * v.X + v.Y * v.Y + v.Z * v.Z );
      // The direction is normalised before scaling, so its length never changes the distance,
      // which is always Radius from the center.
      result = Center + ( v * ( Radius / length ) );
    }

    #endregion
  }
}
