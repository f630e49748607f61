using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

using MathNet.Numerics;
using MathNet.Numerics.Integration;

using Math = System.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
  /// <summary>
  /// Represents a parabola curve with two points.
  /// </summary>
  /// <seealso cref="Alrinor.Sprout.Geometry.Shapes.PlaneCurve" />
  [Serializable]
  public class Parabola : PlaneCurve
  {
    /// <summary>
    /// The short DataMember names are the serialized keys; renaming them breaks data that is
    /// already stored.
    /// </summary>
    [DataMember(Name = "e")]
    private IPoint3 end;

    [DataMember(Name = "h")]
    private double horizontalLength;

    /// <summary>
    /// Rate of slope change in project station units
    /// </summary>
    [DataMember(Name = "k")]
    private double k;

    [DataMember(Name = "n")]
    private Vector3D normal;

    /// <summary>
    /// The cache fields below are not serialized. They stay null after deserialization and are
    /// rebuilt lazily on first use.
    /// </summary>
    [NonSerialized]
    private List<IPoint3> points;

    [DataMember(Name = "g")]
    private double slopeIn;

    [DataMember(Name = "s")]
    private IPoint3 start;

    [NonSerialized]
    private IShapeEvaluator shapeEvaluator;

    [NonSerialized]
    private ConcurrentDictionary<DimensionKind, double> parabolaLength;

    /// <summary>
    /// Initializes a new instance of the <see cref="Parabola" /> class.
    /// </summary>
    /// <param name="normal">The normal.</param>
    /// <param name="start">The start point.</param>
    /// <param name="horizontalLength">The horizontal length.</param>
    /// <param name="slopeIn">The slope in.</param>
    /// <param name="k">Rate of slope change.</param>
    /// <param name="dimension">Dimensionality of the curve.</param>
    /// <exception cref="System.ArgumentNullException">
    /// start
    /// </exception>
    public Parabola(Vector3D normal, IPoint3 start, double horizontalLength, double slopeIn, double k, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      if (start == null)
      {
        throw new ArgumentNullException(nameof(start));
      }

      // The normal is stored normalized, so Normal always returns a unit vector whatever its input
      // length.
      Vector3D.Normalize(ref normal, out this.normal);
      this.start = start;
      this.horizontalLength = horizontalLength;
      this.slopeIn = slopeIn;
      this.k = k;

      // With zero horizontal length, the end is the start, and no evaluator is built from a
      // parabola with no extent.
      if (this.horizontalLength != 0)
      {
        // The evaluator reads this object's fields, so start, slopes and k must all be assigned
        // before this call.
        new ParabolaEvaluator(this).Evaluate(this.horizontalLength, out var endEv);
        this.end = new Point3(endEv, DimensionKind.XYZ);
      }
      else
      {
        this.end = this.start;
      }
    }

    /// <summary>
    /// Gets the normal.
    /// </summary>
    /// <value>
    /// The normal.
    /// </value>
    public override Vector3D Normal => this.normal;

    /// <summary>
    /// Gets the start point.
    /// </summary>
    /// <value>
    /// The start point.
    /// </value>
    public IPoint3 Start => this.start;

    /// <summary>
    /// Gets the end point.
    /// </summary>
    /// <value>
    /// The end point.
    /// </value>
    public IPoint3 End => this.end;

    /// <summary>
    /// Gets the length of the horizontal.
    /// </summary>
    /// <value>
    /// The length of the horizontal.
    /// </value>
    public double HorizontalLength => this.horizontalLength;

    /// <summary>
    /// Gets the slope in.
    /// </summary>
    /// <value>
    /// The slope in.
    /// </value>
    public double SlopeIn => this.slopeIn;

    /// <summary>
    /// Gets the slope out.
    /// </summary>
    /// <value>
    /// The slope out.
    /// </value>
    public double SlopeOut => (this.horizontalLength == 0) ? this.slopeIn : this.slopeIn - (this.horizontalLength / this.k);

    /// <summary>
    /// Gets the k.
    /// </summary>
    /// <value>
    /// The k.
    /// </value>
    public double K => this.k;

    /// <summary>
    /// Gets a value indicating whether parabola is clockwise.
    /// </summary>
    /// <value>
    ///   <c>true</c> if clockwise; otherwise, <c>false</c>.
    /// </value>
    public bool IsClockwise => RateOfSlopeChange(this.horizontalLength, this.slopeIn, this.SlopeOut) >= 0;

    /// <summary>
    /// Calculates the k.
    /// </summary>
    /// <param name="horizontalLength">Length of the horizontal.</param>
    /// <param name="slopeIn">The slope in.</param>
    /// <param name="slopeOut">The slope out.</param>
    /// <returns>Rate of slope change.</returns>
    public static double RateOfSlopeChange(double horizontalLength, double slopeIn, double slopeOut)
    {
      // If the slopes are equal, this divides by zero and yields an infinite or NaN k.
      return horizontalLength / (slopeIn - slopeOut);
    }

    /// <summary>
    /// Gets the point at length relative to XYH coordinates.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <returns>
    /// Point.
    /// </returns>
    public override IPoint3 GetPointAtLength(double length)
    {
      return this.GetPointAtLength(length, DimensionKind.XYH);
    }

    /// <summary>
    /// Gets the point at length relative to <see cref="DimensionKind" />.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <param name="dimensionKind">The dimension kind.</param>
    /// <returns>
    /// Point.
    /// </returns>
    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
    {
      // The exact checks at 0 and at the full length return the stored endpoints, which avoids
      // solver error at the ends.
      if (length == 0.0)
      {
        return this.GetStartPoint();
      }

      double parabolaLength = this.GetLength(dimensionKind);

      if (length == parabolaLength)
      {
        return this.GetEndPoint();
      }

      // Past the end, in either sign, the point is extended in a straight line along the
      // out-tangent. The same holds for negative lengths when the parabola length is negative.
      if (System.Math.Abs(length) > System.Math.Abs(parabolaLength))
      {
        return ShapeUtils.GetPointAtLength(this.GetTangentOut(), length - parabolaLength, this.GetEndPoint());
      }

      switch (dimensionKind)
      {
        case DimensionKind.XY:
          var normalVector = this.Normal;
          var unitZ = Vector3D.UnitZ;
          // An XY length only equals the parabola's own arc length when the curve lies in the XY
          // plane. Otherwise the length is measured along the projected polyline.
          if (this.Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normalVector, ref unitZ, 1e-12))
          {
            return ShapeUtils.GetPointAtLength(this.GetShapeEvaluator(), this.CalculateHorizontalLength(length));
          }
          else
          {
            return ShapeUtils.GetPointAtLength(this.GetLineSegments(), length, dimensionKind);
          }
        case DimensionKind.XYZ:
        case DimensionKind.XYH:
          return ShapeUtils.GetPointAtLength(this.GetShapeEvaluator(), this.CalculateHorizontalLength(length));
      }

      return null;
    }

    /// <summary>
    /// Gets the point at length relative to <see cref="DimensionKind"/> and assigns the tangent as out parameter.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <param name="dimensionKind">The dimension kind.</param>
    /// <param name="tangent">The tangent.</param>
    /// <returns>Returns the point.</returns>
    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
    {
      // The tangent stays NaN for any dimension kind not handled below, and the result is then
      // null.
      tangent = Vector3D.NaN;

      if (length == 0.0)
      {
        tangent = this.GetTangentIn();
        return this.GetStartPoint();
      }

      double parabolaLength = this.GetLength(dimensionKind);

      if (length == parabolaLength)
      {
        tangent = this.GetTangentOut();
        return this.GetEndPoint();
      }

      if (System.Math.Abs(length) > System.Math.Abs(parabolaLength))
      {
        tangent = this.GetTangentOut();
        return ShapeUtils.GetPointAtLength(tangent, length - parabolaLength, this.GetEndPoint());
      }

      IPoint3 result = null;
      switch (dimensionKind)
      {
        case DimensionKind.XY:
          var normalVector = this.Normal;
          var unitZ = Vector3D.UnitZ;
          if (this.Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normalVector, ref unitZ, 1e-12))
          {
            result = ShapeUtils.GetPointAtLength(this.GetShapeEvaluator(), this.CalculateHorizontalLength(length));
            tangent = this.GetTangentAtPoint(result);
          }
          else
          {
            result = ShapeUtils.GetPointAtLength(this.GetLineSegments(), length, dimensionKind, out tangent);
          }

          break;
        case DimensionKind.XYZ:
        case DimensionKind.XYH:
          result = ShapeUtils.GetPointAtLength(this.GetShapeEvaluator(), this.CalculateHorizontalLength(length));
          tangent = this.GetTangentAtPoint(result);
          break;
      }

      return result;
    }

    /// <summary>
    /// Retrieves the point at the start of the curve.
    /// </summary>
    /// <returns>
    /// The <see cref="IPoint3" />.
    /// </returns>
    public override IPoint3 GetStartPoint() => this.Start;

    /// <summary>
    /// Gets the tangent at the given length at the curve.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <returns>
    /// Tangent vector.
    /// </returns>
    public override Vector3D GetTangentAtLength(double length)
    {
      return this.GetTangentAtLength(length, DimensionKind.XYH);
    }

    /// <summary>
    /// Gets the tangent at the given length at the curve.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <param name="dimensionKind">The dimension kind.</param>
    /// <returns>
    /// Tangent vector.
    /// </returns>
    public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
    {
      this.GetPointAtLength(length, dimensionKind, out var result);
      return result;
    }

    /// <summary>
    /// Retrieves the point at the end of the curve.
    /// </summary>
    /// <returns>
    /// The <see cref="IPoint3" />.
    /// </returns>
    public override IPoint3 GetEndPoint() => this.End;

    /// <summary>
    /// Calculates the length of the shape relative to XYH.
    /// </summary>
    /// <returns>
    /// length of the shape.
    /// </returns>
    public override double GetLength()
    {
      return this.GetLength(DimensionKind.XYH);
    }

    /// <summary>
    /// Calculates the length of the shape relative to given <see cref="DimensionKind" />.
    /// </summary>
    /// <param name="dimensionKind">The desired dimension kind.</param>
    /// <returns>
    /// length of the shape.
    /// </returns>
    public override double GetLength(DimensionKind dimensionKind)
    {
      // The length cache is created on first use. ClearCache empties it rather than dropping it,
      // so concurrent readers keep a valid dictionary.
      var result = this.CompareExchange(ref this.parabolaLength, () => new ConcurrentDictionary<DimensionKind, double>(), null);
      // The cached value depends only on geometry. Transform clears it, and any other change to
      // the fields must clear it too.
      return result.GetOrAdd(
        dimensionKind,
        dk =>
        {
          switch (dk)
          {
            case DimensionKind.XY:
              var normalVector = this.Normal;
              var unitZ = Vector3D.UnitZ;
              if (this.Dimension == DimensionKind.XY || Vector3D.AreParallel(ref normalVector, ref unitZ, 1e-12))
              {
                return CalculateLength(this.HorizontalLength, this.SlopeIn, this.SlopeOut);
              }
              else
              {
                return this.GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dk));
              }
            case DimensionKind.XYZ:
            case DimensionKind.XYH:
              return CalculateLength(this.HorizontalLength, this.SlopeIn, this.SlopeOut);
          }

          // Any unhandled dimension kind gives NaN, and that NaN is also cached.
          return double.NaN;
        });
    }

    /// <summary>
    /// Extends the bounding box of the shape.
    /// </summary>
    /// <param name="existingBoundingBox">The existing bounding box.</param>
    /// <remarks>
    /// Defined by reference so that we do less allocations.
    /// </remarks>
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      this.EvaluateLazy();
      existingBoundingBox.Merge(this.points);
    }

    /// <summary>
    /// Gets the construction <see cref="Alrinor.Sprout.Geometry.Contracts.IPoint3" /> of the shape.
    /// </summary>
    /// <returns>
    /// The <see cref="IEnumerable{IPoint3}" />.
    /// </returns>
    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      // Only the start is a construction vertex; the end is derived from the parameters.
      yield return this.start;
    }

    /// <summary>
    /// Removes the specified <see cref="IPoint3" /> from this shape.
    /// </summary>
    /// <param name="point">The <see cref="IPoint3" /> to be removed.</param>
    /// <param name="equalityComparer">The equality comparer.</param>
    /// <returns>
    /// A shape without the specified point.
    /// </returns>
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      // A null point removes nothing; in that case a null comparer is never checked.
      if (point == null)
      {
        return this;
      }

      if (equalityComparer == null)
      {
        throw new ArgumentNullException(nameof(equalityComparer));
      }

      if (equalityComparer.Equals(point, this.start))
      {
        // Removing the start point removes the whole shape, because the parabola cannot exist
        // without it.
        return null;
      }
      else
      {
        return this;
      }
    }

    /// <summary>
    /// Transforms this shape using the specified transform.
    /// </summary>
    /// <param name="transform">The transformation matrix.</param>
    /// <param name="context">Additional transformation information.</param>
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      // The context guards against shared shapes being transformed twice; a null context always
      // transforms.
      if (context == null || context.Add(this))
      {
        // The cache is cleared before the points move, so no stale length or polyline survives.
        this.ClearCache();
        this.start?.Transform(ref transform, context);
        this.end?.Transform(ref transform, context);
      }
    }

    /// <summary>
    /// Transforms this shape using the specified transform.
    /// </summary>
    /// <param name="shapeTransform">The shape transformation.</param>
    /// <param name="context">Additional transformation information.</param>
    /// <returns>
    /// True if transformed successfully; otherwise, false.
    /// </returns>
    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      if (context == null || context.Add(this))
      {
        this.ClearCache();
        if (this.start != null && this.end != null)
        {
          // This stops at the first failure, so the end may be left untransformed while the start
          // has already moved.
          return this.start.Transform(shapeTransform, context) && this.end.Transform(shapeTransform, context);
        }
      }

      return true;
    }

    /// <summary>
    /// Gets the tangent at the curve's start.
    /// </summary>
    /// <returns>
    /// The tangent at the start.
    /// </returns>
    public override Vector3D GetTangentIn() => new ParabolaEvaluator(this).GetTangentIn();

    /// <summary>
    /// Gets the tangent at the curve's end.
    /// </summary>
    /// <returns>
    /// The tangent at the end.
    /// </returns>
    public override Vector3D GetTangentOut() => new ParabolaEvaluator(this).GetTangentOut();

    /// <inheritdoc />
    public override ICurve GetReversed()
    {
      // The reversed curve starts at end and has a negated horizontal length, so it runs back over
      // the same ground. Its slope in is this curve's slope out, and k is recomputed for those
      // swapped slopes.
      return new Parabola(this.normal, this.end, -this.horizontalLength, this.SlopeOut, RateOfSlopeChange(-this.horizontalLength, this.SlopeOut, this.slopeIn), this.Dimension);
    }

    /// <summary>
    /// Gets all vertices of the shape <see cref="Alrinor.Sprout.Math.Vector3D" />.
    /// </summary>
    /// <returns>
    /// Vertices of the shape.
    /// </returns>
    public override IEnumerable<IPoint3> GetVertices()
    {
      this.EvaluateLazy();
      return this.points;
    }

    /// <summary>
    /// Gets the line segments of this shape.
    /// </summary>
    /// <returns>
    /// The <see cref="T:System.Collections.Generic.IEnumerable`1" />.
    /// </returns>
    public override IEnumerable<LineSegment> GetLineSegments()
    {
      this.EvaluateLazy();
      return LineSegment.Sequence(this.points, this.GetDimension());
    }

    /// <inheritdoc />
    protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitParabola(this);

    /// <summary>
    /// Clears the cache.
    /// </summary>
    protected virtual void ClearCache()
    {
      this.points = null;
      this.shapeEvaluator = null;
      this.parabolaLength?.Clear();
    }

    /// <summary>
    /// Evaluates the parabola lazy.
    /// </summary>
    protected virtual void EvaluateLazy()
    {
      // Locking makes sure that only one thread fills the point list. Readers outside the lock may
      // still see it while it is null.
      lock (this.SyncRoot)
      {
        if (this.points == null)
        {
          var evaluator = this.GetShapeEvaluator();
          this.points = new List<IPoint3>(evaluator.PointCount);
          evaluator.Evaluate(this.points);
        }
      }
    }

    /// <summary>
    /// This is the arc length of y = a·x² + b·x over [0, h], where y' = 2ax + b. For example, h =
    /// 100, slopeIn = 0 and slopeOut = 0.02 give a = 1E-4, and the integrand goes from 1 up to
    /// about 1.0002.
    /// </summary>
    private static double CalculateLength(double horizontalLength, double slopeIn, double slopeOut)
    {
      if (horizontalLength == 0)
      {
        return 0.0;
      }
      var a = (slopeOut - slopeIn) / (2 * horizontalLength);
      var b = slopeIn;

      var result = DoubleExponentialTransformation.Integrate(
        x =>
        {
          var y = 2 * a * x + b;
          return System.Math.Sqrt(1 + (y * y));
        },
        0.0,
        horizontalLength,
        1E-8);

      return result;
    }

    private double CalculateHorizontalLength(double lengthAlongCurve)
    {
      // The solver finds the horizontal distance x whose arc length equals lengthAlongCurve. The
      // bracket [0, L], or [L, 0] when L is negative, holds because the arc length is never
      // shorter than the horizontal distance. The tolerance is 1E-8 and the limit is 100
      // iterations.
      var result = FindRoots.OfFunction(
        length =>
        {
          var a = (this.SlopeOut - this.SlopeIn) / (2 * this.HorizontalLength);
          var b = this.SlopeIn;

          double Func(double x)
          {
            var y = 2 * a * x + b;
            return System.Math.Sqrt(1 + (y * y));
          }

          var l = DoubleExponentialTransformation.Integrate(
            Func,
            0.0,
            length,
            1E-8);

          return l - lengthAlongCurve;
        },
        lengthAlongCurve > 0.0 ? 0.0 : lengthAlongCurve,
        lengthAlongCurve < 0.0 ? 0.0 : lengthAlongCurve,
        1E-8,
        100);

      return result;
    }

    private IShapeEvaluator GetShapeEvaluator()
    {
      return this.CompareExchange(ref this.shapeEvaluator, () => ShapeEvaluatorProvider.GetEvaluator(this), null);
    }

    /// <summary>
    /// The tangent depends only on the point's X value, which is taken as the horizontal position
    /// along the parabola.
    /// </summary>
    private Vector3D GetTangentAtPoint(IPoint2 point)
    {
      return new ParabolaEvaluator(this).GetTangent(point.GetX());
    }
  }
}
