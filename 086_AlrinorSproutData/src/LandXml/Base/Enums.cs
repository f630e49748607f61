/*
 * Fixed names for LandXml data: a kind tag for coordinate geometry, and string constants for
 * level-line adjustment and stakeout fields.
 */
namespace Alrinor.Sprout.Data.LandXml.Base {
  /// <summary>
  /// Undefined comes first, so it is the value 0, which a field of this type holds until it is
  /// assigned.
  /// </summary>
  enum CoordGeomKind {
    Undefined,
    Alignment,
    Parcel,
    PlanFeature
  }

  /// <summary>
  /// Key strings for a level-line adjustment result; ByDistance and ByStation are the two constants
  /// named as values under AdjustmentMethod.
  /// </summary>
  internal static class LevelFields {
    internal const string LevelLineAdjustmentApplicationResultAcceptedTolerance = "AcceptedTolerance";
    internal const string LevelLineAdjustmentApplicationResultAdjustmentMethod = "AdjustmentMethod";
    internal const string LevelLineAdjustmentApplicationResultAdjustmentMethodByDistance = "ByDistance";
    internal const string LevelLineAdjustmentApplicationResultAdjustmentMethodByStation = "ByStation";
    internal const string LevelLineAdjustmentApplicationResultLevelSetups = "LevelSetups";
    internal const string LevelLineAdjustmentApplicationResultName = "LevelLineAdjustment";
  }

  internal static class StakeoutFields {
    internal const string RefLineTypeArc = "Arc";
    internal const string RefLineTypeLine = "Line";
    internal const string RefLineTypeRefLine = "RefLine";
    /// <summary>
    /// These task strings contain spaces and, in X-slope, a hyphen, so they differ from their
    /// constant names and must be kept exactly as written.
    /// </summary>
    internal const string RoadTaskTypeCheckCrown = "Check Crown";
    internal const string RoadTaskTypeCheckDtm = "Check DTM";
    internal const string RoadTaskTypeCheckLayer = "Check Layer";
    internal const string RoadTaskTypeCheckSlope = "Check Slope";
    internal const string RoadTaskTypeCheckStringline = "Check Stringline";
    internal const string RoadTaskTypeCheckXslope = "Check X-slope";
    internal const string RoadTaskTypeStakeCrown = "Stake Crown";
    internal const string RoadTaskTypeStakeLayer = "Stake Layer";
    internal const string RoadTaskTypeStakeSlope = "Stake Slope";
    internal const string RoadTaskTypeStakeStringline = "Stake Stringline";
    internal const string RoadTaskTypeStakeXslope = "Stake X-slope";
  }
}
