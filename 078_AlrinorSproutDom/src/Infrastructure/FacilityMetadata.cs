namespace Alrinor.Sprout.Dom.Infrastructure
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model.Measures;

  [Serializable]
  [GeneratedCode ("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class FacilityMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IFacility> EqualsBuilder;

    static FacilityMetadata ()
    {
      #pragma warning disable 1587
      #region Codegen: function body for EqualsBuilder_equals { ... }
      #pragma warning restore 1587
      var EqualsBuilder_equals0 = new EqualsBuilder<IFacility>();
      var EqualsBuilder_equals1 = EqualsBuilder_equals0.Include("Name", a => a.Name);
      var EqualsBuilder_equals2 = EqualsBuilder_equals1.Include("Description", a => a.Description);
      var EqualsBuilder_equals3 = EqualsBuilder_equals2.Include("DateTime", a => a.DateTime);
      EqualsBuilder = EqualsBuilder_equals3.Compile();
      #pragma warning disable 1587
      #endregion
      #pragma warning restore 1587

      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    public override Type DomType
    {
      get { return typeof(Facility); }
    }

    public override Type InterfaceType
    {
      get { return typeof(IFacility); }
    }

    public static bool AreEqual (IFacility a, IFacility b)      
    {
      #pragma warning disable 1587
      #region Codegen: fields ^ if !AreInterfaceEquals(a, b) { ... }
      #pragma warning restore 1587
      if (!EqualsBuilder.AreInterfaceEqual(a, b))
        return false;
      #pragma warning disable 1587
      #endregion
      #pragma warning restore 1587
      return GroupableMetadata.AreEqual(a, b);
    }

    public override bool AreInterfaceEqual (object a, object b)
    {
      return AreEqual(a as IFacility, b as IFacility);
    }

    #pragma warning disable 1587
    #region Codegen: function body for CreateProperties { ... }
    #pragma warning restore 1587
    private static Dictionary<string, IPropertyMetadata> CreateProperties ()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(Groupable)))
      {
        { "Name", new PropertyMetadata<IFacility, String>("Name", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false) },
        { "Description", new PropertyMetadata<IFacility, String>("Description", null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false) },
        { "DateTime", new PropertyMetadata<IFacility, System.DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(default(DateTimeFormat)), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
        { "Parts", new PropertyMetadata<IFacility, List<IFacilityPart>>("Parts", null, CheckedConstraints<List<IFacilityPart>>.Empty, EnforcedConstraints<List<IFacilityPart>>.Empty, false) }
      };
    }
    #pragma warning disable 1587
    #endregion
    #pragma warning restore 1587
  }
}
