using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Alrinor.Sprout.Dom.Level.Applications
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class LevelLineParameterMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(LevelLineParameterMetadata.CreateProperties));
    private static EqualsBuilder<ILevelLineParameter> EqualsBuilder;

    static LevelLineParameterMetadata()
    {
      ParameterExpression parameterExpression1 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression2 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression3 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression4 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression5 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression6 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression7 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression8 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression9 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression10 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression11 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression12 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression13 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression14 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression15 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression16 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression17 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression18 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression19 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression20 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression21 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression22 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression23 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression24 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      ParameterExpression parameterExpression25 = Expression.Parameter(typeof (ILevelLineParameter), "value");
      LevelLineParameterMetadata.EqualsBuilder = new EqualsBuilder<ILevelLineParameter>().Include<LevelLineBalanceMethod>(Expression.Lambda<Func<ILevelLineParameter, LevelLineBalanceMethod>>((Expression) Expression.Property((Expression) parameterExpression1, typeof (ILevelLineParameter).GetMethod("get_BalanceMethod", new Type[0])), parameterExpression1)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression2, typeof (ILevelLineParameter).GetMethod("get_MaxLevelLineTolerance", new Type[0])), parameterExpression2)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression3, typeof (ILevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterA", new Type[0])), parameterExpression3)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression4, typeof (ILevelLineParameter).GetMethod("get_MaxLevelLineToleranceParameterB", new Type[0])), parameterExpression4)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression5, typeof (ILevelLineParameter).GetMethod("get_UseLevelLineTolerance", new Type[0])), parameterExpression5)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression6, typeof (ILevelLineParameter).GetMethod("get_MaxHeightError", new Type[0])), parameterExpression6)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression7, typeof (ILevelLineParameter).GetMethod("get_UseHeightError", new Type[0])), parameterExpression7)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression8, typeof (ILevelLineParameter).GetMethod("get_MaxDistanceBalance", new Type[0])), parameterExpression8)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression9, typeof (ILevelLineParameter).GetMethod("get_UseDistanceBalance", new Type[0])), parameterExpression9)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression10, typeof (ILevelLineParameter).GetMethod("get_MaxDoubleObservationDifference", new Type[0])), parameterExpression10)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression11, typeof (ILevelLineParameter).GetMethod("get_UseDoubleObservationDifference", new Type[0])), parameterExpression11)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression12, typeof (ILevelLineParameter).GetMethod("get_MaxStationDifference", new Type[0])), parameterExpression12)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression13, typeof (ILevelLineParameter).GetMethod("get_UseStationDifference", new Type[0])), parameterExpression13)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression14, typeof (ILevelLineParameter).GetMethod("get_MaxSightDistance", new Type[0])), parameterExpression14)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression15, typeof (ILevelLineParameter).GetMethod("get_UseSightDistance", new Type[0])), parameterExpression15)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression16, typeof (ILevelLineParameter).GetMethod("get_MinGroundClearance", new Type[0])), parameterExpression16)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression17, typeof (ILevelLineParameter).GetMethod("get_UseGroundClearance", new Type[0])), parameterExpression17)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression18, typeof (ILevelLineParameter).GetMethod("get_MaxStakeoutDifference", new Type[0])), parameterExpression18)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression19, typeof (ILevelLineParameter).GetMethod("get_UseStakeoutDifference", new Type[0])), parameterExpression19)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression20, typeof (ILevelLineParameter).GetMethod("get_MaxHeightSpread", new Type[0])), parameterExpression20)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression21, typeof (ILevelLineParameter).GetMethod("get_UseHeightSpread", new Type[0])), parameterExpression21)).Include<double>(Expression.Lambda<Func<ILevelLineParameter, double>>((Expression) Expression.Property((Expression) parameterExpression22, typeof (ILevelLineParameter).GetMethod("get_MaxFixedHeightDifference", new Type[0])), parameterExpression22)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression23, typeof (ILevelLineParameter).GetMethod("get_UseFixedHeightDifference", new Type[0])), parameterExpression23)).Include<ILevelStaffCorrection>(Expression.Lambda<Func<ILevelLineParameter, ILevelStaffCorrection>>((Expression) Expression.Property((Expression) parameterExpression24, typeof (ILevelLineParameter).GetMethod("get_LevelStaffCorrection", new Type[0])), parameterExpression24)).Include<bool>(Expression.Lambda<Func<ILevelLineParameter, bool>>((Expression) Expression.Property((Expression) parameterExpression25, typeof (ILevelLineParameter).GetMethod("get_UseLevelStaffCorrection", new Type[0])), parameterExpression25)).Compile();
    }

    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get
      {
        return LevelLineParameterMetadata.properties.Value;
      }
    }

    public override Type DomType
    {
      get
      {
        return typeof (LevelLineParameter);
      }
    }

    public override Type InterfaceType
    {
      get
      {
        return typeof (ILevelLineParameter);
      }
    }

    public static bool AreEqual(ILevelLineParameter a, ILevelLineParameter b)
    {
      return LevelLineParameterMetadata.EqualsBuilder.AreInterfaceEqual((object) a, (object) b);
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return LevelLineParameterMetadata.AreEqual(a as ILevelLineParameter, b as ILevelLineParameter);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      Dictionary<string, IPropertyMetadata> dictionary = new Dictionary<string, IPropertyMetadata>();
      PropertyMetadata<ILevelLineParameter, LevelLineBalanceMethod> propertyMetadata1 = new PropertyMetadata<ILevelLineParameter, LevelLineBalanceMethod>("BalanceMethod", (MeasureBase) null, CheckedConstraints<LevelLineBalanceMethod>.Empty, EnforcedConstraints<LevelLineBalanceMethod>.Empty, false);
      dictionary.Add("BalanceMethod", (IPropertyMetadata) propertyMetadata1);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata2 = new PropertyMetadata<ILevelLineParameter, double>("MaxLevelLineTolerance", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxLevelLineTolerance", (IPropertyMetadata) propertyMetadata2);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata3 = new PropertyMetadata<ILevelLineParameter, double>("MaxLevelLineToleranceParameterA", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxLevelLineToleranceParameterA", (IPropertyMetadata) propertyMetadata3);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata4 = new PropertyMetadata<ILevelLineParameter, double>("MaxLevelLineToleranceParameterB", (MeasureBase) null, new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxLevelLineToleranceParameterB", (IPropertyMetadata) propertyMetadata4);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata5 = new PropertyMetadata<ILevelLineParameter, bool>("UseLevelLineTolerance", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseLevelLineTolerance", (IPropertyMetadata) propertyMetadata5);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata6 = new PropertyMetadata<ILevelLineParameter, double>("MaxHeightError", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxHeightError", (IPropertyMetadata) propertyMetadata6);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata7 = new PropertyMetadata<ILevelLineParameter, bool>("UseHeightError", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseHeightError", (IPropertyMetadata) propertyMetadata7);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata8 = new PropertyMetadata<ILevelLineParameter, double>("MaxDistanceBalance", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxDistanceBalance", (IPropertyMetadata) propertyMetadata8);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata9 = new PropertyMetadata<ILevelLineParameter, bool>("UseDistanceBalance", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseDistanceBalance", (IPropertyMetadata) propertyMetadata9);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata10 = new PropertyMetadata<ILevelLineParameter, double>("MaxDoubleObservationDifference", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxDoubleObservationDifference", (IPropertyMetadata) propertyMetadata10);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata11 = new PropertyMetadata<ILevelLineParameter, bool>("UseDoubleObservationDifference", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseDoubleObservationDifference", (IPropertyMetadata) propertyMetadata11);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata12 = new PropertyMetadata<ILevelLineParameter, double>("MaxStationDifference", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxStationDifference", (IPropertyMetadata) propertyMetadata12);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata13 = new PropertyMetadata<ILevelLineParameter, bool>("UseStationDifference", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseStationDifference", (IPropertyMetadata) propertyMetadata13);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata14 = new PropertyMetadata<ILevelLineParameter, double>("MaxSightDistance", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxSightDistance", (IPropertyMetadata) propertyMetadata14);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata15 = new PropertyMetadata<ILevelLineParameter, bool>("UseSightDistance", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseSightDistance", (IPropertyMetadata) propertyMetadata15);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata16 = new PropertyMetadata<ILevelLineParameter, double>("MinGroundClearance", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MinGroundClearance", (IPropertyMetadata) propertyMetadata16);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata17 = new PropertyMetadata<ILevelLineParameter, bool>("UseGroundClearance", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseGroundClearance", (IPropertyMetadata) propertyMetadata17);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata18 = new PropertyMetadata<ILevelLineParameter, double>("MaxStakeoutDifference", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxStakeoutDifference", (IPropertyMetadata) propertyMetadata18);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata19 = new PropertyMetadata<ILevelLineParameter, bool>("UseStakeoutDifference", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseStakeoutDifference", (IPropertyMetadata) propertyMetadata19);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata20 = new PropertyMetadata<ILevelLineParameter, double>("MaxHeightSpread", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxHeightSpread", (IPropertyMetadata) propertyMetadata20);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata21 = new PropertyMetadata<ILevelLineParameter, bool>("UseHeightSpread", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseHeightSpread", (IPropertyMetadata) propertyMetadata21);
      PropertyMetadata<ILevelLineParameter, double> propertyMetadata22 = new PropertyMetadata<ILevelLineParameter, double>("MaxFixedHeightDifference", (MeasureBase) new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false);
      dictionary.Add("MaxFixedHeightDifference", (IPropertyMetadata) propertyMetadata22);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata23 = new PropertyMetadata<ILevelLineParameter, bool>("UseFixedHeightDifference", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseFixedHeightDifference", (IPropertyMetadata) propertyMetadata23);
      PropertyMetadata<ILevelLineParameter, ILevelStaffCorrection> propertyMetadata24 = new PropertyMetadata<ILevelLineParameter, ILevelStaffCorrection>("LevelStaffCorrection", (MeasureBase) null, CheckedConstraints<ILevelStaffCorrection>.Empty, EnforcedConstraints<ILevelStaffCorrection>.Empty, false);
      dictionary.Add("LevelStaffCorrection", (IPropertyMetadata) propertyMetadata24);
      PropertyMetadata<ILevelLineParameter, bool> propertyMetadata25 = new PropertyMetadata<ILevelLineParameter, bool>("UseLevelStaffCorrection", (MeasureBase) null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
      dictionary.Add("UseLevelStaffCorrection", (IPropertyMetadata) propertyMetadata25);
      return dictionary;
    }
  }
}
