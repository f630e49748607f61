namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;

  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geometry.Evaluators;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Base class for all transition curves
  /// </summary>
  [Serializable]
  public abstract class TransitionCurve : PlaneCurve, ITransitionCurve
  {
    /// <summary>
    /// Represents how a transition curve is defined.
    /// </summary>
    [Serializable]
    public class TransitionCurveData
    {
      /// <summary>
      /// The length corresponding to P0.
      /// </summary>
      [DataMember(Name = "d0")]
      public double D0;

      /// <summary>
      /// This is the end point of the transition, as a vector.
      /// </summary>
      [DataMember(Name = "e")]
      public Vector3D End;

      /// <summary>
      /// If true, the curve turns to the right.
      /// </summary>
      [DataMember(Name = "cw")]
      public bool IsClockwise;

      /// <summary>
      /// If true, the curve is an exit curve.
      /// </summary>
      [DataMember(Name = "x")]
      public bool IsExit;

      /// <summary>
      /// The length of the curve.
      /// </summary>
      [DataMember(Name = "l")]
      public double Length;

      /// <summary>
      /// The length for which the curve does exist, i.e. the length of the curve
      /// minus the part of the clothoid to the initial point (0,0). Equal to D0
      /// if the curve starts at (0,0).
      /// </summary>
      [DataMember(Name = "l0")]
      public double Length0;

      /// <summary>
      /// The normal vector, used to distinguish left and right orientation.
      /// </summary>
      [DataMember(Name = "n")]
      public Vector3D Normal;

      /// <summary>
      /// The normal distance from the clothoid center to the straight it is joining.
      /// </summary>
      [DataMember(Name = "p0")]
      public double P0;

      /// <summary>
      /// The radius corresponding to P0.
      /// </summary>
      [DataMember(Name = "r")]
      public double Radius;

      /// <summary>
      /// The radius at the incoming end.
      /// </summary>
      [DataMember(Name = "ri")]
      public double RadiusIn;

      /// <summary>
      /// The radius at the outgoing end.
      /// </summary>
      [DataMember(Name = "ro")]
      public double RadiusOut;

      /// <summary>
      /// The rotation quaternion.
      /// </summary>
      [DataMember(Name = "rot")]
      public Quaternion4D Rotation;

      /// <summary>
      /// Subtracting this vector moves a local point so that it is relative to the clothoid centre,
      /// as the first step of ShiftAndTransform.
      /// </summary>
      [DataMember(Name = "shift")]
      public Vector3D Shift;

      /// <summary>
      /// This is the start position that points are translated to, in the last step of
      /// ShiftAndTransform.
      /// </summary>
      [DataMember(Name = "s")]
      public Vector3D Start;

      /// <summary>
      /// The tangent to the circle at its starting end.
      /// </summary>
      [DataMember(Name = "ti")]
      public Vector3D TangentIn;

      /// <summary>
      /// The tangent to the circle at its ending end.
      /// </summary>
      [DataMember(Name = "to")]
      public Vector3D TangentOut;

      /// <summary>
      /// This is true only when both radii are finite and not NaN, which is the same rule the curve
      /// itself applies.
      /// </summary>
      public bool IsPartial
      {
        get { return IsPartialTransition(this.RadiusIn, this.RadiusOut); }
      }

      /// <summary>
      /// The order of shift, then rotate, then translate matters because the rotation must act
      /// about the clothoid centre and not about the world origin. The point is changed in place
      /// through the ref parameter.
      /// </summary>
      public void ShiftAndTransform(ref Vector3D point)
      {
        // Shift to center position.
        Vector3D.Subtract(ref point, ref this.Shift, out point);

        // Align tangent direction.
        Vector3D.Transform(ref point, ref this.Rotation, out point);

        // Translate to start position.
        Vector3D.Add(ref point, ref this.Start, out point);
      }
    }

    /// <summary>
    /// Represents how a transition curve is constructed.
    ///
    /// </summary>
    protected enum ConstructionInfo : byte
    {
      /// <summary>
      /// The curve is built from a start point and an incoming tangent.
      /// </summary>
      StartTangentIn,

      /// <summary>
      /// The curve is built from a start point and an end point.
      /// </summary>
      StartEnd
    }

    #region Fields

    /// <summary>
    /// This caches the evaluated points and is rebuilt after deserialization or Clear, because it
    /// is not serialized.
    /// </summary>
    [NonSerialized]
    private List<IPoint3> points;

    /// <summary>
    /// This is a lazily created evaluator. It is not serialized and is reset by Clear.
    /// </summary>
    [NonSerialized]
    private IShapeEvaluator shapeEvaluator;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="TransitionCurve"/> class.
    /// </summary>
    /// <param name="dimension">The dimension.</param>
    protected TransitionCurve(DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the end point.
    /// </summary>
    public abstract IPoint3 End { get; }

    /// <summary>
    /// If true, the curve turns to the right.
    /// </summary>
    public abstract bool IsClockwise { get; }

    /// <summary>
    /// If true, the curve is an exit curve.
    /// </summary>
    public abstract bool IsExit { get; }

    /// <summary>
    /// If true, the curve is valid.
    /// </summary>
    public abstract bool IsValid { get; }

    /// <summary>Gets the length of the curve.</summary>
    public abstract double Length { get; }

    /// <summary>The radius at the incoming end. Never <see cref="double.NaN"/>.</summary>
    public abstract double RadiusIn { get; }

    /// <summary>The radius at the outgoing end. Never <see cref="double.NaN"/>.</summary>
    public abstract double RadiusOut { get; }

    /// <summary>Gets the start point.</summary>
    public abstract IPoint3 Start { get; }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// If true, both the incoming and the outgoing radius are finite.
    /// </summary>
    public bool IsPartial
    {
      // An infinite radius means a straight. This property is true only for a transition that runs
      // between two arcs, for example radius 200 into radius 500.
      get { return IsPartialTransition(this.RadiusIn, this.RadiusOut); }
    }

    /// <summary>
    /// The box is merged with the cached points, so it follows the same polyline used for drawing
    /// and not the exact curve.
    /// </summary>
    public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
    {
      this.EvaluateLazy();
      existingBoundingBox.Merge(this.points);
    }

    /// <summary>
    /// Gets the line segments representing this curve.
    /// </summary>
    public override IEnumerable<LineSegment> GetLineSegments()
    {
      // The segments join consecutive cached points, and the final flag of false keeps the
      // sequence from wrapping back to the first point.
      this.EvaluateLazy();
      return LineSegment.Sequence(this.points, this.GetDimension(), false);
    }

    /// <summary>
    /// Gets the start point.
    /// </summary>
    /// <returns>
    /// The start point as IPoint3.
    /// </returns>
    public override IPoint3 GetStartPoint()
    {
      // This returns the abstract Start, so it does not force the points to be evaluated.
      return this.Start;
    }

    /// <summary>
    /// Gets the vertices.
    /// </summary>
    public override IEnumerable<IPoint3> GetVertices()
    {
      this.EvaluateLazy();
      // This hands out the internal cached list itself, not a copy.
      return this.points;
    }

    #endregion

    #region Methods

    /// <summary>
    /// A negative finite radius at either end marks a right-hand turn. An infinite radius carries
    /// no side, so it is skipped.
    /// </summary>
    internal static bool IsClockwiseTransition(double radiusIn, double radiusOut)
    {
      return (!double.IsInfinity(radiusIn) && radiusIn < 0) ||
             (!double.IsInfinity(radiusOut) && radiusOut < 0);
    }

    /// <summary>
    /// An exit curve moves toward the larger radius. For example, radius 300 going out to infinity
    /// is an exit, and radius 300 going to 500 is also an exit. When the incoming radius is
    /// infinite the curve is never an exit.
    /// </summary>
    internal static bool IsExitTransition(double radiusIn, double radiusOut)
    {
      return (!double.IsInfinity(radiusIn) && (double.IsInfinity(radiusOut) || Math.Abs(radiusIn) < Math.Abs(radiusOut)));
    }

    /// <summary>
    /// Both radii must be finite numbers. NaN is checked as well as infinity.
    /// </summary>
    internal static bool IsPartialTransition(double radiusIn, double radiusOut)
    {
      return !double.IsInfinity(radiusIn) && !double.IsNaN(radiusIn) &&
             !double.IsInfinity(radiusOut) && !double.IsNaN(radiusOut);
    }

    /// <summary>
    /// This drops the cached points and evaluator so that the next access evaluates again. Call it
    /// after changing any defining data.
    /// </summary>
    protected void Clear()
    {
      this.points = null;
      this.shapeEvaluator = null;
    }

    protected IShapeEvaluator GetShapeEvaluator()
    {
      // The evaluator is created at most once and then reused. CompareExchange installs it only
      // while the field is still null.
      return this.CompareExchange(ref this.shapeEvaluator, () => ShapeEvaluatorProvider.GetEvaluator(this), null);
    }

    private void EvaluateLazy()
    {
      // The lock ensures that concurrent readers never see a half-filled list, and that the
      // evaluation runs only once.
      lock (this.SyncRoot)
      {
        if (this.points == null)
        {
          // Only a valid curve is sampled. An invalid one still yields a two-point chord, so that
          // bounding boxes and segments stay usable.
          if (this.IsValid)
          {
            var shapeEvaluator = this.GetShapeEvaluator();
            // The list is presized to the evaluator's point count before it is filled in place.
            this.points = new List<IPoint3>(shapeEvaluator.PointCount);
            shapeEvaluator.Evaluate(this.points);
          }
          else
          {
            this.points = new List<IPoint3>(2) { this.Start, this.End };
          }
        }
      }
    }

    #endregion
  }
}
