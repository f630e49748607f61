namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string MvsProcessing_DigitalSurfaceModel_TriangleSize {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345380), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Vertices {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(345476))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orientation_Optimization {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345564), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orientation_Orientation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345644), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_BlendingMode {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345722), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_DateTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345800), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_DeltaX {
            get {
                return ResourceManager.GetString(((string)(ResolveString(345870))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orthophoto_DeltaY {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(345936), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_DeltaZ {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(346002))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orthophoto_DensePointCloud {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346068), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_Description {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346152), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_DigitalSurfaceModel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346228), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_EnableColourCorrection {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(346320))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orthophoto_EnableHoleFilling {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346418), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_Height {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346506), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_ImageGroup {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(346572), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_ImageProperties {
            get {
                return ResourceManager.GetString(((string)(ResolveString(346646))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orthophoto_Optimisation {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(346730))), resourceCulture);
            }
        }
        
        public static string MvsProcessing_Orthophoto_Orientation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346808), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_Orthophoto {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346884), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_OrthophotoId {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(346958), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_ProcessingResolution {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347036), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_Resolution {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.TokenResolver.Resolve(347130), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_RotationX {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(347204), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_RotationY {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(347276), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_SurfaceId {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347348), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_SurfaceKind {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347420), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_TransformationParameters {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(347496), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_Width {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(347598), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_XPixelSize {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347662), resourceCulture)));
            }
        }
        
        public static string MvsProcessing_Orthophoto_YPixelSize {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(347736), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDensePointCloudReport_MenuItem {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347810), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDensePointCloudReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347900), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDensePointCloudReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(347984), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDigitalSurfaceModelReport_MenuItem {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(348072), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDigitalSurfaceModelReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(348170), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDigitalSurfaceModelReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(348262), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDSMAndOrthophotoReport_MenuItem {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.TokenResolver.Resolve(348358), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDSMAndOrthophotoReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(348450), resourceCulture)));
            }
        }
        
        public static string MvsProcessingDSMAndOrthophotoReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(348536), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model1 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(348626), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model1_Parameter {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(348748), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model2 {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.TokenResolver.Resolve(348890), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model2_Parameter {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(349012), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model3 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(349154), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model3_Parameter {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(349276), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model4 {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(349418), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model4_Parameter {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(349540))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model5 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(349682), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Model5_Parameter {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(349804))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_None {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(349946), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_None_Parameter {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(350064))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Unknown {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(350202), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_CameraDistortionModel_Unknown_Parameter {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(350326), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_FocalLengthComputationKind_NoCompute {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(350470))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_FocalLengthComputationKind_One {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(350608))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_FocalLengthComputationKind_Two {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(350734))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_MenuItem {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(350860), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_OptimisationKind_Automatic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(350942), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_OptimisationKind_UserDefined {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(351060), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_PrincipalPointComputationKind_Compute {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(351182), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_PrincipalPointComputationKind_NoCompute {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(351322))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(351466), resourceCulture)));
            }
        }
        
        public static string MvsProcessingOrientationReport_ToolTip {
            get {
                return ResourceManager.GetString(((string)(ResolveString(351542))), resourceCulture);
            }
        }
        
        public static string MvsProcessingOrientationReport_Unknown {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(351622), resourceCulture)));
            }
        }
        
        public static string MvsProcessingResult_NoDataFound {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(351702), resourceCulture)));
            }
        }
        
        public static string MvsProcessingSummaryReport_MenuItem {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(351768), resourceCulture)));
            }
        }
        
        public static string MvsProcessingSummaryReport_Title {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(351842), resourceCulture)));
            }
        }
        
        public static string MvsProcessingSummaryReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(351910), resourceCulture)));
            }
        }
        
        public static string NetworkAdjustmentReport_MenuItem {
            get {
                return ResourceManager.GetString(ResourceKeys.TokenResolver.Resolve(351982), resourceCulture);
            }
        }
        
        public static string NetworkAdjustmentReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(352050), resourceCulture)));
            }
        }
        
        public static string NetworkAdjustmentReport_ToolTip {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(352112), resourceCulture)));
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString(ResourceKeys.TokenResolver.Resolve(352178), resourceCulture);
            }
        }
        
        public static string NormalizedMedianAbsoluteDeviation_ForCheckPoints_Abbreviation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(352190), resourceCulture)));
            }
        }
        
        public static string NormalizedMedianAbsoluteDeviation_ForControlPoints_Abbreviation {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(352316))), resourceCulture);
            }
        }
        
        public static string OrdinateName_Easting {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(352446), resourceCulture)));
            }
        }
        
        public static string OrdinateName_Northing {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(352490), resourceCulture)));
            }
        }
        
        public static string OrdinateName_X {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(352536), resourceCulture)));
            }
        }
        
        public static string OrdinateName_Y {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(352568), resourceCulture)));
            }
        }
        
        public static string OrdinateName_Z {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(352600), resourceCulture)));
            }
        }
        
        public static string OrientationSettings {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(352632), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibration_DoNotCompute {
            get {
                return ((string)(GetResourceString(ResourceManager, ResourceKeys.TokenResolver.Resolve(352674), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(352778), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation_DistortionModel {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(352880), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation_DistortionModel_Parameters {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353014), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation_NumberOfEstimatedFocalLengths {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353170), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation_OptimisationMode {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353332), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraCalibrationOptimisation_PrincipalPoint {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353468), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CameraPoseAccuracy {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(353600), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_CheckPointTolerances {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353680), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_ComputeStandardDeviations {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(353764), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_ControlPointAccuracy1D {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(353858), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_ControlPointAccuracy2D {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(353946), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_ControlsPointMarkingAccuracy {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(354034))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_FeatureGenerator {
            get {
                return ResourceManager.GetString(((string)(ResolveString(354134))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_FocalLength {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(354210), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_General {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(354276), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_OrientationMode {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(354334))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_ProcessingResolution {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(354408))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_RMSEEasting {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(354492))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_RMSEHeight {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(354558), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_RMSEHorizontal {
            get {
                return ResourceManager.GetString(((string)(ResolveString(354622))), resourceCulture);
            }
        }
        
        public static string OrientationSettings_RMSENorthing {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(354694), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_SelectedCameraCalibration {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(354762), resourceCulture)));
            }
        }
        
        public static string OrientationSettings_ToleranceChecks {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.TokenResolver.Resolve(354856), resourceCulture);
            }
        }
        
        public static string OrientationSettings_UsedCameraCalibration {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(354930), resourceCulture)));
            }
        }
        
        public static string PointsHistoryReport_MenuItem {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(355016), resourceCulture)));
            }
        }
        
        public static string PointsHistoryReport_Title {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(355076), resourceCulture)));
            }
        }
        
        public static string PointsHistoryReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(355130), resourceCulture)));
            }
        }
        
        public static string PointsQualityReport_MenuItem {
            get {
                return ((string)(GetResourceString(ResourceManager, ResolveString(355188), resourceCulture)));
            }
        }
        
        public static string PointsQualityReport_Title {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResolveString(355248), resourceCulture)));
            }
        }
        
        public static string PointsQualityReport_ToolTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), ResourceKeys.TokenResolver.Resolve(355302), resourceCulture)));
            }
        }
        
        public static string PointsReport_1DQuality {
            get {
                return ((global::System.Resources.ResourceManager)(GetResourceManager())).GetString(((string)(ResolveString(355360))), resourceCulture);
            }
        }
        
        public static string PointsReport_2DQuality {
            get {
                return ResourceManager.GetString(((string)(ResolveString(355408))), resourceCulture);
            }
        }
    }
}
