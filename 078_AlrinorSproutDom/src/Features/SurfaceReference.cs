using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
  /// <summary>
  /// This is the object implementaion.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  [MetadataType(typeof(SurfaceReferenceMetadata))]
  public sealed class SurfaceReference : DomainObject, IContainsShape, ISurfaceReference, IMetadataProvider, IEquatable<ISurfaceReference>, IEquatable<SurfaceReference>
  {

    /// <summary>
    /// The backing field for the Feature property.
    /// </summary>
    [DataMember(Name = "F")]
    private IFeature feature;

    /// <summary>
    /// The backing field for the Shape property.
    /// </summary>
    [DataMember(Name = "S")]
    private IShape shape;

    /// <summary>
    /// Initializes a new instance of the <see cref="SurfaceReference"/> class.
    /// </summary>
    public SurfaceReference()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SurfaceReference"/> class.
    /// </summary>
    /// <param name="other">The other instance to clone from.</param>
    public SurfaceReference(SurfaceReference other)
    {
      CloneFrom(other);
    }

    /// <summary>
    /// The equals builder.
    /// </summary>
    private static EqualsBuilder<SurfaceReference> EqualsBuilder;

    /// <summary>
    /// The hash code builder.
    /// </summary>
    private static HashCodeBuilder<SurfaceReference> HashCodeBuilder;

    static SurfaceReference()
    {
      EqualsBuilder = new EqualsBuilder<SurfaceReference>().Compile();
      HashCodeBuilder = new HashCodeBuilder<SurfaceReference>().Compile();
    }

    /// <summary>
    /// Gets or sets the Feature value.
    /// </summary>
    public IFeature Feature
    {
      get => feature;
      set
      {
        ThrowIfReadOnly();
        feature = value;
      }
    }

    /// <summary>
    /// Gets or sets the Shape value.
    /// </summary>
    public IShape Shape
    {
      get => shape;
      set
      {
        ThrowIfReadOnly();
        shape = value;
      }
    }

    /// <inheritdoc/>
    public bool Equals(SurfaceReference other)
    {
      if (other is null)
        return false;
      if (other.GetType() != GetType())
        return false;
      return SurfaceReference.EqualsBuilder.AreEqual(this, other as SurfaceReference);
    }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
      return Equals(obj as SurfaceReference);
    }

    public bool Equals(ISurfaceReference other)
      => SurfaceReferenceMetadata.AreEqual(this, other);

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      return SurfaceReference.HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Make this instance read-only.
    /// </summary>
    public SurfaceReference AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Make this instance constant.
    /// </summary>
    public SurfaceReference AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Create a copy that is writable.
    /// </summary>
    public SurfaceReference CreateWritableClone()
    {
      return new SurfaceReference(this);
    }
  }
}
