using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using DateTime = System.DateTime;

namespace Alrinor.Sprout.Dom.Bim
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class IfcModelMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    private static EqualsBuilder<IIfcModel> EqualsBuilder;
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return IfcModelMetadata.properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof (IfcModel);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof (IIfcModel);
      }
    }

    static IfcModelMetadata()
    {
      ParameterExpression parameterExpression1 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression2 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression3 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression4 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression5 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression6 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression7 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression8 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression9 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression10 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression11 = Expression.Parameter(typeof (IIfcModel), "x");
      ParameterExpression parameterExpression12 = Expression.Parameter(typeof (IIfcModel), "x");
      IfcModelMetadata.EqualsBuilder = new EqualsBuilder<IIfcModel>().Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression1, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcRoot).GetMethod("get_Name", new Type[0]).MethodHandle)), parameterExpression1)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression2, typeof (IIfcRoot).GetMethod("get_Description", new Type[0])), parameterExpression2)).Include<DateTime>(Expression.Lambda<Func<IIfcModel, DateTime>>((Expression) Expression.Property((Expression) parameterExpression3, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_DateTime", new Type[0]).MethodHandle)), parameterExpression3)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression4, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_ImplementationLevel", new Type[0]).MethodHandle)), parameterExpression4)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression5, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_Author", new Type[0]).MethodHandle)), parameterExpression5)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression6, typeof (IIfcModel).GetMethod("get_Organization", new Type[0])), parameterExpression6)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression7, typeof (IIfcModel).GetMethod("get_PreprocessorVersion", new Type[0])), parameterExpression7)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression8, typeof (IIfcModel).GetMethod("get_OriginatingSystem", new Type[0])), parameterExpression8)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression9, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_Authorization", new Type[0]).MethodHandle)), parameterExpression9)).Include<string>(Expression.Lambda<Func<IIfcModel, string>>((Expression) Expression.Property((Expression) parameterExpression10, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_FileSchema", new Type[0]).MethodHandle)), parameterExpression10)).Include<IIfcObject>(Expression.Lambda<Func<IIfcModel, IIfcObject>>((Expression) Expression.Property((Expression) parameterExpression11, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_Project", new Type[0]).MethodHandle)), parameterExpression11)).Include<Matrix4D>(Expression.Lambda<Func<IIfcModel, Matrix4D>>((Expression) Expression.Property((Expression) parameterExpression12, (MethodInfo) MethodBase.GetMethodFromHandle(typeof (IIfcModel).GetMethod("get_Transform", new Type[0]).MethodHandle)), parameterExpression12)).Compile();
      IfcModelMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(IfcModelMetadata.CreateProperties));
    }

    public IfcModelMetadata()
    {
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[1]{ typeof (IIfcRoot) }))
      {
        {
          "DateTime",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, DateTime>("DateTime", (MeasureBase) new Alrinor.Sprout.Model.Measures.DateTime((DateTimeFormat) 0), Alrinor.Sprout.Model.Constraints.CheckedConstraints<DateTime>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<DateTime>.Empty, false)
        },
        {
          "FileName",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("FileName", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "Author",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("Author", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "Organization",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("Organization", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "PreprocessorVersion",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("PreprocessorVersion", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "OriginatingSystem",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("OriginatingSystem", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "Authorization",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("Authorization", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "FileSchema",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, string>("FileSchema", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)
        },
        {
          "Project",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, IIfcObject>("Project", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<IIfcObject>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IIfcObject>.Empty, false)
        },
        {
          "Transform",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, Matrix4D>("Transform", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<Matrix4D>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Matrix4D>.Empty, false)
        },
        {
          "Comments",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, List<string>>("Comments", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<List<string>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<List<string>>.Empty, false)
        },
        {
          "Metadata",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, List<string>>("Metadata", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<List<string>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<List<string>>.Empty, false)
        },
        {
          "Objects",
          (IPropertyMetadata) new PropertyMetadata<IIfcModel, List<IIfcObject>>("Objects", (MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<List<IIfcObject>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<List<IIfcObject>>.Empty, false)
        }
      };
    }

    public static bool AreEqual(IIfcModel a, IIfcModel b)
    {
      if (!IfcModelMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
        return false;
      return IfcRootMetadata.AreEqual((IIfcRoot) a, (IIfcRoot) b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return IfcModelMetadata.AreEqual(a as IIfcModel, b as IIfcModel);
    }
  }
}
