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
  public sealed partial class TPSTarget : Setup, ITPSTarget, ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ITPSTarget>, IEquatable<TPSTarget>
  {
    private static EqualsBuilder<TPSTarget> EqualsBuilder;
    private static HashCodeBuilder<TPSTarget> HashCodeBuilder;
    
    static TPSTarget()
    {
      var hashCodeBuilder = new HashCodeBuilder<TPSTarget>();
      var parameter = Expression.Parameter(typeof(TPSTarget), "value");
      hashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<TPSTarget, ITPSReflector>>(Expression.Property(parameter, typeof(TPSTarget).GetMethod("get_Reflector")), parameter));
      parameter = Expression.Parameter(typeof(TPSTarget), "value");
      HashCodeBuilder = hashCodeBuilder.Include(Expression.Lambda<Func<TPSTarget, double>>(Expression.Property(parameter, typeof(TPSTarget).GetMethod("get_ReflectorHeight")), parameter)).Compile();
      var equalsBuilder = new EqualsBuilder<TPSTarget>();
      parameter = Expression.Parameter(typeof(TPSTarget), "value");
      equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<TPSTarget, ITPSReflector>>(Expression.Property(parameter, typeof(TPSTarget).GetMethod("get_Reflector")), parameter));
      parameter = Expression.Parameter(typeof(TPSTarget), "value");
      EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<TPSTarget, double>>(Expression.Property(parameter, typeof(TPSTarget).GetMethod("get_ReflectorHeight")), parameter)).Compile();
    }
    
    [DataMember(Name = "R")]
    private ITPSReflector reflector;
    [DataMember(Name = "rh")]
    private double reflectorHeight;
    public TPSTarget()
    {
      reflectorHeight = double.NaN;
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
    
    public bool Equals(TPSTarget other)
    {
      return base.Equals((Setup)other) && EqualsBuilder.AreEqual(this, other);
    }
    
    public override bool Equals(object obj)
    {
      return this.Equals(obj as TPSTarget);
    }
    
    public bool Equals(ITPSTarget other)
    {
      return TPSTargetMetadata.AreEqual(this, other);
    }
    
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    
    public TPSTarget AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }
    
    public TPSTarget AsConstant()
    {
      MakeConstant();
      return this;
    }
    
    public TPSTarget(TPSTarget other)
        : this()
    {
        this.CloneFrom(other);
    }

    public TPSTarget CreateWritableClone()
    {
      return new TPSTarget(this);
    }
  }
}
