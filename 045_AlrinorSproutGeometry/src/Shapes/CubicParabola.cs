using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

using NLog;

namespace Alrinor.Sprout.Geometry.Shapes
{
  /// <summary>
  /// Represents a cubic parabola.
  /// </summary>
  [Serializable]
  public class CubicParabola : TransitionCurve<CubicParabola.CubicParabolaData>
  {
    /// <summary>
    /// The logger is static, so it is never part of an instance's serialized state; the attribute
    /// only marks that intent.
    /// </summary>
    [NonSerialized]
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Initializes a new instance of the <see cref="CubicParabola"/> class.
    /// </summary>
    /// <param name="normal">The normal.</param>
    /// <param name="start">The start.</param>
    /// <param name="tangentIn">The tangent in.</param>
    /// <param name="radiusIn">The radius in.</param>
    /// <param name="radiusOut">The radius out.</param>
    /// <param name="length">The length.</param>
    /// <param name="dimension">The dimension.</param>
    public CubicParabola(
      Vector3D normal,
      IPoint3 start,
      Vector3D tangentIn,
      double radiusIn,
      double radiusOut,
      double length,
      DimensionKind dimension = DimensionKind.XYZ)
      : base(normal, start, tangentIn, radiusIn, radiusOut, length, dimension)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CubicParabola"/> class.
    /// </summary>
    /// <param name="normal">The normal.</param>
    /// <param name="start">The start.</param>
    /// <param name="end">The end.</param>
    /// <param name="radiusIn">The radius in.</param>
    /// <param name="radiusOut">The radius out.</param>
    /// <param name="length">The length.</param>
    /// <param name="dimension">The dimension.</param>
    public CubicParabola(Vector3D normal, IPoint3 start, IPoint3 end, double radiusIn, double radiusOut, double length, DimensionKind dimension = DimensionKind.XYZ)
      : base(normal, start, end, radiusIn, radiusOut, length, dimension)
    {
    }

    /// <summary>
    /// Only CreateFromOrigin calls this; it leaves the curve unset until InitializeFromOrigin runs.
    /// </summary>
    private CubicParabola(DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
    }

    /// <summary>
    /// Create cubic parabola from origin point.
    /// </summary>
    /// <param name="normal">The normal.</param>
    /// <param name="originPoint">The origin point.</param>
    /// <param name="tangentInAtOrigin">The tangent in at the origin point.</param>
    /// <param name="radiusIn">The radius in.</param>
    /// <param name="radiusOut">The radius out.</param>
    /// <param name="length">The length.</param>
    /// <param name="dimension">The dimension.</param>
    /// <returns>Cubic parabola.</returns>
    public static CubicParabola CreateFromOrigin(
      Vector3D normal,
      IPoint3 originPoint,
      Vector3D tangentInAtOrigin,
      double radiusIn,
      double radiusOut,
      double length,
      DimensionKind dimension = DimensionKind.XYZ)
    {
      // The checks run before the instance exists, so bad input never yields a half-built curve.
      if (normal.Equals(Vector3D.Zero))
      {
        throw new ArgumentException(ExceptionMessages.InvalidArgument_NormalVectorCannotBeZero, nameof(normal));
      }

      if (originPoint == null)
      {
        throw new ArgumentNullException(nameof(originPoint));
      }

      // A zero length is accepted; only negative lengths are rejected.
      if (length < 0)
      {
        throw new ArgumentException(ExceptionMessages.InvalidArgument_CurveLengthCannotBeNegative, nameof(length));
      }

      if (tangentInAtOrigin.Equals(Vector3D.Zero))
      {
        throw new
          ArgumentException(ExceptionMessages.InvalidArgument_TangentVectorCannotBeZero, nameof(tangentInAtOrigin));
      }

      var instance = new CubicParabola(dimension);
      instance.InitializeFromOrigin(normal, originPoint, tangentInAtOrigin, radiusIn, radiusOut, length);

      return instance;
    }

