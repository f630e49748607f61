namespace Alrinor.Sprout.Dom.Adjustment

{
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustmentKernelResult"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustmentKernelResultMetadata))]
public interface IAdjustmentKernelResult : IMetadataProvider, IEquatable<IAdjustmentKernelResult>
{
        /// <summary>
        /// The list of stations
        /// </summary>
        List<ITechnicalPoint> Stations { get; }

        /// <summary>
        /// The list of measurements
        /// </summary>
        List<IMeasurement> Measurements { get; }

        /// <summary>
        /// LevelLine stations with Station.Id and Observations count
        /// </summary>
        List<Level.Applications.ILevelLineApplication> LevelLineApplications { get; }
        List<ITechnicalPoint> InputStations { get; set; }
        double AdjustedScaleFactorCorrection { get; set; }
        double AdjustedScaleFactorCorrectionResidual { get; set; }
        double StandardDeviationAdjustedScaleFactorCorrection { get; set; }
        double AdjustedRefractionCoefficientCorrection { get; set; }
        double AdjustedRefractionCoefficientCorrectionResidual { get; set; }
        double StandardDeviationRefractionCoefficientCorrection { get; set; }
        double AdjustedGNSSRotationXCorrection { get; set; }
        double AdjustedGNSSRotationXCorrectionResidual { get; set; }
        double StandardDeviationAdjustedGNSSRotationXCorrection { get; set; }
        double AdjustedGNSSRotationYCorrection { get; set; }
        double AdjustedGNSSRotationYCorrectionResidual { get; set; }
        double StandardDeviationAdjustedGNSSRotationYCorrection { get; set; }
        double AdjustedGNSSRotationZCorrection { get; set; }
        double AdjustedGNSSRotationZCorrectionResidual { get; set; }
        double StandardDeviationAdjustedGNSSRotationZCorrection { get; set; }
        double AdjustedGNSSScaleFactorCorrection { get; set; }
        double AdjustedGNSSScaleFactorCorrectionResidual { get; set; }
        double StandardDeviationAdjustedGNSSScaleFactorCorrection { get; set; }
        List<ILoopResult> LoopResults { get; set; }
        IPreAnalysisResult PreAnalysis { get; set; }
}
}
