using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Represents a DataObject with the instance of a <see cref="Alrinor.Sprout.Dom.Tps.ITPSMeasurement">ITPSMeasurement</see> 
  /// with additional properties as <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see>.
  /// </summary>
  public struct ReducedMeasurementResult
  {
    /// <summary>
    /// The measurement may be null, as with the five-argument constructor. Equals and GetHashCode
    /// both handle that case.
    /// </summary>
    private ITPSMeasurement _reducedMeasurement;

    private ReducedValueResult _slopeDistance;
    private ReducedValueResult _horizontalDistance;
    private ReducedValueResult _horizontalAngle;
    private ReducedValueResult _verticalAngle;
    private ReducedValueResult _heightDifference;

    /// <summary>
    /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedMeasurementResult">ReducedMeasurementResult</see> struct.
    /// </summary>
    /// <param name="reducedMeasurement">The reduced measurement.</param>
    /// <param name="horizontalAngle">The horizontal angle.</param>
    /// <param name="verticalAngle">The vertical angle.</param>
    /// <param name="horizontalDistance">The horizontal distance.</param>
    /// <param name="slopeDistance">The slope distance.</param>
    /// <param name="heightDifference">The height difference.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReducedMeasurementResult(ITPSMeasurement reducedMeasurement, ReducedValueResult horizontalAngle, ReducedValueResult verticalAngle,
      ReducedValueResult horizontalDistance, ReducedValueResult slopeDistance, ReducedValueResult heightDifference)
    {
      _reducedMeasurement = reducedMeasurement;
      // Fields are assigned in a different order from the parameters. Callers must pass arguments
      // in the horizontal angle, vertical angle, horizontal distance, slope distance, height
      // difference order of the signature.
      _slopeDistance = slopeDistance;
      _horizontalDistance = horizontalDistance;
      _horizontalAngle = horizontalAngle;
      _verticalAngle = verticalAngle;
      _heightDifference = heightDifference;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReducedMeasurementResult(ReducedValueResult horizontalAngle, ReducedValueResult verticalAngle, ReducedValueResult horizontalDistance,
      ReducedValueResult slopeDistance, ReducedValueResult heightDifference)
    {
      // This form carries results without a source measurement. Value returns null and such
      // instances compare equal only to others with a null measurement.
      _reducedMeasurement = null;
      _slopeDistance = slopeDistance;
      _horizontalDistance = horizontalDistance;
      _horizontalAngle = horizontalAngle;
      _verticalAngle = verticalAngle;
      _heightDifference = heightDifference;
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>The value.</value>
    public ITPSMeasurement Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _reducedMeasurement; }
    }

    /// <summary>
    /// Gets the horizontal angle.
    /// </summary>
    /// <value>The horizontal angle.</value>
    public ReducedValueResult HorizontalAngle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _horizontalAngle; }
    }

    /// <summary>
    /// Gets the vertical angle.
    /// </summary>
    /// <value>The vertical angle.</value>
    public ReducedValueResult VerticalAngle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _verticalAngle; }
    }

    /// <summary>
    /// Gets the horizontal distance.
    /// </summary>
    /// <value>The horizontal distance.</value>
    public ReducedValueResult HorizontalDistance
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _horizontalDistance; }
    }

    /// <summary>
    /// Gets the slope distance.
    /// </summary>
    /// <value>The slope distance.</value>
    public ReducedValueResult SlopeDistance
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _slopeDistance; }
    }

    /// <summary>
    /// Gets the height difference.
    /// </summary>
    /// <value>The height difference.</value>
    public ReducedValueResult HeightDifference
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _heightDifference; }
    }

    /// <summary>
    /// Implements the compare operator ==.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedMeasurementResult">ReducedMeasurementResult</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedMeasurementResult">ReducedMeasurementResult</see>.</param>
    /// <returns>True if reduced measurements are equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(ReducedMeasurementResult first, ReducedMeasurementResult second)
    {
      // The argument is a boxed copy of a struct and never null, so this is effectively Equals.
      return (false == object.ReferenceEquals(first, null)) && first.Equals(second);
    }

    /// <summary>
    /// Implements the compare operator !=.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedMeasurementResult">ReducedMeasurementResult</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedMeasurementResult">ReducedMeasurementResult</see>.</param>
    /// <returns>True if reduced measurements are not equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(ReducedMeasurementResult first, ReducedMeasurementResult second)
    {
      return false == first.Equals(second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (false == (obj is ReducedMeasurementResult))
      {
        return false;
      }

      ReducedMeasurementResult other = (ReducedMeasurementResult)obj;
      // object.Equals tolerates nulls on either side and then defers to the measurement's own
      // Equals.
      return object.Equals(_reducedMeasurement, other._reducedMeasurement) &&
        _slopeDistance == other._slopeDistance &&
        _horizontalDistance == other._horizontalDistance &&
        _horizontalAngle == other._horizontalAngle &&
        _verticalAngle == other._verticalAngle &&
        _heightDifference == other._heightDifference;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // A null measurement contributes 0 so hashing never dereferences null.
      int hash = (null == _reducedMeasurement) ? 0 : _reducedMeasurement.GetHashCode();
      return hash ^ _slopeDistance.GetHashCode() ^ _horizontalDistance.GetHashCode() ^ _horizontalAngle.GetHashCode() ^
        _verticalAngle.GetHashCode() ^ _heightDifference.GetHashCode();
    }
  }
}
