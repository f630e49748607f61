namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder
    // -Klasse über ein Tool wie ResGen oder Visual Studio generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resources {
        
        public static string PropertyDefinitionName_GnssTrack_Antenna_Height_StaticPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_Height_StaticPoints", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Antenna_HeightReading {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_HeightReading", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Antenna_IgsName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Antenna_IgsName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_AutoPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_AutoPoints", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Duration {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Duration", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_EndTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_EndTime", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Epochs {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Epochs", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Events {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Events", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Layer {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Layer", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_LoggingRate {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_LoggingRate", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_Name {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_Name", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_OccupationMode {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_OccupationMode", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_PointId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_PointId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_PointRole {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_PointRole", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_ReceiverName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_ReceiverName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_ReceiverSerialNumber {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_ReceiverSerialNumber", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_SatelliteSystems {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_SatelliteSystems", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_StartTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_StartTime", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GnssTrack_StaticPoints {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GnssTrack_StaticPoints", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GNSSTracks {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSTracks", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GNSSType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GNSSType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Grade {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Grade", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GradeIn {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GradeIn", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_GradeOut {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_GradeOut", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Group {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Group", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HD {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HD", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Height {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Height", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightBalance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightBalance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightDifference {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightDifference", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightDifferenceHinge {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightDifferenceHinge", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightErrorPerStation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightErrorPerStation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightOffset {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightOffset", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightOfSingleLayer {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightOfSingleLayer", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HeightTransformation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HeightTransformation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Horizontal_Offset_Abbreviated {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Horizontal_Offset_Abbreviated", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalAlignmentId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalAlignmentId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalAngle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalAngle", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalDistanceHinge {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalDistanceHinge", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalPointType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalPointType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalResolution {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalResolution", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_HorizontalStringlineId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_HorizontalStringlineId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Hz {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Hz", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_IgnoreDistancesGreaterThan {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_IgnoreDistancesGreaterThan", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_IGSName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_IGSName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Image {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Image", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageCamera {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageCamera", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageData {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageData", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageDateTime {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageDateTime", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageDescription {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageDescription", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageGroup {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageGroup", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageGroupId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageGroupId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_ImageName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_ImageName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Images {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Images", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Imported {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Imported", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Information {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Information", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_InspectionDirection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_InspectionDirection", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_InstrumentType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_InstrumentType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_InterpolationType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_InterpolationType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_InvertDirection {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_InvertDirection", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_IonoModel {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_IonoModel", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_IsOriented {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_IsOriented", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Kind {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Kind", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LastModified {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LastModified", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Latitude {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Latitude", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Layer {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Layer", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LayerName {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LayerName", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Length {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Length", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Length2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Length2D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Length3D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Length3D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LengthOfError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LengthOfError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Level_AdjustmentMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Level_AdjustmentMethod", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelHeightDifference {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelHeightDifference", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelLineError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelLineError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelLineId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelLineId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelObservations {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelObservations", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelOfConfidence1D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelOfConfidence1D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelOfConfidence2D {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelOfConfidence2D", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LevelSetups {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LevelSetups", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LineId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LineId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Lines {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Lines", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LineType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LineType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LineworkFlags {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LineworkFlags", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LinkedTo {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LinkedTo", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Location {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Location", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Lock {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Lock", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Longitude {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Longitude", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_LowerTolerance {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_LowerTolerance", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MajorContourColor {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MajorContourColor", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MajorContourLineStyle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MajorContourLineStyle", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MajorContourThickness {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MajorContourThickness", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaterialLayer {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaterialLayer", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaterialLayereId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaterialLayereId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaterialLayerId {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaterialLayerId", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaterialLayers {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaterialLayers", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaxCutFillValue {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaxCutFillValue", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaxElev {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaxElev", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaxTilt {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaxTilt", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MaxTriangle {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MaxTriangle", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeanError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeanError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeanReprojectionError {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeanReprojectionError", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeanStandardDeviation {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeanStandardDeviation", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Measured {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Measured", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeasuredCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeasuredCount", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeasuredFeature {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeasuredFeature", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeasuredObjectsCount {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeasuredObjectsCount", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeasuredSurface {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeasuredSurface", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeasuredType {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeasuredType", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Measurements {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Measurements", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_MeshingMethod {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_MeshingMethod", resourceCulture);
            }
        }
        
        public static string PropertyDefinitionName_Method {
            get {
                return ResourceManager.GetString("PropertyDefinitionName_Method", resourceCulture);
            }
        }
    }
}
