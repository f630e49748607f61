#pragma warning disable 108 // hides inherited member
#pragma warning disable 3008 // does not need to be CLS-compliant
#pragma warning disable 3014 // attribute cannot be applied to accessors
#pragma warning disable 1591 // missing xmldoc comment
#pragma warning disable 618 // obsolete warning

namespace Alrinor.Sprout.Dom
{
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Measures;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Model.Constraints;
  using System.Collections.Generic;
  using System;

  /// <summary>
  /// Metadata class for objects of type "Alrinor.Sprout.Dom.GenericSettings".
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed partial class GenericSettingsMetadata : MetadataObject
  {
    /// <summary>
    /// Gets the dictionary of properties of the type "Alrinor.Sprout.Dom.GenericSettings".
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
      get { return typeof(GenericSettings); }
    }

    /// <summary>
    /// Gets the ".NET" interface type.
    /// </summary>
    /// <value>The ".NET" interface type</value>
    public override Type InterfaceType
    {
      get { return typeof(IGenericSettings); }
    }

    /// <summary>
    /// Checks whether the given two instances of the type "IGenericSettings" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public static bool AreEqual(IGenericSettings a, IGenericSettings b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Checks whether the given two dynamic instances of the type "IGenericSettings" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public override bool AreInterfaceEqual(dynamic a, dynamic b)
    {
      return AreEqual(a as IGenericSettings, b as IGenericSettings);
    }

    /// <summary>
    /// Creates the properties metadata.
    /// </summary>
    /// <returns>Property metadata dictionary</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        
      };
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public GenericSettingsMetadata() { }

    /// <summary>
    /// Lazy properties.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    /// <summary>
    /// The equals builder.
    /// </summary>
    private static readonly EqualsBuilder<IGenericSettings> EqualsBuilder = new EqualsBuilder<IGenericSettings>()
      .Compile();
    static GenericSettingsMetadata() { }
  }
}
