namespace Alrinor.Sprout.Dom.Infrastructure
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(FacilityMetadata))]
  public sealed class Facility : Groupable, IFacility, IEquatable<Facility>
  {
    private static EqualsBuilder<Facility> EqualsBuilder;
    private static HashCodeBuilder<Facility> HashCodeBuilder;

    [DataMember(Name = "n")]
    private string name;
    [DataMember(Name = "d")]
    private string description;
    [DataMember(Name = "dt")]
    private DateTime dateTime;
    [DataMember(Name = "A")]
    private List<IFacilityPart> parts;

    static Facility()
    {
      #pragma warning disable 1587
      #region Codegen: function body for EqualsBuilder { ... }
      #pragma warning restore 1587
      var EqualsBuilder0 = new EqualsBuilder<Facility>();
      var EqualsBuilder1 = EqualsBuilder0.Include(lhs => lhs.Name);
      var EqualsBuilder2 = EqualsBuilder1.Include(lhs => lhs.Description);
      var EqualsBuilder3 = EqualsBuilder2.Include(lhs => lhs.DateTime);
      EqualsBuilder = EqualsBuilder3.Compile();
      
      #pragma warning disable 1587
      #endregion
      #pragma warning restore 1587
      #pragma warning disable 1587
      #region Codegen: function body for HashCodeBuilder { ... }
      #pragma warning restore 1587
      var HashCodeBuilder0 = new HashCodeBuilder<Facility>();
      var HashCodeBuilder1 = HashCodeBuilder0.Include(lhs => lhs.Name);
      var HashCodeBuilder2 = HashCodeBuilder1.Include(lhs => lhs.Description);
      var HashCodeBuilder3 = HashCodeBuilder2.Include(lhs => lhs.DateTime);
      HashCodeBuilder = HashCodeBuilder3.Compile();
      
      #pragma warning disable 1587
      #endregion
      #pragma warning restore 1587      
    }

    public Facility ()
    {
      this.parts = new List<IFacilityPart>();
    }

    public Facility (Facility other)
    {
      this.parts = new List<IFacilityPart>();
      CloneFrom(other);
    }

    public string Name
    {
      get { return this.name; }
      set
      {
        ThrowIfReadOnly();
        this.name = value;
      }
    }

    public string Description
    {
      get { return this.description; }
      set
      {
        ThrowIfReadOnly();
        this.description = value;
      }
    }

    public System.DateTime DateTime
    {
      get { return this.dateTime; }
      set
      {
        ThrowIfReadOnly();
        this.dateTime = value;
      }
    }

    public List<IFacilityPart> Parts
    {
      get { return this.parts; }
      private set
      {
        ThrowIfReadOnly();
        this.parts = value;
      }
    }

    public bool Equals (Facility other)
    {
      #pragma warning disable 1587
      #region Codegen: forall const ... in include { ... }
      #pragma warning restore 1587
      if (!base.Equals(other))
        return false;
      #pragma warning disable 1587
      #endregion
      #pragma warning restore 1587
      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals (object obj)
    {
      return Equals(obj as Facility);
    }

    public bool Equals (IFacility other)
    {
      return FacilityMetadata.AreEqual(this, other);
    }

    public override int GetHashCode ()
    {
      var @inst_hash = HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
      return @inst_hash;
    }

    public Facility AsReadOnly ()
    {
      MakeReadOnly();
      return this;
    }

    public Facility AsConstant()
    {
      MakeConstant();
      return this;
    }

    public Facility CreateWritableClone()
    {
      return new Facility(this);
    }
  }
}
