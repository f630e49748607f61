using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable()]
  public sealed class StakeoutRoadDTMParameterMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static readonly EqualsBuilder<IStakeoutRoadDTMParameter> EqualsBuilder;

    static StakeoutRoadDTMParameterMetadata()
    {
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        EqualsBuilder = new EqualsBuilder<IStakeoutRoadDTMParameter>().Include(a => a.DTMJobName).Compile();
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
        return typeof(StakeoutRoadDTMParameter);
      }
    }
    
    public override Type InterfaceType
    {
      get
      {
        return typeof(IStakeoutRoadDTMParameter);
      }
    }

    public static bool AreEqual(
             IStakeoutRoadDTMParameter a,
             IStakeoutRoadDTMParameter b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return StakeoutRoadParameterMetadata.AreEqual(a, b);
      }
      return false;
    }
   public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IStakeoutRoadDTMParameter, b as IStakeoutRoadDTMParameter);
    }
    
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(
        TypeMetadataProvider.Instance.GetMergedProperties(
               new Type[] { typeof(StakeoutRoadParameter) })) 
        {
            {
              "DTMJobName",
              new PropertyMetadata<IStakeoutRoadDTMParameter, string>(
                "DTMJobName", 
                null, Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) 
            }
        };
    }
  }
}
