namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  using System;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;
  
  using Alrinor.Sprout.Geometry;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  
  [Serializable]
  [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataTypeAttribute(typeof (Approx1DMetadata))]
  public sealed class Approx1D : TransformationParam, IApprox1D,
      IEquatable<Approx1D>
  {
    private static EqualsBuilder<Approx1D> EqualsBuilder;
    private static HashCodeBuilder<Approx1D> HashCodeBuilder;
    [DataMember (Name = "hk")]
    private HeightKind heightKind;
    [DataMember (Name = "bc")]
    private Vector2D barycentre;
    [DataMember (Name = "a")]
    private double a;
    [DataMember (Name = "b")]
    private double b;
    [DataMember (Name = "c")]
    private double c;
    [DataMember (Name = "sdbc")]
    private Vector2D standardDeviationBarycentre;
    [DataMember (Name = "sda")]
    private double standardDeviationA;
    [DataMember (Name = "sdb")]
    private double standardDeviationB;
    [DataMember (Name = "sdc")]
    private double standardDeviationC;
    
    public Approx1D()
    {
      this.standardDeviationBarycentre = Vector2D.NaN;
      this.standardDeviationA = double.NaN;
      this.standardDeviationB = double.NaN;
      this.standardDeviationC = double.NaN;
    }
    
    public Approx1D(Approx1D other)
    {
      this.standardDeviationBarycentre = Vector2D.NaN;
      this.standardDeviationA = double.NaN;
      this.standardDeviationB = double.NaN;
      this.standardDeviationC = double.NaN;
      this.CloneFrom((DomainObject) other);
    }
    
    public HeightKind HeightKind
    {
      get
      {
        return this.heightKind;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.heightKind = value;
      }
    }
    
    public Vector2D Barycentre
    {
      get
      {
        return this.barycentre;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.barycentre = value;
      }
    }
    
    public double A
    {
      get
      {
        return this.a;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.a = value;
      }
    }
    
    public double B
    {
      get
      {
        return this.b;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.b = value;
      }
    }
    
    public double C
    {
      get
      {
        return this.c;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.c = value;
      }
    }
    
    public Vector2D StandardDeviationBarycentre
    {
      get
      {
        return this.standardDeviationBarycentre;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.standardDeviationBarycentre = value;
      }
    }
    
    public double StandardDeviationA
    {
      get
      {
        return this.standardDeviationA;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.standardDeviationA = value;
      }
    }
    
    public double StandardDeviationB
    {
      get
      {
        return this.standardDeviationB;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.standardDeviationB = value;
      }
    }
    
    public double StandardDeviationC
    {
      get
      {
        return this.standardDeviationC;
      }
      set
      {
        this.ThrowIfReadOnly();
        this.standardDeviationC = value;
      }
    }
    
    public bool Equals(Approx1D other)
    {
      if (base.Equals((TransformationParam) other))
      {
        return EqualsBuilder.AreEqual(this, other);
      }
      return false;
    }
    
    public override bool Equals(object obj)
    {
      return this.Equals(obj as Approx1D);
    }
    
    public bool Equals(IApprox1D other)
    {
      return Approx1DMetadata.AreEqual(this, other);
    }
    
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public Approx1D AsReadOnly()
    {
      this.MakeReadOnly();
      return this;
    }
    
    public Approx1D AsConstant()
    {
      this.MakeConstant();
      return this;
    }
    
    public Approx1D CreateWritableClone()
    {
      return new Approx1D(this);
    }
    
    static Approx1D()
    {
      EqualsBuilder = new EqualsBuilder<Approx1D>()
          .Include(o => o.HeightKind)
          .Include(o => o.Barycentre)
          .Include(o => o.A)
          .Include(o => o.B)
          .Include(o => o.C)
          .Include(o => o.StandardDeviationBarycentre)
          .Include(o => o.StandardDeviationA)
          .Include(o => o.StandardDeviationB)
          .Include(o => o.StandardDeviationC)
          .Compile();
      HashCodeBuilder = new HashCodeBuilder<Approx1D>()
          .Include(o => o.HeightKind)
          .Include(o => o.Barycentre)
          .Include(o => o.A)
          .Include(o => o.B)
          .Include(o => o.C)
          .Include(o => o.StandardDeviationBarycentre)
          .Include(o => o.StandardDeviationA)
          .Include(o => o.StandardDeviationB)
          .Include(o => o.StandardDeviationC)
          .Compile();
    }
  }
}
