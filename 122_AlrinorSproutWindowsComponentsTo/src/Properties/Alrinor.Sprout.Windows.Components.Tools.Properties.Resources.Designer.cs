namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    
    
    public partial class Resources {
        
        public static string CodeManager_RibbonGroup_New {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(72500), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_CreateCode {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(72558), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_CreateCodeAttribute {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(72622), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_CreateCodeGroup {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(72704), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_CreateLayer {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(72778), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Delete {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(72844), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Export {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(72900), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Import {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(72956), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_CreateCode {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73012), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_CreateCodeAttribute {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(73088), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_CreateCodeGroup {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73182), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_CreateLayer {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(73268), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_Delete {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.GetKey(73346), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_Export {
            get {
                return (string)GetResourceString(ResourceManager, ResourceKeys.Lookup.GetKey(73414), resourceCulture);
            }
        }
        
        public static string CodeManager_ToolTip_Title_Import {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73482), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Apply {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(73550), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Cancel {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(73596), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Codes {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(73644), resourceCulture);
            }
        }
        
        public static string CodeManagerView_New_Code {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(73690), resourceCulture);
            }
        }
        
        public static string CodeManagerView_New_Code_Attribute {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73742), resourceCulture);
            }
        }
        
        public static string CodeManagerView_New_Code_Group {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73814), resourceCulture);
            }
        }
        
        public static string CodeManagerView_New_Layer {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(73878), resourceCulture);
            }
        }
        
        public static string CodeManagerView_OK {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(73932), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Reports {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(73972), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Reports_Codes_ToolTip {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(74022), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Reports_CodeTabel_ToolTip {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(74100), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Reports_Description {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(74186), resourceCulture);
            }
        }
        
        public static string CodeManagerView_Reports_Title {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(74260), resourceCulture);
            }
        }
        
        public static string CodeManagerView_TabHeader_Blocks {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(74322), resourceCulture);
            }
        }
        
        public static string CodeManagerView_TabHeader_CodeTable {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(74390), resourceCulture);
            }
        }
        
        public static string CodeManagerView_TabHeader_Layers {
            get {
                return ResourceManager.GetString((string)ResolveKey(74464), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_BusyManager_Load_CodeTable {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(74532), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Exporting_code_table {
            get {
                return ResourceManager.GetString(ResourceKeys.Lookup.GetKey(74630), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Blocks {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(74716), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_BlocksAndLayers {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(74788), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_CodeTables {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.GetKey(74878), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.GetKey(74958), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_DisplayName_DWGFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(75030), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_DisplayName_DXFFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(75142), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_DisplayName_LINFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(75254), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_Extension_DWGFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(75366), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_Extension_DXFFile {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(75474), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Filter_Extension_LINFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(75582), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_Layers {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(75690), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_LayersAndBlocks {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(75762), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Import_LineStyles {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(75852), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_ImportBlocks_Filter {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(75932), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Importing_AutoCad_Blocks {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(76016), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Importing_code_table {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(76110), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_ImportLayers_Filter {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(76196), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_New_Layer {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(76280), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_NewAttribute {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(76344), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_NewCode {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(76414), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_NewGroup {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(76474), resourceCulture);
            }
        }
        
        public static string CodeManagerViewModel_Save_Cannot_save_while_there_are_conflicts_or_errors_ {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(76536), resourceCulture);
            }
        }
        
        public static string CodeTableImportOrder_AllTypeDisplayName_All_Code_Table_Files {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(76688), resourceCulture);
            }
        }
        
        public static string CodeTableImportOrder_busyMessage_Importing_codetables {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(76812), resourceCulture);
            }
        }
        
        public static string CodeTableImportOrder_title_Import_Code_Table {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(76922), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_Cancel {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(77014), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_CodeTable_Description {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(77078), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_CodeTable_Details {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(77172), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_CodeTable_Name {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(77258), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_Creation_Date {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(77338), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesView_OK {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(77416), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesViewModel_Name_already_exits {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(77472), resourceCulture);
            }
        }
        
        public static string CodeTablePropertiesViewModel_Name_must_not_be_empty {
            get {
                return ResourceManager.GetString((string)ResolveKey(77570), resourceCulture);
            }
        }
        
        public static string CodeTableViews_Creator {
            get {
                return (string)GetResourceString(ResourceManager, ResourceKeys.Lookup.GetKey(77676), resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(77724), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_AddPoint_ToolTip {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(77738), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_AddPoints_ToolTip {
            get {
                return (string)GetResourceString(ResourceManager, ResourceKeys.Lookup.GetKey(77816), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_Cancel {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(77896), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_CoordinateSystem {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(77954), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_DisplayName {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(78032), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_OK {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(78100), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_RemovePoint_ToolTip {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.GetKey(78150), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_RemovePoints_ToolTip {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(78234), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_SourcePoints {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(78320), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_SourceSystem {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(78390), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_TargetPoints {
            get {
                return (string)GetResourceString(ResourceManager, ResourceKeys.Lookup.GetKey(78460), resourceCulture);
            }
        }
        
        public static string CoordinateConversion_TargetSystem {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(78530), resourceCulture);
            }
        }
        
        public static string CoordinateSystemDataManager_Export_TRFSET_DAT_already_exits__Do_you_want_to_overwrite_it_ {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(78600), resourceCulture);
            }
        }
        
        public static string CoordinateSystemDataManager_Export_TRFSET_DAT_and__0__dependent_files_already_exits__Do_you_want_to_overwrite_them_ {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(78782), resourceCulture);
            }
        }
        
        public static string CoordinateSystemDataManager_Import_CoordinateSystems {
            get {
                return ResourceManager.GetString((string)ResolveKey(79016), resourceCulture);
            }
        }
        
        public static string CoordinateSystemExport_CoordinateSystemDatabase {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(79124), resourceCulture);
            }
        }
        
        public static string CoordinateSystemExport_CoordinateSystemDatabase_Extension {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(79222), resourceCulture);
            }
        }
        
        public static string CoordinateSystemExport_CoordinateSystemDatabase_ExtensionFilter {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(79340), resourceCulture);
            }
        }
        
        public static string CoordinateSystemExport_CoordinateSystemDatabase_Filter {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(79470), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_BusyIndicator_ExportTransformationSet {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(79582), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_BusyIndicator_ImportTransformationSet {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(79708), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Export_MenuItem_InfinityCoordinateSystems {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(79834), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Export_MenuItem_TRFSET {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(79968), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Export_MenuItem_TRFSETZIP {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(80064), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Import_MenuItem_CoordinateSystems {
            get {
                return (string)GetResourceString(ResourceManager, ResourceKeys.Lookup.GetKey(80166), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Import_MenuItem_CscsFieldFiles {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(80284), resourceCulture);
            }
        }
        
        public static string CoordinateSystemManager_Import_MenuItem_GeoidFieldFiles {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(80396), resourceCulture);
            }
        }
        
        public static string CoordinateSytemManager_AllFiles {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(80510), resourceCulture);
            }
        }
        
        public static string CoordinateSytemManager_Export_FailedError {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(80576), resourceCulture);
            }
        }
        
        public static string CoordinateSytemManager_Import_CscsModel_FailedError {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(80662), resourceCulture);
            }
        }
        
        public static string CoordinateSytemManager_Import_FailedError {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(80768), resourceCulture);
            }
        }
        
        public static string CoordinateSytemManager_Import_GeoidModel_FailedError {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(80854), resourceCulture);
            }
        }
        
        public static string CopyToGlobal {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(80962), resourceCulture);
            }
        }
        
        public static string CscsFieldFile_CscsModel {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(ResourceKeys.Lookup.GetKey(80990), resourceCulture);
            }
        }
        
        public static string CscsFieldFile_FileExtension {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(81040), resourceCulture);
            }
        }
        
        public static string CscsFieldFile_FilterName {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(81098), resourceCulture);
            }
        }
        
        public static string CscsFieldFile_ModelKind {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(81150), resourceCulture);
            }
        }
        
        public static string CscsFieldFile_OriginalFileName {
            get {
                return (string)GetResourceString(ResourceManager, ResolveKey(81200), resourceCulture);
            }
        }
        
        public static string CsysManager_Create {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(81264), resourceCulture);
            }
        }
        
        public static string CSysManager_CreateCscsFieldFile {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)ResolveKey(81304), resourceCulture);
            }
        }
        
        public static string CsysManager_CreateFieldFile_Cancel {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(81370), resourceCulture);
            }
        }
        
        public static string CsysManager_CreateFieldFile_Create {
            get {
                return (string)GetResourceString(GetResourceManager(), ResolveKey(81442), resourceCulture);
            }
        }
        
        public static string CSysManager_CreateGeoidFieldFile {
            get {
                return (string)GetResourceString(GetResourceManager(), ResourceKeys.Lookup.GetKey(81514), resourceCulture);
            }
        }
    }
}
