namespace Alrinor.Sprout.Windows.Components.Properties {
    public partial class Resources {
        
        public static string RibbonTab_Home_Group_New_Button_Split {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Button_Split", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Button_Split_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Button_Split_ScreenTip_Description", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Button_Station {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Button_Station", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Button_Station_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Button_Station_ScreenTip_Description", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Button_Station_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Button_Station_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Join_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Join_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Line_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Line_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Spline_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Spline_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Home_Group_New_Split_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Home_Group_New_Split_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight {
            get {
                return ResourceManager.GetString("RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight", resourceCulture);
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight_ScreenTip_Descri" +
                            "ption", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets_Button_NewMeasureForesight_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewSets {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets_Button_NewSets", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewSets_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets_Button_NewSets_ScreenTip_Description", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Sets_Button_NewSets_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Sets_Button_NewSets_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_TPS {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_TPS", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_TPS_UpdateSetups_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_TPS_UpdateSetups_Description", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_TPS_UpdateSetups_Text {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_TPS_UpdateSetups_Text", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_TPS_UpdateSetups_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_TPS_UpdateSetups_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Traverse {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Traverse", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Traverse_Button_NewTraverse {
            get {
                return ResourceManager.GetString("RibbonTab_Processing_Group_Traverse_Button_NewTraverse", resourceCulture);
            }
        }
        
        public static string RibbonTab_Processing_Group_Traverse_Button_NewTraverse_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Traverse_Button_NewTraverse_ScreenTip_Descriptio" +
                            "n", resourceCulture)));
            }
        }
        
        public static string RibbonTab_Processing_Group_Traverse_Button_NewTraverse_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTab_Processing_Group_Traverse_Button_NewTraverse_ScreenTip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTabFeaturesGroupCadCopySettings {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabFeaturesGroupCadCopySettings", resourceCulture)));
            }
        }
        
        public static string RibbonTabFeaturesGroupCadCopySettingsScreenDescription {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabFeaturesGroupCadCopySettingsScreenDescription", resourceCulture)));
            }
        }
        
        public static string RibbonTabFeaturesGroupCadCopySettingsScreenTitle {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabFeaturesGroupCadCopySettingsScreenTitle", resourceCulture)));
            }
        }
        
