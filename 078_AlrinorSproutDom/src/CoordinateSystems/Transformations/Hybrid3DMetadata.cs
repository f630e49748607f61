using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class Hybrid3DMetadata : MetadataObject
  {
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static readonly EqualsBuilder<IHybrid3D> EqualsBuilder;

    static Hybrid3DMetadata()
    {
      ParameterExpression parameterExpression1 = Expression.Parameter(typeof (IHybrid3D), "obj");
      Alrinor.Sprout.Utility.EqualsBuilder<IHybrid3D> equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IHybrid3D>().Include(Expression.Lambda<Func<IHybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression1, typeof (IHybrid3D).GetMethod("get_PositionTransformation")), parameterExpression1));
      ParameterExpression parameterExpression3 = Expression.Parameter(typeof (IHybrid3D), "obj");
      Alrinor.Sprout.Utility.EqualsBuilder<IHybrid3D> equalsBuilder1 = equalsBuilder.Include(Expression.Lambda<Func<IHybrid3D, ITransformationParam>>((Expression) Expression.Property((Expression) parameterExpression3, typeof (IHybrid3D).GetMethod("get_HeightTransformation")), parameterExpression3));
      ParameterExpression parameterExpression5 = Expression.Parameter(typeof (IHybrid3D), "obj");
      Hybrid3DMetadata.EqualsBuilder = equalsBuilder1.Include(Expression.Lambda<Func<IHybrid3D, HeightKind>>((Expression) Expression.Property((Expression) parameterExpression5, typeof (IHybrid3D).GetMethod("get_HeightKind")), parameterExpression5)).Compile();
      Hybrid3DMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(Hybrid3DMetadata.CreateProperties));
    }

    public override IDictionary<string, IPropertyMetadata> Properties => Hybrid3DMetadata.properties.Value;

    public override Type DomType => typeof (Hybrid3D);

    public override Type InterfaceType => typeof (IHybrid3D);

    public static bool AreEqual(IHybrid3D a, IHybrid3D b)
    {
      return Hybrid3DMetadata.EqualsBuilder.AreInterfaceEqual(a, b) && TransformationParamMetadata.AreEqual((ITransformationParam) a, (ITransformationParam) b);
    }

    public override bool AreInterfaceEqual(object a, object b) => Hybrid3DMetadata.AreEqual(a as IHybrid3D, b as IHybrid3D);

    private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[1]
    {
      typeof (ITransformationParam)
    }))
    {
      {
        "PositionTransformation",
        (IPropertyMetadata) new PropertyMetadata<IHybrid3D, ITransformationParam>("PositionTransformation", (MeasureBase) null, (ICheckedConstraints<ITransformationParam>) CheckedConstraints<ITransformationParam>.Empty, (IEnforcedConstraints<ITransformationParam>) EnforcedConstraints<ITransformationParam>.Empty, false)
      },
      {
        "HeightTransformation",
        (IPropertyMetadata) new PropertyMetadata<IHybrid3D, ITransformationParam>("HeightTransformation", (MeasureBase) null, (ICheckedConstraints<ITransformationParam>) CheckedConstraints<ITransformationParam>.Empty, (IEnforcedConstraints<ITransformationParam>) EnforcedConstraints<ITransformationParam>.Empty, false)
      },
      {
        "HeightKind",
        (IPropertyMetadata) new PropertyMetadata<IHybrid3D, HeightKind>("HeightKind", (MeasureBase) null, (ICheckedConstraints<HeightKind>) CheckedConstraints<HeightKind>.Empty, (IEnforcedConstraints<HeightKind>) EnforcedConstraints<HeightKind>.Empty, false)
      }
    };
  }
}
