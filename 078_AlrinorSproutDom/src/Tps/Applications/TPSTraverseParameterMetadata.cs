using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    // ============================================================================
    // TOP LEVEL METADATA CLASS
    // ============================================================================
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTraverseParameterMetadata : MetadataObject
    {
        // ------------------
        // Static Private Properties
        // ------------------
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static EqualsBuilder<ITPSTraverseParameter> EqualsBuilder;

        // ------------------
        // Static constructor
        // ------------------
        static TPSTraverseParameterMetadata()
        {
            EqualsBuilder =
                new EqualsBuilder<ITPSTraverseParameter>()
                    .Include((p) => p.AdjustmentMethod)
                    .Include((p) => p.AngleBalanceMethod)
                    .Include((p) => p.HeightBalanceMethod)
                    .Include((p) => p.ApplyComputedScale)
                    .Include((p) => p.UseTraverseDataReview)
                    .Include((p) => p.HorizontalAngleResidual)
                    .Include((p) => p.VerticalAngleResidual)
                    .Include((p) => p.SlopeDistanceResidual)
                    .Include((p) => p.DistanceDifference)
                    .Include((p) => p.UsePositionToleranceChecks)
                    .Include((p) => p.MaxDistanceError)
                    .Include((p) => p.MaxAngleError)
                    .Include((p) => p.MinAccuracy2D)
                    .Include((p) => p.UseStationReview)
                    .Include((p) => p.EastingResidual)
                    .Include((p) => p.NorthingResidual)
                    .Include((p) => p.HeightResidual)
                    .Include((p) => p.UseHeightToleranceChecks)
                    .Include((p) => p.MaxHeightError)
                    .Include((p) => p.MinAccuracy1D)
                    .Include((p) => p.StartPoint)
                    .Include((p) => p.StartBacksightPoint)
                    .Include((p) => p.EndPoint)
                    .Include((p) => p.EndForesightPoint)
                    .Include((p) => p.ClosingPoint)
                    .Include((p) => p.ApplyDistanceBalance)
                    .Include((p) => p.CalculationMethod)
                    .Include((p) => p.ApplyCurvatureCorrection)
                    .Include((p) => p.DeltaHeightDifference)
                    .Compile();
        }

        // ------------------
        // Overridden properties.
        // ------------------
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(TPSTraverseParameter); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ITPSTraverseParameter); }
        }

        // ------------------
        // Public Methods
        // ------------------
        /// <summary>
        /// Performs a strict equality comparison between a and b.
        /// </summary>
        /// <param name="a">An instance of TPSTraverseParameter to compare with b.</param>
        /// <param name="b">An instance of TPSTraverseParameter to compare with a.</param>
        /// <returns>True if the instances provided have equal property values. False otherwise.</returns>
        public static bool AreEqual(ITPSTraverseParameter a, ITPSTraverseParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return  AreEqual(a as ITPSTraverseParameter, b as ITPSTraverseParameter);
        }

        // Lazy initialization of Properties dictionary.
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var props = new Dictionary<String, IPropertyMetadata>();
            props.Add("AdjustmentMethod", new PropertyMetadata<ITPSTraverseParameter, TPSTraverseAdjustmentMethod>("AdjustmentMethod", null, CheckedConstraints<TPSTraverseAdjustmentMethod>.Empty, EnforcedConstraints<TPSTraverseAdjustmentMethod>.Empty));
            props.Add("AngleBalanceMethod", new PropertyMetadata<ITPSTraverseParameter, TPSTraverseBalanceMethod>("AngleBalanceMethod", null, CheckedConstraints<TPSTraverseBalanceMethod>.Empty, EnforcedConstraints<TPSTraverseBalanceMethod>.Empty));
            props.Add("HeightBalanceMethod", new PropertyMetadata<ITPSTraverseParameter, TPSTraverseBalanceMethod>("HeightBalanceMethod", null, CheckedConstraints<TPSTraverseBalanceMethod>.Empty, EnforcedConstraints<TPSTraverseBalanceMethod>.Empty));
            props.Add("ApplyComputedScale", new PropertyMetadata<ITPSTraverseParameter, bool>("ApplyComputedScale", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("UseTraverseDataReview", new PropertyMetadata<ITPSTraverseParameter, bool>("UseTraverseDataReview", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("HorizontalAngleResidual", new PropertyMetadata<ITPSTraverseParameter, double>("HorizontalAngleResidual", new Angle(true), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("VerticalAngleResidual", new PropertyMetadata<ITPSTraverseParameter, double>("VerticalAngleResidual", new Angle(true), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("SlopeDistanceResidual", new PropertyMetadata<ITPSTraverseParameter, double>("SlopeDistanceResidual", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("DistanceDifference", new PropertyMetadata<ITPSTraverseParameter, double>("DistanceDifference", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("UsePositionToleranceChecks", new PropertyMetadata<ITPSTraverseParameter, bool>("UsePositionToleranceChecks", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("MaxDistanceError", new PropertyMetadata<ITPSTraverseParameter, double>("MaxDistanceError", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("MaxAngleError", new PropertyMetadata<ITPSTraverseParameter, double>("MaxAngleError", new Angle(true), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("MinAccuracy2D", new PropertyMetadata<ITPSTraverseParameter, double>("MinAccuracy2D", null, new CheckedConstraints<double>(new StrictlyPositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("UseStationReview", new PropertyMetadata<ITPSTraverseParameter, bool>("UseStationReview", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("EastingResidual", new PropertyMetadata<ITPSTraverseParameter, double>("EastingResidual", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("NorthingResidual", new PropertyMetadata<ITPSTraverseParameter, double>("NorthingResidual", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("HeightResidual", new PropertyMetadata<ITPSTraverseParameter, double>("HeightResidual", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("UseHeightToleranceChecks", new PropertyMetadata<ITPSTraverseParameter, bool>("UseHeightToleranceChecks", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("MaxHeightError", new PropertyMetadata<ITPSTraverseParameter, double>("MaxHeightError", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("MinAccuracy1D", new PropertyMetadata<ITPSTraverseParameter, double>("MinAccuracy1D", null, new CheckedConstraints<double>(new StrictlyPositiveConstraint<double>()), EnforcedConstraints<double>.Empty));
            props.Add("StartPoint", new PropertyMetadata<ITPSTraverseParameter, string>("StartPoint", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty));
            props.Add("StartBacksightPoint", new PropertyMetadata<ITPSTraverseParameter, string>("StartBacksightPoint", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty));
            props.Add("EndPoint", new PropertyMetadata<ITPSTraverseParameter, string>("EndPoint", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty));
            props.Add("EndForesightPoint", new PropertyMetadata<ITPSTraverseParameter, string>("EndForesightPoint", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty));
            props.Add("ClosingPoint", new PropertyMetadata<ITPSTraverseParameter, string>("ClosingPoint", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty));
            props.Add("ApplyDistanceBalance", new PropertyMetadata<ITPSTraverseParameter, bool>("ApplyDistanceBalance", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("CalculationMethod", new PropertyMetadata<ITPSTraverseParameter, TPSTraverseCalculationMethod>("CalculationMethod", null, CheckedConstraints<TPSTraverseCalculationMethod>.Empty, EnforcedConstraints<TPSTraverseCalculationMethod>.Empty));
            props.Add("ApplyCurvatureCorrection", new PropertyMetadata<ITPSTraverseParameter, bool>("ApplyCurvatureCorrection", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty));
            props.Add("DeltaHeightDifference", new PropertyMetadata<ITPSTraverseParameter, double>("DeltaHeightDifference", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty));

            return props;
        }
    }
}
