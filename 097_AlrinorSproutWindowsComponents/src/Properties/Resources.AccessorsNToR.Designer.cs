namespace Alrinor.Sprout.Windows.Components.Properties {
    public partial class Resources {
        
        public static string NoCode {
            get {
                return ResourceManager.GetString("NoCode", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string NorthingOutOfTolerance {
            get {
                return ResourceManager.GetString("NorthingOutOfTolerance", resourceCulture);
            }
        }
        
        public static string NotificationCenter_MvsProcessingResultFailedResultRule_Message {
            get {
                return ResourceManager.GetString("NotificationCenter_MvsProcessingResultFailedResultRule_Message", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_FromPointId {
            get {
                return ResourceManager.GetString("OrientationAzimuth_FromPointId", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_GridBearing {
            get {
                return ResourceManager.GetString("OrientationAzimuth_GridBearing", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_GridDistance {
            get {
                return ResourceManager.GetString("OrientationAzimuth_GridDistance", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_OrthometricHeightDiff {
            get {
                return ResourceManager.GetString("OrientationAzimuth_OrthometricHeightDiff", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_SlopeDistance {
            get {
                return ResourceManager.GetString("OrientationAzimuth_SlopeDistance", resourceCulture);
            }
        }
        
        public static string OrientationAzimuth_ToPointId {
            get {
                return ResourceManager.GetString("OrientationAzimuth_ToPointId", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_Parameters {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_Parameters", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationOriginX {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationOriginX", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationOriginY {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationOriginY", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationOriginZ {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationOriginZ", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationX {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationX", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationY {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationY", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_RotationZ {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_RotationZ", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_Scale {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_Scale", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_ShiftX {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_ShiftX", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_ShiftY {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_ShiftY", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_ShiftZ {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_ShiftZ", resourceCulture);
            }
        }
        
        public static string OrientToObjectTransformationParamFlyout_StandardDeviation {
            get {
                return ResourceManager.GetString("OrientToObjectTransformationParamFlyout_StandardDeviation", resourceCulture);
            }
        }
        
        public static string OrthometricHeight {
            get {
                return ResourceManager.GetString("OrthometricHeight", resourceCulture);
            }
        }
        
        public static string Pinned_Projects {
            get {
                return ResourceManager.GetString("Pinned_Projects", resourceCulture);
            }
        }
        
        public static string Point {
            get {
                return ResourceManager.GetString("Point", resourceCulture);
            }
        }
        
        public static string PointId {
            get {
                return ResourceManager.GetString("PointId", resourceCulture);
            }
        }
        
        public static string PointPicker_Point {
            get {
                return ResourceManager.GetString("PointPicker_Point", resourceCulture);
            }
        }
        
        public static string PointPicker_Select_Point {
            get {
                return ResourceManager.GetString("PointPicker_Select_Point", resourceCulture);
            }
        }
        
        public static string PointRole {
            get {
                return ResourceManager.GetString("PointRole", resourceCulture);
            }
        }
        
        public static string Ppm_Flyout_CoordinateSystem_GeometricPpm {
            get {
                return ResourceManager.GetString("Ppm_Flyout_CoordinateSystem_GeometricPpm", resourceCulture);
            }
        }
        
        public static string Ppm_Flyout_CoordinateSystem_HeightPpm {
            get {
                return ResourceManager.GetString("Ppm_Flyout_CoordinateSystem_HeightPpm", resourceCulture);
            }
        }
        
        public static string Ppm_Flyout_CoordinateSystem_ProjectionPpm {
            get {
                return ResourceManager.GetString("Ppm_Flyout_CoordinateSystem_ProjectionPpm", resourceCulture);
            }
        }
        
        public static string Press_OK_to_continue {
            get {
                return ResourceManager.GetString("Press_OK_to_continue", resourceCulture);
            }
        }
        
        public static string Process {
            get {
                return ResourceManager.GetString("Process", resourceCulture);
            }
        }
        
        public static string ProductUpdate_AvailableVersion {
            get {
                return ResourceManager.GetString("ProductUpdate_AvailableVersion", resourceCulture);
            }
        }
        
        public static string ProductUpdate_CheckForUpdatesOnStartup {
            get {
                return ResourceManager.GetString("ProductUpdate_CheckForUpdatesOnStartup", resourceCulture);
            }
        }
        
        public static string ProductUpdate_Details {
            get {
                return ResourceManager.GetString("ProductUpdate_Details", resourceCulture);
            }
        }
        
        public static string ProductUpdate_DisplayName {
            get {
                return ResourceManager.GetString("ProductUpdate_DisplayName", resourceCulture);
            }
        }
        
        public static string ProductUpdate_FailedToLoadUpdate {
            get {
                return ResourceManager.GetString("ProductUpdate_FailedToLoadUpdate", resourceCulture);
            }
        }
        
        public static string ProductUpdate_FailedToNavigateToUrl {
            get {
                return ResourceManager.GetString("ProductUpdate_FailedToNavigateToUrl", resourceCulture);
            }
        }
        
        public static string ProductUpdate_FailedToStartUpdate {
            get {
                return ResourceManager.GetString("ProductUpdate_FailedToStartUpdate", resourceCulture);
            }
        }
        
        public static string ProductUpdate_InstalledVersion {
            get {
                return ResourceManager.GetString("ProductUpdate_InstalledVersion", resourceCulture);
            }
        }
        
        public static string ProductUpdate_InvalidHash {
            get {
                return ResourceManager.GetString("ProductUpdate_InvalidHash", resourceCulture);
            }
        }
        
        public static string ProductUpdate_InvalidSignatureOrCertificate {
            get {
                return ResourceManager.GetString("ProductUpdate_InvalidSignatureOrCertificate", resourceCulture);
            }
        }
        
        public static string ProductUpdate_LongDescription {
            get {
                return ResourceManager.GetString("ProductUpdate_LongDescription", resourceCulture);
            }
        }
        
        public static string ProductUpdate_Maintenance {
            get {
                return ResourceManager.GetString("ProductUpdate_Maintenance", resourceCulture);
            }
        }
        
        public static string ProductUpdate_MaintenanceContact {
            get {
                return ResourceManager.GetString("ProductUpdate_MaintenanceContact", resourceCulture);
            }
        }
        
        public static string ProductUpdate_MaintenanceEndDate {
            get {
                return ResourceManager.GetString("ProductUpdate_MaintenanceEndDate", resourceCulture);
            }
        }
        
        public static string ProductUpdate_MaintenanceRequired {
            get {
                return ResourceManager.GetString("ProductUpdate_MaintenanceRequired", resourceCulture);
            }
        }
        
        public static string ProductUpdate_MajorUpdatesTooltip {
            get {
                return ResourceManager.GetString("ProductUpdate_MajorUpdatesTooltip", resourceCulture);
            }
        }
        
        public static string ProductUpdate_MinorUpdatesTooltip {
            get {
                return ResourceManager.GetString("ProductUpdate_MinorUpdatesTooltip", resourceCulture);
            }
        }
        
        public static string ProductUpdate_PleaseWait {
            get {
                return ResourceManager.GetString("ProductUpdate_PleaseWait", resourceCulture);
            }
        }
        
        public static string ProductUpdate_ReleaseNotes {
            get {
                return ResourceManager.GetString("ProductUpdate_ReleaseNotes", resourceCulture);
            }
        }
        
        public static string ProductUpdate_ReleaseNotesLink {
            get {
                return ResourceManager.GetString("ProductUpdate_ReleaseNotesLink", resourceCulture);
            }
        }
        
        public static string ProductUpdate_ShortDescription {
            get {
                return ResourceManager.GetString("ProductUpdate_ShortDescription", resourceCulture);
            }
        }
        
        public static string ProductUpdate_UpdateInformation {
            get {
                return ResourceManager.GetString("ProductUpdate_UpdateInformation", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_ {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem__HoldBasePointCoordinates {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem__HoldBasePointCoordinates", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem__HoldBasePointCoordinates_Tooltip {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem__HoldBasePointCoordinates_Tooltip", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_CombinedScaleFactor {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_CombinedScaleFactor", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_CombinedScaleFactor_Tooltip {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_CombinedScaleFactor_Tooltip", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_EastingShift {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_EastingShift", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_GridScaleFactor {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_GridScaleFactor", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_HeightScaleFactor {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_HeightScaleFactor", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_Method {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_Method", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_NorthingShift {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_NorthingShift", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_Point {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_Point", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_Points {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_Points", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_SelectPoint_Flyout_ToolTip {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_SelectPoint_Flyout_ToolTip", resourceCulture);
            }
        }
        
        public static string ProjectCoordiantesWindow_PropertyItem_Shift_Tooltip {
            get {
                return ResourceManager.GetString("ProjectCoordiantesWindow_PropertyItem_Shift_Tooltip", resourceCulture);
            }
        }
        
        public static string ProjectCoordinatesWindow_Header {
            get {
                return ResourceManager.GetString("ProjectCoordinatesWindow_Header", resourceCulture);
            }
        }
        
        public static string ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_NotSet {
            get {
                return ResourceManager.GetString("ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_NotSet", resourceCulture);
            }
        }
        
        public static string ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_Zero {
            get {
                return ResourceManager.GetString("ProjectCoordinatesWindowViewModel_Validation_AverageCombinedFactor_Zero", resourceCulture);
            }
        }
        
        public static string ProjectFolderNode_ProjectFolderNode_Active_Project {
            get {
                return ResourceManager.GetString("ProjectFolderNode_ProjectFolderNode_Active_Project", resourceCulture);
            }
        }
        
        public static string ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects {
            get {
                return ResourceManager.GetString("ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects", resourceCulture);
            }
        }
        
        public static string ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects_and_subfolders {
            get {
                return ResourceManager.GetString("ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects_and_subfolders", resourceCulture);
            }
        }
        
        public static string ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project {
            get {
                return ResourceManager.GetString("ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project", resourceCulture);
            }
        }
        
        public static string ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project_and_subfolders {
            get {
                return ResourceManager.GetString("ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project_and_subfolders", resourceCulture);
            }
        }
        
        public static string ProjectManagerViewModel_RegisterProjectFilter {
            get {
                return ResourceManager.GetString("ProjectManagerViewModel_RegisterProjectFilter", resourceCulture);
            }
        }
        
        public static string ProjectNavigator_ContextMenu_Open_report {
            get {
                return ResourceManager.GetString("ProjectNavigator_ContextMenu_Open_report", resourceCulture);
            }
        }
        
        public static string Projects {
            get {
                return ResourceManager.GetString("Projects", resourceCulture);
            }
        }
        
        public static string Property_GridHeader_Antenna {
            get {
                return ResourceManager.GetString("Property_GridHeader_Antenna", resourceCulture);
            }
        }
        
        public static string Property_GridHeader_AntennaCarrierOffset {
            get {
                return ResourceManager.GetString("Property_GridHeader_AntennaCarrierOffset", resourceCulture);
            }
        }
        
        public static string Property_GridHeader_AntennaHeight {
            get {
                return ResourceManager.GetString("Property_GridHeader_AntennaHeight", resourceCulture);
            }
        }
        
        public static string Property_GridHeader_CarrierOffset {
            get {
                return ResourceManager.GetString("Property_GridHeader_CarrierOffset", resourceCulture);
            }
        }
        
        public static string Property_GridHeader_TotalAntennaHeight {
            get {
                return ResourceManager.GetString("Property_GridHeader_TotalAntennaHeight", resourceCulture);
            }
        }
        
        public static string PropertyGridGroupHeader_SetupErrors {
            get {
                return ResourceManager.GetString("PropertyGridGroupHeader_SetupErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridGroupHeader_StandardDeviations {
            get {
                return ResourceManager.GetString("PropertyGridGroupHeader_StandardDeviations", resourceCulture);
            }
        }
        
        public static string PropertyGridGroupHeader_TargetErrors {
            get {
                return ResourceManager.GetString("PropertyGridGroupHeader_TargetErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_AbsoluteSD {
            get {
                return ResourceManager.GetString("PropertyGridHeader_AbsoluteSD", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_AbsSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyGridHeader_AbsSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_CenteringErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_CenteringErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_HeightErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_HeightErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_HorizontalAngleSD {
            get {
                return ResourceManager.GetString("PropertyGridHeader_HorizontalAngleSD", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_LevelObservations {
            get {
                return ResourceManager.GetString("PropertyGridHeader_LevelObservations", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_RelativeSD {
            get {
                return ResourceManager.GetString("PropertyGridHeader_RelativeSD", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_RelSlopeDistance {
            get {
                return ResourceManager.GetString("PropertyGridHeader_RelSlopeDistance", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_SetupCenteringErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_SetupCenteringErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_SetupHeightErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_SetupHeightErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_TargetCenteringErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_TargetCenteringErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_TargetHeightErrors {
            get {
                return ResourceManager.GetString("PropertyGridHeader_TargetHeightErrors", resourceCulture);
            }
        }
        
        public static string PropertyGridHeader_VerticalAngleSD {
            get {
                return ResourceManager.GetString("PropertyGridHeader_VerticalAngleSD", resourceCulture);
            }
        }
        
        public static string QuickCode {
            get {
                return ResourceManager.GetString("QuickCode", resourceCulture);
            }
        }
        
        public static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }
        
        public static string Register_Project {
            get {
                return ResourceManager.GetString("Register_Project", resourceCulture);
            }
        }
        
        public static string RegisterProject_ErrorMessage_ErrorReadingFromFile {
            get {
                return ResourceManager.GetString("RegisterProject_ErrorMessage_ErrorReadingFromFile", resourceCulture);
            }
        }
        
        public static string RegisterProject_ErrorMessage_ProjectAlreadyRegistered {
            get {
                return ResourceManager.GetString("RegisterProject_ErrorMessage_ProjectAlreadyRegistered", resourceCulture);
            }
        }
        
        public static string ReportCheckedRoad {
            get {
                return ResourceManager.GetString("ReportCheckedRoad", resourceCulture);
            }
        }
        
        public static string ReportCoordinateSystems {
            get {
                return ResourceManager.GetString("ReportCoordinateSystems", resourceCulture);
            }
        }
        
        public static string ReportForesights {
            get {
                return ResourceManager.GetString("ReportForesights", resourceCulture);
            }
        }
        
        public static string ReportGNSSBaselines {
            get {
                return ResourceManager.GetString("ReportGNSSBaselines", resourceCulture);
            }
        }
        
        public static string ReportGNSSIntervals {
            get {
                return ResourceManager.GetString("ReportGNSSIntervals", resourceCulture);
            }
        }
        
        public static string ReportImagePoints {
            get {
                return ResourceManager.GetString("ReportImagePoints", resourceCulture);
            }
        }
        
        public static string ReportLevel {
            get {
                return ResourceManager.GetString("ReportLevel", resourceCulture);
            }
        }
        
        public static string ReportLinesAreas {
            get {
                return ResourceManager.GetString("ReportLinesAreas", resourceCulture);
            }
        }
    }
}
