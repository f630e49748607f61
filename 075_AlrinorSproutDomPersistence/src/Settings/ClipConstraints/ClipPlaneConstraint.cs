using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints
{
  /// <summary>
  /// A clip constraint based on a plane in model space.
  /// </summary>
  [MetadataType(typeof (ClipPlaneConstraintMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class ClipPlaneConstraint : ClipConstraint, IClipPlaneConstraint, IClipConstraint, IMetadataProvider, IEquatable<IClipConstraint>, IEquatable<IClipPlaneConstraint>, IEquatable<ClipPlaneConstraint>
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public ClipPlaneConstraint()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">The value to copy.</param>
    public ClipPlaneConstraint(ClipPlaneConstraint other)
    {
      CloneFrom((DomainObject) other);
    }

    /// <summary>
    /// Gets or sets the infinite plane.
    /// </summary>
    public Plane3 Plane
    {
      get { return this.plane; }
      set
      {
        ThrowIfReadOnly();
        this.plane = value;
      }
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="other">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public bool Equals(ClipPlaneConstraint other)
    {
      if (base.Equals((ClipConstraint) other))
        return EqualsBuilder.AreEqual(this, other);
      else
        return false;
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="obj">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as ClipPlaneConstraint);
    }

    /// <summary>
    /// Returns a value indicating whether this instance is equal to another instance.
    /// </summary>
    /// <param name="other">The value to compare against.</param>
    /// <returns>true if the values are equal, otherwise false.</returns>
    public bool Equals(IClipPlaneConstraint other)
    {
      return ClipPlaneConstraintMetadata.AreEqual((IClipPlaneConstraint) this, other);
    }

    /// <summary>
    /// Returns a hash code of the value.
    /// </summary>
    /// <returns>The hashcode.</returns>
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode((ClipPlaneConstraint) this, base.GetHashCode());
    }

    /// <summary>
    /// Makes the value read-only and returns it.
    /// </summary>
    /// <returns>This value.</returns>
    public ClipPlaneConstraint AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes the value constant and returns it.
    /// </summary>
    /// <returns>This value.</returns>
    public ClipPlaneConstraint AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Creates a writable clone of the value.
    /// </summary>
    public ClipPlaneConstraint CreateWritableClone()
    {
      return new ClipPlaneConstraint(this);
    }

    // Data members.
    [DataMember(Name = "p")]
    private Plane3 plane;

    // The hash code builder.
    private static HashCodeBuilder<ClipPlaneConstraint> HashCodeBuilder;

    // The equals comparer.
    private static EqualsBuilder<ClipPlaneConstraint> EqualsBuilder;

    static ClipPlaneConstraint()
    {
      HashCodeBuilder = new HashCodeBuilder<ClipPlaneConstraint>().Include(t => t.Plane).Compile();
      EqualsBuilder = new EqualsBuilder<ClipPlaneConstraint>().Include(t => t.Plane).Compile();
    }
  }
}
