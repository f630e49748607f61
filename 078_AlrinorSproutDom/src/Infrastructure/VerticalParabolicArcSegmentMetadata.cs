using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Infrastructure
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class VerticalParabolicArcSegmentMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IVerticalParabolicArcSegment> EqualsBuilder;

    static VerticalParabolicArcSegmentMetadata()
    {
      ParameterExpression parameterExpression = Expression.Parameter(typeof (IVerticalParabolicArcSegment), "target");
      VerticalParabolicArcSegmentMetadata.EqualsBuilder = new EqualsBuilder<IVerticalParabolicArcSegment>().Include<double>(Expression.Lambda<Func<IVerticalParabolicArcSegment, double>>((Expression) Expression.Property((Expression) parameterExpression, typeof (IVerticalParabolicArcSegment).GetMethod("get_K", new Type[0])), new ParameterExpression[1]
      {
        parameterExpression
      })).Compile();
      VerticalParabolicArcSegmentMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(VerticalParabolicArcSegmentMetadata.CreateProperties));
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return VerticalParabolicArcSegmentMetadata.properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof (VerticalParabolicArcSegment);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof (IVerticalParabolicArcSegment);
      }
    }

    public static bool AreEqual(IVerticalParabolicArcSegment a, IVerticalParabolicArcSegment b)
    {
      if (!VerticalParabolicArcSegmentMetadata.EqualsBuilder.AreInterfaceEqual((object) a, (object) b))
        return false;
      return VerticalCurveSegmentMetadata.AreEqual((IVerticalCurveSegment) a, (IVerticalCurveSegment) b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return VerticalParabolicArcSegmentMetadata.AreEqual(a as IVerticalParabolicArcSegment, b as IVerticalParabolicArcSegment);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>((IDictionary<string, IPropertyMetadata>) TypeMetadataProvider.Instance.GetMergedProperties(new Type[1]
      {
        typeof (IVerticalCurveSegment)
      }))
      {
        {
          "K",
          (IPropertyMetadata) new PropertyMetadata<IVerticalParabolicArcSegment, double>("K", (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
        }
      };
    }

    public VerticalParabolicArcSegmentMetadata()
    {
    }
  }
}