        public static string RibbonTabHome_Group_Coordinates_Button_Compute_Screentip_Description {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabHome_Group_Coordinates_Button_Compute_Screentip_Description", resourceCulture)));
            }
        }
        
        public static string RibbonTabHome_Group_Coordinates_Button_Compute_Screentip_Title {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabHome_Group_Coordinates_Button_Compute_Screentip_Title", resourceCulture)));
            }
        }
        
        public static string RibbonTabHomeGroupDataViewModel_Export_All {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabHomeGroupDataViewModel_Export_All", resourceCulture)));
            }
        }
        
        public static string RibbonTabHomeGroupDataViewModel_Export_Selection {
            get {
                return ((string)(ResourceManager.GetObject("RibbonTabHomeGroupDataViewModel_Export_Selection", resourceCulture)));
            }
        }
        
        public static string RoadRoadElementsFlyout_LocatedBy {
            get {
                return ((string)(ResourceManager.GetObject("RoadRoadElementsFlyout_LocatedBy", resourceCulture)));
            }
        }
        
        public static string RoadRoadElementsFlyout_MaterialLayer {
            get {
                return ((string)(ResourceManager.GetObject("RoadRoadElementsFlyout_MaterialLayer", resourceCulture)));
            }
        }
        
        public static string RoadRoadElementsFlyout_Stringlines {
            get {
                return ((string)(ResourceManager.GetObject("RoadRoadElementsFlyout_Stringlines", resourceCulture)));
            }
        }
        
        public static string Rotation {
            get {
                return ((string)(ResourceManager.GetObject("Rotation", resourceCulture)));
            }
        }
        
        public static string Rover {
            get {
                return ((string)(ResourceManager.GetObject("Rover", resourceCulture)));
            }
        }
        
        public static string RoverHeightType_Slope {
            get {
                return ((string)(ResourceManager.GetObject("RoverHeightType_Slope", resourceCulture)));
            }
        }
        
        public static string RoverHeightType_Vertical {
            get {
                return ((string)(ResourceManager.GetObject("RoverHeightType_Vertical", resourceCulture)));
            }
        }
        
        public static string SatellitesSelectionFlyout_UseAllSatellites {
            get {
                return ((string)(ResourceManager.GetObject("SatellitesSelectionFlyout_UseAllSatellites", resourceCulture)));
            }
        }
        
        public static string SaveReportAs_DialogHeader {
            get {
                return ((string)(ResourceManager.GetObject("SaveReportAs_DialogHeader", resourceCulture)));
            }
        }
        
        public static string SaveReportAsExporter_DisplayName {
            get {
                return ((string)(ResourceManager.GetObject("SaveReportAsExporter_DisplayName", resourceCulture)));
            }
        }
        
        public static string Scale {
            get {
                return ((string)(ResourceManager.GetObject("Scale", resourceCulture)));
            }
        }
        
        public static string SegmentId {
            get {
                return ((string)(ResourceManager.GetObject("SegmentId", resourceCulture)));
            }
        }
        
        public static string SelectColorFlyout_HideCustomColor {
            get {
                return ((string)(ResourceManager.GetObject("SelectColorFlyout_HideCustomColor", resourceCulture)));
            }
        }
        
        public static string SelectColorFlyout_ShowCustomColor {
            get {
                return ((string)(ResourceManager.GetObject("SelectColorFlyout_ShowCustomColor", resourceCulture)));
            }
        }
        
        public static string SelectSetup_Search {
            get {
                return ((string)(ResourceManager.GetObject("SelectSetup_Search", resourceCulture)));
            }
        }
        
        public static string SelectTechnicalPoint_Search {
            get {
                return ((string)(ResourceManager.GetObject("SelectTechnicalPoint_Search", resourceCulture)));
            }
        }
        
        public static string SetMasterCoordinateSystemOperation_Failed__SeeLogfile {
            get {
                return ResourceManager.GetString("SetMasterCoordinateSystemOperation_Failed__SeeLogfile", resourceCulture);
            }
        }
        
        public static string SingleFileWillBeOverwriten {
            get {
                return ((string)(ResourceManager.GetObject("SingleFileWillBeOverwriten", resourceCulture)));
            }
        }
        
        public static string Source {
            get {
                return ((string)(ResourceManager.GetObject("Source", resourceCulture)));
            }
        }
        
        public static string SPP {
            get {
                return ResourceManager.GetString("SPP", resourceCulture);
            }
        }
        
        public static string StationChainage_Ahead_Valid_Range {
            get {
                return ((string)(ResourceManager.GetObject("StationChainage_Ahead_Valid_Range", resourceCulture)));
            }
        }
        
        public static string StationChainage_Back_Valid_Range {
            get {
                return ((string)(ResourceManager.GetObject("StationChainage_Back_Valid_Range", resourceCulture)));
            }
        }
        
        public static string Telematics_Login {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Login", resourceCulture)));
            }
        }
        
        public static string Telematics_Login_Description {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Login_Description", resourceCulture)));
            }
        }
        
        public static string Telematics_Logout {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Logout", resourceCulture)));
            }
        }
        
        public static string Telematics_MainView {
            get {
                return ResourceManager.GetString("Telematics_MainView", resourceCulture);
            }
        }
        
        public static string Telematics_MainView_Description {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_MainView_Description", resourceCulture)));
            }
        }
        
        public static string Telematics_MainViewDescription {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_MainViewDescription", resourceCulture)));
            }
        }
        
        public static string Telematics_Projects {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Projects", resourceCulture)));
            }
        }
        
        public static string Telematics_Projects_Description {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Projects_Description", resourceCulture)));
            }
        }
        
        public static string Telematics_Select_Project {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Select_Project", resourceCulture)));
            }
        }
        
        public static string Telematics_SelectProjectDescription {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_SelectProjectDescription", resourceCulture)));
            }
        }
        
        public static string Telematics_Title {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_Title", resourceCulture)));
            }
        }
        
        public static string Telematics_User_Description {
            get {
                return ((string)(ResourceManager.GetObject("Telematics_User_Description", resourceCulture)));
            }
        }
        
        public static string telerik_RadRibbonButton_Text {
            get {
                return ((string)(ResourceManager.GetObject("telerik_RadRibbonButton_Text", resourceCulture)));
            }
        }
        
        public static string This_action_cannot_be_undone {
            get {
                return ((string)(ResourceManager.GetObject("This_action_cannot_be_undone", resourceCulture)));
            }
        }
        
        public static string TiltStatus_Applied {
            get {
                return ((string)(ResourceManager.GetObject("TiltStatus_Applied", resourceCulture)));
            }
        }
        
        public static string TiltStatus_NotApplied {
            get {
                return ((string)(ResourceManager.GetObject("TiltStatus_NotApplied", resourceCulture)));
            }
        }
        
        public static string TiltStatus_Unknown {
            get {
                return ((string)(ResourceManager.GetObject("TiltStatus_Unknown", resourceCulture)));
            }
        }
        
        public static string TimeOffset {
            get {
                return ((string)(ResourceManager.GetObject("TimeOffset", resourceCulture)));
            }
        }
        
        public static string To {
            get {
                return ((string)(ResourceManager.GetObject("To", resourceCulture)));
            }
        }
        
        public static string ToolTip_Add_ColorRampItem {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Add_ColorRampItem", resourceCulture)));
            }
        }
        
        public static string ToolTip_Field_Name_Is_Empty {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Field_Name_Is_Empty", resourceCulture)));
            }
        }
        
        public static string ToolTip_Field_Name_Is_Empty_Or_Already_Exists {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Field_Name_Is_Empty_Or_Already_Exists", resourceCulture)));
            }
        }
        
        public static string ToolTip_Gap_Before {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Gap_Before", resourceCulture)));
            }
        }
        
        public static string ToolTip_Remove_ColorRampItem {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Remove_ColorRampItem", resourceCulture)));
            }
        }
        
        public static string ToolTip_Tilt_Available_But_Not_Applied {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_Tilt_Available_But_Not_Applied", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_AngleBalance {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_AngleBalance", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_AngleBalance_ByDistance {
            get {
                return ResourceManager.GetString("ToolTip_TPS_Adjustment_AngleBalance_ByDistance", resourceCulture);
            }
        }
        
        public static string ToolTip_TPS_Adjustment_AngleBalance_Equally {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_AngleBalance_Equally", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_AngleBalance_NoDistribution {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_AngleBalance_NoDistribution", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_ApplyScale {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_ApplyScale", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_HeightBalance {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_HeightBalance", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_HeightBalance_ByDistance {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_HeightBalance_ByDistance", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_HeightBalance_Equally {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_HeightBalance_Equally", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_HeightBalance_NoDistribution {
            get {
                return ResourceManager.GetString("ToolTip_TPS_Adjustment_HeightBalance_NoDistribution", resourceCulture);
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_2DHelmert_Disabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_2DHelmert_Disabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_2DHelmert_Enabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_2DHelmert_Enabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_CompassRule_Disabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_CompassRule_Disabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_CompassRule_Enabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_CompassRule_Enabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_LeastSquares_Disabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_LeastSquares_Disabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_LeastSquares_Enabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_LeastSquares_Enabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_NoAdjustment_Disabled {
            get {
                return ResourceManager.GetString("ToolTip_TPS_Adjustment_Method_NoAdjustment_Disabled", resourceCulture);
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_NoAdjustment_Enabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_NoAdjustment_Enabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_TransitRule_Disabled {
            get {
                return ResourceManager.GetString("ToolTip_TPS_Adjustment_Method_TransitRule_Disabled", resourceCulture);
            }
        }
        
        public static string ToolTip_TPS_Adjustment_Method_TransitRule_Enabled {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Adjustment_Method_TransitRule_Enabled", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_StationDifferences_Easting {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_StationDifferences_Easting", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_StationDifferences_Height {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_StationDifferences_Height", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_StationDifferences_Northing {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_StationDifferences_Northing", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_StationDifferences_UseStationDifferences {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_StationDifferences_UseStationDifferences", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_DeltaHeightDifference {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_DeltaHeightDifference", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_DistanceDifference {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_DistanceDifference", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_MaxAngularError {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_MaxAngularError", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_MaxHeightErrorPerTraverseStation {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_MaxHeightErrorPerTraverseStation", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_MaxLengthError {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_MaxLengthError", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_Min1DAccuracy {
            get {
                return ResourceManager.GetString("ToolTip_TPS_Tolerances_Min1DAccuracy", resourceCulture);
            }
        }
        
        public static string ToolTip_TPS_Tolerances_Min2DAccuracy {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_Min2DAccuracy", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_ResidualsHz {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_ResidualsHz", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_ResidualsSlopeDistance {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_ResidualsSlopeDistance", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_ResidualsV {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_ResidualsV", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_TraverseDataReview {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_TraverseDataReview", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_UseMax1DError {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_UseMax1DError", resourceCulture)));
            }
        }
        
        public static string ToolTip_TPS_Tolerances_UseMax2DError {
            get {
                return ((string)(ResourceManager.GetObject("ToolTip_TPS_Tolerances_UseMax2DError", resourceCulture)));
            }
        }
        
        public static string ToPointId {
            get {
                return ((string)(ResourceManager.GetObject("ToPointId", resourceCulture)));
            }
        }
        
        public static string TPS {
            get {
                return ResourceManager.GetString("TPS", resourceCulture);
            }
        }
    }
}
