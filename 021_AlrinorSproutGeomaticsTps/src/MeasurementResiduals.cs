using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Represents an instance of a measurement residual container.
  /// </summary>
  public struct MeasurementResiduals
  {
    /// <summary>
    /// Unlike the other result types this struct is mutable. Setting a property on a copy, such as
    /// a list element or a property return, does not change the original.
    /// </summary>
    private ITPSMeasurement _measurement;
    private double _horizontalAngle;
    private double _verticalAngle;
    private double _slopeDistance;

    /// <summary>
    /// Initializes a new instance of the <see cref="MeasurementResiduals">MeasurementResiduals</see>.
    /// </summary>
    /// <param name="measurement">The measurement.</param>
    /// <param name="horizontalAngleResidual">The horizontal angle residual.</param>
    /// <param name="verticalAngleResidual">The vertical angle residual.</param>
    /// <param name="slopeDistanceResidual">The slope distance residual.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MeasurementResiduals(ITPSMeasurement measurement, double horizontalAngleResidual, double verticalAngleResidual,
      double slopeDistanceResidual)
    {
      _measurement = measurement;
      _horizontalAngle = horizontalAngleResidual;
      _verticalAngle = verticalAngleResidual;
      _slopeDistance = slopeDistanceResidual;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    public ITPSMeasurement Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _measurement; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _measurement = value; }
    }

    /// <summary>
    /// Gets or sets the horizontal angle.
    /// </summary>
    /// <value>The horizontal angle.</value>
    public double HorizontalAngle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _horizontalAngle; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _horizontalAngle = value; }
    }

    /// <summary>
    /// Gets or sets the vertical angle.
    /// </summary>
    /// <value>The vertical angle.</value>
    public double VerticalAngle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _verticalAngle; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _verticalAngle = value; }
    }

    /// <summary>
    /// Gets or sets the slope distance.
    /// </summary>
    /// <value>The slope distance.</value>
    public double SlopeDistance
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _slopeDistance; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _slopeDistance = value; }
    }

    /// <summary>
    /// Implements the compare operator ==.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see>.</param>
    /// <returns>True if <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see> measurement; horizontal, vertical and space angle equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(MeasurementResiduals first, MeasurementResiduals second)
    {
      // The boxed struct is never null here, so the operator is Equals alone.
      return (false == object.ReferenceEquals(first, null)) && first.Equals(second);
    }

    /// <summary>
    /// Implements the compare operator !=.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see>.</param>
    /// <returns>True if <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementResiduals">MeasurementResiduals</see> measurement; horizontal, vertical and space angle not equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(MeasurementResiduals first, MeasurementResiduals second)
    {
      return false == first.Equals(second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (false == (obj is MeasurementResiduals))
      {
        return false;
      }

      MeasurementResiduals other = (MeasurementResiduals)obj;
      // Doubles are compared exactly, and the measurement comparison tolerates null.
      return object.Equals(_measurement, other._measurement) && _horizontalAngle == other._horizontalAngle &&
        _verticalAngle == other._verticalAngle && _slopeDistance == other._slopeDistance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // A null measurement contributes 0 to the hash.
      int hash = (null == _measurement) ? 0 : _measurement.GetHashCode();
      return hash ^ _horizontalAngle.GetHashCode() ^ _verticalAngle.GetHashCode() ^ _slopeDistance.GetHashCode();
    }
  }
}
