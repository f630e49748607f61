#pragma warning disable 108 // hides inherited member
#pragma warning disable 3008 // does not need to be CLS-compliant
#pragma warning disable 3014 // attribute cannot be applied to accessors
#pragma warning disable 1591 // missing xmldoc comment
#pragma warning disable 618 // obsolete warning

namespace Alrinor.Sprout.Dom
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Media;

  /// <summary>
  /// Dom object of type "CompositeMeasurement".
  /// </summary>
  [MetadataType(typeof(CompositeMeasurementMetadata))]
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class CompositeMeasurement : MeasurementEntity, ICompositeMeasurement
  {
    /// <summary>
    /// Measurements.
    /// </summary>
    [DataMember(Name = "M")] 
    private List<IMeasurement> measurements;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CompositeMeasurement()
    {
      measurements = new List<IMeasurement>();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The other instance to copy from</param>
    public CompositeMeasurement(CompositeMeasurement other)
    {
      measurements = new List<IMeasurement>();
      CloneFrom(other);
    }

    /// <summary>
    /// Gets or sets the measurements.
    /// </summary>
    public List<IMeasurement> Measurements 
    {
      get
      {
        return measurements; 
      }
      private set
      {
        ThrowIfReadOnly();
        measurements = value; 
      }
    }

    /// <summary>
    /// Returns true if the given instance is equal to this instance.
    /// </summary>
    /// <param name="other">The other instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public bool Equals(CompositeMeasurement other)
    {
      if (!base.Equals(other))
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Returns true if the given instance is equal to this instance.
    /// </summary>
    /// <param name="obj">The other instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as CompositeMeasurement);
    }

    /// <summary>
    /// Returns true if the given interface instance is equal to this instance.
    /// </summary>
    /// <param name="other">The interface instance to compare to this instance</param>
    /// <returns>True on equality</returns>
    public bool Equals(ICompositeMeasurement other)
    {
      return CompositeMeasurementMetadata.AreEqual(this, other);
    }

    /// <summary>
    /// Computes the hash code.
    /// </summary>
    /// <returns>The hash code</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Returns the instance in read-only mode.
    /// </summary>
    /// <returns>The read-only instance</returns>
    public CompositeMeasurement AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Returns the instance in constant mode.
    /// </summary>
    /// <returns>The constant instance</returns>
    public CompositeMeasurement AsConstant()
    {
      MakeConstant();
      return this;
    }

    private static readonly global::Alrinor.Sprout.Utility.EqualsBuilder<CompositeMeasurement> EqualsBuilder;
    private static readonly global::Alrinor.Sprout.Utility.HashCodeBuilder<CompositeMeasurement> HashCodeBuilder;

    static CompositeMeasurement()
    {
      EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<CompositeMeasurement>()
      .Compile();

            HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<CompositeMeasurement>()
      .Compile();

    }
  }
}
