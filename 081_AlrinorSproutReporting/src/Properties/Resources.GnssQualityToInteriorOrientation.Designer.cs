namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string GnssProcessingReport_Quality_Q13 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q13", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_Q22 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q22", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_Q23 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q23", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_Q33 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q33", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_QzssSv {
            get {
                return ResourceManager.GetString("GnssProcessingReport_QzssSv", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ReceiverType_SerialNumber {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ReceiverType_SerialNumber", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Reference {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Reference", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ReferenceCoordinatesWGS84 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ReferenceCoordinatesWGS84", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Rejected {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Rejected", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_AutoPoints {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_AutoPoints", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_Baseline {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_Baseline", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_Events {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_Events", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_MovingEpochs {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_MovingEpochs", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_SPP_MovingEpochs {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_SPP_MovingEpochs", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Results_SPPPoint {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Results_SPPPoint", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_RMS {
            get {
                return ResourceManager.GetString("GnssProcessingReport_RMS", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Rover {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Rover", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SamplingRate {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SamplingRate", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SamplingRateFormat {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SamplingRateFormat", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Satellites {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Satellites", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SatelliteSystem {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SatelliteSystem", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Selected {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Selected", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SlipCount {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SlipCount", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SlipValue {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SlipValue", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SlopeDistance {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SlopeDistance", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SolutionType {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SolutionType", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SPPMixedTrack {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SPPMixedTrack", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SPPMovingTrack {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SPPMovingTrack", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SPPPoint {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SPPPoint", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_StandardDeviation {
            get {
                return ResourceManager.GetString("GnssProcessingReport_StandardDeviation", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_StartTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_StartTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Status {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Status", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_SV {
            get {
                return ResourceManager.GetString("GnssProcessingReport_SV", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TimeFormat {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TimeFormat", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TimeSettings {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TimeSettings", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TimeSpan {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TimeSpan", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TimeSystem {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TimeSystem", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ToEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ToEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Total {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Total", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TrackingStatus {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TrackingStatus", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TrackingStatus_MaxCoverage {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TrackingStatus_MaxCoverage", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TrackingStatus_NoData {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TrackingStatus_NoData", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TrackingStatus_Used {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TrackingStatus_Used", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TrackProcessingInfo {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TrackProcessingInfo", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_TroposphericModel {
            get {
                return ResourceManager.GetString("GnssProcessingReport_TroposphericModel", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_UseAll {
            get {
                return ResourceManager.GetString("GnssProcessingReport_UseAll", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Used {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Used", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ValidFromEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ValidFromEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ValidUntilEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ValidUntilEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Value {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Value", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_VDOP {
            get {
                return ResourceManager.GetString("GnssProcessingReport_VDOP", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Warning {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Warning", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84CartesianX {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84CartesianX", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84CartesianY {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84CartesianY", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84CartesianZ {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84CartesianZ", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84EllipsoidalHeight {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84Latitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84Latitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_WGS84Longitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_WGS84Longitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReportCondensed_Title {
            get {
                return ResourceManager.GetString("GnssProcessingReportCondensed_Title", resourceCulture);
            }
        }
        
        public static string GNSSProcessingSummaryReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSProcessingSummaryReport_MenuItem", resourceCulture);
            }
        }
        
        public static string GNSSProcessingSummaryReport_Title {
            get {
                return ResourceManager.GetString("GNSSProcessingSummaryReport_Title", resourceCulture);
            }
        }
        
        public static string GNSSProcessingSummaryReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSProcessingSummaryReport_ToolTip", resourceCulture);
            }
        }
        
        public static string GraphicalView_2DPlaneView {
            get {
                return ResourceManager.GetString("GraphicalView_2DPlaneView", resourceCulture);
            }
        }
        
        public static string GraphicalView_3DView {
            get {
                return ResourceManager.GetString("GraphicalView_3DView", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation {
            get {
                return ResourceManager.GetString("ImageGroupInformation", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_AverageGroundSamplingDistance {
            get {
                return ResourceManager.GetString("ImageGroupInformation_AverageGroundSamplingDistance", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_CameraModel {
            get {
                return ResourceManager.GetString("ImageGroupInformation_CameraModel", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_EXIFFocalLength {
            get {
                return ResourceManager.GetString("ImageGroupInformation_EXIFFocalLength", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_General {
            get {
                return ResourceManager.GetString("ImageGroupInformation_General", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_GigaPrefixAbbreviation {
            get {
                return ResourceManager.GetString("ImageGroupInformation_GigaPrefixAbbreviation", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_ImageGroupId {
            get {
                return ResourceManager.GetString("ImageGroupInformation_ImageGroupId", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_ImageHeight {
            get {
                return ResourceManager.GetString("ImageGroupInformation_ImageHeight", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_ImageWidth {
            get {
                return ResourceManager.GetString("ImageGroupInformation_ImageWidth", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_NumberOfImages {
            get {
                return ResourceManager.GetString("ImageGroupInformation_NumberOfImages", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_PixelSize {
            get {
                return ResourceManager.GetString("ImageGroupInformation_PixelSize", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_Sensor {
            get {
                return ResourceManager.GetString("ImageGroupInformation_Sensor", resourceCulture);
            }
        }
        
        public static string ImageGroupInformation_TotalImageSize {
            get {
                return ResourceManager.GetString("ImageGroupInformation_TotalImageSize", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_FromStationId {
            get {
                return ResourceManager.GetString("ImagePointsReport_FromStationId", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Id {
            get {
                return ResourceManager.GetString("ImagePointsReport_Id", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_ImageGroup {
            get {
                return ResourceManager.GetString("ImagePointsReport_ImageGroup", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_ImageGroups {
            get {
                return ResourceManager.GetString("ImagePointsReport_ImageGroups", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Images {
            get {
                return ResourceManager.GetString("ImagePointsReport_Images", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_MenuItem {
            get {
                return ResourceManager.GetString("ImagePointsReport_MenuItem", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Observations {
            get {
                return ResourceManager.GetString("ImagePointsReport_Observations", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_PixelX {
            get {
                return ResourceManager.GetString("ImagePointsReport_PixelX", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_PixelY {
            get {
                return ResourceManager.GetString("ImagePointsReport_PixelY", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Points {
            get {
                return ResourceManager.GetString("ImagePointsReport_Points", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Position {
            get {
                return ResourceManager.GetString("ImagePointsReport_Position", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Stations {
            get {
                return ResourceManager.GetString("ImagePointsReport_Stations", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_Title {
            get {
                return ResourceManager.GetString("ImagePointsReport_Title", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_ToImage {
            get {
                return ResourceManager.GetString("ImagePointsReport_ToImage", resourceCulture);
            }
        }
        
        public static string ImagePointsReport_ToolTip {
            get {
                return ResourceManager.GetString("ImagePointsReport_ToolTip", resourceCulture);
            }
        }
        
        public static string InstrumentType {
            get {
                return ResourceManager.GetString("InstrumentType", resourceCulture);
            }
        }
        
        public static string InteriorOrientation {
            get {
                return ResourceManager.GetString("InteriorOrientation", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_AdditionalParameter_S {
            get {
                return ResourceManager.GetString("InteriorOrientation_AdditionalParameter_S", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_AdditionalParameter_S1 {
            get {
                return ResourceManager.GetString("InteriorOrientation_AdditionalParameter_S1", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_AdditionalParameter_T1 {
            get {
                return ResourceManager.GetString("InteriorOrientation_AdditionalParameter_T1", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_AdditionalParameters {
            get {
                return ResourceManager.GetString("InteriorOrientation_AdditionalParameters", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Calibrated {
            get {
                return ResourceManager.GetString("InteriorOrientation_Calibrated", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_CameraConstant_X {
            get {
                return ResourceManager.GetString("InteriorOrientation_CameraConstant_X", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_CameraConstant_Y {
            get {
                return ResourceManager.GetString("InteriorOrientation_CameraConstant_Y", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_CameraConstants {
            get {
                return ResourceManager.GetString("InteriorOrientation_CameraConstants", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Difference {
            get {
                return ResourceManager.GetString("InteriorOrientation_Difference", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Initial {
            get {
                return ResourceManager.GetString("InteriorOrientation_Initial", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Kappa {
            get {
                return ResourceManager.GetString("InteriorOrientation_Kappa", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Omega {
            get {
                return ResourceManager.GetString("InteriorOrientation_Omega", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_OrthoHeight {
            get {
                return ResourceManager.GetString("InteriorOrientation_OrthoHeight", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Parameter {
            get {
                return ResourceManager.GetString("InteriorOrientation_Parameter", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_Phi {
            get {
                return ResourceManager.GetString("InteriorOrientation_Phi", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_PrincipalPoint {
            get {
                return ResourceManager.GetString("InteriorOrientation_PrincipalPoint", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_PrincipalPoint_X {
            get {
                return ResourceManager.GetString("InteriorOrientation_PrincipalPoint_X", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_PrincipalPoint_Y {
            get {
                return ResourceManager.GetString("InteriorOrientation_PrincipalPoint_Y", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_K1 {
            get {
                return ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K1", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_K2 {
            get {
                return ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K2", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_K3 {
            get {
                return ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K3", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_K4 {
            get {
                return ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K4", resourceCulture);
            }
        }
    }
}
