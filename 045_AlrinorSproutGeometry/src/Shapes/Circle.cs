/*
 * Represents a circle in 3D, built either from three points on it or from a normal, center and
 * radius, with a tag field recording which. Transforms and reconstruction use that tag: they
 * either re-derive center, normal and radius from the three points, or move the center and rescale
 * the radius directly. Boundary points are sampled on first use through an evaluator, under the
 * SyncRoot lock, and cached. Every transform clears that cache, so the next query samples again.
 * Area and perimeter use closed forms, except for the XY projection of a tilted circle, which is
 * summed from the sampled triangle fan or polyline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Geometry.Miniball;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
  /// <summary>
  /// Circle shape (planar curve) in 3D space.
  /// </summary>
  [Serializable]
  public class Circle : PlaneFace, IContainsVertices, IIntersectable
  {
    /// <summary>
    /// Decides which fields are authoritative: Transform and ReConstruct switch on it to choose
    /// between re-deriving from three points and moving center, normal and radius directly.
    /// </summary>
    [DataMember(Name = "ci")] private readonly ConstructionInfo constructionInfo;

    /// <summary>
    /// In center-radius mode p0, p1 and p2 stay null.
    /// </summary>
    [DataMember(Name = "p0")] private readonly IPoint3 p0;

    [DataMember(Name = "p1")] private readonly IPoint3 p1;

    [DataMember(Name = "p2")] private readonly IPoint3 p2;

    /// <summary>
    /// Derived by FromStartMidEnd in three-point mode, supplied by the caller in center-radius
    /// mode.
    /// </summary>
    [DataMember(Name = "c")] private IPoint3 center;

    /// <summary>
    /// Kept at unit length: the constructor normalizes it and the CenterRadius transforms
    /// renormalize it.
    /// </summary>
    [DataMember(Name = "n")] private Vector3D normal;

    /// <summary>
    /// Null means not yet sampled; it is not serialized, so it is rebuilt on first use after
    /// deserialization.
    /// </summary>
    [NonSerialized] private List<IPoint3> points;

    /// <summary>
    /// Zero for a degenerate circle, and then EvaluateLazy never samples, so boundaries and
    /// triangles come out empty.
    /// </summary>
    [DataMember(Name = "r")] private double radius;

    /// <summary>
    /// Initializes a new instance of the <see cref="Circle"/> class.
    /// </summary>
    /// <param name="p0">start point</param>
    /// <param name="p1">mid point</param>
    /// <param name="p2">end point</param>
    /// <param name="dimension">kind of dimension, can be one of <see cref="DimensionKind.XY"/>, <see cref="DimensionKind.XYH"/> or <see cref="DimensionKind.XYZ"/></param>
    public Circle(IPoint3 p0, IPoint3 p1, IPoint3 p2, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      // All three points must be present because FromStartMidEnd reads them at once.
      if (p0 == null)
      {
        throw new ArgumentNullException(nameof(p0));
      }

      if (p1 == null)
      {
        throw new ArgumentNullException(nameof(p1));
      }

      if (p2 == null)
      {
        throw new ArgumentNullException(nameof(p2));
      }

      this.p0 = p0;
      this.p1 = p1;
      this.p2 = p2;
      constructionInfo = ConstructionInfo.StartMidEnd;
      // Fills center, normal and radius from the three points.
      FromStartMidEnd();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Circle"/> class.
    /// </summary>
    /// <param name="normal">normal axis of the circle</param>
    /// <param name="center">center point</param>
    /// <param name="radius">radius</param>
    /// <param name="dimension">kind of dimension, can be one of <see cref="DimensionKind.XY"/>, <see cref="DimensionKind.XYH"/> or <see cref="DimensionKind.XYZ"/></param>
    public Circle(Vector3D normal, IPoint3 center, double radius, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      // A zero vector cannot be normalized, so it is rejected; the check is exact equality.
      if (normal.Equals(Vector3D.Zero))
      {
        throw new ArgumentException("Not a valid normal vector.", nameof(normal));
      }

      if (center == null)
      {
        throw new ArgumentNullException(nameof(center));
      }

      // Zero is allowed and gives a point-like circle with no sampled vertices.
      if (radius < 0)
      {
        throw new ArgumentException("may not be negative", nameof(radius));
      }

      // Normalizes the by-value parameter into the field.
      Vector3D.Normalize(ref normal, out this.normal);
      this.center = center;
      this.radius = radius;
      constructionInfo = ConstructionInfo.CenterRadius;
    }

    /// <summary>
    /// Gets center point.
    /// </summary>
    public IPoint3 Center => center;

    /// <summary>
    /// Gets the normal vector if the circle is contained in the <see cref="DimensionKind.XYZ"/> or <see cref="DimensionKind.XYH"/> plane.
    /// </summary>
    public override Vector3D Normal => normal;

    /// <summary>
    /// Gets the start point if the arc is constructed from three points.
    /// </summary>
    public IPoint3 P0 => p0;

    /// <summary>
    /// Gets the mid point if the arc is constructed from three points.
    /// </summary>
    public IPoint3 P1 => p1;

    /// <summary>
    /// Gets the end point if the arc is constructed from three points.
    /// </summary>
    public IPoint3 P2 => p2;

    /// <summary>
    /// Gets radius.
    /// </summary>
    public double Radius => radius;

    /// <summary>
    /// Creates the minimum enclosing circle for the specified collection of 2D points.
    /// </summary>
    /// <param name="points">collection of 2D points.</param>
    /// <returns>new <see cref="Circle"/></returns>
    public static Circle CreateMinimumEnclosingCircle(IEnumerable<IPoint2> points)
    {
      // Only the first two center coordinates are used, and the normal is fixed to UnitZ, so the
      // result lies in the XY plane.
      Miniball.Miniball miniball = new Miniball.Miniball(PointSet.Create(points));
      double[] center = miniball.Center();
      return new Circle(Vector3D.UnitZ, new Point3(center[0], center[1]), miniball.Radius(), DimensionKind.XY);
    }

    /// <inheritdoc />
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      if (center != null)
      {
        // Copied into a local because Normalize takes its input by reference.
        var normal = this.normal;
        var centerV = Point3.ToVector3(center);
        // Along each axis the circle reaches radius * sqrt(1 - n^2) from the center, where n is the
        // matching component of the unit normal, so the box spans the center plus and minus that extent.
        Vector3D.Normalize(ref normal, out var unitNormal);
        // Example: normal (0,0,1) and radius 2 give extent (2,2,0), a box flat in Z.
        var extent = new Vector3D(
          radius * System.Math.Sqrt(System.Math.Max(0.0, 1.0 - unitNormal.X * unitNormal.X)),
          radius * System.Math.Sqrt(System.Math.Max(0.0, 1.0 - unitNormal.Y * unitNormal.Y)),
          radius * System.Math.Sqrt(System.Math.Max(0.0, 1.0 - unitNormal.Z * unitNormal.Z)));
        existingBoundingBox.Merge(centerV + extent, centerV - extent);
      }
    }

    /// <inheritdoc />
    public override double GetArea()
    {
      // Without an argument the area is measured as XYH.
      return GetArea(DimensionKind.XYH);
    }

    /// <inheritdoc />
    public override double GetArea(DimensionKind dimensionKind)
    {
      switch (dimensionKind)
      {
        case DimensionKind.XY:

          // With the normal along Z the XY projection is the circle itself, so the closed form
          // applies; radius 1 gives π.
          if (Vector3D.AreParallel(ref normal, Vector3D.UnitZ))
          {
            return System.Math.PI * radius * radius;
          }

          // A tilted circle projects to an ellipse, approximated by summing the XY areas of the
          // sampled fan triangles.
          return GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        case DimensionKind.XYZ:
        case DimensionKind.XYH:
          // These kinds use the true area whatever the tilt.
          return System.Math.PI * radius * radius;
        default:
          return double.NaN;
      }
    }

    /// <inheritdoc />
    public override IEnumerable<IBoundary> GetBoundaries()
    {
      EvaluateLazy();
      // At least two points are needed to form a boundary polyline.
      if (points != null && points.Count > 1)
      {
        yield return new Boundary(points, BoundaryKind.Outer);
      }
    }

    /// <inheritdoc />
    public override double GetPerimeter()
    {
      return GetPerimeter(DimensionKind.XYH);
    }

    /// <inheritdoc />
    public override double GetPerimeter(DimensionKind dimensionKind)
    {
      switch (dimensionKind)
      {
        case DimensionKind.XY:
          if (!Vector3D.AreParallel(ref normal, Vector3D.UnitZ))
          {
            // For a tilted circle the projected length is taken from the sampled polyline instead
            // of the closed form.
            return GetBoundaries().Sum(boundary => boundary.GetLength(dimensionKind));
          }

          return 2 * System.Math.PI * radius;
        case DimensionKind.XYZ:

        case DimensionKind.XYH:
          return 2 * System.Math.PI * radius;
        default:
          return double.NaN;
      }
    }

    /// <inheritdoc />
    public override IEnumerable<Triangle> GetTriangles()
    {
      EvaluateLazy();
      if (points != null && points.Count > 1)
      {
        // Fan of triangles sharing the center: points a, b, c, d yield (a,center,b), (b,center,c),
        // (c,center,d), so n points make n−1 triangles.
        return Sequence(Center, points);
      }

      return new List<Triangle>();

      // Being an iterator, its null check runs only when enumeration starts, not when it is
      // called.
      static IEnumerable<Triangle> Sequence(IPoint3 center, IEnumerable<IPoint3> points)
      {
        if (points == null)
        {
          throw new ArgumentNullException(nameof(points));
        }

        IEnumerator<IPoint3> enumerator = points.GetEnumerator();
        if (enumerator.MoveNext())
        {
          IPoint3 current = enumerator.Current;
          while (enumerator.MoveNext())
          {
            IPoint3 next;
            yield return new Triangle(current, center, next = enumerator.Current, DimensionKind.XYZ);
            current = next;
          }
        }
      }
    }

    /// <inheritdoc />
    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      // Only the center is reported, even for a circle built from three points.
      yield return center;
    }

    /// <inheritdoc />
    public IEnumerable<IPoint3> GetVertices()
    {
      EvaluateLazy();
      // Returns null when the radius is zero, because EvaluateLazy leaves the cache unset.
      return points;
    }

    /// <inheritdoc />
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      // A null point removes nothing, so the same instance is returned.
      if (point == null)
      {
        return this;
      }

      if (equalityComparer == null)
      {
        throw new ArgumentNullException(nameof(equalityComparer));
      }

      // Removing the center destroys the circle, signalled by null; any other point, including p0
      // to p2, leaves it unchanged.
      if (equalityComparer.Equals(center, point))
      {
        return null;
      }

      return this;
    }

    /// <inheritdoc />
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      // The context records shapes already transformed, so a shared instance is moved once; with
      // no context the transform always runs.
      if (context == null || context.Add(this))
      {
        // The cache is dropped before the geometry changes, so the next query resamples.
        points = null;
        switch (constructionInfo)
        {
          case ConstructionInfo.StartMidEnd:
            if (p0 != null &&
                p1 != null &&
                p2 != null)
            {
              // The defining points are transformed in place, then center, normal and radius are
              // re-derived from them.
              p0.Transform(ref transform, context);
              p1.Transform(ref transform, context);
              p2.Transform(ref transform, context);
              FromStartMidEnd();
            }

            break;
          case ConstructionInfo.CenterRadius:
            if (center != null)
            {
              center.Transform(ref transform, context);
              // The normal is transformed as a normal and renormalized, then the matrix's scale
              // for that direction multiplies the radius.
              Vector3D.TransformNormal(ref normal, ref transform, out normal);
              normal.Normalize();
              Vector3D.ScaleAndRotation(ref normal, ref transform, out double defScale, out _);
              radius *= defScale;

            }

            break;
        }
      }
    }

    /// <inheritdoc />
    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      if (context == null || context.Add(this))
      {
        points = null;
        switch (constructionInfo)
        {
          case ConstructionInfo.StartMidEnd:
            if (p0 != null &&
                p1 != null &&
                p2 != null)
            {
              // Stops at the first failing point; points already moved stay moved, and derived
              // values are not recomputed.
              if (!p0.Transform(shapeTransform, context))
              {
                return false;
              }

              if (!p1.Transform(shapeTransform, context))
              {
                return false;
              }

              if (!p2.Transform(shapeTransform, context))
              {
                return false;
              }

              FromStartMidEnd();
            }

            break;
          case ConstructionInfo.CenterRadius:
            if (center != null)
            {
              if (!center.Transform(shapeTransform, context))
              {
                return false;
              }

              if (!shapeTransform.TransformNormal(this, ref normal))
              {
                return false;
              }

              normal.Normalize();

              // If no scale can be obtained, the radius is left as it was.
              if (Shape.ScaleAndRotation(ref normal, shapeTransform, out var defScale, out _))
              {
                radius *= defScale;
              }
            }

            break;
        }
      }

      return true;
    }

    /// <inheritdoc />
    public override bool ReConstruct()
    {
      // Only three-point circles can rebuild from their source data; center-radius circles report
      // false.
      switch (constructionInfo)
      {
        case ConstructionInfo.StartMidEnd:
          if (p0 != null && p1 != null && p2 != null)
          {
            FromStartMidEnd();
          }

          points = null;
          return true;
        case ConstructionInfo.CenterRadius:
        default:
          return false;
      }
    }

    #region Intersects

    /// <inheritdoc />
    double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
    {
      ray.Intersects(this, out double? result);
      // Distance is 0 on a hit and NaN on a miss.
      distanceToRay = result.HasValue ? 0 : double.NaN;
      return result;
    }

    #endregion Intersects

    #region Accept

    /// <inheritdoc />
    protected internal override Shape Accept(ShapeVisitor visitor)
    {
      return visitor.VisitCircle(this);
    }

    #endregion Accept

    private void EvaluateLazy()
    {
      // The lock makes concurrent readers sample once and never see a half-filled list.
      lock (SyncRoot)
      {
        // A zero radius never samples, keeping the cache null.
        if (points == null && radius > 0.0)
        {
          IShapeEvaluator evaluator = ShapeEvaluatorProvider.GetEvaluator(this);
          // Capacity is preset to the evaluator's point count before it fills the list.
          points = new List<IPoint3>(evaluator.PointCount);
          evaluator.Evaluate(points);
        }
      }
    }

    private void FromStartMidEnd()
    {
      // Collinear or NaN input gives a degenerate circle: e.g. (0,0,0), (1,0,0), (2,0,0) give
      // center (1,0,0) and radius 0, with the normal left unchanged.
      if (Point3.AreCollinearNaNAware(p0, p1, p2))
      {
        radius = 0.0;
        center = new Point3(new Segment3(p0, p2).MidPoint);
      }
      else
      {
        // Otherwise center, normal and radius come from the circle through all three points,
        // computed for the shape's dimension kind.
        CircularEvaluator.CalculateCircleCenter(Dimension, p0, p1, p2, out var circularCenter, out normal, out radius);
        center = new Point3(circularCenter);
      }
    }

    /// <summary>
    /// Stored as a byte and serialized with the shape to pick the authoritative fields.
    /// </summary>
    private enum ConstructionInfo : byte
    {
      StartMidEnd, CenterRadius
    }
  }
}
