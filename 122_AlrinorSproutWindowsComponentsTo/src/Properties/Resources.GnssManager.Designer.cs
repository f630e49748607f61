namespace Alrinor.Sprout.Windows.Components.Tools.Properties {
    public partial class Resources {
        
        public static string GNSSManager_CopyToGlobal_Description {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToGlobal_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_CopyToGlobal_Text {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToGlobal_Text", resourceCulture);
            }
        }
        
        public static string GNSSManager_CopyToGlobal_Title {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToGlobal_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_CopyToProject_Description {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToProject_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_CopyToProject_Text {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToProject_Text", resourceCulture);
            }
        }
        
        public static string GNSSManager_CopyToProject_Title {
            get {
                return ResourceManager.GetString("GNSSManager_CopyToProject_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Create {
            get {
                return ResourceManager.GetString("GNSSManager_Create", resourceCulture);
            }
        }
        
        public static string GNSSManager_CreateNewCalibrationSet {
            get {
                return ResourceManager.GetString("GNSSManager_CreateNewCalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSManager_CreateNewCalibrationSet_Description {
            get {
                return ResourceManager.GetString("GNSSManager_CreateNewCalibrationSet_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_CreateNewCalibrationSet_Title {
            get {
                return ResourceManager.GetString("GNSSManager_CreateNewCalibrationSet_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Date {
            get {
                return ResourceManager.GetString("GNSSManager_Date", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Description {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Multiple_Antennas_Question {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Multiple_Antennas_Question", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Multiple_GNSSMessage_Question {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Multiple_GNSSMessage_Question", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Single_Antenna_Question {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Single_Antenna_Question", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Single_GNSSMessage_Question {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Single_GNSSMessage_Question", resourceCulture);
            }
        }
        
        public static string GNSSManager_Delete_Title {
            get {
                return ResourceManager.GetString("GNSSManager_Delete_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Description {
            get {
                return ResourceManager.GetString("GNSSManager_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_AdditionalInformation {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_AdditionalInformation", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_CoordinateFile {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_CoordinateFile", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Download {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Download", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_EndDate {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_EndDate", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Name {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Name", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_NavigationFile {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_NavigationFile", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Path {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Path", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_PathToolTip {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_PathToolTip", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Settings {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Settings", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Size {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Size", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_StartDate {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_StartDate", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Status {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Status", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Title {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_Type {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_Type", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_VirtualReferenceStation {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_VirtualReferenceStation", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_VirtualReferenceStation_Name {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_VirtualReferenceStation_Name", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_VirtualReferenceStation_Position {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_VirtualReferenceStation_Position", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_VirtualReferenceStation_SamplingRate {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_VirtualReferenceStation_SamplingRate", resourceCulture);
            }
        }
        
        public static string GNSSManager_DownloadTool_VirtualReferenceStation_VirtualRinex {
            get {
                return ResourceManager.GetString("GNSSManager_DownloadTool_VirtualReferenceStation_VirtualRinex", resourceCulture);
            }
        }
        
        public static string GNSSManager_East {
            get {
                return ResourceManager.GetString("GNSSManager_East", resourceCulture);
            }
        }
        
        public static string GNSSManager_ElevationInterval {
            get {
                return ResourceManager.GetString("GNSSManager_ElevationInterval", resourceCulture);
            }
        }
        
        public static string GNSSManager_ErrorMessage_No_Available_Almanacs_For_Selected_Time_Period {
            get {
                return ResourceManager.GetString("GNSSManager_ErrorMessage_No_Available_Almanacs_For_Selected_Time_Period", resourceCulture);
            }
        }
        
        public static string GNSSManager_Export_Description {
            get {
                return ResourceManager.GetString("GNSSManager_Export_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_Export_FailedError {
            get {
                return ResourceManager.GetString("GNSSManager_Export_FailedError", resourceCulture);
            }
        }
        
        public static string GNSSManager_Export_FailedError1 {
            get {
                return ResourceManager.GetString("GNSSManager_Export_FailedError1", resourceCulture);
            }
        }
        
        public static string GNSSManager_Export_Title {
            get {
                return ResourceManager.GetString("GNSSManager_Export_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Frequency {
            get {
                return ResourceManager.GetString("GNSSManager_Frequency", resourceCulture);
            }
        }
        
        public static string GNSSManager_GNSSObstruction_Description {
            get {
                return ResourceManager.GetString("GNSSManager_GNSSObstruction_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_GNSSObstruction_Name {
            get {
                return ResourceManager.GetString("GNSSManager_GNSSObstruction_Name", resourceCulture);
            }
        }
        
        public static string GNSSManager_GNSSObstruction_Obstruction {
            get {
                return ResourceManager.GetString("GNSSManager_GNSSObstruction_Obstruction", resourceCulture);
            }
        }
        
        public static string GNSSManager_HideProjectPoints {
            get {
                return ResourceManager.GetString("GNSSManager_HideProjectPoints", resourceCulture);
            }
        }
        
        public static string GNSSManager_IGSName {
            get {
                return ResourceManager.GetString("GNSSManager_IGSName", resourceCulture);
            }
        }
        
        public static string GNSSManager_Imagery_ToolTip {
            get {
                return ResourceManager.GetString("GNSSManager_Imagery_ToolTip", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_All_FileTypes {
            get {
                return ResourceManager.GetString("GNSSManager_Import_All_FileTypes", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_All_FileTypes_GNSSAlmanac {
            get {
                return ResourceManager.GetString("GNSSManager_Import_All_FileTypes_GNSSAlmanac", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_All_FileTypes_IonosphereModel {
            get {
                return ResourceManager.GetString("GNSSManager_Import_All_FileTypes_IonosphereModel", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_All_FileTypes_PreciseEphemeris {
            get {
                return ResourceManager.GetString("GNSSManager_Import_All_FileTypes_PreciseEphemeris", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_Description {
            get {
                return ResourceManager.GetString("GNSSManager_Import_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_FailedError {
            get {
                return ResourceManager.GetString("GNSSManager_Import_FailedError", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_FailedError1 {
            get {
                return ResourceManager.GetString("GNSSManager_Import_FailedError1", resourceCulture);
            }
        }
        
        public static string GNSSManager_Import_Title {
            get {
                return ResourceManager.GetString("GNSSManager_Import_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_GNSSAntenna_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_GNSSAntenna_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_GNSSIonosphereModel_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_GNSSIonosphereModel_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_GNSSPreciseEphemeris_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_GNSSPreciseEphemeris_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_GNSSReferenceStation_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_GNSSReferenceStation_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_GNSSReferenceStationModel_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_GNSSReferenceStationModel_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_Inspector_SatelliteAvailability_TabTitle {
            get {
                return ResourceManager.GetString("GNSSManager_Inspector_SatelliteAvailability_TabTitle", resourceCulture);
            }
        }
        
        public static string GNSSManager_IonosphereModel {
            get {
                return ResourceManager.GetString("GNSSManager_IonosphereModel", resourceCulture);
            }
        }
        
        public static string GNSSManager_LastModified {
            get {
                return ResourceManager.GetString("GNSSManager_LastModified", resourceCulture);
            }
        }
        
        public static string GNSSManager_Library {
            get {
                return ResourceManager.GetString("GNSSManager_Library", resourceCulture);
            }
        }
        
        public static string GNSSManager_Method {
            get {
                return ResourceManager.GetString("GNSSManager_Method", resourceCulture);
            }
        }
        
        public static string GNSSManager_Models {
            get {
                return ResourceManager.GetString("GNSSManager_Models", resourceCulture);
            }
        }
        
        public static string GNSSManager_Name {
            get {
                return ResourceManager.GetString("GNSSManager_Name", resourceCulture);
            }
        }
        
        public static string GNSSManager_New {
            get {
                return ResourceManager.GetString("GNSSManager_New", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewAntenna {
            get {
                return ResourceManager.GetString("GNSSManager_NewAntenna", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewCalibrationSet {
            get {
                return ResourceManager.GetString("GNSSManager_NewCalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSObstruction {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSObstruction", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSObstruction_Description {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSObstruction_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSObstruction_Title {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSObstruction_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSPlanning {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSPlanning", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSPlanning_Description {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSPlanning_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSPlanning_Multiple_Sites {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSPlanning_Multiple_Sites", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSPlanning_Single_Site {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSPlanning_Single_Site", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewGNSSPlanning_Title {
            get {
                return ResourceManager.GetString("GNSSManager_NewGNSSPlanning_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewSite {
            get {
                return ResourceManager.GetString("GNSSManager_NewSite", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewSite_Description {
            get {
                return ResourceManager.GetString("GNSSManager_NewSite_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_NewSite_Title {
            get {
                return ResourceManager.GetString("GNSSManager_NewSite_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_North {
            get {
                return ResourceManager.GetString("GNSSManager_North", resourceCulture);
            }
        }
        
        public static string GNSSManager_NumberOfSatellites {
            get {
                return ResourceManager.GetString("GNSSManager_NumberOfSatellites", resourceCulture);
            }
        }
        
        public static string GNSSManager_Parameters {
            get {
                return ResourceManager.GetString("GNSSManager_Parameters", resourceCulture);
            }
        }
        
        public static string GNSSManager_PreciseEphemeris {
            get {
                return ResourceManager.GetString("GNSSManager_PreciseEphemeris", resourceCulture);
            }
        }
        
        public static string GNSSManager_Radome {
            get {
                return ResourceManager.GetString("GNSSManager_Radome", resourceCulture);
            }
        }
        
        public static string GNSSManager_RemoveFromCalibrationSet {
            get {
                return ResourceManager.GetString("GNSSManager_RemoveFromCalibrationSet", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Almanacs {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Almanacs", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Header_Map {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Header_Map", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Header_Obstructions {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Header_Obstructions", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Header_Results {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Header_Results", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Report_Description {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Report_Description", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Report_Title {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Report_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Reports {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Reports", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteAvailability_Sites {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteAvailability_Sites", resourceCulture);
            }
        }
        
        public static string GNSSManager_SatelliteSystems {
            get {
                return ResourceManager.GetString("GNSSManager_SatelliteSystems", resourceCulture);
            }
        }
        
        public static string GNSSManager_SerialNumber {
            get {
                return ResourceManager.GetString("GNSSManager_SerialNumber", resourceCulture);
            }
        }
        
        public static string GNSSManager_ShowProjectPoints {
            get {
                return ResourceManager.GetString("GNSSManager_ShowProjectPoints", resourceCulture);
            }
        }
        
        public static string GNSSManager_Source {
            get {
                return ResourceManager.GetString("GNSSManager_Source", resourceCulture);
            }
        }
        
        public static string GNSSManager_StreetMap_ToolTip {
            get {
                return ResourceManager.GetString("GNSSManager_StreetMap_ToolTip", resourceCulture);
            }
        }
        
        public static string GNSSManager_System {
            get {
                return ResourceManager.GetString("GNSSManager_System", resourceCulture);
            }
        }
        
        public static string GNSSManager_Title {
            get {
                return ResourceManager.GetString("GNSSManager_Title", resourceCulture);
            }
        }
        
        public static string GNSSManager_ToolTip_GNSSPreciseEphemeris {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_GNSSPreciseEphemeris", resourceCulture);
            }
        }
        
        public static string GNSSManager_ToolTip_GNSSPreciseEphemeris_HideDetails {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_GNSSPreciseEphemeris_HideDetails", resourceCulture);
            }
        }
        
        public static string GNSSManager_ToolTip_GNSSPreciseEphemeris_ShowDetails {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_GNSSPreciseEphemeris_ShowDetails", resourceCulture);
            }
        }
        
        public static string GNSSManager_ToolTip_HideMap {
            get {
                return ResourceManager.GetString("GNSSManager_ToolTip_HideMap", resourceCulture);
            }
        }
    }
}
