using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints
{
  /// <summary>
  /// Describes metadata for domain type ClipConstraint.
  /// </summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class ClipConstraintMetadata : MetadataObject
  {
    static ClipConstraintMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      ClipConstraintMetadata.EqualsBuilder = new EqualsBuilder<IClipConstraint>().Include(t => t.IsEnabled).Compile();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public ClipConstraintMetadata()
    {
    }

    /// <summary>
    /// Describes each property.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return ClipConstraintMetadata.properties.Value; }
    }

    /// <summary>
    /// Gets the domain type.
    /// </summary>
    public override Type DomType
    {
      get { return typeof (ClipConstraint); }
    }

    /// <summary>
    /// Gets the interface type.
    /// </summary>
    public override Type InterfaceType
    {
      get { return typeof (IClipConstraint); }
    }

    /// <summary>
    /// Returns a value indicating whether two objects are equal.
    /// </summary>
    /// <param name="a">The left-hand value.</param>
    /// <param name="b">The right-hand value.</param>
    /// <returns>True if the values are equal.</returns>
    public static bool AreEqual(IClipConstraint a, IClipConstraint b)
    {
      return ClipConstraintMetadata.EqualsBuilder.AreInterfaceEqual((object) a, (object) b);
    }

    /// <summary>
    /// Returns a value indicating whether two objects are equal.
    /// </summary>
    /// <param name="a">The left-hand value.</param>
    /// <param name="b">The right-hand value.</param>
    /// <returns>True if the values are equal.</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return ClipConstraintMetadata.AreEqual(a as IClipConstraint, b as IClipConstraint);
    }

    // Builds the dictionary of properties.
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        {
          "IsEnabled",
          (IPropertyMetadata) new PropertyMetadata<IClipConstraint, bool>(
            "IsEnabled",
            (MeasureBase) null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)
        }
      };
    }

    // The properties.
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    // The equals comparer.
    private static EqualsBuilder<IClipConstraint> EqualsBuilder;
  }
}
