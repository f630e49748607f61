using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints
{
  /// <summary>
  /// A base class for clip constraints.
  /// </summary>
  [MetadataType(typeof (ClipConstraintMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public abstract class ClipConstraint : DomainObject, IClipConstraint, IMetadataProvider, IEquatable<IClipConstraint>, IEquatable<ClipConstraint>
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    protected ClipConstraint()
    {
      isEnabled = true;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The value to copy.</param>
    protected ClipConstraint(ClipConstraint other)
    {
      isEnabled = true;
      CloneFrom((DomainObject) other);
    }

    /// <summary>
    /// Gets or sets whether the clip constraint is enabled.
    /// </summary>
    public bool IsEnabled
    {
      get { return this.isEnabled; }
      set
      {
        ThrowIfReadOnly();
        this.isEnabled = value;
      }
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="other">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public bool Equals(ClipConstraint other)
    {
      if (other == (ClipConstraint) null || other.GetType() != this.GetType())
        return false;
      else
        return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="obj">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as ClipConstraint);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="other">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public bool Equals(IClipConstraint other)
    {
      return ClipConstraintMetadata.AreEqual((IClipConstraint) this, other);
    }

    /// <summary>
    /// Returns a hash code of the value.
    /// </summary>
    /// <returns>The hashcode.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode((ClipConstraint) this, this.GetType().GetHashCode());
    }

    // Data members.
    [DataMember(Name = "e")]
    private bool isEnabled;

    // The hash code builder.
    private static HashCodeBuilder<ClipConstraint> HashCodeBuilder;

    // The equals comparer.
    private static EqualsBuilder<ClipConstraint> EqualsBuilder;

    static ClipConstraint()
    {
      EqualsBuilder = new EqualsBuilder<ClipConstraint>().Include(t => t.IsEnabled).Compile();
      HashCodeBuilder = new HashCodeBuilder<ClipConstraint>().Include(t => t.IsEnabled).Compile();
    }
  }
}
