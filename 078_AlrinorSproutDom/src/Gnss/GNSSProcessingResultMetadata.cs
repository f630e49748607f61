using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
  [System.Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingResultMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IGNSSProcessingResult> EqualsBuilder;

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof (GNSSProcessingResult);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof (IGNSSProcessingResult);
      }
    }

    public static bool AreEqual(IGNSSProcessingResult a, IGNSSProcessingResult b)
    {
      if (ResultMetadata.AreEqual(a, b))
        return EqualsBuilder.AreInterfaceEqual(a, b);
      return false;
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return GNSSProcessingResultMetadata.AreEqual(a as IGNSSProcessingResult, b as IGNSSProcessingResult);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>((IDictionary<string, IPropertyMetadata>) TypeMetadataProvider.Instance.GetMergedProperties(new Type[1]{ typeof (IResult) }))
      {
        {
          "Parameter",
          (IPropertyMetadata) new PropertyMetadata<IGNSSProcessingResult, IGNSSProcessingParameters>("Parameter", (MeasureBase) null, CheckedConstraints<IGNSSProcessingParameters>.Empty, EnforcedConstraints<IGNSSProcessingParameters>.Empty, false)
        },
        {
          "NumberOfGNSSPositions",
          (IPropertyMetadata) new PropertyMetadata<IGNSSProcessingResult, int>("NumberOfGNSSPositions", (MeasureBase) null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
        },
        {
          "Flags",
          (IPropertyMetadata) new PropertyMetadata<IGNSSProcessingResult, GNSSProcessingResultFlags>("Flags", (MeasureBase) null, CheckedConstraints<GNSSProcessingResultFlags>.Empty, EnforcedConstraints<GNSSProcessingResultFlags>.Empty, false)
        }
      };
    }

    public GNSSProcessingResultMetadata()
    {
    }

    static GNSSProcessingResultMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(CreateProperties));
      EqualsBuilder = new EqualsBuilder<IGNSSProcessingResult>().Include<int>(x => x.NumberOfGNSSPositions).Compile();
    }
  }
}
