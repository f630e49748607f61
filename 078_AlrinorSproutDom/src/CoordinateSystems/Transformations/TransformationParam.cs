namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  // resharper disable all
  using System;
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  // ReSharper restore all

  /// <summary>
  /// Base class for implementing transformation parameters for special and general transformation models.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TransformationParamMetadata))]
  [Serializable]
  public abstract class TransformationParam : DomainObject, ITransformationParam, IMetadataProvider, IEquatable<ITransformationParam>, IEquatable<TransformationParam>
  {
    private static EqualsBuilder<TransformationParam> EqualsBuilder;
    private static HashCodeBuilder<TransformationParam> HashCodeBuilder;
    [DataMember(Name = "v")] private double variance;

    protected TransformationParam()
    {
      variance = double.NaN;
    }

    /// <summary>
    /// Gets or sets variance for stochastic modelling.
    /// </summary>
    public double Variance
    {
      get { return variance; }

      set
      {
        ThrowIfReadOnly();
        variance = value;
      }
    }

    /// <summary>
    /// Checks if two objects are considered to be equal by using object's metadata information.
    /// </summary>
    /// <param name="other">The object to be compared with this object.</param>
    /// <returns>true, if objects are considered to be equal; false otherwise.</returns>
    public bool Equals(TransformationParam other)
    {
      if (other == null)
      {
        return false;
      }

      if (other.GetType() != GetType())
      {
        return false;
      }

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Checks if two objects are considered to be equal by using object's metadata information.
    /// </summary>
    /// <param name="obj">The object to be compared with this object.</param>
    /// <returns>
    /// 	<c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as TransformationParam);
    }

    /// <summary>
    /// Checks if two objects are considered to be equal by using object's metadata information.
    /// </summary>
    /// <param name="other">The object to be compared with this object.</param>
    /// <returns>true, if objects are considered to be equal; false otherwise.</returns>
    public bool Equals(ITransformationParam other)
    {
      return TransformationParamMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures.
    /// </summary>
    /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
    }
  }
}
