using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(StakeoutRoadDTMParameterMetadata))]
  [Serializable()]
  public sealed class StakeoutRoadDTMParameter : StakeoutRoadParameter
    , IStakeoutRoadDTMParameter, IEquatable<StakeoutRoadDTMParameter>
  {
    private static readonly EqualsBuilder<StakeoutRoadDTMParameter> EqualsBuilder;
    private static readonly HashCodeBuilder<StakeoutRoadDTMParameter> HashCodeBuilder;
    [DataMember(Name = "rdjm")]
    private System.String dTMJobName;
    
    public StakeoutRoadDTMParameter()
    {
    }
    
    public StakeoutRoadDTMParameter(
                StakeoutRoadDTMParameter other)
    {
      base.CloneFrom(other);
    }
    
    
    public System.String DTMJobName
    {
      get
      {
        return dTMJobName;
      }
      set
      {
        ThrowIfReadOnly();
        dTMJobName = value;
      }
    }
   public bool Equals(StakeoutRoadDTMParameter other)
    {
      if (!base.Equals((StakeoutRoadParameter)other))
      {
        return false;
      }
      return EqualsBuilder.AreEqual(this, other);
    }
    
    public override bool Equals(object obj)
    {
      return Equals(obj as StakeoutRoadDTMParameter);
    }

    public bool Equals(IStakeoutRoadDTMParameter other)
    {
      return StakeoutRoadDTMParameterMetadata.AreEqual(this, other);
    }
    
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public StakeoutRoadDTMParameter AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
    
    public StakeoutRoadDTMParameter AsConstant()
    {
      MakeConstant();
      return this;
    }
    
    public StakeoutRoadDTMParameter CreateWritableClone()
    {
      return new StakeoutRoadDTMParameter(this);
    }

    static StakeoutRoadDTMParameter()
    {
      
	EqualsBuilder = new EqualsBuilder<StakeoutRoadDTMParameter>()
        .Include(obj => obj.DTMJobName) 
        .Compile();
      
      
	HashCodeBuilder = new HashCodeBuilder<StakeoutRoadDTMParameter>()
        .Include(obj => obj.DTMJobName) 
        .Compile();
      
    }
  }
}
