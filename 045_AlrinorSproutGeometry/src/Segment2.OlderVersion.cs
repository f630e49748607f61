using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Math;
using Point2 = Alrinor.Sprout.Geometry.Contracts.IPoint2;

namespace Alrinor.Sprout.Geometry
{
  /// <summary>
  /// Represents a segment.
  /// </summary>
  [SuppressMessage("Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Complies with the design guidelines.")]
  [Serializable]
  public partial struct Segment2 : IEquatable<Segment2>
  {
    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of <see cref="Segment2"/>.
    /// </summary>
    /// <param name="p0">The start point of the segment.</param>
    /// <param name="p1">The end point of the segment.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Segment2(Vector2D p0, Vector2D p1)
    {
      P0 = p0;
      P1 = p1;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Segment2"/>.
    /// </summary>
    /// <param name="p0">The start point of the segment.</param>
    /// <param name="p1">The end point of the segment.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Segment2(Vector2D p0, Point2 p1)
    {
      P0 = p0;
      P1 = p1.ToVector2();
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Segment2"/>.
    /// </summary>
    /// <param name="p0">The start point of the segment.</param>
    /// <param name="p1">The end point of the segment.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Segment2(Point2 p0, Vector2D p1)
    {
      P0 = p0.ToVector2();
      P1 = p1;
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Segment2"/>.
    /// </summary>
    /// <param name="p0">The start point of the segment.</param>
    /// <param name="p1">The end point of the segment.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Segment2(Point2 p0, Point2 p1)
    {
      P0 = p0.ToVector2();
      P1 = p1.ToVector2();
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Segment2"/>.
    /// </summary>
    /// <param name="x0">The X component of the start point of the segment.</param>
    /// <param name="y0">The Y component of the start point of the segment.</param>
    /// <param name="x1">The X component of the end point of the segment.</param>
    /// <param name="y1">The Y component of the end point of the segment.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public Segment2(double x0, double y0, double x1, double y1)
    {
      P0 = new Vector2D(x0, y0);
      P1 = new Vector2D(x1, y1);
    }
    #endregion
    #region Properties(s) - Public

    /// <summary>
    /// Returns the length of the segment.
    /// </summary>
    [Pure]
    public double Length
    {
      // The getter is never inlined, consistent with every other member of this type.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => Vector2D.Distance(P0, P1);
    }

    /// <summary>
    /// Returns the squared length of the segment.
    /// </summary>
    [Pure]
    public double LengthSquared
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => Vector2D.DistanceSquared(P0, P1);
    }

    /// <summary>
    /// Returns the mid of the segment.
    /// </summary>
    [Pure]
    public Vector2D MidPoint
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => Vector2D.Lerp(P0, P1, .5);
    }

    /// <summary>
    /// Returns the normal of the segment.
    /// </summary>
    [Pure]
    public Vector2D Normal
    {
      // This is the direction rotated a quarter turn clockwise: for P0 (0, 0) and P1 (1, 0) it
      // gives (0, -1). A zero-length segment leaves the result to Vector2D.Normalize.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => Vector2D.Normalize(new Vector2D(P1.Y - P0.Y, P0.X - P1.X));
    }

    #endregion
    #region Custom operator(s)

    /// <summary>
    /// Indicates whether the specified <paramref name="left"/> segment equals to the specified <paramref name="right"/> segment.
    /// </summary>
    /// <param name="left">The segment to compare.</param>
    /// <param name="right">The other segment to compare.</param>
    /// <returns>True if <paramref name="left"/> equals to the <paramref name="right"/> segment; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static bool operator ==(Segment2 left, Segment2 right) => left.P0 == right.P0 && left.P1 == right.P1;

    /// <summary>
    /// Implicitly converts a specified <see cref="Segment2"/> to <see cref="Vector2D"/>.
    /// </summary>
    /// <param name="segment">The segment to convert.</param>
    /// <returns>The converted vector of <paramref name="segment"/>.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static implicit operator Vector2D(Segment2 segment) => new Vector2D(segment.P1.X - segment.P0.X, segment.P1.Y - segment.P0.Y);

    /// <summary>
    /// Indicates whether the specified <paramref name="left"/> segment does not equal to the specified <paramref name="right"/> segment.
    /// </summary>
    /// <param name="left">The segment to compare.</param>
    /// <param name="right">The other segment to compare.</param>
    /// <returns>True if <paramref name="left"/> does not equal to the <paramref name="right"/> segment; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static bool operator !=(Segment2 left, Segment2 right) => !(left == right);

    #endregion
    #region Method(s) - Public

    /// <summary>
    /// Returns an absolute angle between two segments in 2D.
    /// </summary>
    /// <param name="segment1">The first segment.</param>
    /// <param name="segment2">The second segment.</param>
    /// <returns>Resultant angle between two segments.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static double AbsAngleBetween(ref Segment2 segment1, ref Segment2 segment2)
    {
      return angleBetween(ref segment1, ref segment2, false);
    }

    /// <summary>
    /// Returns an angle between two segments in 2D.
    /// </summary>
    /// <param name="segment1">The first segment.</param>
    /// <param name="segment2">The second segment.</param>
    /// <returns>Resultant angle between two segments.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static double AngleBetween(ref Segment2 segment1, ref Segment2 segment2)
    {
      return angleBetween(ref segment1, ref segment2);
    }

    /// <summary>
    /// Returns the parameter of the point on the segment that is closest to the specified <see cref="Vector2D"/>.
    /// </summary>
    /// <param name="segment">The source segment.</param>
    /// <param name="point">The source <see cref="Vector2D"/> to project</param>
    /// <returns>The position indicating where on the <see cref="Segment2"/> the point is closest to.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static double ClosestPoint(ref Segment2 segment, ref Vector2D point)
    {
      return closestPoint(ref segment, ref point);
    }

    /// <summary>
    /// Returns the distance between the <see cref="Vector2D"/> and the nearest point on the segment.
    /// </summary>
    /// <param name="segment">The source segment.</param>
    /// <param name="point">The source <see cref="Vector2D"/> to project</param>
    /// <returns>The distance between the <see cref="Vector2D"/> and the nearest point on the segment.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static double Distance(ref Segment2 segment, ref Vector2D point)
    {
      var param = closestPoint(ref segment, ref point);
      // The distance is measured to the point at the returned parameter, so whether it is to the
      // segment or to the infinite line depends on whether closestPoint clamps.
      PointAt(ref segment, param, out var projectPoint);

      return Vector2D.Distance(point, projectPoint);
    }

    /// <summary>
    /// Extends the length of this segment from both ends.
    /// </summary>
    /// <param name="segment">The <see cref="Segment2"/> to extend.</param>
    /// <param name="atStart">The length of segment to extend from the start point.</param>
    /// <param name="atEnd">The length of segment to extend from the end point.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExtendBy(ref Segment2 segment, double atStart, double atEnd)
    {
      // Normalizing the implicit Vector2D gives the unit direction P0→P1, and a zero-length
      // segment has no direction.
      var normalized = Vector2D.Normalize(segment);

      var normal = new Vector2D(normalized.X, normalized.Y);
      // The extension amount is scaled by Maths.CurveEpsilon, so atStart and atEnd are not lengths
      // in model units unless that constant is one. P0 moves against the direction and P1 moves
      // along it.
      var normalStart = Vector2D.Lerp(Vector2D.Zero, -normal, Maths.CurveEpsilon * atStart);
      var normalEnd = Vector2D.Lerp(Vector2D.Zero, normal, Maths.CurveEpsilon * atEnd);

      segment.P0 += normalStart;
      segment.P1 += normalEnd;
    }

    /// <summary>
    /// Extends the length of this segment by a specified point.
    /// </summary>
    /// <param name="segment">The <see cref="Segment2"/> to extend.</param>
    /// <param name="point">The source <see cref="Vector2D"/> to project.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExtendTo(ref Segment2 segment, ref Vector2D point)
    {
      var param = closestPoint(ref segment, ref point);

      // A parameter at either end means the point already projects onto an endpoint, so nothing
      // changes.
      if (Maths.AreClose(param, 0) || Maths.AreClose(param, 1))
      {
        return;
      }

      PointAt(ref segment, param, out var projectPoint);

      // Exactly 0.5 falls through both branches and leaves the segment unchanged.
      if (param < 0.5)
      {
        // extend at start
        var difference = segment.P0 - projectPoint;
        segment.P0 += difference;
      }
      else if (param > 0.5)
      {
        // extend at end
        var difference = segment.P1 - projectPoint;
        segment.P1 += difference;
      }
    }

    /// <summary>
    /// Indicates whether this segment intersects a specified <paramref name="second"/> segment.
    /// </summary>
    /// <param name="first">The first segment to check.</param>
    /// <param name="second">The second segment to check.</param>
    /// <returns>True if there is an intersection with the specified <paramref name="second"/> segment; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static bool Intersects(Segment2 first, Segment2 second)
    {
      var p0 = first.P0;
      var p1 = first.P1;
      var p2 = second.P0;
      var p3 = second.P1;

      double maxX = System.Math.Max(p0.X, p1.X);
      double minX = System.Math.Min(p0.X, p1.X);
      double maxY = System.Math.Max(p0.Y, p1.Y);
      double minY = System.Math.Min(p0.Y, p1.Y);

      // This rejects cheaply when the second segment lies entirely to one side of the first
      // segment's bounding box. It checks only the first box against the second's endpoints.
      if ((maxX < p2.X && maxX < p3.X) || (minX > p2.X && minX > p3.X) || (maxY < p2.Y && maxY < p3.Y) || (minY > p2.Y && minY > p3.Y))
      {
        // two segments have no intersection between their bounding rectangles.
        return false;
      }

      double s10X = p1.X - p0.X;
      double s10Y = p1.Y - p0.Y;
      double s32X = p3.X - p2.X;
      double s32Y = p3.Y - p2.Y;
      // d is the 2D cross product of the two directions. When it is near zero, collinear
      // overlapping segments also return false.
      var d = (s10X * s32Y) - (s32X * s10Y);

      if (Maths.AreClose(d, 0))
      {
        // Segments are parallel.
        return false;
      }

      // The parameter tests below compare numerators against d without dividing, and the sign of d
      // decides which way each inequality runs.
      var denomPositive = d > 0;

      var s02X = p0.X - p2.X;
      var s02Y = p0.Y - p2.Y;
      var sNumer = (s10X * s02Y) - (s10Y * s02X);
      if ((sNumer < 0) == denomPositive)
      {
        // Intersection point is not in segments.
        return false;
      }

      // sNumer and t are each parameter times d. Both must lie in [0, d] for the crossing to fall
      // within both segments, and the endpoints count as touching.
      var t = (s32X * s02Y) - (s32Y * s02X);

      if (((t < 0) == denomPositive) || (((sNumer > d) == denomPositive) || ((t > d) == denomPositive)))
      {
        // Intersection point is not in segments.
        return false;
      }

      // Collision detected.
      return true;
    }

    /// <summary>
    /// Returns a value at a percentage of this segment.
    /// </summary>
    /// <param name="segment">The source <see cref="Segment2"/> to subdivide its start and end points.</param>
    /// <param name="t">The parameter.</param>
    /// <param name="point">The result of the subdivision.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PointAt(ref Segment2 segment, double t, out Vector2D point)
    {
      // t is narrowed to float, so the result carries float rounding even though the coordinates
      // are double. t outside [0, 1] extrapolates past the ends.
      Vector2D a = segment.P0 * (1 - (float)t);
      Vector2D b = segment.P1 * (float)t;

      point = a + b;
    }

    /// <summary>
    /// Projects the specified <see cref="Vector2D"/> onto the <see cref="Segment2"/>.
    /// </summary>
    /// <param name="segment">The source <see cref="Segment2"/>.</param>
    /// <param name="point">The source <see cref="Vector2D"/> to project.</param>
    /// <param name="projectedPoint">When the method completes, contains the result of the computation.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ProjectTo(ref Segment2 segment, ref Vector2D point, out Vector2D projectedPoint)
    {
      var param = closestPoint(ref segment, ref point);
      PointAt(ref segment, param, out projectedPoint);
    }

    /// <summary>
    /// Creates a sequence of segments from a specified collection of points.
    /// </summary>
    /// <param name="points">The collection of points to create the segments from.</param>
    /// <returns>A collection of created segments from the specified collection of points.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static IEnumerable<Segment2> Sequence(IEnumerable<Point2> points)
    {
      // A null sequence yields nothing instead of throwing. Because of yield, this check runs only
      // on the first MoveNext.
      if (points == null)
      {
        yield break;
      }

      using (IEnumerator<Point2> enumerator = points.GetEnumerator())
      {
        // Zero or one point gives no segments, and n points give n - 1 consecutive segments.
        if (!enumerator.MoveNext())
        {
          yield break;
        }

        Point2 previous = enumerator.Current;

        while (enumerator.MoveNext())
        {
          yield return new Segment2(previous, enumerator.Current);
          // Each point is the end of one segment and the start of the next. Duplicate consecutive
          // points give zero-length segments.
          previous = enumerator.Current;
        }
      }
    }

    /// <summary>
    /// Converts a specified <see cref="Segment2"/> to its equivalent <see cref="Vector2D"/>.
    /// </summary>
    /// <param name="segment">The segment to convert.</param>
    /// <returns>The converted vector.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static Vector2D ToVector2(Segment2 segment)
    {
      return new Vector2D(segment.P1.X - segment.P0.X, segment.P1.Y - segment.P0.Y);
    }

    /// <summary>
    /// Converts a specified <see cref="Segment2"/> to its equivalent <see cref="Vector2D"/>.
    /// </summary>
    /// <param name="segment">The segment to convert.</param>
    /// <param name="vector">When the method completes, contains the converted vector.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public static void ToVector2(ref Segment2 segment, out Vector2D vector)
    {
      vector = new Vector2D(segment.P1.X - segment.P0.X, segment.P1.Y - segment.P0.Y);
    }

    #endregion
    #region IEquatable<Segment2> Members

    /// <summary>
    /// Indicates whether the specified object is equal to the segment.
    /// </summary>
    /// <param name="obj">The <see cref="object"/> to compare with the instance.</param>
    /// <returns>True if the specified object is equal to the segment; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override bool Equals(object obj)
    {
      // Non-Segment2 objects, null included, give false.
      return obj is Segment2 && Equals((Segment2)obj);
    }

    /// <summary>
    /// Indicates whether the specified <paramref name="other"/> segment is equal to the segment.
    /// </summary>
    /// <param name="other">The other segment to compare.</param>
    /// <returns>True if the specified <paramref name="other"/> segment is equal to the segment; otherwise, false.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public bool Equals(Segment2 other)
    {
      return this == other;
    }

    /// <summary>
    /// Returns the hash code of this segment,
    /// </summary>
    /// <returns>The hash code of this segment.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override int GetHashCode()
    {
      // Only the direction vector is hashed, so translated copies collide. This stays consistent
      // with ==, since equal segments have equal directions.
      return ToVector2(this).GetHashCode();
    }

    /// <summary>
    /// Returns the String representation of this segment.
    /// </summary>
    /// <returns>A string representation of this segment.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Pure]
    public override string ToString()
    {
      return "{ p0: " + P0 + ", p1: " + P1 + " }";
    }
    #endregion
  }
}
