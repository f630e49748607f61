namespace Alrinor.Sprout.Windows.Components.Imaging.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Imaging.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AverageHeightMode_HeightShift {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(8896), resourceCulture)));
            }
        }

        public static string FocalLengthComputationKind_NoCompute {
            get {
                return ResourceManager.GetString((string)GetResourceKey(8958), resourceCulture);
            }
        }

        public static string FocalLengthComputationKind_One {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9034), resourceCulture);
            }
        }

        public static string FocalLengthComputationKind_Two {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9098), resourceCulture);
            }
        }

        public static string FocalLengthComputationKind_Unknown {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9162), resourceCulture);
            }
        }

        public static string Header_CartesianX {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9234), resourceCulture);
            }
        }

        public static string Header_CartesianY {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9272), resourceCulture);
            }
        }

        public static string Header_CartesianZ {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9310), resourceCulture)));
            }
        }

        public static string Header_Code {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9348), resourceCulture);
            }
        }

        public static string Header_CodeAttributes {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9374), resourceCulture)));
            }
        }

        public static string Header_CodeDescription {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9420), resourceCulture)));
            }
        }

        public static string Header_CodeGroup {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9468), resourceCulture)));
            }
        }

        public static string Header_CodeInfo {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9504), resourceCulture)));
            }
        }

        public static string Header_DateTime {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9538), resourceCulture)));
            }
        }

        public static string Header_EllipsoidalHeight {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9572), resourceCulture)));
            }
        }

        public static string Header_GeoidSeparation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9624), resourceCulture)));
            }
        }

        public static string Header_Latitude {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9672), resourceCulture)));
            }
        }

        public static string Header_Longitude {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9706), resourceCulture)));
            }
        }

        public static string Header_ObservationCount {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9742), resourceCulture)));
            }
        }

        public static string Header_PointAnnotations {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9792), resourceCulture)));
            }
        }

        public static string Header_PointClass {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9842), resourceCulture)));
            }
        }

        public static string Header_PointID {
            get {
                return ResourceManager.GetString((string)GetResourceKey(9880), resourceCulture);
            }
        }

        public static string Header_Quality_1D {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9912), resourceCulture)));
            }
        }

        public static string Header_Quality_2D {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9950), resourceCulture)));
            }
        }

        public static string Header_Quality_3D {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(9988), resourceCulture)));
            }
        }

        public static string Header_Source {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10026), resourceCulture)));
            }
        }

        public static string Header_StandardDeviation {
            get {
                return ResourceManager.GetString((string)GetResourceKey(10056), resourceCulture);
            }
        }

        public static string Header_WGS84_CartesianX {
            get {
                return ResourceManager.GetString((string)GetResourceKey(10108), resourceCulture);
            }
        }

        public static string Header_WGS84_CartesianY {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10158), resourceCulture)));
            }
        }

        public static string Header_WGS84_CartesianZ {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10208), resourceCulture)));
            }
        }

        public static string Header_WGS84_EllipsoidalHeight {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10258), resourceCulture)));
            }
        }

        public static string Header_WGS84_Latitude {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10322), resourceCulture)));
            }
        }

        public static string Header_WGS84_Longitude {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10368), resourceCulture)));
            }
        }

        public static string ImageFilterKind_None {
            get {
                return ResourceManager.GetString((string)GetResourceKey(10416), resourceCulture);
            }
        }

        public static string ImageFilterKind_Observation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10460), resourceCulture)));
            }
        }

        public static string ImageFilterKind_Reprojection {
            get {
                return ResourceManager.GetString((string)GetResourceKey(10518), resourceCulture);
            }
        }

        public static string ImageFilterKind_Undefined {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10578), resourceCulture)));
            }
        }

        public static string ImageGroupView_Quarter {
            get {
                return ResourceManager.GetString((string)GetResourceKey(10632), resourceCulture);
            }
        }

        public static string ImageGroupView_Quarter_ScreenTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10680), resourceCulture)));
            }
        }

        public static string ImageGroupView_Single {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10748), resourceCulture)));
            }
        }

        public static string ImageGroupView_Single_ScreenTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10794), resourceCulture)));
            }
        }

        public static string ImageGroupView_SplitVertically {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10860), resourceCulture)));
            }
        }

        public static string ImageGroupView_SplitVertically_ScreenTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(10924), resourceCulture)));
            }
        }

        public static string ImageGroupViewer_3DQualityLabel {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11008), resourceCulture);
            }
        }

        public static string ImageGroupViewer_ClosePointTable {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11074), resourceCulture)));
            }
        }

        public static string ImageGroupViewer_DisplayName {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11142), resourceCulture)));
            }
        }

        public static string ImageGroupViewer_Empty_Header {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11202), resourceCulture);
            }
        }

        public static string ImageGroupViewer_MarkingNumber {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11264), resourceCulture)));
            }
        }

        public static string ImageGroupViewer_OpenPointTable {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11328), resourceCulture);
            }
        }

        public static string ImageGroupViewer_Search {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11394), resourceCulture);
            }
        }

        public static string ImageGroupViewer_SelectStation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11444), resourceCulture)));
            }
        }

        public static string ImageViewerDocking_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11508), resourceCulture)));
            }
        }

        public static string Imaging {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11560), resourceCulture);
            }
        }

        public static string Imaging_Group_MvsProcessing_Button_DensePointCloud {
            get {
                return ResourceManager.GetString((string)GetResourceKey(11578), resourceCulture);
            }
        }

        public static string Imaging_Group_MvsProcessing_Button_DSMOrthophoto {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11682), resourceCulture)));
            }
        }

        public static string Imaging_Group_MvsProcessing_Button_MarkGroundControlPoints {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11782), resourceCulture)));
            }
        }

        public static string Imaging_Group_MvsProcessing_Button_RemoveOrientation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(11902), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Assign {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12010), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Cancel {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12064), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Finalize {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12118), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Link_Lines {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12176), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Link_LinesAndAreas {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12238), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Link_Points {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12316), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Name {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12380), resourceCulture)));
            }
        }

        public static string Imaging_Link_Image_Unassign {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12430), resourceCulture)));
            }
        }

        public static string ImagingTab_ImageGroup_Image_LinesAreas {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12488), resourceCulture)));
            }
        }

        public static string ImagingTab_ImageGroup_Image_Points {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12568), resourceCulture)));
            }
        }

        public static string MvsProcessing_StartRequirements_Message {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12640), resourceCulture)));
            }
        }

        public static string MvsProcessingSettings {
            get {
                return ResourceManager.GetString((string)GetResourceKey(1024), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsButton_Cancel {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12722), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsButton_Ok {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12794), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CameraCalibrationOptimisation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12858), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CameraCalibrationOptimisation_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(12982), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CameraDistortionModel_DoNotCompute {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(13122), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CameraPoseAccuracy {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(13256), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CameraPoseAccuracy_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(13358), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_CheckPointTolerances {
            get {
                return ResourceManager.GetString((string)GetResourceKey(13476), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_Computation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(13582), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy1D {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(13670), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy1D_ToolTip {
            get {
                return ResourceManager.GetString((string)GetResourceKey(13780), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy2D {
            get {
                return ResourceManager.GetString((string)GetResourceKey(13906), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy2D_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14016), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy3D {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14142), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointAccuracy3D_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14252), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointMarkingAccuracy {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14378), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ControlPointMarkingAccuracy_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14498), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DensePointCloud {
            get {
                return ResourceManager.GetString((string)GetResourceKey(14634), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_DensePointCloud_FilteringThreshold {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14730), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DensePointCloud_FilteringThreshold_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(14864), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DensePointCloud_MinimumNumberOfMatchesPerPoint {
            get {
                return ResourceManager.GetString((string)GetResourceKey(15014), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_DensePointCloud_MinimumNumberOfMatchesPerPoint_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15172), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DistortionModel {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15346), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DistortionModel_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15442), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DSMAndOrthophoto {
            get {
                return ResourceManager.GetString((string)GetResourceKey(15554), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_DSMAndOrthophoto_OrthophotoResolution {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15652), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DSMAndOrthophoto_OrthophotoResolution_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15792), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DSMAndOrthophoto_TriangleSize {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(15948), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_DSMAndOrthophoto_TriangleSize_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16072), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_FeatureGenerator {
            get {
                return ResourceManager.GetString((string)GetResourceKey(16212), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_FocalLength {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16310), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_FocalLength_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16398), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_General {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16502), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_OptimisationMode {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16582), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_Orientation {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16680), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_OrientationMode {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16768), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_OrientationMode_Tooltip {
            get {
                return ResourceManager.GetString((string)GetResourceKey(16864), resourceCulture);
            }
        }

        public static string MvsProcessingSettingsParameter_OrthophotoProcessingMode {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(16976), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_OrthophotoProcessingMode_Tooltip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17090), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_Parameters {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17220), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_PrincipalPoint {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17306), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_PrincipalPoint_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17400), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ProcessingResolution {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17510), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_ProcessingResolution_Tooltip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17616), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_Resolution {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17738), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_RMSE_Easting {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17824), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_RMSE_ENHH_ToolTip {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(17914), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_RMSE_Height {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18014), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_RMSE_Horizontal {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18102), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_RMSE_Northing {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18198), resourceCulture)));
            }
        }

        public static string MvsProcessingSettingsParameter_StoreResultsImmediately {
            get {
                return ResourceManager.GetString((string)GetResourceKey(18290), resourceCulture);
            }
        }

        public static string OptimisationKind_Automatic {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18402), resourceCulture)));
            }
        }

        public static string OptimisationKind_Unknown {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18458), resourceCulture)));
            }
        }

        public static string OptimisationKind_UserDefined {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18510), resourceCulture)));
            }
        }

        public static string PrincipalPointComputationKind_Compute {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18570), resourceCulture)));
            }
        }

        public static string PrincipalPointComputationKind_NoCompute {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18648), resourceCulture)));
            }
        }

        public static string PrincipalPointComputationKind_Unknown {
            get {
                return ResourceManager.GetString((string)GetResourceKey(18730), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging {
            get {
                return ResourceManager.GetString((string)GetResourceKey(18808), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups {
            get {
                return ResourceManager.GetString((string)GetResourceKey(18846), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_AddToImageGroup {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(18920), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_AddToImageGroup_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19040), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_AddToImageGroup_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19204), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewImageGroup {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19356), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewImageGroup_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19472), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewImageGroup_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19632), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewStereoPoint {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(19780), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewStereoPoint_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(19898), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_NewStereoPoint_ScreenTip_Title {
            get {
                return ResourceManager.GetString((string)GetResourceKey(20060), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_RemoveFromImageGroup {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20210), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_RemoveFromImageGroup_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20340), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_ImageGroups_Button_RemoveFromImageGroup_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20514), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_Images {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20676), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_LinkImage {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20740), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_LinkImage_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20838), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_LinkImage_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(20980), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_UnLinkImage {
            get {
                return ResourceManager.GetString((string)GetResourceKey(21110), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_UnLinkImage_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(21212), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_Images_Button_UnLinkImage_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(21358), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(21492), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_AddControlPoints {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(21570), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_AddControlPoints_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(21696), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_AddControlPoints_ScreenTip_Title {
            get {
                return ResourceManager.GetString((string)GetResourceKey(21866), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_DensePointCloud_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(22024), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_DensePointCloud_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(22192), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_DSMOrthophoto_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(22348), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_DSMOrthophoto_ScreenTip_Title {
            get {
                return ResourceManager.GetString((string)GetResourceKey(22512), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Optimise {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(22664), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Optimise_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(22774), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Optimise_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(22928), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Orientate {
            get {
                return ResourceManager.GetString((string)GetResourceKey(23070), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Orientate_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(23182), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Orientate_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(23338), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Remove {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(23482), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Remove_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(23588), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Remove_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(23738), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Reports {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(23876), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Reports_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(23984), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Reports_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24136), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Settings {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24276), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Settings_ScreenTip_Description {
            get {
                return ResourceManager.GetString((string)GetResourceKey(24386), resourceCulture);
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Settings_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24540), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Store {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24682), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Store_ScreenTip_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24786), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessing_Button_Store_ScreenTip_Title {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(24934), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessingReports {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25070), resourceCulture)));
            }
        }

        public static string RibbonTab_Imaging_Group_MvsProcessingSettings {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25162), resourceCulture)));
            }
        }

        public static string RibbonTabHomeGroupImages_Georeference_Wizard {
            get {
                return ResourceManager.GetString((string)GetResourceKey(25256), resourceCulture);
            }
        }

        public static string RibbonTabHomeGroupImages_Georeference_Wizard_Description {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25348), resourceCulture)));
            }
        }

        public static string RibbonTabImagingGroupView_Header {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25464), resourceCulture)));
            }
        }

        public static string SelectTechnicalPoint_Search {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25532), resourceCulture)));
            }
        }

        public static string StationViewer_ContextMenu_NewPoint {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25590), resourceCulture)));
            }
        }

        public static string StationViewer_ContextMenu_RemovePoint {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25662), resourceCulture)));
            }
        }

        public static string StationViewer_ContextMenu_Zoom100 {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25740), resourceCulture)));
            }
        }

        public static string StationViewer_ContextMenu_ZoomAll {
            get {
                return ((string)(ResourceManager.GetString((string)GetResourceKey(25810), resourceCulture)));
            }
        }

        internal static object GetResourceKey(int id) {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
        }
    }
}
