using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Math = System.Math;
using Alrinor.Sprout.Math;
using MathUtil = Alrinor.Sprout.Math.MathUtil;

namespace Alrinor.Sprout.Geometry.Shapes
{
  [Serializable]
  public class LineSegment : Curve, IEquatable<LineSegment>, IIntersectable
  {
    public static bool AlmostEqual(LineSegment a, LineSegment b, double maximumError)
    {
      if (a == b)
        return true;
      if (a == null || b == null)
        return false;
      // Endpoints are compared in order, so a reversed segment is not almost equal.
      return Point3.AlmostEqual(a.Start, b.Start, maximumError) && Point3.AlmostEqual(a.End, b.End, maximumError);
    }

    public static bool AreEqual(LineSegment a, LineSegment b)
    {
      if (a == b)
        return true;
      if (a == null)
        return false;
      return a.Equals(b);
    }

    /// <summary>Creates a new <see cref="T:Alrinor.Sprout.Geometry.Shapes.LineSegment" /> object from an <see cref="T:Alrinor.Sprout.Geometry.Shapes.IndexedLineSegment" />
    /// object and a list of vertices.
    /// </summary>
    /// <param name="lineSegment">The <see cref="T:Alrinor.Sprout.Geometry.Shapes.IndexedLineSegment" /> object.</param>
    /// <param name="vertices">The vertices.</param>
    /// <returns>A new <see cref="T:Alrinor.Sprout.Geometry.Shapes.LineSegment" /> object.</returns>
    public static LineSegment FromIndexedLineSegment(IndexedLineSegment lineSegment, IList<IPoint3> vertices)
    {
      if (vertices == null)
        throw new ArgumentNullException("vertices");
      if (lineSegment == null)
        throw new ArgumentNullException("lineSegment");
      // Colour is carried over when the indexed segment has one.
      var colored = lineSegment as IColored;
      if (colored != null)
        return new ColoredLineSegment(vertices[lineSegment.Start], vertices[lineSegment.End], colored.GetColor());
      return new LineSegment(vertices[lineSegment.Start], vertices[lineSegment.End], DimensionKind.XYZ);
    }

