using System;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// TPSSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(TPSSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface ITPSSettings : IMetadataProvider, IEquatable<ITPSSettings> {
    bool ApplyComputedScale {
      get;
      set;
    }

    bool ApplyDistanceBalance {
      get;
      set;
    }

    bool ApplyCurvatureCorrection {
      get;
      set;
    }

    TPSTraverseBalanceMethod AngleBalance {
      get;
      set;
    }

    double ErrorPerAngleValue {
      get;
      set;
    }

    double ErrorPerDistanceValue {
      get;
      set;
    }

    TPSTraverseBalanceMethod HeightBalance {
      get;
      set;
    }

    TPSTraverseAdjustmentMethod TraverseAdjustmentMethod {
      get;
      set;
    }

    double DistanceDifference {
      get;
      set;
    }

    bool IsMax1DErrorEnabled {
      get;
      set;
    }

    bool IsMax2DErrorEnabled {
      get;
      set;
    }

    bool IsStationDifferenceEnabled {
      get;
      set;
    }

    bool IsTraverseDataReviewEnabled {
      get;
      set;
    }

    bool MaxAngleErrorF {
      get;
      set;
    }

    bool MaxCrossErrorF {
      get;
      set;
    }

    double MaxHeightErrorPerTraverseStation {
      get;
      set;
    }

    bool MaxLengthErrorF {
      get;
      set;
    }

    double MaxStationDifferenceEasting {
      get;
      set;
    }

    double MaxStationDifferenceHeight {
      get;
      set;
    }

    double MaxStationDifferenceNorthing {
      get;
      set;
    }

    double MinAccuracy1D {
      get;
      set;
    }

    double MinAccuracy2D {
      get;
      set;
    }

    TPSTraverseCalculationMethod TraverseCalculationMethod {
      get;
      set;
    }

    double ResidualsHorizontalAngle {
      get;
      set;
    }

    double ResidualsSlopeDistance {
      get;
      set;
    }

    double ResidualsVerticalAngle {
      get;
      set;
    }

    double SetsOfAnglesResidualsHorizontalAngle {
      get;
      set;
    }

    double SetsOfAnglesResidualsSlopeDistance {
      get;
      set;
    }

    double SetsOfAnglesResidualsVerticalAngle {
      get;
      set;
    }

    double SetsOfAnglesFaceDifferenceHorizontalAngle {
      get;
      set;
    }

    double SetsOfAnglesFaceDifferenceSlopeDistance {
      get;
      set;
    }

    double SetsOfAnglesFaceDifferenceVerticalAngle {
      get;
      set;
    }

    bool IsSetsOfAnglesDataReviewEnabled {
      get;
      set;
    }

    double AveragingLimitHorizontalDistance {
      get;
      set;
    }

    double AveragingLimitVerticalDistance {
      get;
      set;
    }

    bool AveragingUseWeights {
      get;
      set;
    }

    bool AveragingUseStakedPoints {
      get;
      set;
    }

    double DeltaHeightDifference {
      get;
      set;
    }
  }
}
