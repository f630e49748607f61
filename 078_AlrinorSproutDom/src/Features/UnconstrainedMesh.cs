using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
  /// <summary>
  /// This is the object implementaion.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  [MetadataType(typeof(UnconstrainedMeshMetadata))]
  public sealed partial class UnconstrainedMesh : DomainObject, IContainsShape, IUnconstrainedMesh, Identifyable, IMetadataProvider, IEquatable<IUnconstrainedMesh>, IEquatable<UnconstrainedMesh>
  {

    /// <summary>
    /// The backing field for the Id property.
    /// </summary>
    [DataMember(Name = "x")]
    string xid;

    /// <summary>
    /// The backing field for the Shape property.
    /// </summary>
    [DataMember(Name = "S")]
    private IShape shape;

    /// <summary>
    /// Initializes a new instance of the <see cref="UnconstrainedMesh"/> class.
    /// </summary>
    public UnconstrainedMesh()
    {
      xid = FastConvert.ToString(Guid.NewGuid());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UnconstrainedMesh"/> class.
    /// </summary>
    /// <param name="other">The other instance to clone from.</param>
    public UnconstrainedMesh(UnconstrainedMesh other)
    {
      xid = FastConvert.ToString(Guid.NewGuid());
      CloneFrom(other);
    }

    /// <summary>
    /// The equals builder.
    /// </summary>
    private static EqualsBuilder<UnconstrainedMesh> EqualsBuilder;

    /// <summary>
    /// The hash code builder.
    /// </summary>
    private static HashCodeBuilder<UnconstrainedMesh> HashCodeBuilder;

    static UnconstrainedMesh()
    {
      EqualsBuilder = new EqualsBuilder<UnconstrainedMesh>().Compile();
      HashCodeBuilder = new HashCodeBuilder<UnconstrainedMesh>().Compile();
    }

    /// <summary>
    /// Gets the Id property.
    /// </summary>
    public string Id { get => xid; private set => xid = value; }


    internal void CreateNewId() => xid = FastConvert.ToString(Guid.NewGuid());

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
    public bool Equals(UnconstrainedMesh other)
    {
      if (other is null)
        return false;
      if (other.GetType() != GetType())
        return false;
      return UnconstrainedMesh.EqualsBuilder.AreEqual(this, other as UnconstrainedMesh);
    }

    /// <inheritdoc/>
    public override bool Equals(object obj)
    {
      return Equals(obj as UnconstrainedMesh);
    }

    public bool Equals(IUnconstrainedMesh other)
      => UnconstrainedMeshMetadata.AreEqual(this, other);

    /// <inheritdoc/>
    public override int GetHashCode()
    {
      return UnconstrainedMesh.HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    /// <summary>
    /// Make this instance read-only.
    /// </summary>
    public UnconstrainedMesh AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Make this instance constant.
    /// </summary>
    public UnconstrainedMesh AsConstant()
    {
      MakeConstant();
      return this;
    }

    /// <summary>
    /// Create a copy that is writable.
    /// </summary>
    public UnconstrainedMesh CreateWritableClone()
    {
      return new UnconstrainedMesh(this);
    }
  }
}
