#pragma warning disable 108 // hides inherited member
#pragma warning disable 3008 // does not need to be CLS-compliant
#pragma warning disable 3014 // attribute cannot be applied to accessors
#pragma warning disable 1591 // missing xmldoc comment
#pragma warning disable 618 // obsolete warning

namespace Alrinor.Sprout.Dom
{
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Media;

  /// <summary>
  /// Metadata class for objects of type "Alrinor.Sprout.Dom.Application".
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class ApplicationMetadata : MetadataObject
  {
    /// <summary>
    /// Gets the dictionary of properties of the type "Alrinor.Sprout.Dom.Application".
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
      get { return typeof(Application); }
    }

    /// <summary>
    /// Gets the ".NET" interface type.
    /// </summary>
    /// <value>The ".NET" interface type</value>
    public override Type InterfaceType
    {
      get { return typeof(IApplication); }
    }

    /// <summary>
    /// Gets the ".NET" bare type.
    /// </summary>
    /// <value>The ".NET" bare type</value>
    public override Type BareType
    {
      get { return typeof(IApplication); }
    }

    /// <summary>
    /// Checks whether the given two instances of the type "IApplication" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public static bool AreEqual(IApplication a, IApplication b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <summary>
    /// Checks whether the given two instances of the type "IApplication" are equal.
    /// </summary>
    /// <param name="a">The first instance</param>
    /// <param name="b">The second instance</param>
    /// <returns>True if equal, false otherwise</returns>
    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IApplication, b as IApplication);
    }

    /// <summary>
    /// Creates the properties metadata.
    /// </summary>
    /// <returns>Property metadata dictionary</returns>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        { "DateTime", new PropertyMetadata<IApplication, System.DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) }
      };
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ApplicationMetadata() { }

    /// <summary>
    /// Lazy properties.
    /// </summary>
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    /// <summary>
    /// The equals builder.
    /// </summary>
    private static readonly EqualsBuilder<IApplication> EqualsBuilder = new EqualsBuilder<IApplication>()
      .Include(v => v.DateTime)
      .Compile();
  }
}
