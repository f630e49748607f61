namespace Alrinor.Sprout.Dom.Cogo.Applications
{
  using global::System;

  /// <summary>
  /// Represents a CogoTraverseParameter.
  /// </summary>
  public sealed partial class CogoTraverseParameter : IEquatable<CogoTraverseParameter>
  {
    /// <summary>
    /// Determines whether a specified instance of CogoTraverseParameter is equal to another specified CogoTraverseParameter.
    /// </summary>
    /// <param name="other">CogoTraverseParameter to compare to this instance.</param>
    /// <returns>true if other is equal to this instance; false otherwise.</returns>
    public bool Equals(CogoTraverseParameter other)
    {
      // Base-class state is compared first, so two legs with identical traverse values still
      // differ if their inherited parameters differ; the cast chooses the base overload instead of
      // recursing into this method.
      if (base.Equals((CogoCalculationParameter)other) == false)
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Determines whether the specified Object is equal to this instance.
    /// Returns true if obj is of type CogoTraverseParameter and has the same values
    /// as this instance; otherwise, false.
    /// </summary>
    /// <param name="obj">Object to compare to this instance.</param>
    /// <returns>True if obj is of type CogoTraverseParameter and has the same values
    /// as this instance; otherwise, false.</returns>
    public override bool Equals(object obj)
    {
      // A non-matching type or a null argument becomes null here, and that null is passed on to
      // the typed Equals.
      return this.Equals(obj as CogoTraverseParameter);
    }

    /// <summary>
    /// Determines whether the specified ICogoTraverseParameter is equal to this instance.
    /// </summary>
    /// <param name="other">ICogoTraverseParameter to compare to this instance.</param>
    /// <returns>True if other is equal to this instance; false otherwise.</returns>
    public bool Equals(ICogoTraverseParameter other)
    {
      // Comparison against the interface uses the metadata helper, so it can match any
      // ICogoTraverseParameter implementation, not only this class.
      return CogoTraverseParameterMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Returns a hash code for this object based on its value.
    /// </summary>
    /// <returns>Hash code for the value of this object.</returns>
    public override int GetHashCode()
    {
      // The base hash is used as the seed, to stay consistent with Equals, which also requires the
      // base state to match.
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
  } // CogoTraverseParameter
} // Alrinor.Sprout.Dom.Cogo.Applications
