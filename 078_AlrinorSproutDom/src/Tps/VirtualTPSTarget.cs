namespace Alrinor.Sprout.Dom.Tps
{
  using System;
  using System.CodeDom.Compiler;
  using System.Linq.Expressions;
  using System.Runtime.Serialization;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Utility;
  
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TPSTargetMetadata))]
  public sealed class VirtualTPSTarget : Setup, ITPSTarget, ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ITPSTarget>, IEquatable<VirtualTPSTarget>
  {
    private static EqualsBuilder<VirtualTPSTarget> EqualsBuilder;
    private static HashCodeBuilder<VirtualTPSTarget> HashCodeBuilder;
    
    static VirtualTPSTarget()
    {
      var equalsBuilder = new EqualsBuilder<VirtualTPSTarget>();
      var parameter = Expression.Parameter(typeof(VirtualTPSTarget), "value");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<VirtualTPSTarget, ITPSReflector>>(Expression.Property(parameter, typeof(VirtualTPSTarget).GetMethod("get_Reflector")), parameter));
      parameter = Expression.Parameter(typeof(VirtualTPSTarget), "value");
      EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<VirtualTPSTarget, double>>(Expression.Property(parameter, typeof(VirtualTPSTarget).GetMethod("get_ReflectorHeight")), parameter)).Compile();
      var hashCodeBuilder = new HashCodeBuilder<VirtualTPSTarget>();
      parameter = Expression.Parameter(typeof(VirtualTPSTarget), "value");
      hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<VirtualTPSTarget, ITPSReflector>>(Expression.Property(parameter, typeof(VirtualTPSTarget).GetMethod("get_Reflector")), parameter));
      parameter = Expression.Parameter(typeof(VirtualTPSTarget), "value");
      HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<VirtualTPSTarget, double>>(Expression.Property(parameter, typeof(VirtualTPSTarget).GetMethod("get_ReflectorHeight")), parameter)).Compile();
    }
    
    [DataMember(Name = "R")]
    private ITPSReflector reflector;
    [DataMember(Name = "rh")]
    private double reflectorHeight;
    public VirtualTPSTarget()
    {
      reflectorHeight = double.NaN;
    }
    
    public VirtualTPSTarget(VirtualTPSTarget other)
    {
      reflectorHeight = double.NaN;
      CloneFrom(other);
    }
    
    public ITPSReflector Reflector
    {
      get
      {
        return this.reflector;
      }
      set
      {
        this.ThrowIfReadOnly();
        NotNullConstraint.ThrowIfNotSatisfied(value);
        reflector = value;
      }
    }
    
    public double ReflectorHeight
    {
      get
      {
        return this.reflectorHeight;
      }
      set
      {
        this.ThrowIfReadOnly();
        reflectorHeight = value;
      }
    }
    
    public override bool Equals(object obj)
    {
      return this.Equals(obj as VirtualTPSTarget);
    }
    
    public bool Equals(VirtualTPSTarget other)
    {
      return base.Equals((Setup)other) && EqualsBuilder.AreEqual(this, other);
    }
    
    public bool Equals(ITPSTarget other)
    {
      return TPSTargetMetadata.AreEqual(this, other);
    }
    
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public VirtualTPSTarget AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
    
    public VirtualTPSTarget AsConstant()
    {
      MakeConstant();
      return this;
    }
    
    public VirtualTPSTarget CreateWritableClone()
    {
      return new VirtualTPSTarget(this);
    }
  }
}
