using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Represents a DataObject with the instance of a <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see> 
  /// with additional property of a residual.
  /// </summary>
  public partial struct ReducedValueResult
  {
    /// <summary>
    /// This is an immutable value type. Fields are set only by the constructors, and a default
    /// instance holds all zeros.
    /// </summary>
    private double _value;
    private double _difference;
    private double _residualFaceOne;
    private double _residualFaceTwo;

    /// <summary>
    /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult"/> struct.
    /// </summary>
    /// <param name="reducedValue">The reduced value.</param>
    /// <param name="difference">The difference.</param>
    /// <param name="residual">The residual.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReducedValueResult(double reducedValue, double difference, double residual)
    {
      _value = reducedValue;
      _difference = difference;
      _residualFaceOne = residual;
      // In the single-residual form the face-two residual is always 0, so it compares equal to the
      // four-argument form with residualFaceTwo 0.
      _residualFaceTwo = 0.0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult"/> struct.
    /// </summary>
    /// <param name="reducedValue">The reduced value.</param>
    /// <param name="difference">The difference.</param>
    /// <param name="residualFaceOne">The residual face one.</param>
    /// <param name="residualFaceTwo">The residual face two.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReducedValueResult(double reducedValue, double difference, double residualFaceOne, double residualFaceTwo)
    {
      _value = reducedValue;
      _difference = difference;
      _residualFaceOne = residualFaceOne;
      _residualFaceTwo = residualFaceTwo;
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>The value.</value>
    public double Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _value; }
    }

    /// <summary>
    /// Gets the difference.
    /// </summary>
    /// <value>The difference.</value>
    public double Difference
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _difference; }
    }

    /// <summary>
    /// Gets the residual face one.
    /// </summary>
    /// <value>The residual face one.</value>
    public double ResidualFaceOne
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _residualFaceOne; }
    }

    /// <summary>
    /// Gets the residual face two.
    /// </summary>
    /// <value>The residual face two.</value>
    public double ResidualFaceTwo
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _residualFaceTwo; }
    }

    /// <summary>
    /// Implements the compare operator ==.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see>.</param>
    /// <returns>True if <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see> value, difference or residual equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(ReducedValueResult first, ReducedValueResult second)
    {
      // Boxing a struct creates a new object, so this test is always true and the operator reduces
      // to Equals.
      return (false == object.ReferenceEquals(first, null)) && first.Equals(second);
    }

    /// <summary>
    /// Implements the compare operator !=.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see>.</param>
    /// <returns>True if <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValueResult">ReducedValueResult</see> value, difference or residual not equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(ReducedValueResult first, ReducedValueResult second)
    {
      return false == first.Equals(second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (false == (obj is ReducedValueResult))
      {
        return false;
      }

      ReducedValueResult other = (ReducedValueResult)obj;
      // This uses exact double comparison. NaN fields make a value unequal to itself, while +0 and
      // -0 compare equal.
      return _value == other._value && _difference == other._difference &&
        _residualFaceOne == other._residualFaceOne && _residualFaceTwo == other._residualFaceTwo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // XOR of the field hashes is order-insensitive, so swapping two equal-hash fields gives the
      // same hash. Equality still decides.
      return _value.GetHashCode() ^ _difference.GetHashCode() ^ _residualFaceOne.GetHashCode() ^ _residualFaceTwo.GetHashCode();
    }
  }
}
