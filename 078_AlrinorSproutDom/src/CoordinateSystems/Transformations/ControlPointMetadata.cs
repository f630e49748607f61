namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;

  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class ControlPointMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    private static EqualsBuilder<IControlPoint> EqualsBuilder = new EqualsBuilder<IControlPoint>();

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
        return typeof(ControlPoint);
      }
    }

    public override Type InterfaceType 
    { 
      get 
      { 
        return typeof(IControlPoint);
      }
    }

    public static bool AreEqual(IControlPoint a, IControlPoint b)
    {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as IControlPoint, b as IControlPoint);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      var properties =
        new Dictionary<string, IPropertyMetadata>();
      properties.Add("PointId", new PropertyMetadata<IControlPoint, string>("PointId",null,CheckedConstraints<string>.Empty,EnforcedConstraints<string>.Empty,false));
      properties.Add("PointRole", new PropertyMetadata<IControlPoint, PointRole>("PointRole",null,CheckedConstraints<PointRole>.Empty,EnforcedConstraints<PointRole>.Empty,false));
      properties.Add("DateTime", new PropertyMetadata<IControlPoint, System.DateTime>("DateTime",new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime),CheckedConstraints<System.DateTime>.Empty,EnforcedConstraints<System.DateTime>.Empty,false));
      properties.Add("Position", new PropertyMetadata<IControlPoint, IPosition>("Position",new Ordinate(),new CheckedConstraints<IPosition>(new ICheckableConstraint<IPosition>[] {
        new NotNullConstraint()
      }),EnforcedConstraints<IPosition>.Empty,false));
      return properties;
    }
  }
}
