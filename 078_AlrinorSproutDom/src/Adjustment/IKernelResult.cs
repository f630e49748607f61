#pragma warning disable 1591
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Adjustment
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  [MetadataTypeAttribute(typeof(KernelResultMetadata))]
  public interface IKernelResult : IMetadataProvider, IEquatable<IKernelResult>
  {
    System.Collections.Generic.List<ITechnicalPoint> Stations { get; }
    System.Collections.Generic.List<IMeasurement> Measurements { get; }
    System.Collections.Generic.List<ITechnicalPoint> InputStations { get; set; }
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
  }
}
