namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    public partial class Resources {
        
        public static string Procore_Message_CouldNotUploadData {
            get {
                return ResourceManager.GetString("Procore_Message_CouldNotUploadData", resourceCulture);
            }
        }
        
        public static string Procore_Message_Downloading {
            get {
                return ResourceManager.GetString("Procore_Message_Downloading", resourceCulture);
            }
        }
        
        public static string Procore_Message_ErrorReadingAsset {
            get {
                return ResourceManager.GetString("Procore_Message_ErrorReadingAsset", resourceCulture);
            }
        }
        
        public static string Procore_Message_NoDataWasDownloaded {
            get {
                return ResourceManager.GetString("Procore_Message_NoDataWasDownloaded", resourceCulture);
            }
        }
        
        public static string Procore_Message_OverwriteFile {
            get {
                return ResourceManager.GetString("Procore_Message_OverwriteFile", resourceCulture);
            }
        }
        
        public static string Procore_ServiceViewModel {
            get {
                return ResourceManager.GetString("Procore_ServiceViewModel", resourceCulture);
            }
        }
        
        public static string PropertyGrid {
            get {
                return ResourceManager.GetString("PropertyGrid", resourceCulture);
            }
        }
        
        public static string Quick_Code {
            get {
                return ResourceManager.GetString("Quick_Code", resourceCulture);
            }
        }
        
        public static string RegionalData_Cancel {
            get {
                return ResourceManager.GetString("RegionalData_Cancel", resourceCulture);
            }
        }
        
        public static string RegionalData_Cancelled {
            get {
                return ResourceManager.GetString("RegionalData_Cancelled", resourceCulture);
            }
        }
        
        public static string RegionalData_CancelToolTip {
            get {
                return ResourceManager.GetString("RegionalData_CancelToolTip", resourceCulture);
            }
        }
        
        public static string RegionalData_Completed {
            get {
                return ResourceManager.GetString("RegionalData_Completed", resourceCulture);
            }
        }
        
        public static string RegionalData_ConnectionFailed {
            get {
                return ResourceManager.GetString("RegionalData_ConnectionFailed", resourceCulture);
            }
        }
        
        public static string RegionalData_CoordinateSystem {
            get {
                return ResourceManager.GetString("RegionalData_CoordinateSystem", resourceCulture);
            }
        }
        
        public static string RegionalData_CoordinateSystems {
            get {
                return ResourceManager.GetString("RegionalData_CoordinateSystems", resourceCulture);
            }
        }
        
        public static string RegionalData_CoordinateType {
            get {
                return ResourceManager.GetString("RegionalData_CoordinateType", resourceCulture);
            }
        }
        
        public static string RegionalData_CSCSModel {
            get {
                return ResourceManager.GetString("RegionalData_CSCSModel", resourceCulture);
            }
        }
        
        public static string RegionalData_CSCSModels {
            get {
                return ResourceManager.GetString("RegionalData_CSCSModels", resourceCulture);
            }
        }
        
        public static string RegionalData_Data {
            get {
                return ResourceManager.GetString("RegionalData_Data", resourceCulture);
            }
        }
        
        public static string RegionalData_DataAlreadyExists {
            get {
                return ResourceManager.GetString("RegionalData_DataAlreadyExists", resourceCulture);
            }
        }
        
        public static string RegionalData_DecompressedItem {
            get {
                return ResourceManager.GetString("RegionalData_DecompressedItem", resourceCulture);
            }
        }
        
        public static string RegionalData_DecompressingItem {
            get {
                return ResourceManager.GetString("RegionalData_DecompressingItem", resourceCulture);
            }
        }
        
        public static string RegionalData_Document {
            get {
                return ResourceManager.GetString("RegionalData_Document", resourceCulture);
            }
        }
        
        public static string RegionalData_Documents {
            get {
                return ResourceManager.GetString("RegionalData_Documents", resourceCulture);
            }
        }
        
        public static string RegionalData_Downloading {
            get {
                return ResourceManager.GetString("RegionalData_Downloading", resourceCulture);
            }
        }
        
        public static string RegionalData_DownloadPath {
            get {
                return ResourceManager.GetString("RegionalData_DownloadPath", resourceCulture);
            }
        }
        
        public static string RegionalData_DownloadPath_Description {
            get {
                return ResourceManager.GetString("RegionalData_DownloadPath_Description", resourceCulture);
            }
        }
        
        public static string RegionalData_Ellipsoid {
            get {
                return ResourceManager.GetString("RegionalData_Ellipsoid", resourceCulture);
            }
        }
        
        public static string RegionalData_Error {
            get {
                return ResourceManager.GetString("RegionalData_Error", resourceCulture);
            }
        }
        
        public static string RegionalData_Format {
            get {
                return ResourceManager.GetString("RegionalData_Format", resourceCulture);
            }
        }
        
        public static string RegionalData_GeodeticDatum {
            get {
                return ResourceManager.GetString("RegionalData_GeodeticDatum", resourceCulture);
            }
        }
        
        public static string RegionalData_GeoidModel {
            get {
                return ResourceManager.GetString("RegionalData_GeoidModel", resourceCulture);
            }
        }
        
        public static string RegionalData_GeoidModels {
            get {
                return ResourceManager.GetString("RegionalData_GeoidModels", resourceCulture);
            }
        }
        
        public static string RegionalData_Imported {
            get {
                return ResourceManager.GetString("RegionalData_Imported", resourceCulture);
            }
        }
        
        public static string RegionalData_Importing {
            get {
                return ResourceManager.GetString("RegionalData_Importing", resourceCulture);
            }
        }
        
        public static string RegionalData_InterpolationMethod {
            get {
                return ResourceManager.GetString("RegionalData_InterpolationMethod", resourceCulture);
            }
        }
        
        public static string RegionalData_InterpolationType {
            get {
                return ResourceManager.GetString("RegionalData_InterpolationType", resourceCulture);
            }
        }
        
        public static string RegionalData_LocationTitle {
            get {
                return ResourceManager.GetString("RegionalData_LocationTitle", resourceCulture);
            }
        }
        
        public static string RegionalData_Method {
            get {
                return ResourceManager.GetString("RegionalData_Method", resourceCulture);
            }
        }
        
        public static string RegionalData_Modified {
            get {
                return ResourceManager.GetString("RegionalData_Modified", resourceCulture);
            }
        }
        
        public static string RegionalData_Name {
            get {
                return ResourceManager.GetString("RegionalData_Name", resourceCulture);
            }
        }
        
        public static string RegionalData_NumberOfFiles {
            get {
                return ResourceManager.GetString("RegionalData_NumberOfFiles", resourceCulture);
            }
        }
        
        public static string RegionalData_Open_Containing_Folder {
            get {
                return ResourceManager.GetString("RegionalData_Open_Containing_Folder", resourceCulture);
            }
        }
        
        public static string RegionalData_Open_File {
            get {
                return ResourceManager.GetString("RegionalData_Open_File", resourceCulture);
            }
        }
        
        public static string RegionalData_PickLocationToolTip {
            get {
                return ResourceManager.GetString("RegionalData_PickLocationToolTip", resourceCulture);
            }
        }
        
        public static string RegionalData_Progress {
            get {
                return ResourceManager.GetString("RegionalData_Progress", resourceCulture);
            }
        }
        
        public static string RegionalData_Projection {
            get {
                return ResourceManager.GetString("RegionalData_Projection", resourceCulture);
            }
        }
        
        public static string RegionalData_ProjectionType {
            get {
                return ResourceManager.GetString("RegionalData_ProjectionType", resourceCulture);
            }
        }
        
        public static string RegionalData_RemoveSelection {
            get {
                return ResourceManager.GetString("RegionalData_RemoveSelection", resourceCulture);
            }
        }
        
        public static string RegionalData_SelectedFiles {
            get {
                return ResourceManager.GetString("RegionalData_SelectedFiles", resourceCulture);
            }
        }
        
        public static string RegionalData_Size {
            get {
                return ResourceManager.GetString("RegionalData_Size", resourceCulture);
            }
        }
        
        public static string RegionalData_Start {
            get {
                return ResourceManager.GetString("RegionalData_Start", resourceCulture);
            }
        }
        
        public static string RegionalData_StartToolTip {
            get {
                return ResourceManager.GetString("RegionalData_StartToolTip", resourceCulture);
            }
        }
        
        public static string RegionalData_Status {
            get {
                return ResourceManager.GetString("RegionalData_Status", resourceCulture);
            }
        }
        
        public static string RegionalData_StyleSheet {
            get {
                return ResourceManager.GetString("RegionalData_StyleSheet", resourceCulture);
            }
        }
        
        public static string RegionalData_StyleSheets {
            get {
                return ResourceManager.GetString("RegionalData_StyleSheets", resourceCulture);
            }
        }
        
        public static string RegionalData_TrainingMaterial {
            get {
                return ResourceManager.GetString("RegionalData_TrainingMaterial", resourceCulture);
            }
        }
        
        public static string RegionalData_TrainingMaterials {
            get {
                return ResourceManager.GetString("RegionalData_TrainingMaterials", resourceCulture);
            }
        }
        
        public static string RegionalData_Transformation {
            get {
                return ResourceManager.GetString("RegionalData_Transformation", resourceCulture);
            }
        }
        
        public static string RegionalData_TransformationType {
            get {
                return ResourceManager.GetString("RegionalData_TransformationType", resourceCulture);
            }
        }
        
        public static string RegionalData_UpdateRequired {
            get {
                return ResourceManager.GetString("RegionalData_UpdateRequired", resourceCulture);
            }
        }
        
        public static string RegionalData_WindowTitle {
            get {
                return ResourceManager.GetString("RegionalData_WindowTitle", resourceCulture);
            }
        }
        
        public static string RegionalData_World {
            get {
                return ResourceManager.GetString("RegionalData_World", resourceCulture);
            }
        }
        
        public static string RegionalDataHelpLine1 {
            get {
                return ResourceManager.GetString("RegionalDataHelpLine1", resourceCulture);
            }
        }
        
        public static string RegionalDataHelpTitle {
            get {
                return ResourceManager.GetString("RegionalDataHelpTitle", resourceCulture);
            }
        }
        
        public static string RegionalDataSettings {
            get {
                return ResourceManager.GetString("RegionalDataSettings", resourceCulture);
            }
        }
        
        public static string RenameTool_AddExpression {
            get {
                return ResourceManager.GetString("RenameTool_AddExpression", resourceCulture);
            }
        }
        
        public static string RenameTool_AdvancedRename {
            get {
                return ResourceManager.GetString("RenameTool_AdvancedRename", resourceCulture);
            }
        }
        
        public static string RenameTool_Apply {
            get {
                return ResourceManager.GetString("RenameTool_Apply", resourceCulture);
            }
        }
        
        public static string RenameTool_AreaType {
            get {
                return ResourceManager.GetString("RenameTool_AreaType", resourceCulture);
            }
        }
        
        public static string RenameTool_CurrentID {
            get {
                return ResourceManager.GetString("RenameTool_CurrentID", resourceCulture);
            }
        }
        
        public static string RenameTool_CutFillMapType {
            get {
                return ResourceManager.GetString("RenameTool_CutFillMapType", resourceCulture);
            }
        }
        
        public static string RenameTool_DefineNewId {
            get {
                return ResourceManager.GetString("RenameTool_DefineNewId", resourceCulture);
            }
        }
        
        public static string RenameTool_Digits {
            get {
                return ResourceManager.GetString("RenameTool_Digits", resourceCulture);
            }
        }
        
        public static string RenameTool_ExpressionComboTip {
            get {
                return ResourceManager.GetString("RenameTool_ExpressionComboTip", resourceCulture);
            }
        }
        
        public static string RenameTool_ExpressionTooltip {
            get {
                return ResourceManager.GetString("RenameTool_ExpressionTooltip", resourceCulture);
            }
        }
        
        public static string RenameTool_General {
            get {
                return ResourceManager.GetString("RenameTool_General", resourceCulture);
            }
        }
        
        public static string RenameTool_HeaderInput {
            get {
                return ResourceManager.GetString("RenameTool_HeaderInput", resourceCulture);
            }
        }
        
        public static string RenameTool_HeaderPreview {
            get {
                return ResourceManager.GetString("RenameTool_HeaderPreview", resourceCulture);
            }
        }
        
        public static string RenameTool_ImageType {
            get {
                return ResourceManager.GetString("RenameTool_ImageType", resourceCulture);
            }
        }
        
        public static string RenameTool_IncrementBy {
            get {
                return ResourceManager.GetString("RenameTool_IncrementBy", resourceCulture);
            }
        }
        
        public static string RenameTool_LineType {
            get {
                return ResourceManager.GetString("RenameTool_LineType", resourceCulture);
            }
        }
        
        public static string RenameTool_NewID {
            get {
                return ResourceManager.GetString("RenameTool_NewID", resourceCulture);
            }
        }
        
        public static string RenameTool_PartialID_Tip {
            get {
                return ResourceManager.GetString("RenameTool_PartialID_Tip", resourceCulture);
            }
        }
        
        public static string RenameTool_PointType {
            get {
                return ResourceManager.GetString("RenameTool_PointType", resourceCulture);
            }
        }
        
        public static string RenameTool_Remove {
            get {
                return ResourceManager.GetString("RenameTool_Remove", resourceCulture);
            }
        }
        
        public static string RenameTool_Replace_With {
            get {
                return ResourceManager.GetString("RenameTool_Replace_With", resourceCulture);
            }
        }
        
        public static string RenameTool_ScanType {
            get {
                return ResourceManager.GetString("RenameTool_ScanType", resourceCulture);
            }
        }
        
        public static string RenameTool_SearchFor {
            get {
                return ResourceManager.GetString("RenameTool_SearchFor", resourceCulture);
            }
        }
        
        public static string RenameTool_ShowReport {
            get {
                return ResourceManager.GetString("RenameTool_ShowReport", resourceCulture);
            }
        }
        
        public static string RenameTool_StartCounter {
            get {
                return ResourceManager.GetString("RenameTool_StartCounter", resourceCulture);
            }
        }
        
        public static string RenameTool_Title {
            get {
                return ResourceManager.GetString("RenameTool_Title", resourceCulture);
            }
        }
        
        public static string RenameTool_WildCard {
            get {
                return ResourceManager.GetString("RenameTool_WildCard", resourceCulture);
            }
        }
        
        public static string RenameToolView_Title {
            get {
                return ResourceManager.GetString("RenameToolView_Title", resourceCulture);
            }
        }
        
        public static string RenameToool_SearchAndReplace {
            get {
                return ResourceManager.GetString("RenameToool_SearchAndReplace", resourceCulture);
            }
        }
        
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string Ribbon_Data {
            get {
                return ResourceManager.GetString("Ribbon_Data", resourceCulture);
            }
        }
        
        public static string Ribbon_Delete {
            get {
                return ResourceManager.GetString("Ribbon_Delete", resourceCulture);
            }
        }
        
        public static string Ribbon_Edit {
            get {
                return ResourceManager.GetString("Ribbon_Edit", resourceCulture);
            }
        }
        
        public static string Ribbon_Export {
            get {
                return ResourceManager.GetString("Ribbon_Export", resourceCulture);
            }
        }
        
        public static string Ribbon_Home {
            get {
                return ResourceManager.GetString("Ribbon_Home", resourceCulture);
            }
        }
        
        public static string Ribbon_Import {
            get {
                return ResourceManager.GetString("Ribbon_Import", resourceCulture);
            }
        }
        
        public static string Ribbon_New {
            get {
                return ResourceManager.GetString("Ribbon_New", resourceCulture);
            }
        }
        
        public static string RibbonRename {
            get {
                return ResourceManager.GetString("RibbonRename", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_LayerManager {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_LayerManager", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_LayerManager_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_LayerManager_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_LayerManager_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_LayerManager_ScreenTip_Title", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_ReferenceLayers_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_ReferenceLayers_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_ReferenceLayers_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_ReferenceLayers_ScreenTip_Title", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_SurveyLayers_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_SurveyLayers_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_SurveyLayers_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_SurveyLayers_ScreenTip_Title", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_ThematicLayers_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_ThematicLayers_ScreenTip_Description", resourceCulture);
            }
        }
        
        public static string RibbonTab_Home_Group_Layers_Button_ThematicLayers_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Home_Group_Layers_Button_ThematicLayers_ScreenTip_Title", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Shading_color {
            get {
                return ResourceManager.GetString("Shading_color", resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        public static string Stroke_color {
            get {
                return ResourceManager.GetString("Stroke_color", resourceCulture);
            }
        }
        
        public static string Stroke_Thickness {
            get {
                return ResourceManager.GetString("Stroke_Thickness", resourceCulture);
            }
        }
    }
}
