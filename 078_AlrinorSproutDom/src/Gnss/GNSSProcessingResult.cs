using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
  [System.Serializable]
  [MetadataType(typeof (GNSSProcessingResultMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class GNSSProcessingResult : Result, IGNSSProcessingResult, IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IGNSSProcessingResult>, IEquatable<GNSSProcessingResult>
  {
    private static EqualsBuilder<GNSSProcessingResult> EqualsBuilder;
    private static HashCodeBuilder<GNSSProcessingResult> HashCodeBuilder;
    [DataMember(Name = "GP")]
    private IGNSSProcessingParameters parameter;
    [DataMember(Name = "np")]
    private int numberOfGNSSPositions;
    [DataMember(Name = "GF")]
    private GNSSProcessingResultFlags flags;

    public GNSSProcessingResult()
    {
    }

    public GNSSProcessingResult(GNSSProcessingResult other)
    {
      CloneFrom((DomainObject) other);
    }

    public IGNSSProcessingParameters Parameter
    {
      get
      {
        return parameter;
      }
      set
      {
        ThrowIfReadOnly();
        parameter = value;
      }
    }

    public int NumberOfGNSSPositions
    {
      get
      {
        return numberOfGNSSPositions;
      }
      set
      {
        ThrowIfReadOnly();
        numberOfGNSSPositions = value;
      }
    }

    public GNSSProcessingResultFlags Flags
    {
      get
      {
        return flags;
      }
      set
      {
        ThrowIfReadOnly();
        flags = value;
      }
    }

    public bool Equals(GNSSProcessingResult other)
    {
      if (base.Equals((Result) other))
        return EqualsBuilder.AreEqual(this, other);
      return false;
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as GNSSProcessingResult);
    }

    public bool Equals(IGNSSProcessingResult other)
    {
      return GNSSProcessingResultMetadata.AreEqual((IGNSSProcessingResult) this, other);
    }

    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    public GNSSProcessingResult AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    public GNSSProcessingResult AsConstant()
    {
      MakeConstant();
      return this;
    }

    public GNSSProcessingResult CreateWritableClone()
    {
      return new GNSSProcessingResult(this);
    }

    static GNSSProcessingResult()
    {
      EqualsBuilder = new EqualsBuilder<GNSSProcessingResult>().Include<int>(x => x.NumberOfGNSSPositions).Compile();
      HashCodeBuilder = new HashCodeBuilder<GNSSProcessingResult>().Include<int>(x => x.NumberOfGNSSPositions).Compile();
    }
  }
}
