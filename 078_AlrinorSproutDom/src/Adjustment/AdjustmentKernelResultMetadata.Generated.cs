using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// Describes the properties of <see cref="IAdjustmentKernelResult"/> and how they are compared.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AdjustmentKernelResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IAdjustmentKernelResult> EqualsBuilder;

        static AdjustmentKernelResultMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            var builder = new EqualsBuilder<IAdjustmentKernelResult>();
            EqualsBuilder = builder
                .Include(result => result.AdjustedScaleFactorCorrection)
                .Include(result => result.AdjustedScaleFactorCorrectionResidual)
                .Include(result => result.StandardDeviationAdjustedScaleFactorCorrection)
                .Include(result => result.AdjustedRefractionCoefficientCorrection)
                .Include(result => result.AdjustedRefractionCoefficientCorrectionResidual)
                .Include(result => result.StandardDeviationRefractionCoefficientCorrection)
                .Include(result => result.AdjustedGNSSRotationXCorrection)
                .Include(result => result.AdjustedGNSSRotationXCorrectionResidual)
                .Include(result => result.StandardDeviationAdjustedGNSSRotationXCorrection)
                .Include(result => result.AdjustedGNSSRotationYCorrection)
                .Include(result => result.AdjustedGNSSRotationYCorrectionResidual)
                .Include(result => result.StandardDeviationAdjustedGNSSRotationYCorrection)
                .Include(result => result.AdjustedGNSSRotationZCorrection)
                .Include(result => result.AdjustedGNSSRotationZCorrectionResidual)
                .Include(result => result.StandardDeviationAdjustedGNSSRotationZCorrection)
                .Include(result => result.AdjustedGNSSScaleFactorCorrection)
                .Include(result => result.AdjustedGNSSScaleFactorCorrectionResidual)
                .Include(result => result.StandardDeviationAdjustedGNSSScaleFactorCorrection)
                .Compile();
        }

        /// <inheritdoc />
        public override IDictionary<String, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc />
        public override Type DomType => typeof(AdjustmentKernelResult);

        /// <inheritdoc />
        public override Type InterfaceType => typeof(IAdjustmentKernelResult);

        /// <summary>
        /// Checks for equality between the given <see cref="IAdjustmentKernelResult"/> objects.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The second value.</param>
        public static bool AreEqual(IAdjustmentKernelResult a, IAdjustmentKernelResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAdjustmentKernelResult, b as IAdjustmentKernelResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IAdjustmentKernelResult.AdjustedScaleFactorCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedScaleFactorCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedScaleFactorCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedScaleFactorCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationAdjustedScaleFactorCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationAdjustedScaleFactorCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedRefractionCoefficientCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedRefractionCoefficientCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedRefractionCoefficientCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedRefractionCoefficientCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationRefractionCoefficientCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationRefractionCoefficientCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationXCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationXCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationXCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationXCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationXCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationXCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationYCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationYCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationYCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationYCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationYCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationYCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationZCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationZCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSRotationZCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSRotationZCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationZCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSRotationZCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSScaleFactorCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSScaleFactorCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.AdjustedGNSSScaleFactorCorrectionResidual), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.AdjustedGNSSScaleFactorCorrectionResidual), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSScaleFactorCorrection), new PropertyMetadata<IAdjustmentKernelResult, double>(nameof(IAdjustmentKernelResult.StandardDeviationAdjustedGNSSScaleFactorCorrection), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { nameof(IAdjustmentKernelResult.LoopResults), new PropertyMetadata<IAdjustmentKernelResult, List<ILoopResult>>(nameof(IAdjustmentKernelResult.LoopResults), null, CheckedConstraints<List<ILoopResult>>.Empty, EnforcedConstraints<List<ILoopResult>>.Empty) },
                { nameof(IAdjustmentKernelResult.PreAnalysis), new PropertyMetadata<IAdjustmentKernelResult, IPreAnalysisResult>(nameof(IAdjustmentKernelResult.PreAnalysis), null, CheckedConstraints<IPreAnalysisResult>.Empty, EnforcedConstraints<IPreAnalysisResult>.Empty) },
                { nameof(IAdjustmentKernelResult.LevelLineApplications), new PropertyMetadata<IAdjustmentKernelResult, List<Dom.Level.Applications.ILevelLineApplication>>(nameof(IAdjustmentKernelResult.LevelLineApplications), null, CheckedConstraints<List<Dom.Level.Applications.ILevelLineApplication>>.Empty, EnforcedConstraints<List<Dom.Level.Applications.ILevelLineApplication>>.Empty) },
                { nameof(IAdjustmentKernelResult.Stations), new PropertyMetadata<IAdjustmentKernelResult, List<ITechnicalPoint>>(nameof(IAdjustmentKernelResult.Stations), null, CheckedConstraints<List<ITechnicalPoint>>.Empty, EnforcedConstraints<List<ITechnicalPoint>>.Empty) },
                { nameof(IAdjustmentKernelResult.InputStations), new PropertyMetadata<IAdjustmentKernelResult, List<ITechnicalPoint>>(nameof(IAdjustmentKernelResult.InputStations), null, CheckedConstraints<List<ITechnicalPoint>>.Empty, EnforcedConstraints<List<ITechnicalPoint>>.Empty) },
                { nameof(IAdjustmentKernelResult.Measurements), new PropertyMetadata<IAdjustmentKernelResult, List<IMeasurement>>(nameof(IAdjustmentKernelResult.Measurements), null, CheckedConstraints<List<IMeasurement>>.Empty, EnforcedConstraints<List<IMeasurement>>.Empty) }
            };
        }
    }
}
