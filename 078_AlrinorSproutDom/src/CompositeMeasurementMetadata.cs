#pragma warning disable 108 // hides inherited member
#pragma warning disable 3008 // does not need to be CLS-compliant
#pragma warning disable 3014 // attribute cannot be applied to accessors
#pragma warning disable 1591 // missing xmldoc comment
#pragma warning disable 618 // obsolete warning

namespace Alrinor.Sprout.Dom
{
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Math;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Model.Constraints;
  using System.Collections.Generic;
  using System;
  using Alrinor.Sprout.Media;

  /// <summary>
  /// Metadata class for objects of type "Alrinor.Sprout.Dom.CompositeMeasurement".
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CompositeMeasurementMetadata : MetadataObject
  {
    /// <summary>
    /// Lazy properties.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    /// <summary>
    /// Gets the dictionary of properties of the type "Alrinor.Sprout.Dom.CompositeMeasurement".
    /// </summary>
    /// <value>The dictionary of properties</value>
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    /// <summary>
    /// Gets the ".NET" type.
    /// </summary>
    /// <value>The ".NET" type</value>
    public override Type DomType
    {
      get { return typeof(CompositeMeasurement); }
    }

    /// <summary>
    /// Gets the ".NET" interface type.
    /// </summary>
    /// <value>The ".NET" interface type</value>
    public override Type InterfaceType
    {
      get { return typeof(ICompositeMeasurement); }
    }

    /// <summary>
    /// Checks whether the given two instances of the type "ICompositeMeasurement" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public static bool AreEqual(ICompositeMeasurement a, ICompositeMeasurement b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b) && MeasurementMetadata.AreEqual(a, b);
    }

    /// <summary>
    /// Checks whether the given two instances of the type "ICompositeMeasurement" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ICompositeMeasurement, b as ICompositeMeasurement);
    }

    /// <summary>
    /// Creates the properties metadata from supertypes.
    /// </summary>
    /// <returns>Property metadata dictionary</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IMeasurement)))
      {
        { "Measurements", new PropertyMetadata<ICompositeMeasurement, System.Collections.Generic.List<IMeasurement>>("Measurements", null, CheckedConstraints<System.Collections.Generic.List<IMeasurement>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IMeasurement>>.Empty, false) }
      };
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CompositeMeasurementMetadata() { }

    /// <summary>
    /// The equals builder.
    /// </summary>
    private static readonly EqualsBuilder<ICompositeMeasurement> EqualsBuilder = new EqualsBuilder<ICompositeMeasurement>()
      .Compile();
  }
}
