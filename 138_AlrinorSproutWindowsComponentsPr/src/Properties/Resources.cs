namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static string Abbreviation_Second {
            get {
                return ResourceManager.GetString("Abbreviation_Second", resourceCulture);
            }
        }
        
        public static string Block {
            get {
                return ResourceManager.GetString("Block", resourceCulture);
            }
        }
        
        public static string CodeAttribute_AttributeType {
            get {
                return ResourceManager.GetString("CodeAttribute_AttributeType", resourceCulture);
            }
        }
        
        public static string CodeAttribute_ChoiseList {
            get {
                return ResourceManager.GetString("CodeAttribute_ChoiseList", resourceCulture);
            }
        }
        
        public static string CodeAttribute_Default_Value {
            get {
                return ResourceManager.GetString("CodeAttribute_Default_Value", resourceCulture);
            }
        }
        
        public static string CodeAttribute_Range_From {
            get {
                return ResourceManager.GetString("CodeAttribute_Range_From", resourceCulture);
            }
        }
        
        public static string CodeAttribute_Range_To {
            get {
                return ResourceManager.GetString("CodeAttribute_Range_To", resourceCulture);
            }
        }
        
        public static string CodeAttribute_ValueRegion {
            get {
                return ResourceManager.GetString("CodeAttribute_ValueRegion", resourceCulture);
            }
        }
        
        public static string CodeAttribute_ValueTyoe {
            get {
                return ResourceManager.GetString("CodeAttribute_ValueTyoe", resourceCulture);
            }
        }
        
        public static string ComparisonMapReference_FreePlane_ToolTip {
            get {
                return ResourceManager.GetString("ComparisonMapReference_FreePlane_ToolTip", resourceCulture);
            }
        }
        
        public static string ComparisonMapReference_HorizontalPlane_ToolTip {
            get {
                return ResourceManager.GetString("ComparisonMapReference_HorizontalPlane_ToolTip", resourceCulture);
            }
        }
        
        public static string ComparisonMapReference_VerticalPlane_ToolTip {
            get {
                return ResourceManager.GetString("ComparisonMapReference_VerticalPlane_ToolTip", resourceCulture);
            }
        }
        
        public static string CreateNewAlignmentPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Chainage {
            get {
                return ResourceManager.GetString("CreateNewAlignmentPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Chainage", resourceCulture);
            }
        }
        
        public static string CreateNewAlignmentPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Station {
            get {
                return ResourceManager.GetString("CreateNewAlignmentPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Station", resourceCulture);
            }
        }
        
        public static string CreateNewAlignmentPropertyDefinition_StationOrChainage {
            get {
                return ResourceManager.GetString("CreateNewAlignmentPropertyDefinition_StationOrChainage", resourceCulture);
            }
        }
        
        public static string CreateNewRaodPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Chainage {
            get {
                return ResourceManager.GetString("CreateNewRaodPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Chainage", resourceCulture);
            }
        }
        
        public static string CreateNewRaodPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Station {
            get {
                return ResourceManager.GetString("CreateNewRaodPropertyDefinition_StartStationOrChainage_InfrastructureStationLabelKind_Station", resourceCulture);
            }
        }
        
        public static string CreatePoint_NewPointOne {
            get {
                return ResourceManager.GetString("CreatePoint_NewPointOne", resourceCulture);
            }
        }
        
        public static string CscsFieldFile_FileExtension {
            get {
                return ResourceManager.GetString("CscsFieldFile_FileExtension", resourceCulture);
            }
        }
        
        public static string CscsFieldFile_FilterName {
            get {
                return ResourceManager.GetString("CscsFieldFile_FilterName", resourceCulture);
            }
        }
        
        public static string DockingView_Header_Properties {
            get {
                return ResourceManager.GetString("DockingView_Header_Properties", resourceCulture);
            }
        }
        
        public static string Flyout_Close {
            get {
                return ResourceManager.GetString("Flyout_Close", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_AdditionalCorrections {
            get {
                return ResourceManager.GetString("FlyoutTitle_AdditionalCorrections", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_AntennaHeight {
            get {
                return ResourceManager.GetString("FlyoutTitle_AntennaHeight", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_AtmosphericPpm {
            get {
                return ResourceManager.GetString("FlyoutTitle_AtmosphericPpm", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_CameraCalibrationValues {
            get {
                return ResourceManager.GetString("FlyoutTitle_CameraCalibrationValues", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_CodeAttributes {
            get {
                return ResourceManager.GetString("FlyoutTitle_CodeAttributes", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_COGOPointInput {
            get {
                return ResourceManager.GetString("FlyoutTitle_COGOPointInput", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ColorRamp {
            get {
                return ResourceManager.GetString("FlyoutTitle_ColorRamp", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_Compute_Average_Point {
            get {
                return ResourceManager.GetString("FlyoutTitle_Compute_Average_Point", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ComputeOrientationAzimuth {
            get {
                return ResourceManager.GetString("FlyoutTitle_ComputeOrientationAzimuth", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ComputePoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_ComputePoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ControlPointPairs {
            get {
                return ResourceManager.GetString("FlyoutTitle_ControlPointPairs", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_CscsModel {
            get {
                return ResourceManager.GetString("FlyoutTitle_CscsModel", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_DOP {
            get {
                return ResourceManager.GetString("FlyoutTitle_DOP", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_EditCodeAttributes {
            get {
                return ResourceManager.GetString("FlyoutTitle_EditCodeAttributes", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_EditHiddenPoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_EditHiddenPoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_EditPointAnnotations {
            get {
                return ResourceManager.GetString("FlyoutTitle_EditPointAnnotations", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_EditStaffCorrection {
            get {
                return ResourceManager.GetString("FlyoutTitle_EditStaffCorrection", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_Ellipsoid {
            get {
                return ResourceManager.GetString("FlyoutTitle_Ellipsoid", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_EXIFInformation {
            get {
                return ResourceManager.GetString("FlyoutTitle_EXIFInformation", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_GeoidModel {
            get {
                return ResourceManager.GetString("FlyoutTitle_GeoidModel", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_GeometricPpm {
            get {
                return ResourceManager.GetString("FlyoutTitle_GeometricPpm", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_GNSS_RtkInfo {
            get {
                return ResourceManager.GetString("FlyoutTitle_GNSS_RtkInfo", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_GNSS_SatelliteSystems {
            get {
                return ResourceManager.GetString("FlyoutTitle_GNSS_SatelliteSystems", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_Histogram {
            get {
                return ResourceManager.GetString("FlyoutTitle_Histogram", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ImagePoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_ImagePoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_IonoModelCoefficients {
            get {
                return ResourceManager.GetString("FlyoutTitle_IonoModelCoefficients", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_MaterialLayers {
            get {
                return ResourceManager.GetString("FlyoutTitle_MaterialLayers", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_MediaTags {
            get {
                return ResourceManager.GetString("FlyoutTitle_MediaTags", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ObservationStatistic {
            get {
                return ResourceManager.GetString("FlyoutTitle_ObservationStatistic", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ProcessingMessages {
            get {
                return ResourceManager.GetString("FlyoutTitle_ProcessingMessages", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_Projection {
            get {
                return ResourceManager.GetString("FlyoutTitle_Projection", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_ReducedMeasurement {
            get {
                return ResourceManager.GetString("FlyoutTitle_ReducedMeasurement", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectAlignment {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectAlignment", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectCenterline {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectCenterline", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectEndPoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectEndPoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectFeature {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectFeature", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectImage {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectImage", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectionStation {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectionStation", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectPointForTheHorizontalPlane {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectPointForTheHorizontalPlane", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectPointsForTheFreePlane {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectPointsForTheFreePlane", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectPointsForTheVerticalPlane {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectPointsForTheVerticalPlane", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectPositionSource {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectPositionSource", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectStartPoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectStartPoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectSurface {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectSurface", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_SelectTargetPoint {
            get {
                return ResourceManager.GetString("FlyoutTitle_SelectTargetPoint", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_TargetSurface {
            get {
                return ResourceManager.GetString("FlyoutTitle_TargetSurface", resourceCulture);
            }
        }
        
        public static string FlyoutTitle_Transformation {
            get {
                return ResourceManager.GetString("FlyoutTitle_Transformation", resourceCulture);
            }
        }
        
        public static string FlyoutToolTip_SelectTargetSurface {
            get {
                return ResourceManager.GetString("FlyoutToolTip_SelectTargetSurface", resourceCulture);
            }
        }
        
        public static string Foresight_PropertyName_Backsight {
            get {
                return ResourceManager.GetString("Foresight_PropertyName_Backsight", resourceCulture);
            }
        }
        
        public static string ForesightApplicationPresenter_GetPropertyDefinitions_Open_Foresight_Wizard {
            get {
                return ResourceManager.GetString("ForesightApplicationPresenter_GetPropertyDefinitions_Open_Foresight_Wizard", resourceCulture);
            }
        }
        
        public static string Foresights_Groupname_Measure_foresights {
            get {
                return ResourceManager.GetString("Foresights_Groupname_Measure_foresights", resourceCulture);
            }
        }
        
        public static string Foresights_Groupname_Station {
            get {
                return ResourceManager.GetString("Foresights_Groupname_Station", resourceCulture);
            }
        }
        
        public static string ForwardIntersection_Failed {
            get {
                return ResourceManager.GetString("ForwardIntersection_Failed", resourceCulture);
            }
        }
        
        public static string ForwardIntersection_ImageNotOriented {
            get {
                return ResourceManager.GetString("ForwardIntersection_ImageNotOriented", resourceCulture);
            }
        }
        
        public static string ForwardIntersection_OutsideTolerance {
            get {
                return ResourceManager.GetString("ForwardIntersection_OutsideTolerance", resourceCulture);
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
        
        public static string GNSSAntenna_Unknown_IGSName {
            get {
                return ResourceManager.GetString("GNSSAntenna_Unknown_IGSName", resourceCulture);
            }
        }
        
        public static string GnssPosition_StoredStatus_NotStored {
            get {
                return ResourceManager.GetString("GnssPosition_StoredStatus_NotStored", resourceCulture);
            }
        }
        
        public static string GnssPosition_StoredStatus_Stored {
            get {
                return ResourceManager.GetString("GnssPosition_StoredStatus_Stored", resourceCulture);
            }
        }
        
        public static string GNSSReferenceStation_FieldRequiredError {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_FieldRequiredError", resourceCulture);
            }
        }
        
        public static string GNSSReferenceStation_FieldUniqueError {
            get {
                return ResourceManager.GetString("GNSSReferenceStation_FieldUniqueError", resourceCulture);
            }
        }
        
        public static string GroupName_Style {
            get {
                return ResourceManager.GetString("GroupName_Style", resourceCulture);
            }
        }
        
        public static string Image_GroupName_Camera {
            get {
                return ResourceManager.GetString("Image_GroupName_Camera", resourceCulture);
            }
        }
        
        public static string Image_Groupname_Rotation {
            get {
                return ResourceManager.GetString("Image_Groupname_Rotation", resourceCulture);
            }
        }
        
        public static string Image_Groupname_RotationQuality {
            get {
                return ResourceManager.GetString("Image_Groupname_RotationQuality", resourceCulture);
            }
        }
        
        public static string Image_Groupname_Transformation {
            get {
                return ResourceManager.GetString("Image_Groupname_Transformation", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Camera_FocalLength {
            get {
                return ResourceManager.GetString("Image_PropertyName_Camera_FocalLength", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Camera_Height {
            get {
                return ResourceManager.GetString("Image_PropertyName_Camera_Height", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Camera_Model {
            get {
                return ResourceManager.GetString("Image_PropertyName_Camera_Model", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Camera_Sensor {
            get {
                return ResourceManager.GetString("Image_PropertyName_Camera_Sensor", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Camera_Width {
            get {
                return ResourceManager.GetString("Image_PropertyName_Camera_Width", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Kappa {
            get {
                return ResourceManager.GetString("Image_PropertyName_Kappa", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Rotation_Kappa {
            get {
                return ResourceManager.GetString("Image_PropertyName_Rotation_Kappa", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Rotation_Omega {
            get {
                return ResourceManager.GetString("Image_PropertyName_Rotation_Omega", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_Rotation_Phi {
            get {
                return ResourceManager.GetString("Image_PropertyName_Rotation_Phi", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_SDOmega {
            get {
                return ResourceManager.GetString("Image_PropertyName_SDOmega", resourceCulture);
            }
        }
        
        public static string Image_PropertyName_SDPhi {
            get {
                return ResourceManager.GetString("Image_PropertyName_SDPhi", resourceCulture);
            }
        }
        
        public static string Imgae_PropertyName_SDKappa {
            get {
                return ResourceManager.GetString("Imgae_PropertyName_SDKappa", resourceCulture);
            }
        }
        
        public static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        public static string Line_Work {
            get {
                return ResourceManager.GetString("Line_Work", resourceCulture);
            }
        }
        
        public static string LineStyle {
            get {
                return ResourceManager.GetString("LineStyle", resourceCulture);
            }
        }
        
        public static string MaterialLayers {
            get {
                return ResourceManager.GetString("MaterialLayers", resourceCulture);
            }
        }
        
        public static string ModifyFeatureModeHandler_AutoConverted_Scan_Point_PointId {
            get {
                return ResourceManager.GetString("ModifyFeatureModeHandler_AutoConverted_Scan_Point_PointId", resourceCulture);
            }
        }
        
        public static string ModifyFeatureModeHandler_GetCustomContextMenu_Cancel {
            get {
                return ResourceManager.GetString("ModifyFeatureModeHandler_GetCustomContextMenu_Cancel", resourceCulture);
            }
        }
        
        public static string ModifyFeatureModeHandler_GetCustomContextMenu_Close {
            get {
                return ResourceManager.GetString("ModifyFeatureModeHandler_GetCustomContextMenu_Close", resourceCulture);
            }
        }
    }
}
