namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string Exclude {
            get {
                return ResourceManager.GetString("Exclude", resourceCulture);
            }
        }
        
        public static string Factor_K {
            get {
                return ResourceManager.GetString("Factor_K", resourceCulture);
            }
        }
        
        public static string FeatureTreeBuilder_FeatureTreeBuilder_All_Coordinate_Systems {
            get {
                return ResourceManager.GetString("FeatureTreeBuilder_FeatureTreeBuilder_All_Coordinate_Systems", resourceCulture);
            }
        }
        
        public static string FeatureTreeBuilder_FeatureTreeBuilder_All_Images {
            get {
                return ResourceManager.GetString("FeatureTreeBuilder_FeatureTreeBuilder_All_Images", resourceCulture);
            }
        }
        
        public static string FeatureTreeBuilder_FeatureTreeBuilder_Image_Groups {
            get {
                return ResourceManager.GetString("FeatureTreeBuilder_FeatureTreeBuilder_Image_Groups", resourceCulture);
            }
        }
        
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        public static string Foresights_PointView_SetNumber {
            get {
                return ResourceManager.GetString("Foresights_PointView_SetNumber", resourceCulture);
            }
        }
        
        public static string GNSS {
            get {
                return ResourceManager.GetString("GNSS", resourceCulture);
            }
        }
        
        public static string GNSSProcess_Standard {
            get {
                return ResourceManager.GetString("GNSSProcess_Standard", resourceCulture);
            }
        }
        
        public static string GNSSProcess_StaticAsKinematic {
            get {
                return ResourceManager.GetString("GNSSProcess_StaticAsKinematic", resourceCulture);
            }
        }
        
        public static string GNSSTracks {
            get {
                return ResourceManager.GetString("GNSSTracks", resourceCulture);
            }
        }
        
        public static string GradeIn {
            get {
                return ResourceManager.GetString("GradeIn", resourceCulture);
            }
        }
        
        public static string GradeOut {
            get {
                return ResourceManager.GetString("GradeOut", resourceCulture);
            }
        }
        
        public static string Grid_Dash {
            get {
                return ResourceManager.GetString("Grid_Dash", resourceCulture);
            }
        }
        
        public static string Header_AntennaSerialNumber {
            get {
                return ResourceManager.GetString("Header_AntennaSerialNumber", resourceCulture);
            }
        }
        
        public static string Header_AntennaType {
            get {
                return ResourceManager.GetString("Header_AntennaType", resourceCulture);
            }
        }
        
        public static string Header_CrossSectionId {
            get {
                return ResourceManager.GetString("Header_CrossSectionId", resourceCulture);
            }
        }
        
        public static string Header_Duration {
            get {
                return ResourceManager.GetString("Header_Duration", resourceCulture);
            }
        }
        
        public static string Header_ElementType {
            get {
                return ResourceManager.GetString("Header_ElementType", resourceCulture);
            }
        }
        
        public static string Header_EndTime {
            get {
                return ResourceManager.GetString("Header_EndTime", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_dx {
            get {
                return ResourceManager.GetString("Header_GeorefImage_dx", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_dy {
            get {
                return ResourceManager.GetString("Header_GeorefImage_dy", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_Rx {
            get {
                return ResourceManager.GetString("Header_GeorefImage_Rx", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_Ry {
            get {
                return ResourceManager.GetString("Header_GeorefImage_Ry", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_ScaleX {
            get {
                return ResourceManager.GetString("Header_GeorefImage_ScaleX", resourceCulture);
            }
        }
        
        public static string Header_GeorefImage_ScaleY {
            get {
                return ResourceManager.GetString("Header_GeorefImage_ScaleY", resourceCulture);
            }
        }
        
        public static string Header_GNSSType {
            get {
                return ResourceManager.GetString("Header_GNSSType", resourceCulture);
            }
        }
        
        public static string Header_HeightReading {
            get {
                return ResourceManager.GetString("Header_HeightReading", resourceCulture);
            }
        }
        
        public static string Header_MeasurementType {
            get {
                return ResourceManager.GetString("Header_MeasurementType", resourceCulture);
            }
        }
        
        public static string Header_OccupationMode {
            get {
                return ResourceManager.GetString("Header_OccupationMode", resourceCulture);
            }
        }
        
        public static string Header_PointID {
            get {
                return ResourceManager.GetString("Header_PointID", resourceCulture);
            }
        }
        
        public static string Header_PointRole {
            get {
                return ResourceManager.GetString("Header_PointRole", resourceCulture);
            }
        }
        
        public static string Header_ReceiverName {
            get {
                return ResourceManager.GetString("Header_ReceiverName", resourceCulture);
            }
        }
        
        public static string Header_ReceiverSN {
            get {
                return ResourceManager.GetString("Header_ReceiverSN", resourceCulture);
            }
        }
        
        public static string Header_SamplingRate {
            get {
                return ResourceManager.GetString("Header_SamplingRate", resourceCulture);
            }
        }
        
        public static string Header_StartTime {
            get {
                return ResourceManager.GetString("Header_StartTime", resourceCulture);
            }
        }
        
        public static string Horizontal_alignment {
            get {
                return ResourceManager.GetString("Horizontal_alignment", resourceCulture);
            }
        }
        
        public static string Imaging {
            get {
                return ResourceManager.GetString("Imaging", resourceCulture);
            }
        }
        
        public static string Infrastructure {
            get {
                return ResourceManager.GetString("Infrastructure", resourceCulture);
            }
        }
        
        public static string Infrastructure_Cut_Value {
            get {
                return ResourceManager.GetString("Infrastructure_Cut_Value", resourceCulture);
            }
        }
        
        public static string Infrastructure_Fill_Value {
            get {
                return ResourceManager.GetString("Infrastructure_Fill_Value", resourceCulture);
            }
        }
        
        public static string InfrastructureStationLabelKind_Chainage_equations {
            get {
                return ResourceManager.GetString("InfrastructureStationLabelKind_Chainage_equations", resourceCulture);
            }
        }
        
        public static string InfrastructureStationLabelKind_Station_equations {
            get {
                return ResourceManager.GetString("InfrastructureStationLabelKind_Station_equations", resourceCulture);
            }
        }
        
        public static string InfrastructureTreeBuilder_InfrastructureTreeBuilder_Alignments {
            get {
                return ResourceManager.GetString("InfrastructureTreeBuilder_InfrastructureTreeBuilder_Alignments", resourceCulture);
            }
        }
        
        public static string InfrastructureTreeBuilder_InfrastructureTreeBuilder_Cross_Sections {
            get {
                return ResourceManager.GetString("InfrastructureTreeBuilder_InfrastructureTreeBuilder_Cross_Sections", resourceCulture);
            }
        }
        
        public static string InfrastructureTreeBuilder_InfrastructureTreeBuilder_Roads {
            get {
                return ResourceManager.GetString("InfrastructureTreeBuilder_InfrastructureTreeBuilder_Roads", resourceCulture);
            }
        }
        
        public static string Insepctor_Header_PositionFixed {
            get {
                return ResourceManager.GetString("Insepctor_Header_PositionFixed", resourceCulture);
            }
        }
        
        public static string Inspecto_Header_PointsAndBaselines {
            get {
                return ResourceManager.GetString("Inspecto_Header_PointsAndBaselines", resourceCulture);
            }
        }
        
        public static string Inspector {
            get {
                return ResourceManager.GetString("Inspector", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_2D {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_2D", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Controls {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Controls", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_DateTime {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_DateTime", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_FromStation {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_FromStation", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_GNSS {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_GNSS", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Height {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Height", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_HorizontalAngle", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_AbsStandardDeviation {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_AbsStandardDeviation", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_AdjustedHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_AdjustedHeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_BNR {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_BNR", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_CalculatedHeightDifference_StandardDeviation {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_CalculatedHeightDifference_StandardDeviation", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_EstimatedError {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_EstimatedError", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_FromPoint {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_FromPoint", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_HeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_HeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_Length {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_Length", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_MDB {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_MDB", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_Redundancy {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_Redundancy", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_RelStandardDeviation {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_RelStandardDeviation", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_ResidualHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_ResidualHeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Level_WTestHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Level_WTestHeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_LoopsResults {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_LoopsResults", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_NumberOfObservations {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_NumberOfObservations", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Observation_Type {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Observation_Type", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Observations {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Observations", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_PreAnalysisResults {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_PreAnalysisResults", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Adjusted_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_DX", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Adjusted_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_DY", resourceCulture);
            }
        }

        public static string Inspector_Adjustment_Results_Adjusted_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_DZ", resourceCulture);
            }
        }

        public static string Inspector_Adjustment_Results_Adjusted_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_HorizontalAngle", resourceCulture);
            }
        }

        public static string Inspector_Adjustment_Results_Adjusted_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_HorizontalDistance", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Adjusted_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_SlopeDistance", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Adjusted_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Adjusted_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Adjusted_VerticalAngle", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_BNR_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_BNR_DX", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_BNR_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_BNR_DY", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_BNR_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_BNR_DZ", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Bnr_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Bnr_HorizontalAngle", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Bnr_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Bnr_HorizontalDistance", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Bnr_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Bnr_SlopeDistance", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Bnr_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Bnr_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Bnr_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Bnr_VerticalAngle", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Correction {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Correction", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_External_Reliability_East_West {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_External_Reliability_East_West", resourceCulture);
            }
        }

        public static string Inspector_Adjustment_Results_Coordinates_External_Reliability_Height {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_External_Reliability_Height", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_External_Reliability_North_South {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_External_Reliability_North_South", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Confidence_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Confidence_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Error_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Orientation_Absolute_Error_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Confidence_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Confidence_Ellipse", resourceCulture);
            }
        }

        public static string Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Error_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Semi_Major_Axis_Absolute_Error_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Confidence_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Confidence_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Error_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Semi_Minor_Axis_Absolute_Error_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Easting {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Easting", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Height {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Height", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Northing {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_Standard_Deviation_Northing", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Confidence_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Confidence_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Error_Ellipse {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Coordinates_StandardDeviationHeight_Absolute_Error_Ellipse", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_CriticalFTest_Limit {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_CriticalFTest_Limit", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_CriticalWTest_Limit {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_CriticalWTest_Limit", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_DegreeOfFreedom {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_DegreeOfFreedom", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_Dimension {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Dimension", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_EstimatedError_Antenna {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_Antenna", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_EstimatedError_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_DX", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_EstimatedError_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_DY", resourceCulture);
            }
        }
        
        public static string Inspector_Adjustment_Results_EstimatedError_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_DZ", resourceCulture);
            }
        }
    }
}
