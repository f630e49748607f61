using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using MetadataTypeAttribute=Alrinor.Sprout.Model.MetadataTypeAttribute;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  [Serializable]
  [MetadataType(typeof(TransformationMetadata))]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class Transformation : Entity, ITransformation, IMetadataProvider, IEquatable<ITransformation>, IEquatable<Transformation>
  {
    [DataMember(Name = "n")]
    private string name;
    [DataMember(Name = "p")]
    private ITransformationParam transformationParam;
    private static Alrinor.Sprout.Utility.EqualsBuilder<Transformation> EqualsBuilder;
    private static Alrinor.Sprout.Utility.HashCodeBuilder<Transformation> HashCodeBuilder;
    
    public Transformation():base()
    {
      
    }

    public Transformation(Transformation other):
            base()
    {
      this.CloneFrom(other);
    }
    public string Name { 
      get { 
        return this.name; 
      } 
      set {
        ThrowIfReadOnly();
        Alrinor.Sprout.Model.Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);
        Alrinor.Sprout.Model.Constraints.NotEmptyConstraint.ThrowIfNotSatisfied(value);
        this.name = value; 
      } 
    }
    
    public ITransformationParam TransformationParam { 
      get { 
        return this.transformationParam; 
      } 
      set {
        ThrowIfReadOnly();
        this.transformationParam = value; 
      } 
    }
    
    [DataMember(Name = "cpp")]
    private List<IControlPointPair> controlPointPairs;
    public List<IControlPointPair> ControlPointPairs { 
      get { 
        return this.controlPointPairs; 
      } 
      set {
        ThrowIfReadOnly();  
        this.controlPointPairs = value; 
      } 
    }
    
    public bool Equals(Transformation other)
      {
        if(!base.Equals((Entity)other))
          return false;
        
        return EqualsBuilder.AreEqual(this, other);
      }

      public override bool Equals(object obj)
	  {
	    return this.Equals(obj as Transformation);
	  }
	  
      public bool Equals(ITransformation other)
      {
        return TransformationMetadata.AreEqual(this, other);
      }

      public override int GetHashCode()
      {
        return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
      }
      
      public Transformation AsReadOnly()
      {
        this.MakeReadOnly();
        
        return this;
      }
      
      public Transformation AsConstant()
      {
        this.MakeConstant();
        return this;
      }

      public Transformation CreateWritableClone()
      {
        return new Transformation(this);
      }
      
      static Transformation()
      {
        var basicEqualsBuilder = new EqualsBuilder<Transformation>();
        var textParam = Expression.Parameter(typeof(Transformation), "p");
        EqualsBuilder = basicEqualsBuilder
		    .Include(Expression.Lambda<Func<Transformation, string>>(Expression.Property(textParam, typeof(Transformation).GetMethod("get_" + nameof(Name), new Type[0])), textParam))
		    .Include(Expression.Lambda<Func<Transformation, ITransformationParam>>(Expression.Property(textParam, typeof(Transformation).GetMethod("get_" + nameof(TransformationParam), new Type[0])), textParam))
		    .Compile();
        var basicHashCodeBuilder = new HashCodeBuilder<Transformation>();
		textParam = Expression.Parameter(typeof(Transformation), "p");
		HashCodeBuilder = basicHashCodeBuilder
	      .Include(Expression.Lambda<Func<Transformation, string>>(Expression.Property(textParam, typeof(Transformation).GetMethod("get_" + nameof(Name), new Type[0])), textParam))
	      .Include(Expression.Lambda<Func<Transformation, ITransformationParam>>(Expression.Property(textParam, typeof(Transformation).GetMethod("get_" + nameof(TransformationParam), new Type[0])), textParam))
	      .Compile();
      }
  }
}
