namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {

        public static string ComparisonMapReport_InspectionDirection {
            get {
                return ResourceManager.GetString("ComparisonMapReport_InspectionDirection", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_InspectionDirection_AlongHeight {
            get {
                return ResourceManager.GetString("ComparisonMapReport_InspectionDirection_AlongHeight", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_InspectionDirection_Perpendicular {
            get {
                return ResourceManager.GetString("ComparisonMapReport_InspectionDirection_Perpendicular", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_InstrumentHeight {
            get {
                return ResourceManager.GetString("ComparisonMapReport_InstrumentHeight", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_InstrumentType {
            get {
                return ResourceManager.GetString("ComparisonMapReport_InstrumentType", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_LowerTolerance {
            get {
                return ResourceManager.GetString("ComparisonMapReport_LowerTolerance", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_MaxValue {
            get {
                return ResourceManager.GetString("ComparisonMapReport_MaxValue", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_MeasuredCount {
            get {
                return ResourceManager.GetString("ComparisonMapReport_MeasuredCount", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_MeasuredPointList {
            get {
                return ResourceManager.GetString("ComparisonMapReport_MeasuredPointList", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_MenuItem {
            get {
                return ResourceManager.GetString("ComparisonMapReport_MenuItem", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_MinValue {
            get {
                return ResourceManager.GetString("ComparisonMapReport_MinValue", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_OutOfTolerance {
            get {
                return ResourceManager.GetString("ComparisonMapReport_OutOfTolerance", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_OutOfToleranceCount {
            get {
                return ResourceManager.GetString("ComparisonMapReport_OutOfToleranceCount", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_PointCloud {
            get {
                return ResourceManager.GetString("ComparisonMapReport_PointCloud", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_PointCloudGroup {
            get {
                return ResourceManager.GetString("ComparisonMapReport_PointCloudGroup", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_PointId {
            get {
                return ResourceManager.GetString("ComparisonMapReport_PointId", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_PointRole {
            get {
                return ResourceManager.GetString("ComparisonMapReport_PointRole", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_PointSource {
            get {
                return ResourceManager.GetString("ComparisonMapReport_PointSource", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferenceCount {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferenceCount", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferenceHorizontalPlane {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferenceHorizontalPlane", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferenceIfcObjects {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferenceIfcObjects", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferencePlane {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferencePlane", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferencePointCloud {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferencePointCloud", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferencePointCloudGroup {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferencePointCloudGroup", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferencePointCloudSelection {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferencePointCloudSelection", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ReferenceVerticalPlane {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ReferenceVerticalPlane", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_Results {
            get {
                return ResourceManager.GetString("ComparisonMapReport_Results", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_SecondPoint {
            get {
                return ResourceManager.GetString("ComparisonMapReport_SecondPoint", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_StandardDeviation {
            get {
                return ResourceManager.GetString("ComparisonMapReport_StandardDeviation", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ThirdPoint {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ThirdPoint", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_Title {
            get {
                return ResourceManager.GetString("ComparisonMapReport_Title", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ToolTip {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ToolTip", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ToPointCloud {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ToPointCloud", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ToPointCloudGroup {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ToPointCloudGroup", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_ToPointCloudSelection {
            get {
                return ResourceManager.GetString("ComparisonMapReport_ToPointCloudSelection", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_UpperTolerance {
            get {
                return ResourceManager.GetString("ComparisonMapReport_UpperTolerance", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_VariousDates {
            get {
                return ResourceManager.GetString("ComparisonMapReport_VariousDates", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_WithinTolerance {
            get {
                return ResourceManager.GetString("ComparisonMapReport_WithinTolerance", resourceCulture);
            }
        }
        
        public static string ComparisonMapReport_WithinToleranceCount {
            get {
                return ResourceManager.GetString("ComparisonMapReport_WithinToleranceCount", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CoordinateType {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CoordinateType", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CoordinateType_Geodetic {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CoordinateType_Geodetic", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CoordinateType_Grid {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CoordinateType_Grid", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CSCS_DatumKind {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CSCS_DatumKind", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CSCS_InterpolationKind {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CSCS_InterpolationKind", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CSCS_Kind {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CSCS_Kind", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CSCS_OriginalFileName {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CSCS_OriginalFileName", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_CSCSModel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_CSCSModel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Easting {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Easting", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Ellipsoid {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Ellipsoid", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Ellipsoid_ReciprocalFlattening {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Ellipsoid_ReciprocalFlattening", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Ellipsoid_SemiMajotAxis {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Ellipsoid_SemiMajotAxis", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Geoid_ApplyOnLocalSide {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Geoid_ApplyOnLocalSide", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Geoid_Description {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Geoid_Description", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Geoid_InterpolationType {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Geoid_InterpolationType", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_GeoidModel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_GeoidModel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Latitude {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Latitude", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Longitude {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Longitude", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_MainSection {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_MainSection", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_MenuItem {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_MenuItem", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_NE {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_NE", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_None {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_None", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Northing {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Northing", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_NotAvailable {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_NotAvailable", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Angle {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Angle", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_AngleKind {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_AngleKind", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_CentralMeridian {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_CentralMeridian", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_DeltaEasting {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_DeltaEasting", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_DeltaNorthing {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_DeltaNorthing", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_FalseEasting {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_FalseEasting", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_FalseNorthing {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_FalseNorthing", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_FirstParallel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_FirstParallel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Hemisphere {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Hemisphere", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_LatitudeOfOrigin {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_LatitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Scale {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Scale", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_ScaleAtOrigin {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_ScaleAtOrigin", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_SecondParallel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_SecondParallel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_CassiniSoldner {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_CassiniSoldner", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_Customized {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_Customized", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_DoubleStereographic {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_DoubleStereographic", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_Lambert {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_Lambert", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_Lambert2 {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_Lambert2", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_Mercator {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_Mercator", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_ObliqueMercator {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_ObliqueMercator", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_PolarStereographic {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_PolarStereographic", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_RectifiedSkewedOrthometric {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_RectifiedSkewedOrthometric", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_TransverseMercator {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_TransverseMercator", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_TransverseMercatorSRS {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_TransverseMercatorSRS", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_Type_Utm {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_Type_Utm", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_ZoneNumber {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_ZoneNumber", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Projection_ZoneWidth {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Projection_ZoneWidth", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_ProjectionType {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_ProjectionType", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_ResidualDistribution {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_ResidualDistribution", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Section_CSCSModel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Section_CSCSModel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Section_Ellipsoid {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Section_Ellipsoid", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Section_GeoidModel {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Section_GeoidModel", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Section_Projection {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Section_Projection", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Section_Summary {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Section_Summary", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Spacing {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Spacing", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Spacing_EW {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Spacing_EW", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Spacing_NS {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Spacing_NS", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_SW {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_SW", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Title {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Title", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_ToolTip {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_ToolTip", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_Transformation {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_Transformation", resourceCulture);
            }
        }
        
        public static string CoordinateSystemsReport_TransformationType {
            get {
                return ResourceManager.GetString("CoordinateSystemsReport_TransformationType", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_ColorRamp_LowerTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_ColorRamp_LowerTolerance", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_ColorRamp_UpperTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_ColorRamp_UpperTolerance", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_ColorRamp_WithinTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_ColorRamp_WithinTolerance", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_CutArea2D {
            get {
                return ResourceManager.GetString("CutFillMapReport_CutArea2D", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_CutFactor {
            get {
                return ResourceManager.GetString("CutFillMapReport_CutFactor", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_CutFillResults {
            get {
                return ResourceManager.GetString("CutFillMapReport_CutFillResults", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_CutFillResults_Including_MaterialFactors {
            get {
                return ResourceManager.GetString("CutFillMapReport_CutFillResults_Including_MaterialFactors", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_CutVolume {
            get {
                return ResourceManager.GetString("CutFillMapReport_CutVolume", resourceCulture);
            }
        }
        
        public static string CutFillMapReport_DifferenceArea2D {
            get {
                return ResourceManager.GetString("CutFillMapReport_DifferenceArea2D", resourceCulture);
            }
        }
    }
}