    /// <inheritdoc />
    public override ICurve GetReversed()
    {
      // Reversal follows how the curve was built, so it is rebuilt the same way from its far end.
      switch (GetConstructionInfo())
      {
        case ConstructionInfo.StartTangentIn:
          // Starting at End and heading back along the out-tangent means both the tangent and the
          // radii change sign, and the radii swap places: in becomes out.
          return new CubicParabola(
            Normal, End, -Parameters.TangentOut, -Parameters.RadiusOut, -Parameters.RadiusIn, Length, Dimension);
        case ConstructionInfo.StartEnd:
          // The endpoints swap, and the radii are negated and swapped just as in the tangent case.
          return new CubicParabola(
            Normal, End, Start, -Parameters.RadiusOut, -Parameters.RadiusIn, Length, Dimension);
      }

      // Any other construction kind gives no reversed curve, so callers must expect null.
      return null;
    }

    /// <inheritdoc />
    protected internal override Shape Accept(ShapeVisitor visitor) => visitor.VisitCubicParabola(this);

    /// <inheritdoc />
    protected override double DirectionAtLength(double length) =>
      CubicParabolaEvaluator.DirectionAtLength(Parameters, length);

    /// <inheritdoc />
    protected override void Evaluate(double length, out Vector3D pt) =>
      CubicParabolaEvaluator.Evaluate(Parameters, length, out pt);

    /// <inheritdoc />
    protected override void InitializeData(CubicParabolaData curveData)
    {
      double length0;
      // A partial curve runs between two finite radii, so it is cut from a longer full parabola
      // that starts at infinite radius.
      if (curveData.IsPartial)
      {
        // The 1E-8 is the tolerance handed to the solver. If the solver fails, the error is
        // logged and the curve is left invalid, like one built from rejected parameters.
        if (!CubicParabolaEvaluator.TryCalculatePartialCubicParabola(
              curveData.RadiusIn,
              curveData.RadiusOut,
              curveData.Length,
              1E-8,
              out var x0,
              out length0,
              out curveData.M))
        {
          Logger.Error(
            "Couldn't calculate partial cubic parabola. Please check the LogFiles section, in Customizations.config, to set up a file sink.");
          curveData.Radius = 0;
        }

        // Length0 is the length of the full parabola up to this curve's far end. It uses the
        // larger of x0 and length0, so the evaluation never falls short of either estimate.
        curveData.Length0 = CubicParabolaEvaluator.CalculateLength(x0 > length0 ? x0 : length0, curveData.M);
      }
      else
      {
        // A full curve takes its finite radius from the end that is not infinite: the in-radius
        // for an exit curve, the out-radius otherwise.
        if (!CubicParabolaEvaluator.TryCalculateFullCubicParabola(
              curveData.IsExit ? curveData.RadiusIn : curveData.RadiusOut,
              curveData.Length,
              1E-8,
              out length0,
              out curveData.M))
        {
          Logger.Error(
            "Couldn't calculate full cubic parabola. Please check the LogFiles section, in Customizations.config, to set up a file sink.");
        }

        // A full curve is its own parent, so Length0 equals Length and P0 below comes out as 0.
        curveData.Length0 = curveData.Length;
      }

      // The sign of M sets which side the curve bends to; clockwise curves flip it after solving.
      if (curveData.IsClockwise)
      {
        curveData.M = -curveData.M;
      }

      // P0 is the offset of this curve's start inside the full parabola. For example, Length0 =
      // 120 and Length = 80 give P0 = 40.
      curveData.P0 = curveData.Length0 - curveData.Length;
    }

    /// <summary>
    /// Represents the data that uniquely identifies an instance of <see cref="CubicParabola" />.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Geometry.Shapes.TransitionCurve.TransitionCurveData" />
    /// <remarks>Serialization support.</remarks>
    [Serializable]
    public sealed class CubicParabolaData : TransitionCurveData
    {
      /// <summary>
      /// The curve parameter M.
      /// </summary>
      [DataMember(Name = "M")]
      public double M;
    }
  }
}