    public LineSegment(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
    {
      // Fresh points ensure that a default segment never has null endpoints.
      start = new Point3();
      end = new Point3();
    }

    public LineSegment(IPoint3 start, IPoint3 end, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
    {
      this.Start = start;
      this.End = end;
    }

    /// <summary>
    /// A segment between two positions given as vectors.
    /// </summary>
    public LineSegment(Vector3D start, Vector3D end, DimensionKind dimension = DimensionKind.XYZ)
      : this(new Point3(start, dimension), new Point3(end, dimension), dimension)
    {
    }

    public static IEnumerable<LineSegment> Offset(IEnumerable<LineSegment> lineSegments, Vector3D offset, bool includeCrossLineSegments)
    {
      if (lineSegments == null)
        throw new ArgumentNullException("lineSegments");
      // After each segment, startEndPoint is set back to the original end and endStartPoint keeps
      // the offset end. The final cross segment therefore joins the last original end to its
      // offset copy.
      IPoint3 startEndPoint = null, endStartPoint = null;
      foreach (var lineSegment in lineSegments) {
        startEndPoint = new Point3(lineSegment.start.GetX() + offset.X, lineSegment.start.GetY() + offset.Y, lineSegment.start.GetZ() + offset.Z);
        endStartPoint = new Point3(lineSegment.end.GetX() + offset.X, lineSegment.end.GetY() + offset.Y, lineSegment.end.GetZ() + offset.Z);
        // With cross segments on, each original start is joined to its offset copy before the
        // offset segment is yielded. This lets the caller draw a ladder-like outline.
        if (includeCrossLineSegments)
          yield return new LineSegment(lineSegment.start, startEndPoint);
        yield return new LineSegment(startEndPoint, endStartPoint);
        startEndPoint = lineSegment.end;
      }
      // startEndPoint stays null only when the input is empty, so an empty input yields nothing.
      if (includeCrossLineSegments && startEndPoint != null)
        yield return new LineSegment(startEndPoint, endStartPoint);
    }

    public static IEnumerable<LineSegment> Sequence(IEnumerable<IPoint3> points, DimensionKind dimension, bool close = false)
    {
      if (points == null)
        throw new ArgumentNullException("points");
      if (dimension == DimensionKind.Undefined)
        dimension = DimensionKind.XYZ;
      using (var enumerator = points.GetEnumerator()) {
        if (enumerator.MoveNext()) {
          IPoint3 firstPoint = enumerator.Current;
          // Leading null points are skipped. If every point is null, no segments are produced.
          while (firstPoint == null && enumerator.MoveNext())
            firstPoint = enumerator.Current;
          if (firstPoint == null)
            yield break;
          IPoint3 currentPoint = firstPoint;
          int index = 0;
          while (enumerator.MoveNext()) {
            IPoint3 secondPoint = enumerator.Current;
            // Null points in the middle are skipped, and the chain joins the nearest non-null
            // neighbours.
            if (secondPoint == null)
              continue;
            yield return new LineSegment(currentPoint, secondPoint, dimension);
            currentPoint = secondPoint;
            ++index;
          }
          // index counts the segments produced. A closing segment is added only when close is set,
          // there are at least two segments and the chain does not already end at its first point.
          // For example, 3 points give 2 segments plus the closing third.
          if (index <= 1 || !close || firstPoint.Equals(currentPoint))
            yield break;
          yield return new LineSegment(currentPoint, firstPoint, dimension);
        }
      }
    }

    public static IEnumerable<LineSegment> Sequence(IEnumerable<IPoint2> points, double z, bool close = false)
    {
      if (points == null)
        throw new ArgumentNullException(nameof (points));
      using (var enumerator = points.GetEnumerator()) {
        if (enumerator.MoveNext()) {
          // Every 2D point is lifted to the same z in the XYH dimension.
          Point3 point3 = new Point3(enumerator.Current, z, DimensionKind.XYH), currentPoint = point3;
          while (enumerator.MoveNext()) {
            var point2 = new Point3(enumerator.Current, z, DimensionKind.XYH);
            yield return new LineSegment(currentPoint, point2);
            currentPoint = point2;
          }
          // This overload does not require two segments before closing. Two distinct points with
          // close set give the segment and its reverse.
          if (!close || point3.Equals(currentPoint))
            yield break;
          yield return new LineSegment(currentPoint, point3);
        }
      }
    }

    /// <summary>Returns a copy of <paramref name="lineSegment" /> as a <see cref="T:Alrinor.Sprout.Geometry.Shapes.Segment3" />.
    /// </summary>
    /// <param name="lineSegment">The line segment.</param>
    /// <returns>
    ///   <paramref name="lineSegment" /> as a <see cref="T:Alrinor.Sprout.Geometry.Shapes.Segment3" />.</returns>
    public static Segment3 ToSegment3(LineSegment lineSegment)
    {
      if (lineSegment == null)
        throw new ArgumentNullException("lineSegment");
      return new Segment3(lineSegment.Start, lineSegment.End);
    }

    public bool Contains(IPoint3 point)
    {
      if (point == null)
        throw new ArgumentNullException(nameof (point));
      return Point3.AreEqual(start, point) || Point3.AreEqual(end, point);
    }

    public bool Contains(IPoint3 point, double maximumError)
    {
      if (point == null)
        throw new ArgumentNullException(nameof (point));
      return Point3.AlmostEqual(start, point, maximumError) || Point3.AlmostEqual(end, point, maximumError);
    }

    public bool Contains(LineSegment other)
    {
      if (other == null)
        throw new ArgumentNullException("other");
      // Each endpoint of other has to coincide with one of this segment's endpoints. Points inside
      // the segment do not count, and a reversed segment is contained.
      return Contains(other.start) && Contains(other.end);
    }

    public bool Contains(LineSegment other, double maximumError)
    {
      if (other == null)
        throw new ArgumentNullException("other");
      return Contains(other.start, maximumError) && Contains(other.end, maximumError);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as LineSegment);
    }

    public override bool Equals(IShape other)
    {
      return Equals(other as LineSegment);
    }

    public bool Equals(LineSegment other)
    {
      if (other == null)
        return false;
      if (this == other)
        return true;
      // Direction matters: a segment and its reverse are not equal.
      return Point3.AreEqual(Start, other.Start) && Point3.AreEqual(End, other.End);
    }

    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      existingBoundingBox.Merge(this);
    }

    public override IPoint3 GetEndPoint()
    {
      return end;
    }

    /// <summary>Gets the length of this curve in the XYH dimension.</summary>
    /// <returns></returns>
    public override double GetLength()
    {
      // By default the length is measured in space, with height included.
      return GetLength(DimensionKind.XYH);
    }

    /// <summary>Gets the length of this curve.</summary>
    /// <param name="dimensionKind">The dimension.</param>
    /// <returns></returns>
    public override double GetLength(DimensionKind dimensionKind)
    {
      // A segment whose own dimension is XY is always measured in plan, whatever dimension is
      // asked for.
      return CalculateDistance(start, end, Dimension == DimensionKind.XY ? DimensionKind.XY : dimensionKind);
    }

    /// <summary>Serves as the default hash function.</summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode()
    {
      // End is weighted by 17 so that the hash depends on direction, matching Equals, which
      // compares Start with Start and End with End.
      return (Start?.GetHashCode() ?? 0) ^ (17 * End?.GetHashCode() ?? 0);
    }

