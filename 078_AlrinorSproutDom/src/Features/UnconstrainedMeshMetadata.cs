using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
  /// <summary>
  /// This is the object implementaion.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class UnconstrainedMeshMetadata : MetadataObject
  {

    /// <summary>
    /// The properties.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    /// <summary>
    /// The equals builder.
    /// </summary>
    private static EqualsBuilder<IUnconstrainedMesh> EqualsBuilder;

    static UnconstrainedMeshMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder = new EqualsBuilder<IUnconstrainedMesh>().Compile();
    }

    /// <inheritdoc />
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    /// <inheritdoc />
    public override Type DomType => typeof(UnconstrainedMesh);

    /// <inheritdoc />
    public override Type InterfaceType => typeof(IUnconstrainedMesh);

    /// <summary>
    /// Determines whether the specified instance is equal to another specified instance.
    /// </summary>
    public static bool AreEqual(IUnconstrainedMesh a, IUnconstrainedMesh b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <inheritdoc/>
    public override bool AreInterfaceEqual (object a, object b)
      => AreEqual(a as IUnconstrainedMesh, b as IUnconstrainedMesh);

    /// <summary>
    /// Create the properties.
    /// </summary>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        { nameof(IUnconstrainedMesh.Shape), new PropertyMetadata<IUnconstrainedMesh, IShape>(nameof(IUnconstrainedMesh.Shape), null, CheckedConstraints<IShape>.Empty, EnforcedConstraints<IShape>.Empty, false) }
      };
    }
  }
}
