namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    public partial class Resources {
        
        public static string ModifyFeatureModeHandler_GetCustomContextMenu_Create {
            get {
                return ((string)(ResourceManager.GetString("ModifyFeatureModeHandler_GetCustomContextMenu_Create", resourceCulture)));
            }
        }
        
        public static string NewCrossSectionTemplate1 {
            get {
                return ((string)(ResourceManager.GetString("NewCrossSectionTemplate1", resourceCulture)));
            }
        }

        public static string No {
            get {
                return ((string)(ResourceManager.GetString("No", resourceCulture)));
            }
        }
        
        
        public static string NoCode {
            get {
                return ((string)(ResourceManager.GetString("NoCode", resourceCulture)));
            }
        }
        
        public static string None {
            get {
                return ((string)(ResourceManager.GetString("None", resourceCulture)));
            }
        }
        
        
        public static string OpenForesightWizard {
            get {
                return ((string)(ResourceManager.GetString("OpenForesightWizard", resourceCulture)));
            }
        }
        
        
        public static string Point_Id_must_not_be_empty {
            get {
                return ((string)(ResourceManager.GetString("Point_Id_must_not_be_empty", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategory_ProposedBaseline {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategory_ProposedBaseline", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_AdditionalCorrections {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_AdditionalCorrections", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_AdditionalLineDeltaPosition {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_AdditionalLineDeltaPosition", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_AdjustmentResult {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_AdjustmentResult", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Alignment {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Alignment", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Almanac {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Almanac", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Antenna {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Antenna", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_AssignedChainage {
            get {
                return ResourceManager.GetString("PropertyCategoryName_AssignedChainage", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Average {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Average", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Backsight {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Backsight", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Baseline {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Baseline", resourceCulture)));
            }
        }

        public static string PropertyCategoryName_Baseline_Quality {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Baseline_Quality", resourceCulture)));
            }
        }

        public static string PropertyCategoryName_Calibration {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Calibration", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_CalibrationSource {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_CalibrationSource", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_CheckRoadDeltaPosition {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_CheckRoadDeltaPosition", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Code {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Code", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ComparisonResults {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_ComparisonResults", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ComparisonResults_Including_MaterialFactors {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_ComparisonResults_Including_MaterialFactors", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_ComputedLoopsResult {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ComputedLoopsResult", resourceCulture);
            }
        }

        public static string PropertyCategoryName_Contours {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Contours", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ContoursStyling {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ContoursStyling", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Coordinate {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Coordinate", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_CoordinateSystem {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_CoordinateSystem", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Corrections {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Corrections", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_CscsModel {
            get {
                return ResourceManager.GetString("PropertyCategoryName_CscsModel", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_CutFillResults {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_CutFillResults", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_CutFillResults_Including_MaterialFactors {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_CutFillResults_Including_MaterialFactors", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_DatumTransformation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_DatumTransformation", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Details {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Details", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_DifferenceInPosition {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_DifferenceInPosition", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_DTMDeltaHeight {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_DTMDeltaHeight", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Ellipsoid {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Ellipsoid", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_EndPoint {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_EndPoint", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Extents {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Extents", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_FaceOne {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_FaceOne", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_FaceTwo {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_FaceTwo", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Feature {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Feature", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_FeaturePropertyCategoryName_GnssTrack_Interval {
            get {
                return ResourceManager.GetString("PropertyCategoryName_FeaturePropertyCategoryName_GnssTrack_Interval", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_File {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_File", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Flight {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Flight", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Foresight {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Foresight", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Foresights {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Foresights", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_General {
            get {
                return ResourceManager.GetString("PropertyCategoryName_General", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_GeoidModel {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GeoidModel", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GnssChain_Details {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssChain_Details", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_GnssChain_Feature {
            get {
                return ResourceManager.GetString("PropertyCategoryName_GnssChain_Feature", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_GnssInterval {
            get {
                return ResourceManager.GetString("PropertyCategoryName_GnssInterval", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_GnssMovingTrack {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssMovingTrack", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GNSSObservation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GNSSObservation", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GNSSObstruction {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GNSSObstruction", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GNSSPlanningResult {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GNSSPlanningResult", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GnssPosition_Feature {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssPosition_Feature", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GnssPosition_GnssProcessing {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssPosition_GnssProcessing", resourceCulture)));
            }
        }

        public static string PropertyCategoryName_GnssPosition_Local {
            get {
                return ResourceManager.GetString("PropertyCategoryName_GnssPosition_Local", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_GnssPosition_Observation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssPosition_Observation", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_GnssPosition_WGS84 {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssPosition_WGS84", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GnssProcessingResult_ProcessingResult {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssProcessingResult_ProcessingResult", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_GnssReferenceStation_General {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssReferenceStation_General", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_GnssTrack_Antenna {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssTrack_Antenna", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_GnssTrack_Data {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_GnssTrack_Data", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_GnssTrack_Receiver {
            get {
                return ResourceManager.GetString("PropertyCategoryName_GnssTrack_Receiver", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_HeightObservation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_HeightObservation", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Image {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Image", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ImageGroup {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ImageGroup", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ImageIntersections {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ImageIntersections", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_ImageObservation {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ImageObservation", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_ImageObservations {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ImageObservations", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_ImageProcessingResult {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ImageProcessingResult", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Images {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Images", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Input {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Input", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_InteriorOrientation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_InteriorOrientation", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_IonosphereModel {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_IonosphereModel", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Layer {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Layer", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_LevelLine {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_LevelLine", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_LocalPositionQuality {
            get {
                return ResourceManager.GetString("PropertyCategoryName_LocalPositionQuality", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_MaterialFactors {
            get {
                return ResourceManager.GetString("PropertyCategoryName_MaterialFactors", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_Measurement {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Measurement", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_MixedTrack {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_MixedTrack", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Modified_0_InfrastructureStationLabelKind_Chainage {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Modified_0_InfrastructureStationLabelKind_Chainage", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Modified_0_InfrastructureStationLabelKind_Station {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Modified_0_InfrastructureStationLabelKind_Station", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_MultipleSiteSettings {
            get {
                return ResourceManager.GetString("PropertyCategoryName_MultipleSiteSettings", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Name {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Name", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Observation {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Observation", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ObservationId {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_ObservationId", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Obstructions {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Obstructions", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_Offset {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Offset", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_OneStep {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_OneStep", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Orientation {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Orientation", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_OrientationResiduals {
            get {
                return ResourceManager.GetString("PropertyCategoryName_OrientationResiduals", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_Panorama {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Panorama", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Parameters {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Parameters", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_PlaneType {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_PlaneType", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_Point {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Point", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_PointOfInterest {
            get {
                return ResourceManager.GetString("PropertyCategoryName_PointOfInterest", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_Points {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Points", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_Position {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Position", resourceCulture);
            }
        }
        
        
        public static string PropertyCategoryName_PositionResiduals {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_PositionResiduals", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_PreAnalysisResult {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_PreAnalysisResult", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_PreciseEphemeris {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_PreciseEphemeris", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_ProcessingParameters {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_ProcessingParameters", resourceCulture)));
            }
        }
        
        public static string PropertyCategoryName_ProjectedTransformation {
            get {
                return ResourceManager.GetString("PropertyCategoryName_ProjectedTransformation", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Projection {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Projection", resourceCulture);
            }
        }
        
        public static string PropertyCategoryName_Reference {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Reference", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_ReferencePlane {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_ReferencePlane", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_Report {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Report", resourceCulture)));
            }
        }

        public static string PropertyCategoryName_Results {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Results", resourceCulture)));
            }
        }
        
        
        public static string PropertyCategoryName_RootMeanSquareError {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_RootMeanSquareError", resourceCulture)));
            }
        }

        public static string PropertyCategoryName_Rover {
            get {
                return ResourceManager.GetString("PropertyCategoryName_Rover", resourceCulture);
            }
        }

        public static string PropertyCategoryName_Scale {
            get {
                return ((string)(ResourceManager.GetString("PropertyCategoryName_Scale", resourceCulture)));
            }
        }
    }
}
