#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.Properties {
    
    
    public partial class Resources {
        
        public static string EditBlockScalingViewModel_NoneAttributeName {
            get {
                return ResourceManager.GetString("EditBlockScalingViewModel_NoneAttributeName", resourceCulture);
            }
        }
        
        public static string EditCameraCalibration_DisplayName {
            get {
                return ResourceManager.GetString("EditCameraCalibration_DisplayName", resourceCulture);
            }
        }
        
        public static string EditTimeSeries_DisplayName {
            get {
                return ResourceManager.GetString("EditTimeSeries_DisplayName", resourceCulture);
            }
        }
        
        public static string EditTimeSeries_ErrorMessage {
            get {
                return ResourceManager.GetString("EditTimeSeries_ErrorMessage", resourceCulture);
            }
        }
        
        public static string Ellipsoid_Flyout_Name {
            get {
                return ResourceManager.GetString("Ellipsoid_Flyout_Name", resourceCulture);
            }
        }
        
        public static string Ellipsoid_Flyout_ReciprocalFlattening {
            get {
                return ResourceManager.GetString("Ellipsoid_Flyout_ReciprocalFlattening", resourceCulture);
            }
        }
        
        public static string Ellipsoid_Flyout_SemiMajorAxis {
            get {
                return ResourceManager.GetString("Ellipsoid_Flyout_SemiMajorAxis", resourceCulture);
            }
        }
        
        public static string EllipsoidalHeight {
            get {
                return ResourceManager.GetString("EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_Add_to_surface {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_Add_to_surface", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_Create_report {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_Create_report", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetAreaContextMenu_Add_to_surface", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetAreaContextMenu_Assign_to_Surface_as_boundary {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetAreaContextMenu_Assign_to_Surface_as_boundary", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Add_To_ImageGroup", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Image_Link {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Image_Link", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Image_Link_LinesAndAreas {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Image_Link_LinesAndAreas", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Image_Link_Points {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Image_Link_Points", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Image_Unlink {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Image_Unlink", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_New_ImageGroup {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_New_ImageGroup", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetContextMenu_Remove_From_ImageGroup", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetLineContextMenu_Add_to_Surface_as_Breakline {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetLineContextMenu_Add_to_Surface_as_Breakline", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetScanContextMenu_Add_to_scangroup {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetScanContextMenu_Add_to_scangroup", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetScanContextMenu_New_Scan_Group {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetScanContextMenu_New_Scan_Group", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetScanContextMenu_Reduce_points {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetScanContextMenu_Reduce_points", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetScanContextMenu_Remove_from_scangroup {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetScanContextMenu_Remove_from_scangroup", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Adjustment", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Don_t_fix {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Don_t_fix", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_height {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_height", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position___height {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Fix_position___height", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_GetTechnicalPointContextMenu_Recover", resourceCulture);
            }
        }
        
        public static string EntityContextMenuFactory_Remove_from_surface {
            get {
                return ResourceManager.GetString("EntityContextMenuFactory_Remove_from_surface", resourceCulture);
            }
        }
        
        public static string ExportCodeExpressionFlyoutView_Description {
            get {
                return ResourceManager.GetString("ExportCodeExpressionFlyoutView_Description", resourceCulture);
            }
        }
        
        public static string ExportCodeExpressionFlyoutView_Expression {
            get {
                return ResourceManager.GetString("ExportCodeExpressionFlyoutView_Expression", resourceCulture);
            }
        }
        
        public static string ExportCodeExpressionFlyoutView_Pattern {
            get {
                return ResourceManager.GetString("ExportCodeExpressionFlyoutView_Pattern", resourceCulture);
            }
        }
        
        public static string ExportCodeExpressionFlyoutView_TooltipAppend {
            get {
                return ResourceManager.GetString("ExportCodeExpressionFlyoutView_TooltipAppend", resourceCulture);
            }
        }
        
        public static string ExportFolderAttendant_MoveFolder_Can_not_overwrite_file__0___File_may_be_write_protected_or_in_use_ {
            get {
                return ResourceManager.GetString("ExportFolderAttendant_MoveFolder_Can_not_overwrite_file__0___File_may_be_write_protected_or_in_use_", resourceCulture);
            }
        }
        
        public static string ExtensionFilter_CSV_Extension {
            get {
                return ResourceManager.GetString("ExtensionFilter_CSV_Extension", resourceCulture);
            }
        }
        
        public static string ExtensionFilter_CSV_Name {
            get {
                return ResourceManager.GetString("ExtensionFilter_CSV_Name", resourceCulture);
            }
        }
        
        public static string ExtensionFilter_TXT_Extension {
            get {
                return ResourceManager.GetString("ExtensionFilter_TXT_Extension", resourceCulture);
            }
        }
        
        public static string ExtensionFilter_TXT_Name {
            get {
                return ResourceManager.GetString("ExtensionFilter_TXT_Name", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_Cannot_Continue {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_Cannot_Continue", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_Computation_Failed {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_Computation_Failed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_DivergingSolution_Details {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_DivergingSolution_Details", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_DivergingSolution_Postfix {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_DivergingSolution_Postfix", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_DivergingSolution_Prefix {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_DivergingSolution_Prefix", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_IdenticalStations {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_IdenticalStations", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_IdenticalStations_Details {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_IdenticalStations_Details", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_Loops_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_Loops_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_LoopsComputation_Cannot_Continue {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_LoopsComputation_Cannot_Continue", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_LoopsComputation_Failed {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_LoopsComputation_Failed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected_Details {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_NumberOfKnownCoordinatesLessThanExpected_Details", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_PreAnalysis_Cannot_Continue {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_PreAnalysis_Cannot_Continue", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_PreAnalysis_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_PreAnalysis_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_PreAnalysisComputation_Failed {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_PreAnalysisComputation_Failed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_ToleranceExceeded_Details {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_ToleranceExceeded_Details", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Adjustment_ToleranceLimit_Exceeded {
            get {
                return ResourceManager.GetString("FeedbackProvider_Adjustment_ToleranceLimit_Exceeded", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Affected_Objects {
            get {
                return ResourceManager.GetString("FeedbackProvider_Affected_Objects", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Affected_Points {
            get {
                return ResourceManager.GetString("FeedbackProvider_Affected_Points", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Affected_Stations {
            get {
                return ResourceManager.GetString("FeedbackProvider_Affected_Stations", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Coordinates_have_been_changed {
            get {
                return ResourceManager.GetString("FeedbackProvider_Coordinates_have_been_changed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Deleted_Objects {
            get {
                return ResourceManager.GetString("FeedbackProvider_Deleted_Objects", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_AntennaHeight {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_AntennaHeight", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_ENH {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_ENH", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_InstrumentHeight {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_InstrumentHeight", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_NEH {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_NEH", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_Orientation {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_Orientation", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Delta_XYZ {
            get {
                return ResourceManager.GetString("FeedbackProvider_Delta_XYZ", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Entity_Deleted {
            get {
                return ResourceManager.GetString("FeedbackProvider_Entity_Deleted", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Entity_Modified {
            get {
                return ResourceManager.GetString("FeedbackProvider_Entity_Modified", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_AibotMissingCameraCalibration {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_AibotMissingCameraCalibration", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_AssetNotFound {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_AssetNotFound", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_BundleAdjustmentMissingGCPs {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_BundleAdjustmentMissingGCPs", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_CudaDriverVersionInsufficient {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_CudaDriverVersionInsufficient", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_FileNotFound {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_FileNotFound", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_HeterogeneousCamera {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_HeterogeneousCamera", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_HeterogeneousImageSource {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_HeterogeneousImageSource", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_HeterogeneousUndefinedPixelSize {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_HeterogeneousUndefinedPixelSize", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_InitialCameraPoseUnavailable {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_InitialCameraPoseUnavailable", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_OrientationMismatch {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_OrientationMismatch", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_ServiceUnavailable {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_ServiceUnavailable", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_StoreMvsProcessingResultFailed {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_StoreMvsProcessingResultFailed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_MvsProcessing_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_MvsProcessing_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Press_OK_to_continue {
            get {
                return ResourceManager.GetString("FeedbackProvider_Press_OK_to_continue", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_AntennaIssuesContinueCancel {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_AntennaIssuesContinueCancel", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Failed {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Failed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaCalibrations {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaCalibrations", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaDefinitions {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Multiple_MissingAntennaDefinitions", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaCalibrations {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaCalibrations", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaDefinitions {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Single_MissingAntennaDefinitions", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_TheAntenna {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_TheAntenna", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_ProcessGNSSBaseline_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_ProcessGNSSBaseline_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_RemoveImageGroupOrientation {
            get {
                return ResourceManager.GetString("FeedbackProvider_RemoveImageGroupOrientation", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_RemoveImageGroupOrientation_Title {
            get {
                return ResourceManager.GetString("FeedbackProvider_RemoveImageGroupOrientation_Title", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_RemoveImageGroupsOrientation_MergeImageGroup {
            get {
                return ResourceManager.GetString("FeedbackProvider_RemoveImageGroupsOrientation_MergeImageGroup", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Setup_have_been_changed {
            get {
                return ResourceManager.GetString("FeedbackProvider_Setup_have_been_changed", resourceCulture);
            }
        }
        
        public static string FeedbackProvider_Target_points_will_be_updated {
            get {
                return ResourceManager.GetString("FeedbackProvider_Target_points_will_be_updated", resourceCulture);
            }
        }
        
        public static string FieldFile_CoordinateType {
            get {
                return ResourceManager.GetString("FieldFile_CoordinateType", resourceCulture);
            }
        }
        
        public static string FieldFile_DatumKind {
            get {
                return ResourceManager.GetString("FieldFile_DatumKind", resourceCulture);
            }
        }
        
        public static string FieldFile_Description {
            get {
                return ResourceManager.GetString("FieldFile_Description", resourceCulture);
            }
        }
        
        public static string FieldFile_Easting {
            get {
                return ResourceManager.GetString("FieldFile_Easting", resourceCulture);
            }
        }
        
        public static string FieldFile_Ellipsoid {
            get {
                return ResourceManager.GetString("FieldFile_Ellipsoid", resourceCulture);
            }
        }
        
        public static string FieldFile_Extents {
            get {
                return ResourceManager.GetString("FieldFile_Extents", resourceCulture);
            }
        }
        
        public static string FieldFile_General {
            get {
                return ResourceManager.GetString("FieldFile_General", resourceCulture);
            }
        }
        
        public static string FieldFile_InterpolationType {
            get {
                return ResourceManager.GetString("FieldFile_InterpolationType", resourceCulture);
            }
        }
        
        public static string FieldFile_Latitude {
            get {
                return ResourceManager.GetString("FieldFile_Latitude", resourceCulture);
            }
        }
        
        public static string FieldFile_Longitude {
            get {
                return ResourceManager.GetString("FieldFile_Longitude", resourceCulture);
            }
        }
        
        public static string FieldFile_Name {
            get {
                return ResourceManager.GetString("FieldFile_Name", resourceCulture);
            }
        }
        
        public static string FieldFile_NECorner {
            get {
                return ResourceManager.GetString("FieldFile_NECorner", resourceCulture);
            }
        }
        
        public static string FieldFile_Northing {
            get {
                return ResourceManager.GetString("FieldFile_Northing", resourceCulture);
            }
        }
        
        public static string FieldFile_OK {
            get {
                return ResourceManager.GetString("FieldFile_OK", resourceCulture);
            }
        }
        
        public static string FieldFile_Path {
            get {
                return ResourceManager.GetString("FieldFile_Path", resourceCulture);
            }
        }
        
        public static string FieldFile_Spacing {
            get {
                return ResourceManager.GetString("FieldFile_Spacing", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
