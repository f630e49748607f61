using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using MetadataTypeAttribute=Alrinor.Sprout.Model.MetadataTypeAttribute;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  [Serializable]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class TransformationMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static Alrinor.Sprout.Utility.EqualsBuilder<ITransformation> EqualsBuilder;
    private static TransformationMetadata CurrentInstance = new TransformationMetadata();

      public override IDictionary<string, IPropertyMetadata> Properties {
        get { return properties.Value; }
      }
      
    public override Type DomType {
      get { return typeof(Transformation); }
    }
    
    public override Type InterfaceType {
      get { return typeof(ITransformation); }
    }
    
    public static bool AreEqual(ITransformation a, ITransformation b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

      public override bool AreInterfaceEqual(object a, object b)
      {
        return AreEqual(a as ITransformation, b as ITransformation);
      }
      
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var propertyValues = new Dictionary<string, IPropertyMetadata>();
      propertyValues.Add(nameof(ITransformation.Name),
        new PropertyMetadata<ITransformation, string>(
          nameof(ITransformation.Name), null, 
          new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()), 
          EnforcedConstraints<string>.Empty, false));
      propertyValues.Add(nameof(ITransformation.TransformationParam),
        new PropertyMetadata<ITransformation, ITransformationParam>(
          nameof(ITransformation.TransformationParam), null, 
          CheckedConstraints<ITransformationParam>.Empty, 
          EnforcedConstraints<ITransformationParam>.Empty, false));
      propertyValues.Add(nameof(ITransformation.ControlPointPairs),
        new PropertyMetadata<ITransformation, List<IControlPointPair>>(
          nameof(ITransformation.ControlPointPairs), null, 
          CheckedConstraints<List<IControlPointPair>>.Empty, 
          EnforcedConstraints<List<IControlPointPair>>.Empty, false));
      return propertyValues;
    }
    
      static TransformationMetadata()
      {
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        var basicEqualsBuilder = new EqualsBuilder<ITransformation>();
        var textParam = Expression.Parameter(typeof(ITransformation), "p");
        EqualsBuilder = basicEqualsBuilder
		  .Include(Expression.Lambda<Func<ITransformation, string>>(Expression.Property(textParam, typeof(ITransformation).GetMethod("get_" + nameof(ITransformation.Name))), textParam))
		  .Include(Expression.Lambda<Func<ITransformation, ITransformationParam>>(Expression.Property(textParam, typeof(ITransformation).GetMethod("get_" + nameof(ITransformation.TransformationParam))), textParam))
		  .Compile();
      }
  }
  
}
