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
  public sealed class StakeoutRoadCrownParameterMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

    private static readonly EqualsBuilder<IStakeoutRoadCrownParameter> EqualsBuilder;
    
    static StakeoutRoadCrownParameterMetadata()
    {
      
	EqualsBuilder = new EqualsBuilder<IStakeoutRoadCrownParameter>()
        .Include(obj => obj.LeftStringlineName) 
        .Include(obj => obj.RightStringlineName) 
        .Include(obj => obj.MiddleStringlineName) 
        .Compile();
      
      
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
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
        return typeof(StakeoutRoadCrownParameter);
      }
    }
    
    public override Type InterfaceType
    {
      get
      {
        return typeof(IStakeoutRoadCrownParameter);
      }
    }

    public static bool AreEqual(
             IStakeoutRoadCrownParameter a,
             IStakeoutRoadCrownParameter b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return StakeoutRoadParameterMetadata.AreEqual(a, b);
      }
      return false;
    }
   public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IStakeoutRoadCrownParameter, b as IStakeoutRoadCrownParameter);
    }
    
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(
        TypeMetadataProvider.Instance.GetMergedProperties(
               new Type[] { typeof(StakeoutRoadParameter) })) 
        {
            {
              "LeftStringlineName",
              new PropertyMetadata<IStakeoutRoadCrownParameter, string>(
                "LeftStringlineName", 
                null, Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) 
            },
            {
              "RightStringlineName",
              new PropertyMetadata<IStakeoutRoadCrownParameter, string>(
                "RightStringlineName", 
                null, Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) 
            },
            {
              "MiddleStringlineName",
              new PropertyMetadata<IStakeoutRoadCrownParameter, string>(
                "MiddleStringlineName", 
                null, Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) 
            }
        };
    }
  }
}
