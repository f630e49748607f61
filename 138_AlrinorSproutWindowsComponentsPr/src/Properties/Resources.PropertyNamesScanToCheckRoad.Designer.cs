namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    public partial class Resources {
        
        public static string PropertyCategoryName_ScanGroup {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ScanGroup", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ScanId {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ScanId", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ScanPoint {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ScanPoint", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Scans {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Scans", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Settings {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Settings", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Site {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Site", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_SOA {
            get {
                return ResourceManager.GetString("PropertyCategoryName_SOA", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_SOATarget {
            get {
                return ResourceManager.GetString("PropertyCategoryName_SOATarget", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Spacing {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Spacing", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StakedDeltaPosition {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StakedDeltaPosition", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StakedPosition {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StakedPosition", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StakeRoadDeltaPosition {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StakeRoadDeltaPosition", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StandardDeviation {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StandardDeviation", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StartPoint {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StartPoint", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StartStation_InfrastructureStationLabelKind_Chainage {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StartStation_InfrastructureStationLabelKind_Chaina" +
                        "ge", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StartStation_InfrastructureStationLabelKind_Station {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StartStation_InfrastructureStationLabelKind_Station" +
                        "", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Station {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Station", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Stations {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Stations", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StationScale {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StationScale", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StationTarget {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StationTarget", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_StationTargets {
            get {
                return ResourceManager.GetString("PropertyCategoryName_StationTargets", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Styling {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Styling", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Surface {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Surface", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_SWCorner {
            get {
                return ResourceManager.GetString("PropertyCategoryName_SWCorner", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Tilt {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Tilt", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ToleranceResults {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ToleranceResults", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ToleranceResults_Including_MaterialFactors {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ToleranceResults_Including_MaterialFactors", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Transformation_Classical2D {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Transformation_Classical2D", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Transformation_Classical3D {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Transformation_Classical3D", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Traverse {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Traverse", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_TraverseAdjustmentResults {
            get {
                return ResourceManager.GetString("PropertyCategoryName_TraverseAdjustmentResults", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_TraverseResultsBeforeAdjustment {
            get {
                return ResourceManager.GetString("PropertyCategoryName_TraverseResultsBeforeAdjustment", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_TwoStep {
            get {
                return ResourceManager.GetString("PropertyCategoryName_TwoStep", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_VirtualRinex {
            get {
                return ResourceManager.GetString("PropertyCategoryName_VirtualRinex", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_WGS84Position {
            get {
                return ResourceManager.GetString("PropertyCategoryName_WGS84Position", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AbsoluteStandardDeviation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AbsoluteStandardDeviation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Accuracy1D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Accuracy1D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Accuracy2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Accuracy2D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AcquisitionKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AcquisitionKind", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ActivatedOnInstrument {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ActivatedOnInstrument", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineChainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineChainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineCrossOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineCrossOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineHeightDifference {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineHeightDifference", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineHeightOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineHeightOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineHorizontalOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineHorizontalOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdditionalLineId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdditionalLineId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdjustmentMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdjustmentMethod", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdjustmentResultId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdjustmentResultId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AdjustmentType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AdjustmentType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Agency {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Agency", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Ahead {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Ahead", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Alignment {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Alignment", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AlignmentId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AlignmentId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AllowableMisclosure {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AllowableMisclosure", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Almanac {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Almanac", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AngleBalance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AngleBalance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AngularMisclosure {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AngularMisclosure", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AntennaHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AntennaHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AntennaHeightOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AntennaHeightOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AppliedScale {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AppliedScale", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ApplyEarthCurvatureCorrection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ApplyEarthCurvatureCorrection", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ApplyOnLocalSide {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ApplyOnLocalSide", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_APrioriSigmaFilterThreshold {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_APrioriSigmaFilterThreshold", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area2D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area2DAbove {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area2DAbove", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area2DBelow {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area2DBelow", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area3D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area3DAbove {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area3DAbove", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Area3DBelow {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Area3DBelow", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AreaId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AreaId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AssignTo {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AssignTo", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AtmosphericPpm {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AtmosphericPpm", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AtrMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AtrMode", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Attributes {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Attributes", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Azimuth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Azimuth", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_AzimuthInterval {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_AzimuthInterval", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Back {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Back", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Breaklines {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Breaklines", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CalibrationDate {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CalibrationDate", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CalibrationSet {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CalibrationSet", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CalibrationType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CalibrationType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CameraCalibrationOptimisation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CameraCalibrationOptimisation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CameraPoseAccuracy {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CameraPoseAccuracy", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Cartesian_X {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Cartesian_X", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Cartesian_Y {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Cartesian_Y", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Cartesian_Z {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Cartesian_Z", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Centerline {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Centerline", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ChainageEquation_InfrastructureStationLabelKind_Chainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ChainageEquation_InfrastructureStationLabelKind_" +
                        "Chainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ChainageEquation_InfrastructureStationLabelKind_Station {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ChainageEquation_InfrastructureStationLabelKind_" +
                        "Station", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckPoints", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadActiveSurfGrade {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadActiveSurfGrade", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadActSurfGrdRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadActSurfGrdRatio", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadChainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadChainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadCLHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadCLHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadCLHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadCLHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadCLOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadCLOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadCrownHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadCrownHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadDeltaOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadDeltaOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadDtmDeltaHeigth {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadDtmDeltaHeigth", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadDtmHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadDtmHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadDtmName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadDtmName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadFlowDirection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadFlowDirection", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadFlowRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadFlowRatio", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadHgtOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadHgtOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadHingeHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadHingeHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadHingeName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadHingeName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadHingeOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadHingeOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadLayerHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLayerHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_CheckRoadLayerName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_CheckRoadLayerName", resourceCulture);
            }
        }
    }
}
