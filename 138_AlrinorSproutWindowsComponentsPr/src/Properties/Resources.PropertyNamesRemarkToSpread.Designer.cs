namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    public partial class Resources {

        public static string PropertyDefinitionName_Remark {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Remark", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ReportName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ReportName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ReportTemplate {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ReportTemplate", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ReprojectionError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ReprojectionError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ResidualHorizontalAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ResidualHorizontalAngle", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ResidualKind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ResidualKind", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ResidualSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ResidualSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ResidualVerticalAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ResidualVerticalAngle", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Resolution {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Resolution", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Result_EndTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Result_EndTime", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Result_StartTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Result_StartTime", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Right {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Right", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadJob {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadJob", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_ActiveSurfGrade {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_ActiveSurfGrade", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_ActSurfGrdRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_ActSurfGrdRatio", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Chainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Chainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_CLHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_CLHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_CLHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_CLHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_CLOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_CLOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_CrownHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_CrownHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DefinedChainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DefinedChainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DefinedStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DefinedStation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Delta2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Delta2D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Delta3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Delta3D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DeltaChainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DeltaChainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DeltaHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DeltaHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DeltaOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DeltaOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_DeltaStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_DeltaStation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_HgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_HgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_HgtOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_HgtOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_HingeHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_HingeHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_HingeName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_HingeName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_HingeOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_HingeOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LayerHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LayerHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LayerName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LayerName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LeftHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LeftHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LeftName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LeftName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LineHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LineHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LineName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LineName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LineOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LineOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LSurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LSurfGrdHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_LSurfHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_LSurfHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Method {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Method", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_MidName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_MidName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Offset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Offset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_OffsetDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_OffsetDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RefHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RefHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RefLine {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RefLine", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RefOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RefOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RightHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RightHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RightName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RightName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RoadJob {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RoadJob", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RSurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RSurfGrdHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_RSurfHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_RSurfHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SlopeDesRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SlopeDesRatio", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SlopeDistHinge {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SlopeDistHinge", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SlopeOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SlopeOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SquareOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SquareOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_StakeChainage {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_StakeChainage", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_StakeStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_StakeStation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_Station {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_Station", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SurfGradeRatio {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SurfGradeRatio", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_RoadStakeoutResult_SurfGrdHgtDiff {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_RoadStakeoutResult_SurfGrdHgtDiff", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Rotation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Rotation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Rx {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Rx", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SatelliteSystem {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SatelliteSystem", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SatelliteSystems {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SatelliteSystems", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Scale {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Scale", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ScanGroupId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ScanGroupId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ScanId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ScanId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ScanMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ScanMethod", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ScanMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ScanMode", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Scans {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Scans", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SD {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SD", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SDHeight {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SDHeight", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SecondPoint {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SecondPoint", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SemiMajorAxis {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SemiMajorAxis", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SemiMinorAxis {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SemiMinorAxis", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SensorHeading {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SensorHeading", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SerialNumber {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SerialNumber", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SetNumber {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SetNumber", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SetupType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SetupType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ShadingColor {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ShadingColor", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ShadingMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ShadingMode", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Shape {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Shape", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ShiftE {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ShiftE", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ShiftN {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ShiftN", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ShowReport {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ShowReport", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SiteId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SiteId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SlopeDistanceHinge {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SlopeDistanceHinge", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_AvgMeanErrorHz {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_AvgMeanErrorHz", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_AvgMeanErrorSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_AvgMeanErrorSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_AvgMeanErrorV {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_AvgMeanErrorV", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_Hz_Reduced {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_Hz_Reduced", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_MeanErrorHz {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_MeanErrorHz", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_MeanErrorSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_MeanErrorSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_MeanErrorV {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_MeanErrorV", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_PointCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_PointCount", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_SdHorizontalDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_SdHorizontalDistance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_SdHz {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_SdHz", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_SdSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_SdSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_SdV {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_SdV", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SOA_SetCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SOA_SetCount", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Source {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Source", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SpacingEW {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SpacingEW", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_SpacingNS {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_SpacingNS", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Spread {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Spread", resourceCulture);
            }
        }
    }
}
