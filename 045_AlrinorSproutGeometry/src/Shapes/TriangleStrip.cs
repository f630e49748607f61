using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
  /// <summary>A list of vertices defining a list of triangles </summary>
  [Serializable]
  public class TriangleStrip : Face, IList<IPoint3>, ITriangleCollection
  {
    /// <summary>The list of vertices.</summary>
    [DataMember(Name = "p")]
    private readonly List<IPoint3> points;

    /// <summary>Initializes a new instance of the <see cref="TriangleStrip"/> class.</summary>
    /// <param name="dimension">
    /// The <see cref="DimensionKind"/> for the shape.
    /// </param>
    public TriangleStrip(DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      this.points = new List<IPoint3>();
    }

    /// <summary>Initializes a new instance of the <see cref="TriangleStrip"/> class.</summary>
    /// <param name="points">
    /// The <see cref="points"/> .
    /// </param>
    /// <param name="dimension">
    /// The <see cref="DimensionKind"/> for the shape.
    /// </param>
    public TriangleStrip(IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      this.points = new List<IPoint3>();

      if (points == null)
      {
        // The backing list is created before this check, but the exception leaves no usable
        // instance.
        throw new ArgumentNullException(nameof(points));
      }

      this.AddRange(points);
    }

    /// <summary>
    /// Gets or sets the capacity.
    /// </summary>
    public int Capacity
    {
      get => this.points.Capacity;
      set
      {
        // Zero and negative values are ignored. A value below Count still throws from List<T>.
        if (value > 0)
        {
          this.points.Capacity = value;
        }
      }
    }

    /// <summary>
    /// Gets the count.
    /// </summary>
    public int Count => this.points.Count;

    /// <summary>
    /// Gets the whether the <see cref="TriangleStrip"/> is read-only.
    /// </summary>
    public bool IsReadOnly => false;

    /// <summary>
    /// Gets the points that make the triangle strip.
    /// </summary>
    public IEnumerable<IPoint3> Points => this.points;

    /// <summary>
    /// Gets or sets the point at the given index.
    /// </summary>
    /// <param name="index">
    /// The 0-based index of the point.
    /// </param>
    public IPoint3 this[int index]
    {
      get => this.points[index];
      set
      {
        // Rejects null so that the strip holds no null points through this setter, Add or Insert.
        if (value == null)
        {
          throw new ArgumentNullException(nameof(value));
        }

        this.points[index] = value;
      }
    }

    /// <summary>
    /// Adds the specified point to the existing points in this triangle strip.
    /// The points is added right after the last point in the existing triangle strip,
    /// which results in a new triangle to be calculated.
    /// </summary>
    /// <param name="item">
    /// The point to be added to this triangle strip.
    /// </param>
    public void Add(IPoint3 item)
    {
      if (item == null)
      {
        throw new ArgumentNullException(nameof(item));
      }

      this.points.Add(item);
    }

    /// <summary>
    /// Appends the given sequence of points to the end of the list.
    /// Each point in the sequence is added individually yielding new triangles at each time.
    /// </summary>
    /// <param name="items">
    /// The items to add.
    /// </param>
    public void AddRange(IEnumerable<IPoint3> items)
    {
      if (items == null)
      {
        throw new ArgumentNullException(nameof(items));
      }

      this.points.Grow(items);

      // Every point goes through Add, so a null element throws ArgumentNullException, and the
      // points added before it stay in the strip.
      items.ForEach(this.Add);
    }

    /// <summary>
    /// Clears the list of points that makes up the triangle strip.
    /// </summary>
    public void Clear() => this.points.Clear();

    /// <summary>
    /// Returns whether the given point is part of the triangle strip.
    /// </summary>
    /// <param name="item">
    /// The point-to-be-tested for containment.
    /// </param>
    /// <returns>
    /// A value indicating whether the point is contained.
    /// </returns>
    public bool Contains(IPoint3 item) => this.points.Contains(item);

    /// <summary>
    /// Copies the contents from the triangle strip to the supplied array.
    /// </summary>
    /// <param name="array">
    /// The destination for the point.
    /// </param>
    /// <param name="arrayIndex">
    /// The index into the destination array where to start copying from.
    /// </param>
    public void CopyTo(IPoint3[] array, int arrayIndex) => this.points.CopyTo(array, arrayIndex);

    /// <inheritdoc />
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox) => existingBoundingBox.Merge(this.points);

    /// <inheritdoc />
    public override double GetArea() => this.GetArea(DimensionKind.XYH);

    /// <inheritdoc />
    public override double GetArea(DimensionKind dimensionKind) => this.GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));

    /// <inheritdoc />
    public override double GetPerimeter() => this.GetPerimeter(DimensionKind.XYH);

    /// <inheritdoc />
    public override double GetPerimeter(DimensionKind dimensionKind) => this.GetOuterLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));

    /// <inheritdoc />
    public override IEnumerable<IBoundary> GetBoundaries()
    {
      // A triangle strip exposes no boundaries, so this always yields an empty sequence.
      yield break;
    }

    /// <inheritdoc />
    public IEnumerator<IPoint3> GetEnumerator() => this.points.GetEnumerator();

    /// <summary>
    /// Returns the line segments of the triangles in the strip.
    /// </summary>
    /// <returns>
    /// The line segments.
    /// </returns>
    public IEnumerable<LineSegment> GetLineSegments()
    {
      List<IPoint3>.Enumerator enumerator = this.points.GetEnumerator();

      if (!enumerator.MoveNext())
      {
        yield break;
      }

      IPoint3 first = enumerator.Current;

      if (!enumerator.MoveNext())
      {
        yield break;
      }

      // Fewer than three points yield no segments. The edge between the first and second point is
      // emitted only for the first triangle.
      bool firstTriangleDone = false;
      IPoint3 second = enumerator.Current;

      while (enumerator.MoveNext())
      {
        IPoint3 third = enumerator.Current;

        yield return new LineSegment(second, third, DimensionKind.XYZ);
        yield return new LineSegment(first, third, DimensionKind.XYZ);

        if (!firstTriangleDone)
        {
          yield return new LineSegment(first, second, DimensionKind.XYZ);
          firstTriangleDone = true;
        }

        first = second;
        second = third;
      }
    }

    /// <inheritdoc />
    public override IEnumerable<Triangle> GetTriangles()
    {
      List<IPoint3>.Enumerator enumerator = this.points.GetEnumerator();

      if (!enumerator.MoveNext())
      {
        yield break;
      }

      IPoint3 first = enumerator.Current;

      if (!enumerator.MoveNext())
      {
        yield break;
      }

      IPoint3 second = enumerator.Current;

      while (enumerator.MoveNext())
      {
        IPoint3 third = enumerator.Current;

        // Triangle i uses points i, i+1 and i+2, so n points give n - 2 triangles. Five points
        // give three triangles, and fewer than three points give none.
        yield return new Triangle(first, second, third, DimensionKind.XYZ);

        first = second;
        second = third;
      }
    }

    /// <inheritdoc />
    public IEnumerable<IPoint3> GetVertices()
    {
      return this.points;
    }

    /// <summary>
    /// Returns the index of the given point.
    /// </summary>
    /// <param name="item">
    /// The item to seek.
    /// </param>
    /// <returns>
    /// The 0-based index of the given point in the triangle strip or -1 if none was found.
    /// </returns>
    public int IndexOf(IPoint3 item) => this.points.IndexOf(item);

    /// <summary>
    /// Inserts the given point at the given index.
    /// </summary>
    /// <param name="index">
    /// The index to insert. This index must be a valid index in the triangle strip.
    /// </param>
    /// <param name="item">
    /// The item to insert.
    /// </param>
    public void Insert(int index, IPoint3 item)
    {
      if (item == null)
      {
        throw new ArgumentNullException(nameof(item));
      }

      // An index equal to Count appends the point at the end, as List<T>.Insert allows.
      this.points.Insert(index, item);
    }

    /// <summary>
    /// Removes the given point from the triangle strip if found.
    /// </summary>
    /// <param name="item">
    /// The item to remove.
    /// </param>
    /// <returns>
    /// True if the point was removed from the triangle strip.
    /// </returns>
    public bool Remove(IPoint3 item) => this.points.Remove(item);

    /// <summary>
    /// Removes the point at the given index.
    /// </summary>
    /// <param name="index">
    /// The 0-based index of the item to be removed. This index must be a valid index for the triangle strip.
    /// </param>
    public void RemoveAt(int index) => this.points.RemoveAt(index);

    /// <summary>
    /// Returns a typed enumerator over the points from whcih this
    /// geometry can be recreated using its constructor, i.e. all necessary points.
    /// </summary>
    /// <returns>
    /// The enumerator.
    /// </returns>
    public override IEnumerable<IPoint3> GetConstructionVertices() => this.points;

    /// <inheritdoc />
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      if (point == null)
      {
        // A null point changes nothing and returns this instance without checking the comparer.
        return this;
      }

      if (equalityComparer == null)
      {
        throw new ArgumentNullException(nameof(equalityComparer));
      }

      // Returns this same instance when the point is absent, so callers can compare references to
      // detect no change.
      if (!this.GetConstructionVertices().Contains(point, equalityComparer))
      {
        return this;
      }

      // Every point equal to the given one under the comparer is removed, not just the first, and
      // the strip's dimension is kept.
      return new TriangleStrip(this.points.WhereNot(p => equalityComparer.Equals(point, p)), this.Dimension);
    }

    /// <inheritdoc />
    public override void Transform(
      ref Matrix4D transform,
      TransformationContext context)
    {
      // Points are transformed in place only when this strip is newly added to the context. A null
      // context always transforms them.
      if (context == null || context.Add(this))
      {
        foreach (IPoint3 point in this.points.WhereNotNull())
        {
          ((IShape)point).Transform(ref transform, context);
        }
      }
    }

    /// <inheritdoc />
    public override bool Transform(
      IShapeTransform shapeTransform,
      TransformationContext context)
    {
      if (context == null || context.Add(this))
      {
        foreach (IPoint3 point in this.points.WhereNotNull())
        {
          if (!((IShape)point).Transform(shapeTransform, context))
          {
            // Stops at the first point that fails and returns false. Points already transformed
            // keep their new coordinates.
            return false;
          }
        }
      }

      return true;
    }

    /// <inheritdoc />
    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

    /// <inheritdoc />
    protected internal override Shape Accept(ShapeVisitor visitor)
    {
      return visitor.VisitTriangleStrip(this);
    }

    IEnumerable<LineSegment> GetOuterLineSegments()
    {
      List<LineSegment> lineSegments = new List<LineSegment>();

      foreach (Triangle triangle in this.GetTriangles())
      {
        lineSegments.AddRange(triangle.GetLineSegments());
      }

      // An edge shared by two adjoining triangles appears twice in the list and is dropped, so
      // only edges occurring once, as judged by LineSegmentComparer, count toward the perimeter.
      // With four points there are two triangles and six edges; the shared edge between points 1
      // and 2 goes, leaving four.
      return lineSegments.GroupBy(lineSegment => lineSegment, LineSegmentComparer.Instance).Where(g => g.Count() == 1).Select(g => g.Key);
    }
  }
}
