namespace Alrinor.Sprout.Dom.Gnss
{
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Diagnostics.CodeAnalysis;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Utility;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSBaselineMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static EqualsBuilder<IGNSSBaseline> EqualsBuilder;

    static GNSSBaselineMetadata()
    {
      EqualsBuilder<IGNSSBaseline> a = new EqualsBuilder<IGNSSBaseline>();
      
      GNSSBaselineMetadata.EqualsBuilder = a.Include<System.TimeSpan>(x => x.OccupationTime).Compile();
      
      GNSSBaselineMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(GNSSBaselineMetadata.CreateProperties);
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return GNSSBaselineMetadata.properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof(GNSSBaseline);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IGNSSBaseline);
      }
    }

    public override Type BareType
    {
      get
      {
        return typeof(GNSSBaseline);
      }
    }

    public static bool AreEqual(IGNSSBaseline a, IGNSSBaseline b)
    {
      if (GNSSBaselineMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return GNSSMeasurementMetadata.AreEqual(a, b);
      }

      return false;
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return GNSSBaselineMetadata.AreEqual(a as IGNSSBaseline, b as IGNSSBaseline);
    }

    private static string ResolveString(int id)
    {
      return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var k = TypeMetadataProvider.Instance.GetMergedProperties(new[]{typeof(GNSSMeasurementMetadata)});
      var d = new Dictionary<string, IPropertyMetadata>(k);
      d[ResolveString(54154)] = new PropertyMetadata<IGNSSBaseline, System.TimeSpan>(ResolveString(54154), new Alrinor.Sprout.Model.Measures.TimeSpan(Alrinor.Sprout.Model.Measures.TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false);
      d[ResolveString(54462)] = new PropertyMetadata<IGNSSBaseline, IGNSSDOP>(ResolveString(54462), null, CheckedConstraints<IGNSSDOP>.Empty, EnforcedConstraints<IGNSSDOP>.Empty, false);
      d[ResolveString(66342)] = new PropertyMetadata<IGNSSBaseline, IGNSSDOP>(ResolveString(66342), null, CheckedConstraints<IGNSSDOP>.Empty, EnforcedConstraints<IGNSSDOP>.Empty, false);
      d[ResolveString(66358)] = new PropertyMetadata<IGNSSBaseline, IGNSSDOP>(ResolveString(66358), null, CheckedConstraints<IGNSSDOP>.Empty, EnforcedConstraints<IGNSSDOP>.Empty, false);
      d[ResolveString(54698)] = new PropertyMetadata<IGNSSBaseline, IGNSSVelocity>(ResolveString(54698), null, CheckedConstraints<IGNSSVelocity>.Empty, EnforcedConstraints<IGNSSVelocity>.Empty, false);
      d[ResolveString(54472)] = new PropertyMetadata<IGNSSBaseline, IGNSSSvInfo>(ResolveString(54472), null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false);
      d[ResolveString(54494)] = new PropertyMetadata<IGNSSBaseline, IGNSSSvInfo>(ResolveString(54494), null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false);
      d[ResolveString(54524)] = new PropertyMetadata<IGNSSBaseline, IGNSSSvInfo>(ResolveString(54524), null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false);
      d[ResolveString(54554)] = new PropertyMetadata<IGNSSBaseline, IGNSSSvInfo>(ResolveString(54554), null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false);
      d[ResolveString(54582)] = new PropertyMetadata<IGNSSBaseline, IGNSSSvInfo>(ResolveString(54582), null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false);
      return d;
    }
    
    public GNSSBaselineMetadata()
    : base()
    {
    }
  }
}
