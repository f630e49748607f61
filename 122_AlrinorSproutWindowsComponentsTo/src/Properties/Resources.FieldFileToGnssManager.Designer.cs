namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    public partial class Resources {
        
        public static string FieldFile_TreatAsOne {
            get {
                return ResourceManager.GetString("FieldFile_TreatAsOne", resourceCulture);
            }
        }
        
        public static string FieldFileExtentsSelectionKind_Bounds {
            get {
                return ResourceManager.GetString("FieldFileExtentsSelectionKind_Bounds", resourceCulture);
            }
        }
        
        public static string FieldFileExtentsSelectionKind_CenterAndRadius {
            get {
                return ResourceManager.GetString("FieldFileExtentsSelectionKind_CenterAndRadius", resourceCulture);
            }
        }
        
        public static string FileTypeName_AlrinorInfinityCodeTableFile {
            get {
                return ResourceManager.GetString("FileTypeName_AlrinorInfinityCodeTableFile", resourceCulture);
            }
        }
        
        public static string FileXXXalreadyexists {
            get {
                return ResourceManager.GetString("FileXXXalreadyexists", resourceCulture);
            }
        }
        
        public static string FindLocation_Address {
            get {
                return ResourceManager.GetString("FindLocation_Address", resourceCulture);
            }
        }
        
        public static string FlightDirectionKind_Backward {
            get {
                return ResourceManager.GetString("FlightDirectionKind_Backward", resourceCulture);
            }
        }
        
        public static string FlightDirectionKind_Forward {
            get {
                return ResourceManager.GetString("FlightDirectionKind_Forward", resourceCulture);
            }
        }
        
        public static string FlyAlongCameraTrajectoryMethod_ByOffset {
            get {
                return ResourceManager.GetString("FlyAlongCameraTrajectoryMethod_ByOffset", resourceCulture);
            }
        }
        
        public static string FlyAlongCameraTrajectoryMethod_BySelection {
            get {
                return ResourceManager.GetString("FlyAlongCameraTrajectoryMethod_BySelection", resourceCulture);
            }
        }
        
        public static string GeoidFieldExeFile_FilterName {
            get {
                return ResourceManager.GetString("GeoidFieldExeFile_FilterName", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_ApplyOnLocalSide {
            get {
                return ResourceManager.GetString("GeoidFieldFile_ApplyOnLocalSide", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_ExeFileExtension {
            get {
                return ResourceManager.GetString("GeoidFieldFile_ExeFileExtension", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_FileExtension {
            get {
                return ResourceManager.GetString("GeoidFieldFile_FileExtension", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_FilterName {
            get {
                return ResourceManager.GetString("GeoidFieldFile_FilterName", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_GeoidModel {
            get {
                return ResourceManager.GetString("GeoidFieldFile_GeoidModel", resourceCulture);
            }
        }
        
        public static string GeoidFieldFile_SelectSourceFile {
            get {
                return ResourceManager.GetString("GeoidFieldFile_SelectSourceFile", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_FranceMnt {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_FranceMnt", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_GrFormat {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_GrFormat", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_Italy {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_Italy", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_LaReunion {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_LaReunion", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_NaturalResourcesCanada {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_NaturalResourcesCanada", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_Netherlands {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_Netherlands", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_Norway {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_Norway", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_Norway2011 {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_Norway2011", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_PolandGeoid2011 {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_PolandGeoid2011", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_Switzerland {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_Switzerland", resourceCulture);
            }
        }
        
        public static string GeoidFileFormatKind_UserDefined {
            get {
                return ResourceManager.GetString("GeoidFileFormatKind_UserDefined", resourceCulture);
            }
        }
        
        public static string GeoidFileInstrumentKind_System1200 {
            get {
                return ResourceManager.GetString("GeoidFileInstrumentKind_System1200", resourceCulture);
            }
        }
        
        public static string GeoidFileInstrumentKind_System500 {
            get {
                return ResourceManager.GetString("GeoidFileInstrumentKind_System500", resourceCulture);
            }
        }
        
        public static string GGNSSDownloadManager_AddToSiteGroup_Title {
            get {
                return ResourceManager.GetString("GGNSSDownloadManager_AddToSiteGroup_Title", resourceCulture);
            }
        }
        
        public static string GNSSAntenaManager_PredefinedData_Extension {
            get {
                return ResourceManager.GetString("GNSSAntenaManager_PredefinedData_Extension", resourceCulture);
            }
        }
        
        public static string GNSSAntenaManager_PredefinedData_Filter {
            get {
                return ResourceManager.GetString("GNSSAntenaManager_PredefinedData_Filter", resourceCulture);
            }
        }
        
        public static string GNSSAntenaManager_PredefinedData_Name {
            get {
                return ResourceManager.GetString("GNSSAntenaManager_PredefinedData_Name", resourceCulture);
            }
        }
        
        public static string GNSSAntenaManager_ReferenceStationRadius {
            get {
                return ResourceManager.GetString("GNSSAntenaManager_ReferenceStationRadius", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_CreateCalibrationSet {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_CreateCalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_CreateCalibrationSet_ToolTip {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_CreateCalibrationSet_ToolTip", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_ErrorMessage {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_ErrorMessage", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_ImportSettings {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_ImportSettings", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_Name {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_Name", resourceCulture);
            }
        }
        
        public static string GNSSAntennaImportOptions_Name_ToolTip {
            get {
                return ResourceManager.GetString("GNSSAntennaImportOptions_Name_ToolTip", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_AddToSiteGroup_Description {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_AddToSiteGroup_Description", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Download_Description {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Download_Description", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Download_Title {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Download_Title", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_DownloadPathDoesntExist {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_DownloadPathDoesntExist", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_DownloadProgress {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_DownloadProgress", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_FileSize {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_FileSize", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_FindLocation {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_FindLocation", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_FindReferenceStation_CreateVirtualReferenceStation {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_FindReferenceStation_CreateVirtualReferenceStation", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_InvalidEndTime {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_InvalidEndTime", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_InvalidStartTime {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_InvalidStartTime", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_InvalidTimeInterval {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_InvalidTimeInterval", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Name {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Name", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_NewSite_Description {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_NewSite_Description", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_NewSite_Title {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_NewSite_Title", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_NewSiteGroup_Description {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_NewSiteGroup_Description", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_NewSiteGroup_Title {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_NewSiteGroup_Title", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_NothingToDownloadError {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_NothingToDownloadError", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_PreciseOrbitFile {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_PreciseOrbitFile", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Ribbon_AddToSiteGroup {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Ribbon_AddToSiteGroup", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Ribbon_Download {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Ribbon_Download", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Ribbon_NewSite {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Ribbon_NewSite", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Ribbon_NewSiteGroup {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Ribbon_NewSiteGroup", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Ribbon_Update {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Ribbon_Update", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_RibbonGroup_CORS {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_RibbonGroup_CORS", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_SearchRadius {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_SearchRadius", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_SelectCurrentLocation {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_SelectCurrentLocation", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_SelectDownloadPath {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_SelectDownloadPath", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_StartDownload {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_StartDownload", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Cancelled {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Cancelled", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Connecting {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Connecting", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Done {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Done", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Downloading {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Downloading", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Error {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Error", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Error_Decompressing {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Error_Decompressing", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Import_Error {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Import_Error", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Imported {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Imported", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_Importing {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_Importing", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_NoData {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_NoData", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_NoData_Available {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_NoData_Available", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Status_NoDataImported {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Status_NoDataImported", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Type {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Type", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Update_Description {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Update_Description", resourceCulture);
            }
        }
        
        public static string GNSSDownloadManager_Update_Title {
            get {
                return ResourceManager.GetString("GNSSDownloadManager_Update_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddAntenna {
            get {
                return ResourceManager.GetString("GNSSManager_AddAntenna", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddGNSSAntenna_Description {
            get {
                return ResourceManager.GetString("GNSSManager_AddGNSSAntenna_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddGNSSAntenna_Text {
            get {
                return ResourceManager.GetString("GNSSManager_AddGNSSAntenna_Text", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddGNSSAntenna_Title {
            get {
                return ResourceManager.GetString("GNSSManager_AddGNSSAntenna_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_AdditionalCorrections {
            get {
                return ResourceManager.GetString("GNSSManager_AdditionalCorrections", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddToCalibrationSet {
            get {
                return ResourceManager.GetString("GNSSManager_AddToCalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddToCalibrationSet_Description {
            get {
                return ResourceManager.GetString("GNSSManager_AddToCalibrationSet_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_AddToCalibrationSet_Title {
            get {
                return ResourceManager.GetString("GNSSManager_AddToCalibrationSet_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Agency {
            get {
                return ResourceManager.GetString("GNSSManager_Agency", resourceCulture);
            }
        }
        
        public static string GNSSManager_AllSupportedGNSSObstructionFiles {
            get {
                return ResourceManager.GetString("GNSSManager_AllSupportedGNSSObstructionFiles", resourceCulture);
            }
        }
        
        public static string GNSSManager_AlmanacDate {
            get {
                return ResourceManager.GetString("GNSSManager_AlmanacDate", resourceCulture);
            }
        }
        
        public static string GNSSManager_Almanacs {
            get {
                return ResourceManager.GetString("GNSSManager_Almanacs", resourceCulture);
            }
        }
        
        public static string GNSSManager_Antenna {
            get {
                return ResourceManager.GetString("GNSSManager_Antenna", resourceCulture);
            }
        }
        
        public static string GNSSManager_Antennas {
            get {
                return ResourceManager.GetString("GNSSManager_Antennas", resourceCulture);
            }
        }
        
        public static string GNSSManager_Apply {
            get {
                return ResourceManager.GetString("GNSSManager_Apply", resourceCulture);
            }
        }
        
        public static string GNSSManager_Archive {
            get {
                return ResourceManager.GetString("GNSSManager_Archive", resourceCulture);
            }
        }
        
        public static string GNSSManager_AzimuthInterval {
            get {
                return ResourceManager.GetString("GNSSManager_AzimuthInterval", resourceCulture);
            }
        }
        
        public static string GNSSManager_BusyIndicator_Export_GNSSAntenna {
            get {
                return ResourceManager.GetString("GNSSManager_BusyIndicator_Export_GNSSAntenna", resourceCulture);
            }
        }
        
        public static string GNSSManager_BusyIndicator_Import_Almanac {
            get {
                return ResourceManager.GetString("GNSSManager_BusyIndicator_Import_Almanac", resourceCulture);
            }
        }
        
        public static string GNSSManager_BusyIndicator_Import_GNSSAntenna {
            get {
                return ResourceManager.GetString("GNSSManager_BusyIndicator_Import_GNSSAntenna", resourceCulture);
            }
        }
        
        public static string GNSSManager_BusyIndicator_Import_IonosphereModel {
            get {
                return ResourceManager.GetString("GNSSManager_BusyIndicator_Import_IonosphereModel", resourceCulture);
            }
        }
        
        public static string GNSSManager_BusyIndicator_Import_PreciseEphemeris {
            get {
                return ResourceManager.GetString("GNSSManager_BusyIndicator_Import_PreciseEphemeris", resourceCulture);
            }
        }
        
        public static string GNSSManager_Calibration {
            get {
                return ResourceManager.GetString("GNSSManager_Calibration", resourceCulture);
            }
        }
        
        public static string GNSSManager_CalibrationDate {
            get {
                return ResourceManager.GetString("GNSSManager_CalibrationDate", resourceCulture);
            }
        }
        
        public static string GNSSManager_CalibrationSet {
            get {
                return ResourceManager.GetString("GNSSManager_CalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSManager_CalibrationSource {
            get {
                return ResourceManager.GetString("GNSSManager_CalibrationSource", resourceCulture);
            }
        }
        
        public static string GNSSManager_CalibrationType {
            get {
                return ResourceManager.GetString("GNSSManager_CalibrationType", resourceCulture);
            }
        }
        
        public static string GNSSManager_Cancel {
            get {
                return ResourceManager.GetString("GNSSManager_Cancel", resourceCulture);
            }
        }
    }
}
