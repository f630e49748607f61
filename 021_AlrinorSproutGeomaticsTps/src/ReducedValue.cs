using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Represents an instance of a reduced value container.
  /// </summary>
  public struct ReducedValue
  {
    private double _value;
    private double _standardDeviation;
    /// <summary>
    /// The list is stored by reference, not copied. Changes made through the caller's list show up
    /// here and alter equality and hashing.
    /// </summary>
    private IList<double> _residuals;

    /// <summary>
    /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see> struct.
    /// </summary>
    /// <param name="reducedValue">The reduced value.</param>
    /// <param name="standardDeviation">The standard deviation.</param>
    /// <param name="residuals">The residuals.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReducedValue(double reducedValue, double standardDeviation, IList<double> residuals)
    {
      _value = reducedValue;
      _standardDeviation = standardDeviation;
      _residuals = residuals;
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
    /// Gets the standard deviation.
    /// </summary>
    /// <value>The standard deviation.</value>
    public double StandardDeviation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _standardDeviation; }
    }

    /// <summary>
    /// Gets the residuals.
    /// </summary>
    /// <value>The residuals.</value>
    public IList<double> Residuals
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _residuals; }
    }

    /// <summary>
    /// Implements the compare operator ==.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see>.</param>
    /// <returns>True if value, standard deviation or residuals equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(ReducedValue first, ReducedValue second)
    {
      // A boxed struct is never a null reference, so only Equals decides.
      return (false == object.ReferenceEquals(first, null)) && first.Equals(second);
    }

    /// <summary>
    /// Implements the compare operator !=.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.ReducedValue">ReducedValue</see>.</param>
    /// <returns>True if value, standard deviation or residuals are not equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(ReducedValue first, ReducedValue second)
    {
      return false == first.Equals(second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (false == (obj is ReducedValue))
      {
        return false;
      }

      ReducedValue other = (ReducedValue)obj;
      // Residuals match if both are null, are the same list, or hold equal elements in the same
      // order. One null and one non-null compare unequal.
      bool residualsEqual = object.ReferenceEquals(_residuals, other._residuals) ||
        (null != _residuals && null != other._residuals && _residuals.SequenceEqual(other._residuals));
      return _value == other._value && _standardDeviation == other._standardDeviation && residualsEqual;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // The XOR fold ignores element order and cancels duplicates; {a, a} hashes like an empty
      // list. Equality still checks order.
      int residualsHash = (null == _residuals) ? 0 : _residuals.Aggregate(0, (hash, residual) => hash ^ residual.GetHashCode());
      return _value.GetHashCode() ^ _standardDeviation.GetHashCode() ^ residualsHash;
    }
  }
}
