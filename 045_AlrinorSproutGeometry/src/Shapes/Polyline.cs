using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

using NLog;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geometry.Shapes
{
  /// <summary>
  /// Class representing a polyline constructed from <see cref="Curve"/> instances.
  /// </summary>
  /// 
  /// <remarks>
  /// Holds a collection of <see cref="ICurve"/> instances. Additional <see cref="LineSegment"/> instances are
  /// implicitly created to assure the polyline is curve-connected by always typing the end point of curve
  /// <em>n</em> to the start point of curve <em>n + 1</em>. The resulting polyline is treated like a single
  /// <see cref="Shape"/>, i.e. transformations and split operations are comprehensively performed for all
  /// machining vectors.
  /// </remarks>
  [Serializable()]
  public class Polyline : Curve, IList<ICurve>
  {
    /// <summary>
    /// List of curves belonging to this polyline.
    /// </summary>
    [DataMember(Name = "c")]
    private readonly List<ICurve> curves;

    /// <summary>
    /// List of all points which make up the polyline boundary.
    /// </summary>
    [NonSerialized]
    private List<IPoint3> boundary;

    /// <summary>
    /// Flag indicating whether the polyline needs preprocessing because it contains splines.
    /// </summary>
    [DataMember(Name = "np")]
    private bool needsPreprocessing;

    /// <summary>
    /// Preprocessed list of curves.
    /// </summary>
    [NonSerialized]
    private List<ICurve> preprocessedCurves;

    /// <summary>
    /// Creates an unbounded <see cref="Polyline"/> instance.
    /// </summary>
    /// 
    /// <param name="dimension">The dimension of the polyline.</param>
    ///
    public Polyline(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
    {
      this.curves = new List<ICurve>();
    }

    /// <summary>
    /// Creates a <see cref="Polyline"/> instance using the specified <see cref="ICurve"/> instances.
    /// Additional <see cref="LineSegment"/> instances are implicitly created to assure the
    /// polyline is curve-connected by always typing the end point of curve <em>n</em> to the start
    /// point of curve <em>n + 1</em>.
    /// </summary>
    /// 
    /// <param name="curves">Collection of curves used to construct the instance.</param>
    /// <param name="dimension">The dimension of the polyline.</param>
    ///
    public Polyline(IEnumerable<ICurve> curves, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
    {
      if (curves == null)
      {
        throw new ArgumentNullException(@"The curves must not be null.");
      }

      this.curves = new List<ICurve>();
      this.AddRange(curves);
    }

    /// <summary>
    /// Creates a <see cref="Polyline"/> instance using the specified points forming a
    /// <see cref="LineSegmentStrip"/> instance. 
    /// </summary>
    /// 
    /// <param name="points">The points used to construct the polyline.</param>
    /// <param name="dimension">The dimension of the polyline.</param>
    /// 
    public Polyline(IEnumerable<IPoint3> points, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
    {
      if (points == null)
      {
        throw new ArgumentNullException(@"The points must not be null.");
      }

      this.curves = new List<ICurve>();
      this.Add(new LineSegmentStrip(points, dimension));
    }

    /// <summary>
    /// Gets the <see cref="Polyline"/> boundary.
    /// </summary>
    public IBoundary Boundary
    {
      get
      {
        this.EvaluateBoundaryLazy();

        Boundary boundary = null;

        // Fewer than two boundary points cannot form a boundary, so null is returned.
        if (this.boundary != null &&
            this.boundary.Count >= 2)
        {
          boundary = new Boundary(this.boundary, BoundaryKind.Unknown, this.Dimension);

          if (this.Offsets != null)
          {
            boundary.Offsets = this.Offsets;
          }
        }

        return boundary;
      }
    }

    /// <summary>
    /// Gets or sets the number of curves that the polyline can contain without resizing.
    /// </summary>
    public int Capacity
    {
      get { return this.curves.Capacity; }
      set
      {
        // Zero or negative values are ignored instead of raising an exception.
        if (value > 0)
        {
          this.curves.Capacity = value;
        }
      }
    }

    /// <summary>
    /// Gets the number of curves contained within the polyline.
    /// </summary>
    public int Count => this.curves.Count;

    /// <summary>
    /// Gets the curves belonging to this polyline.
    /// </summary>
    public IEnumerable<ICurve> Curves => this.curves;

    /// <summary>
    /// Gets a flag indicating whether the polyline is closed.
    /// </summary>
    /// <remarks>
    /// A polyline is considered to be closed if it is not empty, if the start point of the first
    /// curve and the end point of the last curve are both in the maximum error limit and if it
    /// contains at least one line segment of non-zero length.
    /// Additionally, all curves must be connected to each other.
    /// </remarks>
    public override bool IsClosed
    {
      get
      {
        if (this.Count == 0)
        {
          return false;
        }

        var maximumError = MaximumError;
        var dimension = this.Dimension;
        var startPoint = this.GetStartPoint();
        var endPoint = this.GetEndPoint();

        // A polyline whose ends meet but whose line segments all have zero length, such as a
        // single point, does not count as closed.
        if (startPoint == null ||
            endPoint == null ||
            !Point3.AlmostEqual(dimension, startPoint, endPoint, maximumError) ||
            !this.GetLineSegments().Any(l => l.GetLength() > 0))
        {
          return false;
        }

        // Connection is checked on the preprocessed curves, so splines merged across a joint are
        // judged as one curve.
        using (var enumerator = this.GetPreprocessedCurves().GetEnumerator())
        {
          if (!enumerator.MoveNext())
          {
            return false;
          }

          var previous = enumerator.Current;

          while (enumerator.MoveNext())
          {
            var curve = enumerator.Current;

            if (!Point3.AlmostEqual(dimension, curve.GetStartPoint(), previous.GetEndPoint(), maximumError))
            {
              return false;
            }

            previous = curve;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the <see cref="Polyline"/> is
    /// read-only.
    /// </summary>
    public bool IsReadOnly => false;

    /// <summary>
    /// Gets the preprocessed curves of this polyline.
    /// </summary>
    public IEnumerable<ICurve> PreprocessedCurves => this.GetPreprocessedCurves();

    /// <summary>
    /// Gets or sets a curve of the polyline using its index.
    /// </summary>
    /// <param name="index">The index of the curve.</param>
    /// <returns>The curve at the specified index.</returns>
    public ICurve this[int index]
    {
      get
      {
        return this.curves[index];
      }

      set
      {
        if (value == null)
        {
          throw new ArgumentNullException(@"The curve must not be null.");
        }

        this.curves[index] = value;
        // The preprocessing flag only considers the new curve; a replaced spline does not clear
        // it.
        this.UpdateNeedsPreprocessing(value);
      }
    }

    /// <summary>
    /// Adds a curve at the end of this polyline.
    /// </summary>
    /// 
    /// <param name="item">The curve that should be added to the polyline.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="item"/> is <c>null</c>.</exception>
    public void Add(ICurve item)
    {
      if (item == null)
      {
        throw new ArgumentNullException(@"The curve must not be null.");
      }

      this.curves.Add(item);
      this.UpdateNeedsPreprocessing(item);
    }

    /// <summary>
    /// Adds a range of curves at the end of this polyline.
    /// </summary>
    /// 
    /// <param name="items">A collection of curves that should be added to the polyline.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="items"/> is <c>null</c>.</exception>
    public void AddRange(IEnumerable<ICurve> items)
    {
      if (items == null)
      {
        throw new ArgumentNullException(@"The collection of curves must not be null.");
      }

      // Capacity is grown for the whole range first; each curve is still added through Add so null
      // checks and the preprocessing flag apply per item.
      this.curves.Grow(items);
      items.ForEach(this.Add);
    }

    /// <summary>
    /// Removes all curves from this polyline.
    /// </summary>
    public void Clear()
    {
      this.curves.Clear();
      this.needsPreprocessing = false;
      this.preprocessedCurves = null;
      this.boundary = null;
    }

    /// <summary>
    /// Determines whether the polyline contains the specified curve.
    /// </summary>
    /// 
    /// <param name="item">The curve that should be checked for.</param>
    /// <returns><c>true</c> if <paramref name="item"/> was found within this polyline, otherwise <c>false</c>.</returns>
    public bool Contains(ICurve item)
    {
      return this.curves.Contains(item);
    }

    /// <summary>
    /// Copies the curves of this polyline into an array.
    /// </summary>
    /// 
    /// <param name="array">The array which will receive the curves.</param>
    /// <param name="arrayIndex">The index within <paramref name="array"/> from which to start copying the curves within this polyline.</param>
    public void CopyTo(ICurve[] array, int arrayIndex)
    {
      this.curves.CopyTo(array, arrayIndex);
    }

    /// <summary> 
    /// Extends the existing bounding box so that it also contains another
    /// set of points.
    /// </summary> 
    ///
    /// <param name="existingBoundingBox"> 
    /// The existing bounding box that should be enlarged so
    /// that the additional points will be contained within.
    /// </param> 
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      foreach (var curve in this.GetPreprocessedCurves())
      {
        curve.ExtendBoundingBox(ref existingBoundingBox);
      }
    }
    
    /// <inheritdoc />
    public override IEnumerable<IPoint3> GetConstructionVertices()
    {
      return GetSequenceWithoutDuplicates(from c in curves from p in c.GetConstructionVertices() select p);
    }

    /// <summary>
    /// Gets the end point of this polyline.
    /// </summary>
    /// <returns>The point representing the end point as an <see cref="IPoint3"/> instance.</returns>
    /// <exception cref="InvalidOperationException">Thrown if polyline is empty.</exception>
    public override IPoint3 GetEndPoint()
    {
      this.ThrowIfEmpty();
      return this.curves.Back().GetEndPoint();
    }

    /// <summary>
    /// Gets an enumerator used to iterate over the curves of this polyline.
    /// </summary>
    /// 
    /// <returns>An enumerator used to iterate over the curves belonging to this polyline.</returns>
    public IEnumerator<ICurve> GetEnumerator()
    {
      return this.curves.GetEnumerator();
    }

    /// <summary>
    /// Gets the length of this polyline.
    /// </summary>
    /// 
    /// <returns>The length of this polyline.</returns>
    public override double GetLength()
    {
      // The default length uses XYH rather than the polyline's own dimension.
      return this.GetLength(DimensionKind.XYH);
    }

    /// <summary>
    /// Gets the length of this polyline w.r.t. to the specified dimension.
    /// </summary>
    /// 
    /// <param name="dimensionKind">The dimension kind which should be considered when calculating the length.</param>
    /// <returns>The length of this polyline.</returns>
    public override double GetLength(DimensionKind dimensionKind)
    {
      if (this.Count > 0)
      {
        return this.GetPreprocessedCurves().Sum(curve => curve.GetLength(dimensionKind));
      }
      else
      {
        // An empty polyline has no length, reported as NaN rather than zero.
        return double.NaN;
      }
    }

    /// <summary>
    /// Gets a collection of line segments describing and forming this curve.
    /// </summary>
    /// 
    /// <returns>An enumerable collection of line segments.</returns>
    public override IEnumerable<LineSegment> GetLineSegments()
    {
      return this.GetPreprocessedCurves().SelectMany(c => c.GetLineSegments());
    }

    /// <summary>
    /// Gets the point at the specified <paramref name="length"/>.
    /// </summary>
    /// 
    /// <param name="length">Distance from the start of the polyline as measured along the polyline.</param>
    /// <returns>The query point as an <see cref="IPoint3"/> instance.</returns>
    public override IPoint3 GetPointAtLength(double length)
    {
      return this.GetPointAtLength(length, DimensionKind.XYH);
    }

    /// <summary>
    /// Gets the point at the specified <paramref name="length"/>.
    /// </summary>
    /// 
    /// <param name="length">Distance from the start of the polyline as measured along the polyline.</param>
    /// <param name="dimensionKind">The dimension kind which should be considered w.r.t. the arc length calculation.</param>
    /// <returns>The query point as an <see cref="IPoint3"/> instance.</returns>
    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind)
    {
      // The boundary point list is tried first; if it gives no result the curves are walked, and
      // past the end the end point is returned.
      return ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind)
        ?? ShapeUtils.GetPointAtLength(this.GetPreprocessedCurves(), length, dimensionKind)
        ?? this.GetEndPoint();
    }

    /// <summary>
    /// Gets the point at the specified <paramref name="length"/>.
    /// </summary>
    /// 
    /// <param name="length">Distance from the start of the polyline as measured along the polyline.</param>
    /// <param name="dimensionKind">The dimension kind which should be considered w.r.t. the query.</param>
    /// <param name="tangent">Tangent vector at the given <paramref name="length"/>.</param>
    /// <returns>The query point as an <see cref="IPoint3"/> instance.</returns>
    public override IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent)
    {
      return ShapeUtils.GetBoundaryPointAtLength(this, length, dimensionKind, out tangent)
        ?? ShapeUtils.GetPointAtLength(this.GetPreprocessedCurves(), length, dimensionKind, out tangent)
        ?? this.GetEndPoint();
    }
    
    /// <summary>
    /// Gets the start point of the polyline.
    /// </summary>
    /// <returns>The point representing the start point as an <see cref="IPoint3"/> instance.</returns>
    /// <exception cref="InvalidOperationException">Thrown if polyline is empty.</exception>
    public override IPoint3 GetStartPoint()
    {
      this.ThrowIfEmpty();
      return this.curves.Front().GetStartPoint();
    }

    /// <summary>
    /// Gets the tangent vector at a distance <paramref name="length"/> from
    /// the start of the polyline. The <paramref name="length"/> shall be measured
    /// along the polyline.
    /// </summary>
    /// 
    /// <param name="length">The distance from the start of the polyline as measured along the polyline.</param>
    /// <returns>The tangent vector at the given distance <paramref name="length"/>.</returns>
    public override Vector3D GetTangentAtLength(double length)
    {
      return this.GetTangentAtLength(length, DimensionKind.XYH);
    }

    /// <summary>
    /// Gets the tangent vector at a distance <paramref name="length"/> from
    /// the start of the polyline. The <paramref name="length"/> shall be measured
    /// along the polyline.
    /// </summary>
    /// 
    /// <param name="length">The distance from the start of the polyline as measured along the polyline.</param>
    /// <param name="dimensionKind">The dimension which should be considered w.r.t. the arc length calculation.</param>
    /// <returns>The query tangent vector as a <see cref="Vector3D"/> instance.</returns>
    public override Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind)
    {
      var result = ShapeUtils.GetBoundaryTangentAtLength(this, length, dimensionKind);

      // A NaN tangent signals that the boundary lookup failed, so the preprocessed curves are used
      // instead.
      if (result.IsNaN)
      {
        result = ShapeUtils.GetTangentAtLength(this.GetPreprocessedCurves(), length, dimensionKind);
      }

      return result;
    }

    /// <summary>
    /// Gets the tangent vector at the start point.
    /// </summary>
    /// <returns>The tangent vector at the polyline's start point.</returns>
    public override Vector3D GetTangentIn()
    {
      this.ThrowIfEmpty();
      return this.curves.Front().GetTangentIn();
    }

    /// <summary>
    /// Gets the tangent vector at the end point.
    /// </summary>
    /// <returns>The tangent vector at the polyline's end point.</returns>
    public override Vector3D GetTangentOut()
    {
      this.ThrowIfEmpty();
      return this.curves.Back().GetTangentOut();
    }

    /// <inheritdoc />
    public override ICurve GetReversed()
    {
      return new Polyline(this.curves.Select(c => c.GetReversed()).Reverse(), this.Dimension);
    }

    /// <inheritdoc />
    public override IEnumerable<IPoint3> GetVertices()
    {
      this.EvaluateBoundaryLazy();
      // May be an empty list, and holds no closing duplicate of the start point for closed
      // polylines.
      return this.boundary;
    }

    /// <inheritdoc />
    public override bool Equals(IShape other)
    {
      return other is Polyline polyline &&
             (ReferenceEquals(this, other) ||
              Sequence.Equals(this.Curves, polyline.Curves));
    }

    /// <summary>
    /// Determines the index of a specific <paramref name="item"/> in the list.
    /// </summary>
    /// 
    /// <param name="item">The object to locate in the polyline.</param>
    /// <returns>
    /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
    /// </returns>
    public int IndexOf(ICurve item)
    {
      return this.curves.IndexOf(item);
    }

    /// <summary>
    /// Inserts an item to the polyline at the specified index.
    /// </summary>
    /// 
    /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
    /// <param name="item">The object to insert into the polyline.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="item"/> is <c>null</c>.</exception>
    public void Insert(int index, ICurve item)
    {
      if (item == null)
      {
        throw new ArgumentNullException(@"The curve must not be null.");
      }

      this.curves.Insert(index, item);
      this.UpdateNeedsPreprocessing(item);
    }

    /// <summary>
    /// Closes the <see cref="Polyline"/> by adding a line segment from the end of this polyline
    /// to the beginning of this polyline.
    /// </summary>
    /// 
    /// <returns>The closed <see cref="Polyline"/> as a new instance of the same type.</returns>
    public Polyline MakeClosed()
    {
      // An empty or already closed polyline is returned itself, not a copy, so callers may receive
      // this instance.
      if (this.IsClosed || this.curves.Count == 0)
      {
        return this;
      }

      var newPolyline = new Polyline(this.Dimension);
      var last        = this.curves.Count;
      ICurve closingCurve;

      // If the last curve is a line segment strip, there is no need to add an extra
      // segment. Instead, the strip is extended by the start point of this polyline.
      if (this.curves[last - 1] is LineSegmentStrip lineSegmentStrip)
      {
        // The last strip is replaced by an extended copy instead of being modified, leaving this
        // polyline unchanged.
        --last;
        
        // Create a copy of the original segment strip and append the start point
        // of this polyline as the closing point.
        closingCurve = new LineSegmentStrip(lineSegmentStrip, lineSegmentStrip.Dimension)
        {
          this.GetStartPoint()
        };
      }
      else
      {
        // Create a new line segment from the last to the first point.
        closingCurve = new LineSegment(this.GetEndPoint(), this.GetStartPoint(), this.Dimension);
      }
      
      // Copy all original curves to the new polyline.
      for (int i = 0; i < last; ++i)
      {
        // The original curve instances are shared with the new polyline, not copied.
        newPolyline.Add(this.curves[i]);
      }

      // Add the closing line or line segment strip.
      newPolyline.Add(closingCurve);

      return newPolyline;
    }
    
    /// <summary>
    /// Removes the first occurrence of a specific object from the polyline.
    /// </summary>
    /// 
    /// <param name="item">The object to remove from the polyline.</param>
    /// <returns>
    /// <c>true</c> if item was successfully removed from the polyline; otherwise, <c>false</c>.
    /// This method also returns <c>false</c> if <paramref name="item"/> is not found in the polyline.
    /// </returns>
    public bool Remove(ICurve item)
    {
      var result = this.curves.Remove(item);

      if (result)
      {
        // Removal passes the removed curve so the flag is recomputed only when a spline leaves.
        this.UpdateNeedsPreprocessing(null, item);
      }

      return result;
    }

    /// <summary>
    /// Removes the <see cref="ICurve"/> instance at the specified index.
    /// </summary>
    /// 
    /// <param name="index">The zero-based index of the curve to remove.</param>
    public void RemoveAt(int index)
    {
      var c = this.curves[index];
      this.curves.RemoveAt(index);

      this.UpdateNeedsPreprocessing(null, c);
    }

    /// <inheritdoc />
    public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
    {
      if (point == null)
      {
        return this;
      }

      if (equalityComparer == null)
      {
        throw new ArgumentNullException(nameof(equalityComparer));
      }

      // When the point is no construction vertex the polyline itself is returned unchanged.
      if (!this.GetConstructionVertices().Contains(point, equalityComparer))
      {
        return this;
      }

      var cs = new List<ICurve>();
      IPoint3 pp = null;
      IPoint3 end = null;
      
      foreach (var c in this.curves)
      {
        // Each curve removes the point itself; null means nothing of the curve is left.
        var sc = c.RemovePoint(point, equalityComparer);
        
        if (sc != null)
        {
          var ps = sc.GetConstructionVertices().ToList();
          
          if (ps.Any())
          {
            var start = c.GetStartPoint();
        
            if (sc is ICurve curve)
            {
              var csp = curve.GetStartPoint();
              
              // A bridging segment is only added when the original curve started at the previous
              // curve's original end, so gaps already present in the input are not filled.
              if (pp != null &&
                  !Point3.AreEqual(csp, pp) &&
                  Point3.AreEqual(start, end))
              {
                cs.Add(new LineSegment(pp, csp, this.Dimension));
              }
                
              cs.Add(curve);
              pp = curve.GetEndPoint();
            }
            else if (ps.Count == 1)
            {
              if (pp != null &&
                  !Point3.AreEqual(ps[0], pp) &&
                  Point3.AreEqual(start, end))
              {
                cs.Add(new LineSegment(pp, ps[0], this.Dimension));
              }
                
              pp = ps[0];
            }
          }
        }

        // The original end is recorded even for removed curves so the next connection test
        // compares original geometry.
        end = c.GetEndPoint();
      }

      // Null is returned when nothing is left, so callers must handle both null and this instance.
      return cs.Count == 0 ? null : new Polyline(cs, this.Dimension);
    }
    
    /// <summary>
    /// Transform the geometry of the shape w.r.t. a specified transformation matrix.
    /// </summary>
    /// <param name="transform">The transformation matrix.</param>
    /// <param name="context">The transformation context.</param>
    public override void Transform(ref Matrix4D transform, TransformationContext context)
    {
      // The context records visited shapes, so a shared polyline is transformed only once per
      // transformation.
      if (context == null || context.Add(this))
      {
        this.boundary = null;
        this.preprocessedCurves = null;

        foreach (var curve in this.curves.WhereNotNull())
        {
          curve.Transform(ref transform, context);
        }
      }
    }

    /// <summary>
    /// Transform the geometry of the shape w.r.t. a specified transformation matrix. The transformation
    /// might not be possible if the one of the underliying shapes cannot be transformed using the given
    /// transformation. The method will return <c>false</c> if one of the underlying shapes failed to
    /// transform.
    /// </summary>
    /// <param name="shapeTransform">The shape transformation.</param>
    /// <param name="context">The transformation context.</param>
    /// <returns>
    /// A value indicating whether transformation was performed (<c>true</c>)
    /// otherwise (<c>false</c>).
    /// </returns>
    public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
    {
      if (context == null || context.Add(this))
      {
        // The boundary and the preprocessed list are cleared before the curves change, since the
        // preprocessed list may hold merged splines that are not transformed here.
        this.boundary = null;
        this.preprocessedCurves = null;

        foreach (var s in this.curves.WhereNotNull())
        {
          if (!s.Transform(shapeTransform, context))
          {
            // Curves before the failing one are already transformed, so a false result can leave
            // the polyline partly transformed.
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Reconstruct the shape.
    /// </summary>
    /// <returns>
    /// <c>true</c> if reconstructed, otherwise <c>false</c>.
    /// </returns>
    public override bool ReConstruct()
    {
      var result = false;

      foreach (var curve in this.curves.WhereNotNull())
      {
        if (curve.ReConstruct())
        {
          result = true;
        }
      }

      // The boundary is only reset when at least one curve was actually reconstructed.
      if (result)
      {
        this.boundary = null;
      }

      return result;
    }

    /// <summary>
    /// Retrieves an enumerator.
    /// </summary>
    /// 
    /// <returns>An enumerator.</returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
    
    /// <summary>
    /// Gets the <see cref="Boundary"/> instance of the polyline with the specified kind.
    /// </summary>
    /// 
    /// <param name="boundaryKind">Kind of the boundary. (Either <see cref="BoundaryKind.Inner" /> or <see cref="BoundaryKind.Outer" />)</param>
    /// 
    /// <returns>The boundary instance.</returns>
    internal IBoundary GetBoundaryOfKind(BoundaryKind boundaryKind)
    {
      this.EvaluateBoundaryLazy();

      Boundary boundary = null;

      if (this.boundary != null &&
          this.boundary.Count >= 2)
      {
        boundary = new Boundary(this.boundary, boundaryKind, this.Dimension);

        if (this.Offsets != null)
        {
          boundary.Offsets = this.Offsets;
        }
      }

      return boundary;
    }

    /// <summary>
    /// Gets the curves of this polyline.
    /// </summary>
    /// 
    /// <returns>An enumerable collection of <see cref="ICurve"/> instances.</returns>
    internal IEnumerable<ICurve> GetPreprocessedCurves()
    {
      // Without any spline the original list is used as is, so no copy or lock is needed.
      if (!this.needsPreprocessing)
      {
        return this.curves;
      }

      // The preprocessed list is built once under the lock and cached until
      // UpdateNeedsPreprocessing, Clear or another mutation resets it to null.
      lock (this.SyncRoot)
      {
        if (this.preprocessedCurves != null)
        {
          return this.preprocessedCurves;
        }

        var maximumError = MaximumError;
        var dimension = this.Dimension;
        var curvesEnumerator = this.curves.GetEnumerator();

        if (curvesEnumerator.MoveNext())
        {
          this.preprocessedCurves = new List<ICurve>(this.curves.Count);
          var c = curvesEnumerator.Current;

          // Add the first curve right away unless it is a spline.
          if (!(c is Spline))
          {
            this.preprocessedCurves.Add(c);
          }

          var p = c;
        
          while (curvesEnumerator.MoveNext())
          {
            c = curvesEnumerator.Current;

            var splineNext = c as Spline;

            if (p is Spline splinePrev)
            {
              if (splineNext != null &&
                  Point3.AlmostEqual(dimension, splinePrev.GetEndPoint(), c.GetStartPoint(), maximumError))
              {
                // This is a tricky code path! We have two (fit-)spline segments that should
                // and can be merged. However, we need to be wary about the fact that the first
                // segment may currently be the last item in the array of preprocessed segments
                // so we have to use replace instead of remove/add.
                var merged = Spline.Concat(splinePrev, splineNext);

                // The previous spline is in the list only if it was appended already, which
                // happens once a non-spline or unconnected curve followed it; only then is it
                // replaced in place, otherwise the merged spline stays pending in p.
                if (this.preprocessedCurves.Count > 0 &&
                    ReferenceEquals(this.preprocessedCurves.Last(), splinePrev))
                {
                  this.preprocessedCurves[this.preprocessedCurves.Count - 1] = merged;
                }
                
                p = merged;
                continue;
              }
              else
              {
                // Set the next curve of the previous spline to the current curve
                // which MAY be a spline but we have already handled this situation
                // above which, consequently, means we have a following line or line
                // segment strip.
                splinePrev.NextShape = c;
                
                if (this.preprocessedCurves.Count == 0 || !ReferenceEquals(this.preprocessedCurves.Last(), splinePrev))
                {
                  this.preprocessedCurves.Add(splinePrev);
                }
              }
            }
            else if (splineNext != null)
            {
              // Set the previous shape of the current segment if its a spline.
              splineNext.PreviousShape = p;
            }
      
            this.preprocessedCurves.Add(c);
            p = c;
          }

          // An empty list here means every curve was merged into one pending spline in p, which
          // must still be appended.
          if (this.preprocessedCurves.Count == 0)
          {
            this.preprocessedCurves.Add(p);
          }
          else
          {
            c = this.preprocessedCurves.Front();

            // Link a spline at the beginning to the end of the polyline.
            if (c is Spline cs)
            {
              // When the last and first curves are both splines meeting within the maximum error,
              // the last entry is replaced by a spline joining both and the first entry is
              // dropped, so a closed run of splines becomes a single spline across the seam.
              if (p is Spline ps &&
                  Point3.AlmostEqual(dimension, p.GetEndPoint(), c.GetStartPoint(), maximumError))
              {
                var joined = Spline.Concat(ps, cs);
                joined.NextShape = cs.NextShape;
                this.preprocessedCurves[this.preprocessedCurves.Count - 1] = joined;

                this.preprocessedCurves.RemoveAt(0);
                c = this.preprocessedCurves.Front();
              }

              // With only one curve left there is no separate last shape to link to, so a lone
              // closed spline is not linked to itself.
              if (this.preprocessedCurves.Count > 1)
              {
                var n = this.preprocessedCurves.Last();

                if (Point3.AlmostEqual(dimension, c.GetStartPoint(), n.GetEndPoint(), maximumError))
                {
                  // The polyline starts with a spline and is closed, so the spline is linked
                  // to the last shape of the polyline.
                  cs.PreviousShape = n;
                }
              }
            }

            // The check runs against c, which may have changed after the seam merge, so the last
            // spline is linked to whatever now starts the list.
            if (this.preprocessedCurves.Count > 1)
            {
              cs = this.preprocessedCurves.Last() as Spline;

              if (cs != null &&
                  Point3.AlmostEqual(this.Dimension, c.GetStartPoint(), cs.GetEndPoint(), maximumError))
              {
                // The polyline ends with a spline and is closed, so the spline is linked
                // to the first shape of the polyline.
                cs.NextShape = c;
              }
            }
          }

          return this.preprocessedCurves;
        }
      }

      // Reached only for an empty curve list while preprocessing is flagged, returning the empty
      // original list.
      return this.curves;
    }

    #region Shape overrides

    /// <summary>
    /// Accepts a visitor in order to get the corresponding double typed shape.
    /// </summary>
    /// 
    /// <param name="visitor">The visitor.</param>
    /// <returns>The double typed shape.</returns>
    protected internal override Shape Accept(ShapeVisitor visitor)
    {
      return visitor.VisitPolyline(this);
    }

    /// <summary>
    /// Indicates that the dimension of this shape is about to change. Allows
    /// derived shape to do additional conversions
    /// </summary>
    /// <param name="oldDimension">The old dimension.</param>
    /// <param name="newDimension">The new dimension.</param>
    /// <returns>A possibly changed new shape dimension.</returns>
    protected override DimensionKind DimensionChanging(DimensionKind oldDimension, DimensionKind newDimension)
    {
      // Only curves that are Shape instances take the new dimension; the cached boundary is
      // dropped because points are compared per dimension.
      this.Curves.OfType<Shape>().ForEach(s => s.Dimension = newDimension);
      this.boundary = null;

      return newDimension;
    }

    #endregion Shape overrides

    /// <summary>
    /// Gets a value indicating whether the specified curve requires preprocessing into
    /// a series of linear curves and splines where two splines should be joined to a
    /// fit spline.
    /// </summary>
    /// 
    /// <param name="curve">The curve that was added to or removed.</param>
    /// <returns><c>true</c> if the specified curve needs preprocessing.</returns>
    private static bool NeedsPreprocessing(ICurve curve)
    {
      return curve is Spline;
    }
    
    /// <summary>
    /// Evaluates the boundary of the polyline on demand.
    /// </summary>
    private void EvaluateBoundaryLazy()
    {
      lock (this.SyncRoot)
      {
        if (this.boundary != null)
        {
          return;
        }

        var maximumError = MaximumError;
        var dimension    = this.Dimension;
        IPoint3 last     = null;

        this.boundary = new List<IPoint3>();

        foreach (var curve in this.GetPreprocessedCurves())
        {
          var index = 0;
          
          foreach (var ls in curve.GetLineSegments())
          {
            // A start point is only added for the very first segment, or when a curve's first
            // segment does not continue from the last stored point; inner segments contribute only
            // their end points.
            if (last == null || (index == 0 && !Point3.AlmostEqual(dimension, last, ls.Start, maximumError)))
            {
              var p = ls.Start;
              this.boundary.Add(p);
              last = p;
            }

            var e = ls.End;

            // Points within the maximum error of the previous point are skipped, so zero-length
            // segments and shared curve joints produce no duplicate boundary points.
            if (!Point3.AlmostEqual(dimension, last, e, maximumError))
            {
              this.boundary.Add(e);
              last = e;
            }

            ++index;
          }
        }
        
        // Trailing points matching the first point are dropped so a closed polyline stores its
        // start once; e.g. points A,B,C,A become A,B,C. At least one point always remains.
        while (this.boundary.Count > 1 
               && Point3.AlmostEqual(dimension,
                                     this.boundary.Front(),
                                     this.boundary.Back(),
                                     maximumError))
        {
          this.boundary.RemoveAt(this.boundary.Count - 1);
        }
      }
    }

    /// <summary>
    /// Checks whether the polyline is empty and if so throws an <see cref="InvalidOperationException"/> exception.
    /// </summary>
    /// 
    /// <exception cref="InvalidOperationException">Thrown if polyline is empty.</exception>
    private void ThrowIfEmpty()
    {
      // Start, end and tangent queries throw here for an empty polyline, while IsClosed and
      // GetLength handle emptiness themselves.
      if (this.curves.Count < 1)
      {
        throw new InvalidOperationException(@"The polyline must contain at least one boundary.");
      }
    }

    /// <summary>
    /// Updates the <see cref="needsPreprocessing"/> flag if a new curve is added or the last
    /// curve requiring preprocessing is removed.
    /// </summary>
    /// 
    /// <param name="added">The curve that was added to the polyline or <c>null</c> if none was added.</param>
    /// <param name="removed">The curve that was removed from the polyline or <c>null</c> if none was removed.</param>
    private void UpdateNeedsPreprocessing(ICurve added, ICurve removed = null)
    {
      // Adding a curve can only turn the flag on, so a non-spline added to a polyline with splines
      // keeps it set.
      if (added != null && !this.needsPreprocessing)
      {
        this.needsPreprocessing = Polyline.NeedsPreprocessing(added);
      }
      else if (removed != null && this.needsPreprocessing)
      {
        // Check if there are curves left.
        if (this.Count == 0)
        {
          this.needsPreprocessing = false;
        }
        else if (Polyline.NeedsPreprocessing(removed))
        {
          this.needsPreprocessing = this.curves.FirstOrDefault(Polyline.NeedsPreprocessing) != null;
        }
      }

      // Every change invalidates both caches, because merged splines and boundary points depend on
      // the whole curve list.
      this.preprocessedCurves = null;
      this.boundary           = null;
    }
  }
}
