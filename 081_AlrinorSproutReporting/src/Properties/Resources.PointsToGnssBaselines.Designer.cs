namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string PointsReport_3DQuality {
            get {
                return ResourceManager.GetString(@"PointsReport_3DQuality", resourceCulture);
            }
        }
        
        public static string PointsReport_AveragedPointsSummary {
            get {
                return ResourceManager.GetString(@"PointsReport_AveragedPointsSummary", resourceCulture);
            }
        }
        
        public static string PointsReport_Code {
            get {
                return ResourceManager.GetString(@"PointsReport_Code", resourceCulture);
            }
        }
        
        public static string PointsReport_CodeAttributes {
            get {
                return ResourceManager.GetString(@"PointsReport_CodeAttributes", resourceCulture);
            }
        }
        
        public static string PointsReport_CodeDescription {
            get {
                return ResourceManager.GetString(@"PointsReport_CodeDescription", resourceCulture);
            }
        }
        
        public static string PointsReport_CodeGroup {
            get {
                return ResourceManager.GetString(@"PointsReport_CodeGroup", resourceCulture);
            }
        }
        
        public static string PointsReport_CogoForwardIntersectionPointsSummary {
            get {
                return ResourceManager.GetString(@"PointsReport_CogoForwardIntersectionPointsSummary", resourceCulture);
            }
        }
        
        public static string PointsReport_ComputeWeightedAverage {
            get {
                return ResourceManager.GetString(@"PointsReport_ComputeWeightedAverage", resourceCulture);
            }
        }
        
        public static string PointsReport_DateTime {
            get {
                return ResourceManager.GetString(@"PointsReport_DateTime", resourceCulture);
            }
        }
        
        public static string PointsReport_DeltaHeight {
            get {
                return ResourceManager.GetString(@"PointsReport_DeltaHeight", resourceCulture);
            }
        }
        
        public static string PointsReport_DeltaPosition {
            get {
                return ResourceManager.GetString(@"PointsReport_DeltaPosition", resourceCulture);
            }
        }
        
        public static string PointsReport_DeltaPositionAndHeight {
            get {
                return ResourceManager.GetString(@"PointsReport_DeltaPositionAndHeight", resourceCulture);
            }
        }
        
        public static string PointsReport_Height {
            get {
                return ResourceManager.GetString(@"PointsReport_Height", resourceCulture);
            }
        }
        
        public static string PointsReport_MaxDistanceBetweenAverageAndMeasurement {
            get {
                return ResourceManager.GetString(@"PointsReport_MaxDistanceBetweenAverageAndMeasurement", resourceCulture);
            }
        }
        
        public static string PointsReport_MenuItem {
            get {
                return ResourceManager.GetString(@"PointsReport_MenuItem", resourceCulture);
            }
        }
        
        public static string PointsReport_PointId {
            get {
                return ResourceManager.GetString(@"PointsReport_PointId", resourceCulture);
            }
        }
        
        public static string PointsReport_PointRole {
            get {
                return ResourceManager.GetString(@"PointsReport_PointRole", resourceCulture);
            }
        }
        
        public static string PointsReport_Source {
            get {
                return ResourceManager.GetString(@"PointsReport_Source", resourceCulture);
            }
        }
        
        public static string PointsReport_StandardDeviation {
            get {
                return ResourceManager.GetString(@"PointsReport_StandardDeviation", resourceCulture);
            }
        }
        
        public static string PointsReport_Station {
            get {
                return ResourceManager.GetString(@"PointsReport_Station", resourceCulture);
            }
        }
        
        public static string PointsReport_Summary {
            get {
                return ResourceManager.GetString(@"PointsReport_Summary", resourceCulture);
            }
        }
        
        public static string PointsReport_Tilted {
            get {
                return ResourceManager.GetString(@"PointsReport_Tilted", resourceCulture);
            }
        }
        
        public static string PointsReport_Title {
            get {
                return ResourceManager.GetString(@"PointsReport_Title", resourceCulture);
            }
        }
        
        public static string PointsReport_ToolTip {
            get {
                return ResourceManager.GetString(@"PointsReport_ToolTip", resourceCulture);
            }
        }
        
        public static string PointsReport_Use {
            get {
                return ResourceManager.GetString(@"PointsReport_Use", resourceCulture);
            }
        }
        
        public static string Position {
            get {
                return ResourceManager.GetString(@"Position", resourceCulture);
            }
        }
        
        public static string PreAnalysisAdjustmentReport_MenuItem {
            get {
                return ResourceManager.GetString(@"PreAnalysisAdjustmentReport_MenuItem", resourceCulture);
            }
        }
        
        public static string PreAnalysisAdjustmentReport_Title {
            get {
                return ResourceManager.GetString(@"PreAnalysisAdjustmentReport_Title", resourceCulture);
            }
        }
        
        public static string PreAnalysisAdjustmentReport_ToolTip {
            get {
                return ResourceManager.GetString(@"PreAnalysisAdjustmentReport_ToolTip", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Comparison_IdenticalObservation {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Comparison_IdenticalObservation", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Comparison_ObservationsAndApproximateCoordinates {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Comparison_ObservationsAndApproximateCoordinates", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_ConfigurationDefects {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_ConfigurationDefects", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Criteria_Possibly_CoincidingStations {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Criteria_Possibly_CoincidingStations", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Criteria_Possibly_CoincidingStations_MinimalStationDistance {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Criteria_Possibly_CoincidingStations_MinimalStationDistance", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_CriticalValue_Comparison_ObservationsAndApproximateCoordinates {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_CriticalValue_Comparison_ObservationsAndApproximateCoordinates", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Error {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Error", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_ErrorsAndWarnings {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_ErrorsAndWarnings", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_MissingControlPointFixed1D {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_MissingControlPointFixed1D", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_MissingControlPointsFixed2D {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_MissingControlPointsFixed2D", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_MissingControlPointsFixed3D {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_MissingControlPointsFixed3D", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_ObservationType {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_ObservationType", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Possibly_Coinciding_Stations {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Possibly_Coinciding_Stations", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Possibly_Identical_Observations {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Possibly_Identical_Observations", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Reading {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Reading", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_StationOne {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_StationOne", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_StationTwo {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_StationTwo", resourceCulture);
            }
        }
        
        public static string PreAnalysisReport_Summary {
            get {
                return ResourceManager.GetString(@"PreAnalysisReport_Summary", resourceCulture);
            }
        }
        
        public static string RenameTool_NewValue {
            get {
                return ResourceManager.GetString(@"RenameTool_NewValue", resourceCulture);
            }
        }
        
        public static string RenameTool_ObjectType {
            get {
                return ResourceManager.GetString(@"RenameTool_ObjectType", resourceCulture);
            }
        }
        
        public static string RenameTool_OldValue {
            get {
                return ResourceManager.GetString(@"RenameTool_OldValue", resourceCulture);
            }
        }
        
        public static string RenameToolReport_MenuItem {
            get {
                return ResourceManager.GetString(@"RenameToolReport_MenuItem", resourceCulture);
            }
        }
        
        public static string RenameToolReport_Title {
            get {
                return ResourceManager.GetString(@"RenameToolReport_Title", resourceCulture);
            }
        }
        
        public static string RenameToolReport_ToolTip {
            get {
                return ResourceManager.GetString(@"RenameToolReport_ToolTip", resourceCulture);
            }
        }
        
        public static string Report_Unit_MegaBytes_Abbreviated {
            get {
                return ResourceManager.GetString(@"Report_Unit_MegaBytes_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportDirectory_Error_evaluating_template {
            get {
                return ResourceManager.GetString(@"ReportDirectory_Error_evaluating_template", resourceCulture);
            }
        }
        
        public static string ReportDirectory_Error_generating_report {
            get {
                return ResourceManager.GetString(@"ReportDirectory_Error_generating_report", resourceCulture);
            }
        }
        
        public static string ReportHeader_ReportCreated {
            get {
                return ResourceManager.GetString(@"ReportHeader_ReportCreated", resourceCulture);
            }
        }
        
        public static string ReportLevel_EndPoint {
            get {
                return ResourceManager.GetString(@"ReportLevel_EndPoint", resourceCulture);
            }
        }
        
        public static string ReportLevel_Method {
            get {
                return ResourceManager.GetString(@"ReportLevel_Method", resourceCulture);
            }
        }
        
        public static string ReportLevel_Observations {
            get {
                return ResourceManager.GetString(@"ReportLevel_Observations", resourceCulture);
            }
        }
        
        public static string ReportLevel_StaffOneId {
            get {
                return ResourceManager.GetString(@"ReportLevel_StaffOneId", resourceCulture);
            }
        }
        
        public static string ReportLevel_StaffTwoId {
            get {
                return ResourceManager.GetString(@"ReportLevel_StaffTwoId", resourceCulture);
            }
        }
        
        public static string ReportLevel_StartPoint {
            get {
                return ResourceManager.GetString(@"ReportLevel_StartPoint", resourceCulture);
            }
        }
        
        public static string ReportLevel_Stations {
            get {
                return ResourceManager.GetString(@"ReportLevel_Stations", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Area {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Area", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Area_2D {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Area_2D", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Area_3D {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Area_3D", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Perimeter {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Perimeter", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Perimeter_2D {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Perimeter_2D", resourceCulture);
            }
        }
        
        public static string ReportSection_Area_Perimeter_3D {
            get {
                return ResourceManager.GetString(@"ReportSection_Area_Perimeter_3D", resourceCulture);
            }
        }
        
        public static string ReportSection_Code {
            get {
                return ResourceManager.GetString(@"ReportSection_Code", resourceCulture);
            }
        }
        
        public static string ReportSection_CodeAttributes {
            get {
                return ResourceManager.GetString(@"ReportSection_CodeAttributes", resourceCulture);
            }
        }
        
        public static string ReportSection_CodeDescription {
            get {
                return ResourceManager.GetString(@"ReportSection_CodeDescription", resourceCulture);
            }
        }
        
        public static string ReportSection_CodeGroup {
            get {
                return ResourceManager.GetString(@"ReportSection_CodeGroup", resourceCulture);
            }
        }
        
        public static string ReportSection_CodeInformation {
            get {
                return ResourceManager.GetString(@"ReportSection_CodeInformation", resourceCulture);
            }
        }
        
        public static string ReportSection_DateTime {
            get {
                return ResourceManager.GetString(@"ReportSection_DateTime", resourceCulture);
            }
        }
        
        public static string ReportSection_EllipsoidalHeight {
            get {
                return ResourceManager.GetString(@"ReportSection_EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_EndTime {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_EndTime", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_FirmwareVersion {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_General {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_General", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_GNSSIntervals {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_GNSSIntervals", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_GNSSTracks {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_GNSSTracks", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_NumberOfEvents {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_NumberOfEvents", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_Sensor {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_Sensor", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_SerialNumber {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_SerialNumber", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightGeneral_StartTime {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightGeneral_StartTime", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_AdditionalDistortionParameters {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_AdditionalDistortionParameters", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CalibrationSource {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CalibrationSource", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Computed {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Computed", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CameraCalibrationSource_PreCalibrated {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CameraCalibrationSource_PreCalibrated", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Synthetic {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Synthetic", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Unknown {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Unknown", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_CameraCalibrationSource_UserEntered {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_CameraCalibrationSource_UserEntered", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_DistorionModel {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_DistorionModel", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightInteriorOrientation_InteriorOrientation {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightInteriorOrientation_InteriorOrientation", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightTrack_FlightTrack {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightTrack_FlightTrack", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightTrack_FromStationId {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightTrack_FromStationId", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightTrack_Positions {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightTrack_Positions", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightTrack_PositionsFixed {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightTrack_PositionsFixed", resourceCulture);
            }
        }
        
        public static string ReportSection_FlightTrack_Type {
            get {
                return ResourceManager.GetString(@"ReportSection_FlightTrack_Type", resourceCulture);
            }
        }
        
        public static string ReportSection_GeoidSeparation {
            get {
                return ResourceManager.GetString(@"ReportSection_GeoidSeparation", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_Easting_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_Easting_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_L1 {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_L1", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_L2 {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_L2", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_Northing_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_Northing_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_PhaseCenterOffset {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_PhaseCenterOffset", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSAntennaCorrectionValues_Up {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSAntennaCorrectionValues_Up", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaseline_PointRole {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaseline_PointRole", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaseline_Station_Antenna_Height_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaseline_Station_Antenna_Height_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaseline_StationId {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaseline_StationId", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaseline_TimeAndDate {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaseline_TimeAndDate", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaseline_VirtualReferenceStationId {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaseline_VirtualReferenceStationId", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_DeltaX_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaselines_DeltaX_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_DeltaY_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaselines_DeltaY_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_DeltaZ_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaselines_DeltaZ_Abbreviated", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_Duration {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaselines_Duration", resourceCulture);
            }
        }
        
        public static string ReportSection_GNSSBaselines_EllipHgt_Abbreviated {
            get {
                return ResourceManager.GetString(@"ReportSection_GNSSBaselines_EllipHgt_Abbreviated", resourceCulture);
            }
        }
    }
}
