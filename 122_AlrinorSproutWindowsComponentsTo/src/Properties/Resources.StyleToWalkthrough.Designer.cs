namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string Style_Option {
            get {
                return ResourceManager.GetString("Style_Option", resourceCulture);
            }
        }

        public static string TaskManage_Delete_Tasks_Question {
            get {
                return ResourceManager.GetString("TaskManage_Delete_Tasks_Question", resourceCulture);
            }
        }
        
        public static string TaskManager_Delete {
            get {
                return ResourceManager.GetString("TaskManager_Delete", resourceCulture);
            }
        }
        
        public static string TaskManager_Disconnected {
            get {
                return ResourceManager.GetString("TaskManager_Disconnected", resourceCulture);
            }
        }
        
        public static string TaskManager_DisplayName {
            get {
                return ResourceManager.GetString("TaskManager_DisplayName", resourceCulture);
            }
        }
        
        public static string TaskManager_DSM_OrthophotoProcessingMode {
            get {
                return ResourceManager.GetString("TaskManager_DSM_OrthophotoProcessingMode", resourceCulture);
            }
        }
        
        public static string TaskManager_Duration {
            get {
                return ResourceManager.GetString("TaskManager_Duration", resourceCulture);
            }
        }
        
        public static string TaskManager_Enqueued {
            get {
                return ResourceManager.GetString("TaskManager_Enqueued", resourceCulture);
            }
        }
        
        public static string TaskManager_Host_Name {
            get {
                return ResourceManager.GetString("TaskManager_Host_Name", resourceCulture);
            }
        }
        
        public static string TaskManager_ImageGroup {
            get {
                return ResourceManager.GetString("TaskManager_ImageGroup", resourceCulture);
            }
        }
        
        public static string TaskManager_Kill {
            get {
                return ResourceManager.GetString("TaskManager_Kill", resourceCulture);
            }
        }
        
        public static string TaskManager_OpenContainingFolder {
            get {
                return ResourceManager.GetString("TaskManager_OpenContainingFolder", resourceCulture);
            }
        }
        
        public static string TaskManager_OrientationMode {
            get {
                return ResourceManager.GetString("TaskManager_OrientationMode", resourceCulture);
            }
        }
        
        public static string TaskManager_Progress {
            get {
                return ResourceManager.GetString("TaskManager_Progress", resourceCulture);
            }
        }
        
        public static string TaskManager_ProjectName {
            get {
                return ResourceManager.GetString("TaskManager_ProjectName", resourceCulture);
            }
        }
        
        public static string TaskManager_Refresh {
            get {
                return ResourceManager.GetString("TaskManager_Refresh", resourceCulture);
            }
        }
        
        public static string TaskManager_Resolution {
            get {
                return ResourceManager.GetString("TaskManager_Resolution", resourceCulture);
            }
        }
        
        public static string TaskManager_Resume {
            get {
                return ResourceManager.GetString("TaskManager_Resume", resourceCulture);
            }
        }
        
        public static string TaskManager_Scheduled {
            get {
                return ResourceManager.GetString("TaskManager_Scheduled", resourceCulture);
            }
        }
        
        public static string TaskManager_Started {
            get {
                return ResourceManager.GetString("TaskManager_Started", resourceCulture);
            }
        }
        
        public static string TaskManager_State {
            get {
                return ResourceManager.GetString("TaskManager_State", resourceCulture);
            }
        }
        
        public static string TaskManager_Suspend {
            get {
                return ResourceManager.GetString("TaskManager_Suspend", resourceCulture);
            }
        }
        
        public static string TaskManager_Task {
            get {
                return ResourceManager.GetString("TaskManager_Task", resourceCulture);
            }
        }
        
        public static string TaskManager_User {
            get {
                return ResourceManager.GetString("TaskManager_User", resourceCulture);
            }
        }
        
        public static string Telematics_Assign {
            get {
                return ResourceManager.GetString("Telematics_Assign", resourceCulture);
            }
        }
        
        public static string Telematics_Assigning {
            get {
                return ResourceManager.GetString("Telematics_Assigning", resourceCulture);
            }
        }
        
        public static string Telematics_AssignToolTip {
            get {
                return ResourceManager.GetString("Telematics_AssignToolTip", resourceCulture);
            }
        }
        
        public static string Telematics_Cancel {
            get {
                return ResourceManager.GetString("Telematics_Cancel", resourceCulture);
            }
        }
        
        public static string Telematics_CenterTo {
            get {
                return ResourceManager.GetString("Telematics_CenterTo", resourceCulture);
            }
        }
        
        public static string Telematics_CreatedAt {
            get {
                return ResourceManager.GetString("Telematics_CreatedAt", resourceCulture);
            }
        }
        
        public static string Telematics_DataTab {
            get {
                return ResourceManager.GetString("Telematics_DataTab", resourceCulture);
            }
        }
        
        public static string Telematics_Delete {
            get {
                return ResourceManager.GetString("Telematics_Delete", resourceCulture);
            }
        }
        
        public static string Telematics_DeleteDesignQuestion {
            get {
                return ResourceManager.GetString("Telematics_DeleteDesignQuestion", resourceCulture);
            }
        }
        
        public static string Telematics_DeleteDesignToolTip {
            get {
                return ResourceManager.GetString("Telematics_DeleteDesignToolTip", resourceCulture);
            }
        }
        
        public static string Telematics_DeletingDesign {
            get {
                return ResourceManager.GetString("Telematics_DeletingDesign", resourceCulture);
            }
        }
        
        public static string Telematics_DesignAlreadyExists {
            get {
                return ResourceManager.GetString("Telematics_DesignAlreadyExists", resourceCulture);
            }
        }
        
        public static string Telematics_Download {
            get {
                return ResourceManager.GetString("Telematics_Download", resourceCulture);
            }
        }
        
        public static string Telematics_DownloadDesignToolTip {
            get {
                return ResourceManager.GetString("Telematics_DownloadDesignToolTip", resourceCulture);
            }
        }
        
        public static string Telematics_DownloadingDesign {
            get {
                return ResourceManager.GetString("Telematics_DownloadingDesign", resourceCulture);
            }
        }
        
        public static string Telematics_Error_Unexpected {
            get {
                return ResourceManager.GetString("Telematics_Error_Unexpected", resourceCulture);
            }
        }
        
        public static string Telematics_Error_WrongCredentials {
            get {
                return ResourceManager.GetString("Telematics_Error_WrongCredentials", resourceCulture);
            }
        }
        
        public static string Telematics_File {
            get {
                return ResourceManager.GetString("Telematics_File", resourceCulture);
            }
        }
        
        public static string Telematics_Loading {
            get {
                return ResourceManager.GetString("Telematics_Loading", resourceCulture);
            }
        }
        
        public static string Telematics_Login {
            get {
                return ResourceManager.GetString("Telematics_Login", resourceCulture);
            }
        }
        
        public static string Telematics_MainViewTitle {
            get {
                return ResourceManager.GetString("Telematics_MainViewTitle", resourceCulture);
            }
        }
        
        public static string Telematics_ModifiedAt {
            get {
                return ResourceManager.GetString("Telematics_ModifiedAt", resourceCulture);
            }
        }
        
        public static string Telematics_NoProjectSelected {
            get {
                return ResourceManager.GetString("Telematics_NoProjectSelected", resourceCulture);
            }
        }
        
        public static string Telematics_Password {
            get {
                return ResourceManager.GetString("Telematics_Password", resourceCulture);
            }
        }
        
        public static string Telematics_Progress_LogginIn {
            get {
                return ResourceManager.GetString("Telematics_Progress_LogginIn", resourceCulture);
            }
        }
        
        public static string Telematics_Project_Data {
            get {
                return ResourceManager.GetString("Telematics_Project_Data", resourceCulture);
            }
        }
        
        public static string Telematics_Refresh {
            get {
                return ResourceManager.GetString("Telematics_Refresh", resourceCulture);
            }
        }
        
        public static string Telematics_Size {
            get {
                return ResourceManager.GetString("Telematics_Size", resourceCulture);
            }
        }
        
        public static string Telematics_Title_Login {
            get {
                return ResourceManager.GetString("Telematics_Title_Login", resourceCulture);
            }
        }
        
        public static string Telematics_UnAssign {
            get {
                return ResourceManager.GetString("Telematics_UnAssign", resourceCulture);
            }
        }
        
        public static string Telematics_UnAssigning {
            get {
                return ResourceManager.GetString("Telematics_UnAssigning", resourceCulture);
            }
        }
        
        public static string Telematics_UnassignToolTip {
            get {
                return ResourceManager.GetString("Telematics_UnassignToolTip", resourceCulture);
            }
        }
        
        public static string Telematics_UnitLastSeen {
            get {
                return ResourceManager.GetString("Telematics_UnitLastSeen", resourceCulture);
            }
        }
        
        public static string Telematics_UnitName {
            get {
                return ResourceManager.GetString("Telematics_UnitName", resourceCulture);
            }
        }
        
        public static string Telematics_UnitsTab {
            get {
                return ResourceManager.GetString("Telematics_UnitsTab", resourceCulture);
            }
        }
        
        public static string Telematics_UnitState {
            get {
                return ResourceManager.GetString("Telematics_UnitState", resourceCulture);
            }
        }
        
        public static string Telematics_UnitType {
            get {
                return ResourceManager.GetString("Telematics_UnitType", resourceCulture);
            }
        }
        
        public static string Telematics_User {
            get {
                return ResourceManager.GetString("Telematics_User", resourceCulture);
            }
        }
        
        public static string Template_name_not_valid {
            get {
                return ResourceManager.GetString("Template_name_not_valid", resourceCulture);
            }
        }
        
        public static string TemplateEditor_ExistingTemplateWillBeOverriden_Text {
            get {
                return ResourceManager.GetString("TemplateEditor_ExistingTemplateWillBeOverriden_Text", resourceCulture);
            }
        }
        
        public static string TemplateEditor_ExistingTemplateWillBeOverriden_Title {
            get {
                return ResourceManager.GetString("TemplateEditor_ExistingTemplateWillBeOverriden_Title", resourceCulture);
            }
        }
        
        public static string Text_Unused {
            get {
                return ResourceManager.GetString("Text_Unused", resourceCulture);
            }
        }
        
        public static string This_action_cannot_be_undone {
            get {
                return ResourceManager.GetString("This_action_cannot_be_undone", resourceCulture);
            }
        }
        
        public static string ToolTip_Field_Antenna_Already_Exists {
            get {
                return ResourceManager.GetString("ToolTip_Field_Antenna_Already_Exists", resourceCulture);
            }
        }
        
        public static string ToolTip_Field_Name_Is_Empty {
            get {
                return ResourceManager.GetString("ToolTip_Field_Name_Is_Empty", resourceCulture);
            }
        }
        
        public static string ToolTip_Field_Name_Is_Empty_Or_Already_Exists {
            get {
                return ResourceManager.GetString("ToolTip_Field_Name_Is_Empty_Or_Already_Exists", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_ApplyOnLocalSide {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_ApplyOnLocalSide", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_ColumnSeparator {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_ColumnSeparator", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_ConsecutiveDelimtersAsOne {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_ConsecutiveDelimtersAsOne", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_CoordinateType {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_CoordinateType", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_DecimalSeparator {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_DecimalSeparator", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_FilePath {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_FilePath", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_GeoidModel {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_GeoidModel", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_InterpolationType {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_InterpolationType", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_Selection {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_Selection", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_SourceFilePath {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_SourceFilePath", resourceCulture);
            }
        }
        
        public static string ToolTip_GeoidFieldFileGeneration_StartImportAtRow {
            get {
                return ResourceManager.GetString("ToolTip_GeoidFieldFileGeneration_StartImportAtRow", resourceCulture);
            }
        }
        
        public static string ToolTip_Invalid_Calibration_Type {
            get {
                return ResourceManager.GetString("ToolTip_Invalid_Calibration_Type", resourceCulture);
            }
        }
        
        public static string ToolTip_InvalidPosition {
            get {
                return ResourceManager.GetString("ToolTip_InvalidPosition", resourceCulture);
            }
        }
        
        public static string ToolTip_InvalidSelection {
            get {
                return ResourceManager.GetString("ToolTip_InvalidSelection", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string Use_in_Surface {
            get {
                return ResourceManager.GetString("Use_in_Surface", resourceCulture);
            }
        }
        
        public static string ValidAsciiTypesCombinations {
            get {
                return ResourceManager.GetString("ValidAsciiTypesCombinations", resourceCulture);
            }
        }
        
        public static string ValidAsciiTypesCombinationsVertical {
            get {
                return ResourceManager.GetString("ValidAsciiTypesCombinationsVertical", resourceCulture);
            }
        }
        
        public static string ValidateAsciiItems_Code {
            get {
                return ResourceManager.GetString("ValidateAsciiItems_Code", resourceCulture);
            }
        }
        
        public static string ValidateAsciiItems_combinations {
            get {
                return ResourceManager.GetString("ValidateAsciiItems_combinations", resourceCulture);
            }
        }
        
        public static string Validation_FieldMustNotBeZero {
            get {
                return ResourceManager.GetString("Validation_FieldMustNotBeZero", resourceCulture);
            }
        }
        
        public static string VideoFormat_Extension_AVI {
            get {
                return ResourceManager.GetString("VideoFormat_Extension_AVI", resourceCulture);
            }
        }
        
        public static string VideoFormat_Extension_Height {
            get {
                return ResourceManager.GetString("VideoFormat_Extension_Height", resourceCulture);
            }
        }
        
        public static string VideoFormat_Extension_MP4 {
            get {
                return ResourceManager.GetString("VideoFormat_Extension_MP4", resourceCulture);
            }
        }
        
        public static string VideoFormat_Extension_Width {
            get {
                return ResourceManager.GetString("VideoFormat_Extension_Width", resourceCulture);
            }
        }
        
        public static string VideoFormat_Extension_WMV {
            get {
                return ResourceManager.GetString("VideoFormat_Extension_WMV", resourceCulture);
            }
        }
        
        public static string VideoFormat_H264 {
            get {
                return ResourceManager.GetString("VideoFormat_H264", resourceCulture);
            }
        }
        
        public static string VideoFormat_RGB32 {
            get {
                return ResourceManager.GetString("VideoFormat_RGB32", resourceCulture);
            }
        }
        
        public static string VideoFormat_WMV1 {
            get {
                return ResourceManager.GetString("VideoFormat_WMV1", resourceCulture);
            }
        }
        
        public static string VideoFormat_WMV2 {
            get {
                return ResourceManager.GetString("VideoFormat_WMV2", resourceCulture);
            }
        }
        
        public static string VideoFormat_WMV3 {
            get {
                return ResourceManager.GetString("VideoFormat_WMV3", resourceCulture);
            }
        }
        
        public static string VideoFormat_WVC1 {
            get {
                return ResourceManager.GetString("VideoFormat_WVC1", resourceCulture);
            }
        }
        
        public static string VideoResolutionKind_Resolution1280X1024 {
            get {
                return ResourceManager.GetString("VideoResolutionKind_Resolution1280X1024", resourceCulture);
            }
        }
        
        public static string VideoResolutionKind_Resolution1280X720 {
            get {
                return ResourceManager.GetString("VideoResolutionKind_Resolution1280X720", resourceCulture);
            }
        }
        
        public static string VideoResolutionKind_Resolution1920X1080 {
            get {
                return ResourceManager.GetString("VideoResolutionKind_Resolution1920X1080", resourceCulture);
            }
        }
        
        public static string VideoResolutionKind_Resolution800X600 {
            get {
                return ResourceManager.GetString("VideoResolutionKind_Resolution800X600", resourceCulture);
            }
        }
        
        public static string VideoResolutionKind_UserEntered {
            get {
                return ResourceManager.GetString("VideoResolutionKind_UserEntered", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_Angle_ToolTip {
            get {
                return ResourceManager.GetString("WalkthroughCreator_Angle_ToolTip", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_ByViewPoints_DisplayName {
            get {
                return ResourceManager.GetString("WalkthroughCreator_ByViewPoints_DisplayName", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_ByViewPoints_ToolTip {
            get {
                return ResourceManager.GetString("WalkthroughCreator_ByViewPoints_ToolTip", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_Camera {
            get {
                return ResourceManager.GetString("WalkthroughCreator_Camera", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_CameraOffset {
            get {
                return ResourceManager.GetString("WalkthroughCreator_CameraOffset", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_CameraPosition {
            get {
                return ResourceManager.GetString("WalkthroughCreator_CameraPosition", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_CameraTrajectory {
            get {
                return ResourceManager.GetString("WalkthroughCreator_CameraTrajectory", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_Cancel {
            get {
                return ResourceManager.GetString("WalkthroughCreator_Cancel", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_CreateViewPoint_ToolTip {
            get {
                return ResourceManager.GetString("WalkthroughCreator_CreateViewPoint_ToolTip", resourceCulture);
            }
        }
        
        public static string WalkthroughCreator_DefaultCameraFlightTemplate {
            get {
                return ResourceManager.GetString("WalkthroughCreator_DefaultCameraFlightTemplate", resourceCulture);
            }
        }
    }
}
