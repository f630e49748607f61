namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using Alrinor.Sprout.Dom.Features;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
  public sealed class RoadElementMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IRoadElement> EqualsBuilder;

    static RoadElementMetadata() {
      EqualsBuilder = new EqualsBuilder<IRoadElement>().Include((Expression<Func<IRoadElement, RoadElementFlags>>)(x => x.RoadElementFlags)).Include((Expression<Func<IRoadElement, List<IRoadElementComponent>>>)(x => x.Components)).Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(RoadElementMetadata.CreateProperties));
    }

    public override IDictionary<string, IPropertyMetadata> Properties {
      get {
        return RoadElementMetadata.properties.Value;
      }
    }

    public override Type DomType {
      get {
        return typeof(RoadElement);
      }
    }

    public override Type InterfaceType {
      get {
        return typeof(IRoadElement);
      }
    }
    public static bool AreEqual(IRoadElement a, IRoadElement b) {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
      {
        return SurfaceElementMetadata.AreEqual(a, b);
      }
      return false;
    }
    public override bool AreInterfaceEqual(object a, object b) {
      return RoadElementMetadata.AreEqual((a as IRoadElement), (b as IRoadElement));
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties() {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] {
        typeof(ISurfaceElement)
      }))
      {
        { "RoadElementFlags", new PropertyMetadata<IRoadElement, RoadElementFlags>("RoadElementFlags",
                (MeasureBase)null,
                CheckedConstraints<RoadElementFlags>.Empty, EnforcedConstraints<RoadElementFlags>.Empty,
                false) },
        {
          "Components",
          new PropertyMetadata<IRoadElement, List<IRoadElementComponent>>("Components",
                (MeasureBase)null,
                CheckedConstraints<List<IRoadElementComponent>>.Empty, EnforcedConstraints<List<IRoadElementComponent>>.Empty,
                false)
        }};
    }
  }
}
