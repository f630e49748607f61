namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    public partial class Resources {

        public static string Inspector_Header_StandardDeviation_Longitude {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_Longitude", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Northing {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_Northing", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Omega {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_Omega", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_Phi {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_Phi", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84CartesianX {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84CartesianX", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84CartesianY {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84CartesianY", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84CartesianZ {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84CartesianZ", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84EllipsoidalHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84EllipsoidalHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84Latitude {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84Latitude", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StandardDeviation_WGS84Longitude {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StandardDeviation_WGS84Longitude", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StartTime {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StartTime", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Static_Average_Delta {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Static_Average_Delta", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Static_Average_DeltaHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Static_Average_DeltaHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Static_RootMeanSquareError_Delta {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Static_RootMeanSquareError_Delta", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Static_RootMeanSquareError_DeltaHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Static_RootMeanSquareError_DeltaHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StaticPosition_DeltaEasting {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StaticPosition_DeltaEasting", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StaticPosition_DeltaHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StaticPosition_DeltaHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StaticPosition_DeltaNorthing {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StaticPosition_DeltaNorthing", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Station {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Station", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StationScale {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StationScale", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_StoredStatus {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_StoredStatus", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Foresights {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Foresights", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Foresights_ToolTip {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Foresights_ToolTip", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_SetsOfAngles {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_SetsOfAngles", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_SetsOfAngles_ToolTip {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_SetsOfAngles_ToolTip", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Setup {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Setup", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Setup_ToolTip {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Setup_ToolTip", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Traverse {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Traverse", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tab_Traverse_ToolTip {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tab_Traverse_ToolTip", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Target {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Target", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Target_Centring_Error {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Target_Centring_Error", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Target_Height_Error {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Target_Height_Error", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_TargetHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_TargetHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Task {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Task", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tilt {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tilt", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tilt_Status {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tilt_Status", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_TiltDirection {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_TiltDirection", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_TimeOffset {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_TimeOffset", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_To {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_To", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Tolerance {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Tolerance", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_TotalDistance {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_TotalDistance", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Traverse_Id {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Traverse_Id", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Type {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Type", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_UpperTolerance {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_UpperTolerance", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Use {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Use", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_V {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_V", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VD {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VD", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_Vertical_Angle_SD {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_Vertical_Angle_SD", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VerticalPositionInfo {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VerticalPositionInfo", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VolumeAbove {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VolumeAbove", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VolumeAbove_ByTolerance {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VolumeAbove_ByTolerance", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VolumeBelow {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VolumeBelow", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_VolumeBelow_ByTolerance {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_VolumeBelow_ByTolerance", resourceCulture)));
            }
        }

        public static string Inspector_Header_WGS84_CartesianX {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_CartesianX", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WGS84_CartesianY {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_CartesianY", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WGS84_CartesianZ {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_CartesianZ", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WGS84_EllipsoidalHeight {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_EllipsoidalHeight", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WGS84_Latitude {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_Latitude", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WGS84_Longitude {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WGS84_Longitude", resourceCulture)));
            }
        }
        
        public static string Inspector_Header_WithinTolerance_PercentageAbbreviation {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Header_WithinTolerance_PercentageAbbreviation", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_AcquisitionKind {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_AcquisitionKind", resourceCulture)));
            }
        }

        public static string Inspector_Imaging_All_Images {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_All_Images", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Camera_FocalLength_Millimeter {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Camera_FocalLength_Millimeter", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Camera_Kind {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Camera_Kind", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Camera_Model {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Camera_Model", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Camera_Sensor {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Camera_Sensor", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_CameraConstantX_Millimeter {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_CameraConstantX_Millimeter", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_CameraConstantY_Millimeter {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_CameraConstantY_Millimeter", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_CameraDistortionModel {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_CameraDistortionModel", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_DensePointCloud {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_DensePointCloud", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_DigitalSurfaceModel {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_DigitalSurfaceModel", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_DigitalTerrainModel {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_DigitalTerrainModel", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_DSM_OrthophotoProcessingMode {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_DSM_OrthophotoProcessingMode", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_EventState {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_EventState", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_ExteriorOrientation {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_ExteriorOrientation", resourceCulture)));
            }
        }

        public static string Inspector_Imaging_Geometry_Images {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Geometry_Images", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Georeferenced_Images {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Georeferenced_Images", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_GroundControlPoints {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_GroundControlPoints", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_HostName {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_HostName", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image_Description {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image_Description", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image_Height {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image_Height", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image_Name {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image_Name", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image_OwnerId {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image_OwnerId", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Image_Width {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Image_Width", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_ImageGroup {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_ImageGroup", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_ImageGroup_TotalPointResults {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_ImageGroup_TotalPointResults", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_ImageGroups {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_ImageGroups", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Images {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Images", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_ImagingResults {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_ImagingResults", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_InteriorOrientation {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_InteriorOrientation", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K1 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K1", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K2 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K2", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K3 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K3", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K4 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K4", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K5 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K5", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_K6 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_K6", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_KD1 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_KD1", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_KD2 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_KD2", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_KD3 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_KD3", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_MarkedImagesCount {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_MarkedImagesCount", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_MeanReprojectionError_PixelAbbreviation {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_MeanReprojectionError_PixelAbbreviation", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_NotAssigned_Images {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_NotAssigned_Images", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_OrientationMode {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_OrientationMode", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_OrientationResults {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_OrientationResults", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_OrientedImages {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_OrientedImages", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Orthophoto {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Orthophoto", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P1 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P1", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P2 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P2", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P3 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P3", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P4 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P4", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P5 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P5", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_P6 {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_P6", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_Panoramas {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_Panoramas", resourceCulture)));
            }
        }
        
        public static string Inspector_Imaging_PointResults {
            get {
                return ((string)(Resources.ResourceManager.GetString("Inspector_Imaging_PointResults", resourceCulture)));
            }
        }
    }
}
