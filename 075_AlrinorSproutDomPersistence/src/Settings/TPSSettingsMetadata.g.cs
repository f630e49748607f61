#pragma warning disable 1591 // ignore the lack of xml-comment for a public type/member in a public type

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSettingsMetadata : Alrinor.Sprout.Model.MetadataObject 
    {
        static TPSSettingsMetadata()
        {
                    properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);

            {
                    var param = Expression.Parameter(typeof(ITPSSettings), "item");
                    EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ITPSSettings>()
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ApplyComputedScale")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ApplyDistanceBalance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ApplyCurvatureCorrection")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_AngleBalance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ErrorPerAngleValue")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ErrorPerDistanceValue")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_HeightBalance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_TraverseAdjustmentMethod")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_DistanceDifference")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_IsMax1DErrorEnabled")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_IsMax2DErrorEnabled")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_IsStationDifferenceEnabled")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_IsTraverseDataReviewEnabled")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxAngleErrorF")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxCrossErrorF")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxHeightErrorPerTraverseStation")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxLengthErrorF")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxStationDifferenceEasting")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxStationDifferenceHeight")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MaxStationDifferenceNorthing")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MinAccuracy1D")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_MinAccuracy2D")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseCalculationMethod>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_TraverseCalculationMethod")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ResidualsHorizontalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ResidualsSlopeDistance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_ResidualsVerticalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesResidualsHorizontalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesResidualsSlopeDistance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesResidualsVerticalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesFaceDifferenceHorizontalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesFaceDifferenceSlopeDistance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_SetsOfAnglesFaceDifferenceVerticalAngle")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_IsSetsOfAnglesDataReviewEnabled")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_AveragingLimitHorizontalDistance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_AveragingLimitVerticalDistance")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_AveragingUseWeights")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, bool>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_AveragingUseStakedPoints")), param))
				        .Include(Expression.Lambda<System.Func<ITPSSettings, double>>(Expression.Property(param, typeof(ITPSSettings).GetMethod("get_DeltaHeightDifference")), param))
				        .Compile();
            }
        }


        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        public override System.Type DomType
        {
            get { return typeof(TPSSettings); }
        }

        public override System.Type InterfaceType
        {
            get { return typeof(ITPSSettings); }
        }

        public static bool AreEqual(ITPSSettings a, ITPSSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSSettings, b as ITPSSettings);
        }

        private static Alrinor.Sprout.Utility.EqualsBuilder<ITPSSettings> EqualsBuilder;

        private static System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>{
                { "ApplyComputedScale", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "ApplyComputedScale",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "ApplyDistanceBalance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "ApplyDistanceBalance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "ApplyCurvatureCorrection", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "ApplyCurvatureCorrection",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "AngleBalance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>(
                    "AngleBalance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>.Empty,
                    false)},
                { "ErrorPerAngleValue", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "ErrorPerAngleValue",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "ErrorPerDistanceValue", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "ErrorPerDistanceValue",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "HeightBalance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>(
                    "HeightBalance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod>.Empty,
                    false)},
                { "TraverseAdjustmentMethod", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod>(
                    "TraverseAdjustmentMethod",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod>.Empty,
                    false)},
                { "DistanceDifference", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "DistanceDifference",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "IsMax1DErrorEnabled", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "IsMax1DErrorEnabled",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "IsMax2DErrorEnabled", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "IsMax2DErrorEnabled",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "IsStationDifferenceEnabled", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "IsStationDifferenceEnabled",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "IsTraverseDataReviewEnabled", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "IsTraverseDataReviewEnabled",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "MaxAngleErrorF", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "MaxAngleErrorF",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "MaxCrossErrorF", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "MaxCrossErrorF",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "MaxHeightErrorPerTraverseStation", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MaxHeightErrorPerTraverseStation",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "MaxLengthErrorF", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "MaxLengthErrorF",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "MaxStationDifferenceEasting", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MaxStationDifferenceEasting",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "MaxStationDifferenceHeight", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MaxStationDifferenceHeight",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "MaxStationDifferenceNorthing", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MaxStationDifferenceNorthing",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "MinAccuracy1D", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MinAccuracy1D",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "MinAccuracy2D", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "MinAccuracy2D",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "TraverseCalculationMethod", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseCalculationMethod>(
                    "TraverseCalculationMethod",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseCalculationMethod>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseCalculationMethod>.Empty,
                    false)},
                { "ResidualsHorizontalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "ResidualsHorizontalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "ResidualsSlopeDistance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "ResidualsSlopeDistance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "ResidualsVerticalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "ResidualsVerticalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesResidualsHorizontalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesResidualsHorizontalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesResidualsSlopeDistance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesResidualsSlopeDistance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesResidualsVerticalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesResidualsVerticalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesFaceDifferenceHorizontalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesFaceDifferenceHorizontalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesFaceDifferenceSlopeDistance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesFaceDifferenceSlopeDistance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "SetsOfAnglesFaceDifferenceVerticalAngle", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "SetsOfAnglesFaceDifferenceVerticalAngle",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "IsSetsOfAnglesDataReviewEnabled", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "IsSetsOfAnglesDataReviewEnabled",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "AveragingLimitHorizontalDistance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "AveragingLimitHorizontalDistance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "AveragingLimitVerticalDistance", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "AveragingLimitVerticalDistance",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},
                { "AveragingUseWeights", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "AveragingUseWeights",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "AveragingUseStakedPoints", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, bool>(
                    "AveragingUseStakedPoints",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty,
                    false)},
                { "DeltaHeightDifference", new Alrinor.Sprout.Model.PropertyMetadata<ITPSSettings, double>(
                    "DeltaHeightDifference",
                    (Alrinor.Sprout.Model.Measures.MeasureBase)null,
                    Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty,
                    Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty,
                    false)},

        };
        }
    }
}
#pragma warning restore 1591