    /// <summary>Gets the <see cref="T:Alrinor.Sprout.Geometry.Shapes.LineSegment" />s that represent this shape.</summary>
    /// <returns></returns>
    public override IEnumerable<LineSegment> GetLineSegments()
    {
      yield return this;
    }

    /// <summary>Gets the point at a given length along this curve.</summary>
    /// <param name="length">The length.</param>
    /// <returns></returns>
    public override IPoint3 GetPointAtLength(double length)
    {
      return GetPointAtLength(length, DimensionKind.XYH);
    }

    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
    {
      Vector3D tangent;
      return GetPointAtLength(length, dimensionKind, out tangent);
    }

    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
    {
      // Lengths at or beyond the ends are resolved here; the code below only places interior
      // points.
      IPoint3 boundaryPointAtLength = ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent);
      if (boundaryPointAtLength != null)
        return boundaryPointAtLength;
      Segment3 segment = LineSegment.ToSegment3(this);
      Segment3.ToVector3(ref segment, out tangent);
      // The raw vector is kept for the plan-length scaling below; only the tangent that is handed
      // out is normalized.
      Vector3D vector3D = MathUtil.ValueNaNAware(tangent);
      tangent.Normalize();
      switch (dimensionKind) {
        case DimensionKind.XY:
          // A plan length is converted to a length along the sloped segment by the ratio of
          // spatial to plan length. For a run of 3 and 4 with a rise of 12, the plan length is 5
          // and the spatial length is 13, so a plan length of 5 becomes 13.
          double num = vector3D.X * vector3D.X + vector3D.Y * vector3D.Y;
          if (num > 0.0) {
            length *= System.Math.Sqrt((num + vector3D.Z * vector3D.Z) / num);
            break;
          }
          // A vertical segment has no plan extent, so every plan length maps to the start point.
          return new Point3(Start);
        case DimensionKind.XYZ:
        case DimensionKind.XYH:
          break;
        // Dimensions other than XY, XYZ and XYH have no defined length, so no point is returned.
        default:
          return null;
      }
      vector3D.Normalize();
      vector3D *= length;
      return new Point3(Start.GetX() + vector3D.X, Start.GetY() + vector3D.Y, Start.GetZ() + vector3D.Z);
    }

    /// <summary>Gets the point where this curve starts.</summary>
    /// <returns></returns>
    public override IPoint3 GetStartPoint()
    {
      return start;
    }

    /// <summary>Gets the tangent at a length along this curve.</summary>
    /// <param name="length">The length.</param>
    /// <returns></returns>
    public override Vector3D GetTangentAtLength(double length)
    {
      return GetTangentIn();
    }

    public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
    {
      return GetTangentIn();
    }

    /// <summary>Gets the tangent coming into this <see cref="T:Alrinor.Sprout.Geometry.Contracts.ICurve" />.</summary>
    /// <returns></returns>
    public override Vector3D GetTangentIn()
    {
      Segment3 segment3 = LineSegment.ToSegment3(this);
      Vector3D vector3D;
      Segment3.ToVector3(ref segment3, out vector3D);
      return Vector3D.Normalize(MathUtil.ValueNaNAware(vector3D));
    }

    /// <summary>Gets the tangent going out of this <see cref="T:Alrinor.Sprout.Geometry.Contracts.ICurve" />.</summary>
    /// <returns></returns>
    public override Vector3D GetTangentOut()
    {
      return GetTangentIn();
    }

    /// <summary>Gets the reversed of this <see cref="T:Alrinor.Sprout.Geometry.Contracts.ICurve" />.</summary>
    /// <returns></returns>
    public override ICurve GetReversed()
    {
      return new LineSegment(end, start, Dimension);
    }

    /// <summary>Gets the vertices for use when drawing this shape.</summary>
    /// <returns></returns>
    public override IEnumerable<IPoint3> GetVertices()
    {
      yield return start;
      yield return end;
    }

    /// <summary>Determines whether this <see cref="T:Alrinor.Sprout.Geometry.Contracts.IIntersectable" /> intersects a ray.</summary>
    /// <param name="ray">The ray.</param>
    /// <param name="distanceToRay">The distance to <paramref name="ray" />.</param>
    /// <param name="tolerance">The tolerance.</param>
    /// <returns><c>null</c> if they don't intersect or a value between 0 and 1 indicating
    /// where the shapes intersect, i.e. 0 means the intersection happens at the start
    /// point, 0.5 means the intersection happens at the middle of this shape and 1 means
    /// the intersection happens at the end point.</returns>
    public double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
    {
      // Null endpoints are possible only through the fields, because the properties reject null.
      // In that case there is no distance, and NaN is reported.
      if (start == null || end == null) {
        distanceToRay = double.NaN;
        return null;
      }
      double parameter;
      distanceToRay = ray.Distance(this, tolerance, out parameter);
      // The value returned is the ray's parameter along this segment, from 0 at the start to 1 at
      // the end, and only within tolerance.
      if (distanceToRay <= tolerance)
        return parameter;
      return null;
    }

