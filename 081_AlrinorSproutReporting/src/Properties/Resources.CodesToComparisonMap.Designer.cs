namespace Alrinor.Sprout.Reporting.Properties {
    
    
    public partial class Resources {
        
        public static string CodesReport_Codes {
            get {
                return ResourceManager.GetString("CodesReport_Codes", resourceCulture);
            }
        }
        
        public static string CodesReport_CodeTable {
            get {
                return ResourceManager.GetString("CodesReport_CodeTable", resourceCulture);
            }
        }
        
        public static string CodesReport_CodeType {
            get {
                return ResourceManager.GetString("CodesReport_CodeType", resourceCulture);
            }
        }
        
        public static string CodesReport_Created {
            get {
                return ResourceManager.GetString("CodesReport_Created", resourceCulture);
            }
        }
        
        public static string CodesReport_Creator {
            get {
                return ResourceManager.GetString("CodesReport_Creator", resourceCulture);
            }
        }
        
        public static string CodesReport_Description {
            get {
                return ResourceManager.GetString("CodesReport_Description", resourceCulture);
            }
        }
        
        public static string CodesReport_LineColor {
            get {
                return ResourceManager.GetString("CodesReport_LineColor", resourceCulture);
            }
        }
        
        public static string CodesReport_LineStyle {
            get {
                return ResourceManager.GetString("CodesReport_LineStyle", resourceCulture);
            }
        }
        
        public static string CodesReport_LineWidth {
            get {
                return ResourceManager.GetString("CodesReport_LineWidth", resourceCulture);
            }
        }
        
        public static string CodesReport_Linework {
            get {
                return ResourceManager.GetString("CodesReport_Linework", resourceCulture);
            }
        }
        
        public static string CodesReport_MenuItem {
            get {
                return ResourceManager.GetString("CodesReport_MenuItem", resourceCulture);
            }
        }
        
        public static string CodesReport_QuickCode {
            get {
                return ResourceManager.GetString("CodesReport_QuickCode", resourceCulture);
            }
        }
        
        public static string CodesReport_ShadingColor {
            get {
                return ResourceManager.GetString("CodesReport_ShadingColor", resourceCulture);
            }
        }
        
        public static string CodesReport_Title {
            get {
                return ResourceManager.GetString("CodesReport_Title", resourceCulture);
            }
        }
        
        public static string CodesReport_ToolTip {
            get {
                return ResourceManager.GetString("CodesReport_ToolTip", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ActivatedOnInstrument {
            get {
                return ResourceManager.GetString("CodeTableReport_ActivatedOnInstrument", resourceCulture);
            }
        }
        
        public static string CodeTableReport_AttributeName {
            get {
                return ResourceManager.GetString("CodeTableReport_AttributeName", resourceCulture);
            }
        }
        
        public static string CodeTableReport_AttributeType {
            get {
                return ResourceManager.GetString("CodeTableReport_AttributeType", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Block {
            get {
                return ResourceManager.GetString("CodeTableReport_Block", resourceCulture);
            }
        }
        
        public static string CodeTableReport_BlockAttributeName {
            get {
                return ResourceManager.GetString("CodeTableReport_BlockAttributeName", resourceCulture);
            }
        }
        
        public static string CodeTableReport_BlockName {
            get {
                return ResourceManager.GetString("CodeTableReport_BlockName", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Blocks {
            get {
                return ResourceManager.GetString("CodeTableReport_Blocks", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ChoiceList {
            get {
                return ResourceManager.GetString("CodeTableReport_ChoiceList", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Class {
            get {
                return ResourceManager.GetString("CodeTableReport_Class", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Code {
            get {
                return ResourceManager.GetString("CodeTableReport_Code", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Color {
            get {
                return ResourceManager.GetString("CodeTableReport_Color", resourceCulture);
            }
        }
        
        public static string CodeTableReport_DefaultValue {
            get {
                return ResourceManager.GetString("CodeTableReport_DefaultValue", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Layer {
            get {
                return ResourceManager.GetString("CodeTableReport_Layer", resourceCulture);
            }
        }
        
        public static string CodeTableReport_LayerName {
            get {
                return ResourceManager.GetString("CodeTableReport_LayerName", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Layers {
            get {
                return ResourceManager.GetString("CodeTableReport_Layers", resourceCulture);
            }
        }
        
        public static string CodeTableReport_MenuItem {
            get {
                return ResourceManager.GetString("CodeTableReport_MenuItem", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Preview {
            get {
                return ResourceManager.GetString("CodeTableReport_Preview", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Prompt {
            get {
                return ResourceManager.GetString("CodeTableReport_Prompt", resourceCulture);
            }
        }
        
        public static string CodeTableReport_RangeFrom {
            get {
                return ResourceManager.GetString("CodeTableReport_RangeFrom", resourceCulture);
            }
        }
        
        public static string CodeTableReport_RangeTo {
            get {
                return ResourceManager.GetString("CodeTableReport_RangeTo", resourceCulture);
            }
        }
        
        public static string CodeTableReport_StyleOption {
            get {
                return ResourceManager.GetString("CodeTableReport_StyleOption", resourceCulture);
            }
        }
        
        public static string CodeTableReport_Title {
            get {
                return ResourceManager.GetString("CodeTableReport_Title", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ToolTip {
            get {
                return ResourceManager.GetString("CodeTableReport_ToolTip", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ValueRegion {
            get {
                return ResourceManager.GetString("CodeTableReport_ValueRegion", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ValueToExport {
            get {
                return ResourceManager.GetString("CodeTableReport_ValueToExport", resourceCulture);
            }
        }
        
        public static string CodeTableReport_ValueType {
            get {
                return ResourceManager.GetString("CodeTableReport_ValueType", resourceCulture);
            }
        }
        
        public static string Cogo_Arc_Definition {
            get {
                return ResourceManager.GetString("Cogo_Arc_Definition", resourceCulture);
            }
        }
        
        public static string Cogo_Arc_Length {
            get {
                return ResourceManager.GetString("Cogo_Arc_Length", resourceCulture);
            }
        }
        
        public static string Cogo_Azimuth {
            get {
                return ResourceManager.GetString("Cogo_Azimuth", resourceCulture);
            }
        }
        
        public static string Cogo_BacksightPoint {
            get {
                return ResourceManager.GetString("Cogo_BacksightPoint", resourceCulture);
            }
        }
        
        public static string Cogo_Compute_Points_Title {
            get {
                return ResourceManager.GetString("Cogo_Compute_Points_Title", resourceCulture);
            }
        }
        
        public static string Cogo_DateTime {
            get {
                return ResourceManager.GetString("Cogo_DateTime", resourceCulture);
            }
        }
        
        public static string Cogo_Delta_Easting {
            get {
                return ResourceManager.GetString("Cogo_Delta_Easting", resourceCulture);
            }
        }
        
        public static string Cogo_Delta_Height {
            get {
                return ResourceManager.GetString("Cogo_Delta_Height", resourceCulture);
            }
        }
        
        public static string Cogo_Delta_Latitude {
            get {
                return ResourceManager.GetString("Cogo_Delta_Latitude", resourceCulture);
            }
        }
        
        public static string Cogo_Delta_Longitude {
            get {
                return ResourceManager.GetString("Cogo_Delta_Longitude", resourceCulture);
            }
        }
        
        public static string Cogo_Delta_Northing {
            get {
                return ResourceManager.GetString("Cogo_Delta_Northing", resourceCulture);
            }
        }
        
        public static string Cogo_Difference_2_Solution {
            get {
                return ResourceManager.GetString("Cogo_Difference_2_Solution", resourceCulture);
            }
        }
        
        public static string Cogo_Distance {
            get {
                return ResourceManager.GetString("Cogo_Distance", resourceCulture);
            }
        }
        
        public static string Cogo_Distance_Along_Arc {
            get {
                return ResourceManager.GetString("Cogo_Distance_Along_Arc", resourceCulture);
            }
        }
        
        public static string Cogo_Distance_Along_Line {
            get {
                return ResourceManager.GetString("Cogo_Distance_Along_Line", resourceCulture);
            }
        }
        
        public static string Cogo_Elevation_Angle {
            get {
                return ResourceManager.GetString("Cogo_Elevation_Angle", resourceCulture);
            }
        }
        
        public static string Cogo_Ellipsoidal_Height_1_point {
            get {
                return ResourceManager.GetString("Cogo_Ellipsoidal_Height_1_point", resourceCulture);
            }
        }
        
        public static string Cogo_Ellipsoidal_Height_2_point {
            get {
                return ResourceManager.GetString("Cogo_Ellipsoidal_Height_2_point", resourceCulture);
            }
        }
        
        public static string Cogo_First_TPS_Observation {
            get {
                return ResourceManager.GetString("Cogo_First_TPS_Observation", resourceCulture);
            }
        }
        
        public static string Cogo_First_TPS_Setup {
            get {
                return ResourceManager.GetString("Cogo_First_TPS_Setup", resourceCulture);
            }
        }
        
        public static string Cogo_FirstPoint {
            get {
                return ResourceManager.GetString("Cogo_FirstPoint", resourceCulture);
            }
        }
        
        public static string Cogo_FirstStartPoint {
            get {
                return ResourceManager.GetString("Cogo_FirstStartPoint", resourceCulture);
            }
        }
        
        public static string Cogo_From {
            get {
                return ResourceManager.GetString("Cogo_From", resourceCulture);
            }
        }
        
        public static string Cogo_Grade {
            get {
                return ResourceManager.GetString("Cogo_Grade", resourceCulture);
            }
        }
        
        public static string Cogo_Height_Diff_1_point {
            get {
                return ResourceManager.GetString("Cogo_Height_Diff_1_point", resourceCulture);
            }
        }
        
        public static string Cogo_Height_Diff_2_point {
            get {
                return ResourceManager.GetString("Cogo_Height_Diff_2_point", resourceCulture);
            }
        }
        
        public static string Cogo_Hidden_Point {
            get {
                return ResourceManager.GetString("Cogo_Hidden_Point", resourceCulture);
            }
        }
        
        public static string Cogo_Horizontal_Distance {
            get {
                return ResourceManager.GetString("Cogo_Horizontal_Distance", resourceCulture);
            }
        }
        
        public static string Cogo_Input {
            get {
                return ResourceManager.GetString("Cogo_Input", resourceCulture);
            }
        }
        
        public static string Cogo_Input_Coordinates {
            get {
                return ResourceManager.GetString("Cogo_Input_Coordinates", resourceCulture);
            }
        }
        
        public static string Cogo_Input_Height {
            get {
                return ResourceManager.GetString("Cogo_Input_Height", resourceCulture);
            }
        }
        
        public static string Cogo_InstrumentHeight {
            get {
                return ResourceManager.GetString("Cogo_InstrumentHeight", resourceCulture);
            }
        }
        
        public static string Cogo_Last_Segment_Length {
            get {
                return ResourceManager.GetString("Cogo_Last_Segment_Length", resourceCulture);
            }
        }
        
        public static string Cogo_Line_Bearing {
            get {
                return ResourceManager.GetString("Cogo_Line_Bearing", resourceCulture);
            }
        }
        
        public static string Cogo_Line_Definition {
            get {
                return ResourceManager.GetString("Cogo_Line_Definition", resourceCulture);
            }
        }
        
        public static string Cogo_Line_Length {
            get {
                return ResourceManager.GetString("Cogo_Line_Length", resourceCulture);
            }
        }
        
        public static string Cogo_Measure_Point_To_Point_Title {
            get {
                return ResourceManager.GetString("Cogo_Measure_Point_To_Point_Title", resourceCulture);
            }
        }
        
        public static string Cogo_Method {
            get {
                return ResourceManager.GetString("Cogo_Method", resourceCulture);
            }
        }
        
        public static string Cogo_Mode {
            get {
                return ResourceManager.GetString("Cogo_Mode", resourceCulture);
            }
        }
        
        public static string Cogo_Number_Of_Segments {
            get {
                return ResourceManager.GetString("Cogo_Number_Of_Segments", resourceCulture);
            }
        }
        
        public static string Cogo_Offset {
            get {
                return ResourceManager.GetString("Cogo_Offset", resourceCulture);
            }
        }
        
        public static string Cogo_Offset_Point {
            get {
                return ResourceManager.GetString("Cogo_Offset_Point", resourceCulture);
            }
        }
        
        public static string Cogo_Point_Id {
            get {
                return ResourceManager.GetString("Cogo_Point_Id", resourceCulture);
            }
        }
        
        public static string Cogo_Points_Created {
            get {
                return ResourceManager.GetString("Cogo_Points_Created", resourceCulture);
            }
        }
        
        public static string Cogo_Radius {
            get {
                return ResourceManager.GetString("Cogo_Radius", resourceCulture);
            }
        }
        
        public static string Cogo_ResidualAzimuth {
            get {
                return ResourceManager.GetString("Cogo_ResidualAzimuth", resourceCulture);
            }
        }
        
        public static string Cogo_ResidualHeight {
            get {
                return ResourceManager.GetString("Cogo_ResidualHeight", resourceCulture);
            }
        }
        
        public static string Cogo_Result_SelectionMethod {
            get {
                return ResourceManager.GetString("Cogo_Result_SelectionMethod", resourceCulture);
            }
        }
        
        public static string Cogo_Results {
            get {
                return ResourceManager.GetString("Cogo_Results", resourceCulture);
            }
        }
        
        public static string Cogo_Second_TPS_Observation {
            get {
                return ResourceManager.GetString("Cogo_Second_TPS_Observation", resourceCulture);
            }
        }
        
        public static string Cogo_Second_TPS_Setup {
            get {
                return ResourceManager.GetString("Cogo_Second_TPS_Setup", resourceCulture);
            }
        }
        
        public static string Cogo_SecondPoint {
            get {
                return ResourceManager.GetString("Cogo_SecondPoint", resourceCulture);
            }
        }
        
        public static string Cogo_SecondStartPoint {
            get {
                return ResourceManager.GetString("Cogo_SecondStartPoint", resourceCulture);
            }
        }
        
        public static string Cogo_Segment_Length {
            get {
                return ResourceManager.GetString("Cogo_Segment_Length", resourceCulture);
            }
        }
        
        public static string Cogo_Slope_Distance {
            get {
                return ResourceManager.GetString("Cogo_Slope_Distance", resourceCulture);
            }
        }
        
        public static string Cogo_StartPoint_Method {
            get {
                return ResourceManager.GetString("Cogo_StartPoint_Method", resourceCulture);
            }
        }
        
        public static string Cogo_TargetHeight {
            get {
                return ResourceManager.GetString("Cogo_TargetHeight", resourceCulture);
            }
        }
        
        public static string Cogo_ThirdPoint {
            get {
                return ResourceManager.GetString("Cogo_ThirdPoint", resourceCulture);
            }
        }
        
        public static string Cogo_Traverse_Method {
            get {
                return ResourceManager.GetString("Cogo_Traverse_Method", resourceCulture);
            }
        }
        
        public static string Cogo_VerticalAngle {
            get {
                return ResourceManager.GetString("Cogo_VerticalAngle", resourceCulture);
            }
        }
        
        public static string Cogo_Zenith_Angle {
            get {
                return ResourceManager.GetString("Cogo_Zenith_Angle", resourceCulture);
            }
        }
        
        public static string CogoIntersection_FourthPoint {
            get {
                return ResourceManager.GetString("CogoIntersection_FourthPoint", resourceCulture);
            }
        }
        
        public static string Cogon_DistanceType {
            get {
                return ResourceManager.GetString("Cogon_DistanceType", resourceCulture);
            }
        }
        
        public static string CogoResultReport_MenuItem {
            get {
                return ResourceManager.GetString("CogoResultReport_MenuItem", resourceCulture);
            }
        }
        
        public static string CogoResultReport_Title {
            get {
                return ResourceManager.GetString("CogoResultReport_Title", resourceCulture);
            }
        }
        
        public static string CogoResultReport_ToolTip {
            get {
                return ResourceManager.GetString("CogoResultReport_ToolTip", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_AboveReferenceArea2D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_AboveReferenceArea2D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_AboveReferenceArea3D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_AboveReferenceArea3D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_AboveReferenceVolume {
            get {
                return ResourceManager.GetString("ComparisonMapReport_AboveReferenceVolume", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_BelowReferenceArea2D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_BelowReferenceArea2D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_BelowReferenceArea3D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_BelowReferenceArea3D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_BelowReferenceVolume {
            get {
                return ResourceManager.GetString("ComparisonMapReport_BelowReferenceVolume", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ComparisonResults {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ComparisonResults", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_DateTime {
            get {
                return ResourceManager.GetString("ComparisonMapReport_DateTime", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_DifferenceArea2D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_DifferenceArea2D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_DifferenceArea3D {
            get {
                return ResourceManager.GetString("ComparisonMapReport_DifferenceArea3D", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_DifferenceVolume {
            get {
                return ResourceManager.GetString("ComparisonMapReport_DifferenceVolume", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_Distance {
            get {
                return ResourceManager.GetString("ComparisonMapReport_Distance", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_FirstPoint {
            get {
                return ResourceManager.GetString("ComparisonMapReport_FirstPoint", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_Height {
            get {
                return ResourceManager.GetString("ComparisonMapReport_Height", resourceCulture);
            }
        }
    }
}
