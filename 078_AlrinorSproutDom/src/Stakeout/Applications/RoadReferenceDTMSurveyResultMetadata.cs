#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class RoadReferenceDTMSurveyResultMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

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
        return typeof(RoadReferenceDTMSurveyResult);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof(IRoadReferenceDTMSurveyResult);
      }
    }

    private static EqualsBuilder<IRoadReferenceDTMSurveyResult> EqualsBuilder;

    internal static RoadReferenceDTMSurveyResultMetadata INSTANCE;

    static RoadReferenceDTMSurveyResultMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      EqualsBuilder = new EqualsBuilder<IRoadReferenceDTMSurveyResult>()
        .Include(item => item.Name)
        .Include(item => item.DTMHeight)
        .Include(item => item.DeltaHeightDTM)
        .Include(item => item.FlowRatio)
        .Include(item => item.FlowDirection)
        .Compile();
    }

    public static bool AreEqual(IRoadReferenceDTMSurveyResult a, IRoadReferenceDTMSurveyResult b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IRoadReferenceDTMSurveyResult, b as IRoadReferenceDTMSurveyResult);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>
      {
        {nameof(IRoadReferenceDTMSurveyResult.Name), new PropertyMetadata<IRoadReferenceDTMSurveyResult, System.String>(nameof(IRoadReferenceDTMSurveyResult.Name), (MeasureBase)null, CheckedConstraints<System.String>.Empty, EnforcedConstraints<System.String>.Empty, false)},
        {nameof(IRoadReferenceDTMSurveyResult.DTMHeight), new PropertyMetadata<IRoadReferenceDTMSurveyResult, System.Double>(nameof(IRoadReferenceDTMSurveyResult.DTMHeight), (MeasureBase)new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)},
        {nameof(IRoadReferenceDTMSurveyResult.DeltaHeightDTM), new PropertyMetadata<IRoadReferenceDTMSurveyResult, System.Double>(nameof(IRoadReferenceDTMSurveyResult.DeltaHeightDTM), (MeasureBase)new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)},
        {nameof(IRoadReferenceDTMSurveyResult.FlowRatio), new PropertyMetadata<IRoadReferenceDTMSurveyResult, System.Double>(nameof(IRoadReferenceDTMSurveyResult.FlowRatio), (MeasureBase)new Percentage(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)},
        {nameof(IRoadReferenceDTMSurveyResult.FlowDirection), new PropertyMetadata<IRoadReferenceDTMSurveyResult, System.Double>(nameof(IRoadReferenceDTMSurveyResult.FlowDirection), (MeasureBase)new Angle(true), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false)}
      };
    }
  }
}
#pragma warning restore 1591