    /// <summary>Determines whether intersects this <see cref="T:Alrinor.Sprout.Geometry.Shapes.LineSegment" /> intersects the plane defined by a normal and a point on the plane.</summary>
    /// <param name="planeNormal">The plane normal.</param>
    /// <param name="planePoint">A point on the plane.</param>
    /// <returns>The intersection point or null if this shape doesn't intersect the plane.</returns>
    public IPoint3 IntersectsPlane(ref Vector3D planeNormal, IPoint3 planePoint)
    {
      // The ray starts at Start and uses the unit tangent, so the ray distance is a length along
      // the segment. Anything past GetLength lies beyond End.
      var ray3 = new Ray3(ShapeUtils.ValueNaNAware(Start).ToVector3(), MathUtil.ValueNaNAware(GetTangentIn()));
      ray3.IntersectsPlane(ref planeNormal, planePoint, out double? nullable);
      if (!nullable.HasValue || !(nullable.Value <= GetLength()))
        return null;
      var direction = ray3.Direction;
      direction *= nullable.Value;
      var position = ray3.Position;
      return new Point3(position + direction);
    }

    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      yield return start;
      yield return end;
    }

    /// <summary>Removes a point on this shape and returns the resulting shape.</summary>
    /// <param name="point">The point.</param>
    /// <param name="equalityComparer">The equality comparer.</param>
    /// <returns>The new shape or null if this shape disappears after removal of the point.</returns>
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      if (point == null)
        return this;
      if (equalityComparer == null)
        throw new ArgumentNullException("equalityComparer");
      var flag1 = equalityComparer.Equals(point, start);
      var flag2 = equalityComparer.Equals(point, end);
      // A segment whose two endpoints both match collapses completely.
      if (flag1 && flag2)
        return null;
      // When one endpoint is removed, the remaining endpoint is returned as the resulting shape.
      if (flag1)
        return end;
      return flag2 ? (IShape) start : this;
    }

    /// <summary>Applies a transform to this shape.</summary>
    /// <param name="transform">The transform matrix.</param>
    /// <param name="context">The context.</param>
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      // When the context declines this segment, it is skipped and its points are not transformed
      // again.
      if (context != null && !context.Add(this))
        return;
      start?.Transform(ref transform, context);
      end?.Transform(ref transform, context);
    }

    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      // Any failed endpoint transform stops the work and reports false, and the other endpoint may
      // already be changed. A declined context counts as success.
      if (context == null || context.Add(this)) {
        if (start != null && !start.Transform(shapeTransform, context))
          return false;
        if (end != null && !end.Transform(shapeTransform, context))
          return false;
      }
      return true;
    }

    protected internal override Shape Accept(ShapeVisitor visitor)
    {
      return visitor.VisitLineSegment(this);
    }

    private static double CalculateDistance(IPoint3 startPoint, IPoint3 endPoint, DimensionKind dimensionKind)
    {
      switch (dimensionKind)
      {
        case DimensionKind.XY:
          return LineSegment.CalculatePlaneDistance(startPoint, endPoint);
        case DimensionKind.XYZ:
        case DimensionKind.XYH:
          return LineSegment.CalculateDistance(startPoint, endPoint);
        default:
          return double.NaN;
      }
    }

    private static double CalculateDistance(IPoint3 startPoint, IPoint3 endPoint)
    {
      if (startPoint == null || endPoint == null)
        return double.NaN;
      return MathUtil.ValueNaNAware(Point3.VectorFromPoints(startPoint, endPoint)).Length();
    }

    private static double CalculatePlaneDistance(IPoint2 startPoint, IPoint2 endPoint)
    {
      if (startPoint == null || endPoint == null)
        return double.NaN;
      return MathUtil.ValueNaNAware(Point2.VectorFromPoints(startPoint, endPoint)).Length();
    }

    /// <summary>
    /// Short member names keep the serialized form compact. Deserialization writes the fields
    /// directly, bypassing the null checks in the properties.
    /// </summary>
    [DataMember(Name = "e")] private IPoint3 end;

    [DataMember(Name = "s")] private IPoint3 start;

    public IPoint3 End {
      get {
        return end;
      }
      set {
        if (value == null)
          throw new ArgumentNullException("value");
        end = value;
      }
    }

    public IPoint3 Start {
      get {
        return start;
      }
      set {
        if (value == null)
          throw new ArgumentNullException("value");
        start = value;
      }
    }
  }
}
