namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RoadDTMStakeoutResultMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IRoadDTMStakeoutResult> EqualsBuilder;

    static RoadDTMStakeoutResultMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder = new EqualsBuilder<IRoadDTMStakeoutResult>()
                        .Include(x => x.DesignPosition)
                        .Include(x => x.DeltaNorthing)
                        .Include(x => x.DeltaEasting)
                        .Include(x => x.DeltaHeight)
                        .Include(x => x.SlopeDistance)
                        .Include(x => x.VerticalDistance)
                        .Include(x => x.HorizontalDistance)
                        .Include(x => x.Azimuth)
      .Compile();
    }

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
        return typeof(RoadDTMStakeoutResult);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRoadDTMStakeoutResult);
      }
    }

    public static bool AreEqual(IRoadDTMStakeoutResult a, IRoadDTMStakeoutResult b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b) && RoadStakeoutResultMetadata.AreEqual(a, b) && RoadDTMSurveyResultMetadata.AreEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRoadDTMStakeoutResult, b as IRoadDTMStakeoutResult);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var specializedProperties = new Dictionary<string, IPropertyMetadata>();
      specializedProperties.AddRange(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IRoadStakeoutResult), typeof(IRoadDTMSurveyResult) }));

      return specializedProperties;
    }
  }
}
