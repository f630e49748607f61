namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Planar curve base class <br/>
  /// A PlaneCurve is a <see cref="ICurve"/> in a 2 dimensional plane.
  /// </summary>
  [Serializable]
  public abstract class PlaneCurve : PlaneShape, ICurve
  {
    #region Private Fields

    /// <summary>
    /// The offsets list is stored as given and may be null until it is set. GetOffsets and the
    /// Offsets property both hand out this same list instance.
    /// </summary>
    [DataMember(Name ="O")]
    private IList<Vector3D> offsets;

    #endregion

    #region Protected Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PlaneCurve"/> class.
    /// </summary>
    /// <param name="dimension">The dimension.</param>
    protected PlaneCurve(DimensionKind dimension)
      : base(dimension)
    {
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets a value indicating whether this <see cref="PlaneCurve"/> is closed.
    /// </summary>
    /// <value><c>true</c> if closed; otherwise, <c>false</c>.</value>
    public virtual bool IsClosed
    {
      get
      {
        // A curve is closed only when both end points exist and coincide within MaximumError in
        // the curve's own dimension. It must also have at least one segment of positive length, so
        // a degenerate curve collapsed to a single point does not count as closed.
        var startPoint = this.GetStartPoint();
        var endPoint = this.GetEndPoint();
        if (startPoint != null &&
            endPoint != null &&
            Point3.AlmostEqual(this.Dimension, startPoint, endPoint, MaximumError))
        {
          // at least one line segment with length greater zero
          return this.GetLineSegments().Any(l => l.GetLength() > 0);
        }

        // A missing start or end point makes the curve open rather than raising an error.
        return false;
      }
    }

    /// <summary>
    /// Gets offsets, as length is along the curve, an offset is a shift in the local tangent plane
    /// </summary>
    public IList<Vector3D> Offsets
    {
      get
      {
        return this.offsets;
      }

      set
      {
        this.offsets = value;
      }
    }
    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// This returns the same list as the Offsets property, exposed as a sequence for the ICurve
    /// contract. It returns null when no offsets were set.
    /// </summary>
    public IEnumerable<Vector3D> GetOffsets()
    {
      return this.offsets;
    }

    /// <summary>
    /// Gets the end point.
    /// </summary>
    /// <returns>
    /// The <see cref="IPoint3"/>.
    /// </returns>
    public abstract IPoint3 GetEndPoint();

    /// <summary>
    /// Gets the length.
    /// </summary>
    /// <returns>The length</returns>
    public abstract double GetLength();

    /// <summary>
    /// Gets the length based on the passed dimension.
    /// </summary>
    public abstract double GetLength(DimensionKind dimensionKind);

    /// <summary>
    /// Gets the line segments representing this curve. Each <see cref="LineSegment"/> represents one line
    /// segment.
    /// </summary>
    /// <returns>
    /// The <see cref="IEnumerable{T}"/>.
    /// </returns>
    public abstract IEnumerable<LineSegment> GetLineSegments();

    /// <summary>
    /// Gets a reversed copy of this curve.
    /// </summary>
    /// <returns>
    /// ICurve
    /// </returns>
    public abstract ICurve GetReversed();

    /// <summary>
    /// Gets the point at the given length
    /// </summary>
    /// <param name="length">The length</param>
    /// <returns>
    /// The <see cref="IPoint3"/>.
    /// </returns>
    public abstract IPoint3 GetPointAtLength(double length);

    /// <summary>
    /// Gets the point at the given length in the passed 2d space
    /// </summary>
    /// <param name="length"></param>
    /// <param name="dimensionKind"></param>
    public abstract IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind);

    /// <summary>
    /// Gets the point at the given length in the passed 2d space and assigns out a tangent at that point.
    /// </summary>
    /// <param name="length"></param>
    /// <param name="dimensionKind"></param>
    /// <param name="tangent"></param>
    /// <returns></returns>
    public abstract IPoint3 GetPointAtLength(double length, DimensionKind dimensionKind, out Vector3D tangent);

    /// <summary>
    /// Gets the start point.
    /// </summary>
    /// <returns>
    /// The <see cref="IPoint3"/>.
    /// </returns>
    public abstract IPoint3 GetStartPoint();

    /// <summary>
    /// Gets the tangent at length.
    /// </summary>
    /// <param name="length">The length.</param>
    /// <returns>
    /// The <see cref="Vector3D"/>.
    /// </returns>
    public abstract Vector3D GetTangentAtLength(double length);

    /// <summary>
    /// Gets the tangent at the given length in the passed 2d space
    /// </summary>
    /// <param name="length"></param>
    /// <param name="dimensionKind"></param>
    public abstract Vector3D GetTangentAtLength(double length, DimensionKind dimensionKind);

    /// <summary>
    /// Gets the tangent in.
    /// </summary>
    /// <returns>
    /// The <see cref="Vector3D"/>.
    /// </returns>
    public abstract Vector3D GetTangentIn();

    /// <summary>
    /// Gets the tangent out.
    /// </summary>
    /// <returns>
    /// The <see cref="Vector3D"/>.
    /// </returns>
    public abstract Vector3D GetTangentOut();

    /// <summary>
    /// Gets the vertices.
    /// </summary>
    /// <returns>
    /// The <see cref="IEnumerable{T}"/>.
    /// </returns>
    public abstract IEnumerable<IPoint3> GetVertices();

    #endregion
  }
}
