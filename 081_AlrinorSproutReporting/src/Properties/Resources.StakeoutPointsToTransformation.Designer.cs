namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string StakeoutPointsReport_Horizontal {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Horizontal", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_HorizontalDistance {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_HorizontalDistance", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_HorizontalDistanceHinge {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_HorizontalDistanceHinge", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Measured {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Measured", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_MenuItem {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_MenuItem", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Northing {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Northing", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Offset {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Offset", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_PointId {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_PointId", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_PositionInfo {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_PositionInfo", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_ReferenceLineId {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_ReferenceLineId", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Rotation {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Rotation", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_SegmentId {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_SegmentId", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_SlopeDistance {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_SlopeDistance", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_SlopeInfo {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_SlopeInfo", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_StakedPoints {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_StakedPoints", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Title {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Title", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_TolerancesSettings {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_TolerancesSettings", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_ToolTip {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_ToolTip", resourceCulture);
            }
        }
        
        public static string StakeoutPointsReport_Vertical {
            get {
                return ResourceManager.GetString("StakeoutPointsReport_Vertical", resourceCulture);
            }
        }
        
        public static string StakeoutPointsToleranceReport_Chainage {
            get {
                return ResourceManager.GetString("StakeoutPointsToleranceReport_Chainage", resourceCulture);
            }
        }
        
        public static string StakeoutPointsToleranceReport_LowerHeightLimit {
            get {
                return ResourceManager.GetString("StakeoutPointsToleranceReport_LowerHeightLimit", resourceCulture);
            }
        }
        
        public static string StakeoutPointsToleranceReport_Station {
            get {
                return ResourceManager.GetString("StakeoutPointsToleranceReport_Station", resourceCulture);
            }
        }
        
        public static string StakeoutPointsToleranceReport_UpperHeightLimit {
            get {
                return ResourceManager.GetString("StakeoutPointsToleranceReport_UpperHeightLimit", resourceCulture);
            }
        }
        
        public static string StandardDeviation_WGS84EllipsoidalHeight {
            get {
                return ResourceManager.GetString("StandardDeviation_WGS84EllipsoidalHeight", resourceCulture);
            }
        }
        
        public static string StandardDeviation_WGS84Latitude {
            get {
                return ResourceManager.GetString("StandardDeviation_WGS84Latitude", resourceCulture);
            }
        }
        
        public static string StandardDeviation_WGS84Longitude {
            get {
                return ResourceManager.GetString("StandardDeviation_WGS84Longitude", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Area {
            get {
                return ResourceManager.GetString("SurfaceReport_Area", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Area2d {
            get {
                return ResourceManager.GetString("SurfaceReport_Area2d", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Area3d {
            get {
                return ResourceManager.GetString("SurfaceReport_Area3d", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Boundaries {
            get {
                return ResourceManager.GetString("SurfaceReport_Boundaries", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Breaklines {
            get {
                return ResourceManager.GetString("SurfaceReport_Breaklines", resourceCulture);
            }
        }
        
        public static string SurfaceReport_DateTime {
            get {
                return ResourceManager.GetString("SurfaceReport_DateTime", resourceCulture);
            }
        }
        
        public static string SurfaceReport_ExclusionAreas {
            get {
                return ResourceManager.GetString("SurfaceReport_ExclusionAreas", resourceCulture);
            }
        }
        
        public static string SurfaceReport_MaxHeight {
            get {
                return ResourceManager.GetString("SurfaceReport_MaxHeight", resourceCulture);
            }
        }
        
        public static string SurfaceReport_MaxTriangleSize {
            get {
                return ResourceManager.GetString("SurfaceReport_MaxTriangleSize", resourceCulture);
            }
        }
        
        public static string SurfaceReport_MenuItem {
            get {
                return ResourceManager.GetString("SurfaceReport_MenuItem", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Method {
            get {
                return ResourceManager.GetString("SurfaceReport_Method", resourceCulture);
            }
        }
        
        public static string SurfaceReport_MinHeight {
            get {
                return ResourceManager.GetString("SurfaceReport_MinHeight", resourceCulture);
            }
        }
        
        public static string SurfaceReport_MinTriangleSize {
            get {
                return ResourceManager.GetString("SurfaceReport_MinTriangleSize", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Nodes {
            get {
                return ResourceManager.GetString("SurfaceReport_Nodes", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Perimeter {
            get {
                return ResourceManager.GetString("SurfaceReport_Perimeter", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Perimeter2d {
            get {
                return ResourceManager.GetString("SurfaceReport_Perimeter2d", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Perimeter3d {
            get {
                return ResourceManager.GetString("SurfaceReport_Perimeter3d", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Points {
            get {
                return ResourceManager.GetString("SurfaceReport_Points", resourceCulture);
            }
        }
        
        public static string SurfaceReport_ReferenceSurfaceId {
            get {
                return ResourceManager.GetString("SurfaceReport_ReferenceSurfaceId", resourceCulture);
            }
        }
        
        public static string SurfaceReport_ScanPoints {
            get {
                return ResourceManager.GetString("SurfaceReport_ScanPoints", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Source {
            get {
                return ResourceManager.GetString("SurfaceReport_Source", resourceCulture);
            }
        }
        
        public static string SurfaceReport_SurfaceId {
            get {
                return ResourceManager.GetString("SurfaceReport_SurfaceId", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Title {
            get {
                return ResourceManager.GetString("SurfaceReport_Title", resourceCulture);
            }
        }
        
        public static string SurfaceReport_ToolTip {
            get {
                return ResourceManager.GetString("SurfaceReport_ToolTip", resourceCulture);
            }
        }
        
        public static string SurfaceReport_ToSurfaceId {
            get {
                return ResourceManager.GetString("SurfaceReport_ToSurfaceId", resourceCulture);
            }
        }
        
        public static string SurfaceReport_TriangleEdges {
            get {
                return ResourceManager.GetString("SurfaceReport_TriangleEdges", resourceCulture);
            }
        }
        
        public static string SurfaceReport_Triangles {
            get {
                return ResourceManager.GetString("SurfaceReport_Triangles", resourceCulture);
            }
        }
        
        public static string Tilt {
            get {
                return ResourceManager.GetString("Tilt", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_DateTime {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_DateTime", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_DifferencesFromReferencePoint {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_DifferencesFromReferencePoint", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_EndTime {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_EndTime", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_MenuItem {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_MenuItem", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_Name {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_Name", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_NumberOfSamples {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_NumberOfSamples", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_PointRole {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_PointRole", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_ReferencePoint {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_ReferencePoint", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_StartTime {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_StartTime", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_Statistics {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_Statistics", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_TimeSeriesInfo {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_TimeSeriesInfo", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_Title {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_Title", resourceCulture);
            }
        }
        
        public static string TimeSeriesPointReport_ToolTip {
            get {
                return ResourceManager.GetString("TimeSeriesPointReport_ToolTip", resourceCulture);
            }
        }
        
        public static string Tolerance {
            get {
                return ResourceManager.GetString("Tolerance", resourceCulture);
            }
        }
        
        public static string TPSObservationsReport_MenuItem {
            get {
                return ResourceManager.GetString("TPSObservationsReport_MenuItem", resourceCulture);
            }
        }
        
        public static string TPSObservationsReport_Title {
            get {
                return ResourceManager.GetString("TPSObservationsReport_Title", resourceCulture);
            }
        }
        
        public static string TPSObservationsReport_ToolTip {
            get {
                return ResourceManager.GetString("TPSObservationsReport_ToolTip", resourceCulture);
            }
        }
        
        public static string TransformationReport_A {
            get {
                return ResourceManager.GetString("TransformationReport_A", resourceCulture);
            }
        }
        
        public static string TransformationReport_B {
            get {
                return ResourceManager.GetString("TransformationReport_B", resourceCulture);
            }
        }
        
        public static string TransformationReport_C {
            get {
                return ResourceManager.GetString("TransformationReport_C", resourceCulture);
            }
        }
        
        public static string TransformationReport_Classical3D {
            get {
                return ResourceManager.GetString("TransformationReport_Classical3D", resourceCulture);
            }
        }
        
        public static string TransformationReport_CommonPoints {
            get {
                return ResourceManager.GetString("TransformationReport_CommonPoints", resourceCulture);
            }
        }
        
        public static string TransformationReport_DateTime {
            get {
                return ResourceManager.GetString("TransformationReport_DateTime", resourceCulture);
            }
        }
        
        public static string TransformationReport_dX {
            get {
                return ResourceManager.GetString("TransformationReport_dX", resourceCulture);
            }
        }
        
        public static string TransformationReport_dY {
            get {
                return ResourceManager.GetString("TransformationReport_dY", resourceCulture);
            }
        }
        
        public static string TransformationReport_dZ {
            get {
                return ResourceManager.GetString("TransformationReport_dZ", resourceCulture);
            }
        }
        
        public static string TransformationReport_Easting {
            get {
                return ResourceManager.GetString("TransformationReport_Easting", resourceCulture);
            }
        }
        
        public static string TransformationReport_EllipsoidHeight {
            get {
                return ResourceManager.GetString("TransformationReport_EllipsoidHeight", resourceCulture);
            }
        }
        
        public static string TransformationReport_HeightMode {
            get {
                return ResourceManager.GetString("TransformationReport_HeightMode", resourceCulture);
            }
        }
        
        public static string TransformationReport_LatitudeOfOrigin {
            get {
                return ResourceManager.GetString("TransformationReport_LatitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string TransformationReport_LongitudeOfOrigin {
            get {
                return ResourceManager.GetString("TransformationReport_LongitudeOfOrigin", resourceCulture);
            }
        }
        
        public static string TransformationReport_MenuItem {
            get {
                return ResourceManager.GetString("TransformationReport_MenuItem", resourceCulture);
            }
        }
        
        public static string TransformationReport_ModelKind {
            get {
                return ResourceManager.GetString("TransformationReport_ModelKind", resourceCulture);
            }
        }
        
        public static string TransformationReport_Northing {
            get {
                return ResourceManager.GetString("TransformationReport_Northing", resourceCulture);
            }
        }
        
        public static string TransformationReport_OneStep {
            get {
                return ResourceManager.GetString("TransformationReport_OneStep", resourceCulture);
            }
        }
        
        public static string TransformationReport_OrthoHeight {
            get {
                return ResourceManager.GetString("TransformationReport_OrthoHeight", resourceCulture);
            }
        }
        
        public static string TransformationReport_PointId {
            get {
                return ResourceManager.GetString("TransformationReport_PointId", resourceCulture);
            }
        }
        
        public static string TransformationReport_PointIdA {
            get {
                return ResourceManager.GetString("TransformationReport_PointIdA", resourceCulture);
            }
        }
        
        public static string TransformationReport_PointIdB {
            get {
                return ResourceManager.GetString("TransformationReport_PointIdB", resourceCulture);
            }
        }
        
        public static string TransformationReport_PointRole {
            get {
                return ResourceManager.GetString("TransformationReport_PointRole", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualEasting {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualEasting", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualHeight {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualHeight", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualNorthing {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualNorthing", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualX {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualX", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualY {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualY", resourceCulture);
            }
        }
        
        public static string TransformationReport_ResidualZ {
            get {
                return ResourceManager.GetString("TransformationReport_ResidualZ", resourceCulture);
            }
        }
        
        public static string TransformationReport_Rotation {
            get {
                return ResourceManager.GetString("TransformationReport_Rotation", resourceCulture);
            }
        }
        
        public static string TransformationReport_RotationOriginX {
            get {
                return ResourceManager.GetString("TransformationReport_RotationOriginX", resourceCulture);
            }
        }
        
        public static string TransformationReport_RotationOriginY {
            get {
                return ResourceManager.GetString("TransformationReport_RotationOriginY", resourceCulture);
            }
        }
        
        public static string TransformationReport_RotationOriginZ {
            get {
                return ResourceManager.GetString("TransformationReport_RotationOriginZ", resourceCulture);
            }
        }
        
        public static string TransformationReport_Rx {
            get {
                return ResourceManager.GetString("TransformationReport_Rx", resourceCulture);
            }
        }
        
        public static string TransformationReport_Ry {
            get {
                return ResourceManager.GetString("TransformationReport_Ry", resourceCulture);
            }
        }
        
        public static string TransformationReport_Rz {
            get {
                return ResourceManager.GetString("TransformationReport_Rz", resourceCulture);
            }
        }
        
        public static string TransformationReport_Scale {
            get {
                return ResourceManager.GetString("TransformationReport_Scale", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_CommonPoints {
            get {
                return ResourceManager.GetString("TransformationReport_Section_CommonPoints", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_Datum_Parameters {
            get {
                return ResourceManager.GetString("TransformationReport_Section_Datum_Parameters", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_Parameters {
            get {
                return ResourceManager.GetString("TransformationReport_Section_Parameters", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_Projection_Parameters {
            get {
                return ResourceManager.GetString("TransformationReport_Section_Projection_Parameters", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_Residuals {
            get {
                return ResourceManager.GetString("TransformationReport_Section_Residuals", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_SystemA {
            get {
                return ResourceManager.GetString("TransformationReport_Section_SystemA", resourceCulture);
            }
        }
        
        public static string TransformationReport_Section_SystemB {
            get {
                return ResourceManager.GetString("TransformationReport_Section_SystemB", resourceCulture);
            }
        }
        
        public static string TransformationReport_Title {
            get {
                return ResourceManager.GetString("TransformationReport_Title", resourceCulture);
            }
        }
        
        public static string TransformationReport_ToolTip {
            get {
                return ResourceManager.GetString("TransformationReport_ToolTip", resourceCulture);
            }
        }
        
        public static string TransformationReport_TwoStep {
            get {
                return ResourceManager.GetString("TransformationReport_TwoStep", resourceCulture);
            }
        }
    }
}
