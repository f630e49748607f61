namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {
        public static string IfcPhysicalQuantity_SoundPower {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_SoundPower", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_SoundPowerLevel {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_SoundPowerLevel", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_SoundPressure {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_SoundPressure", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_SoundPressureLevel {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_SoundPressureLevel", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_SpecificHeatCapacity {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_SpecificHeatCapacity", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_Temperature {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_Temperature", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_TemperatureGradient {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_TemperatureGradient", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_TemperatureRateOfChange {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_TemperatureRateOfChange", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_ThermalAdmittance {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_ThermalAdmittance", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_ThermalConductance {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_ThermalConductance", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_ThermalExpansionCoefficient {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_ThermalExpansionCoefficient", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_ThermalResistance {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_ThermalResistance", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_ThermalTransmittance {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_ThermalTransmittance", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_Time {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_Time", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_Torque {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_Torque", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_Undefined {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_Undefined", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_VaporPermeability {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_VaporPermeability", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_Volume {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_Volume", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_VolumetricFlowRate {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_VolumetricFlowRate", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_WarpingConstant {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_WarpingConstant", resourceCulture);
            }
        }
        public static string IfcPhysicalQuantity_WarpingMoment {
            get {
                return ResourceManager.GetString("IfcPhysicalQuantity_WarpingMoment", resourceCulture);
            }
        }
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        public static string ImageDataStoreKind_AbsolutePath {
            get {
                return ResourceManager.GetString("ImageDataStoreKind_AbsolutePath", resourceCulture);
            }
        }
        public static string ImageDataStoreKind_AsBlob {
            get {
                return ResourceManager.GetString("ImageDataStoreKind_AsBlob", resourceCulture);
            }
        }
        public static string ImageFormat_GeoTIFF {
            get {
                return ResourceManager.GetString("ImageFormat_GeoTIFF", resourceCulture);
            }
        }
        public static string ImageFormat_JPEG {
            get {
                return ResourceManager.GetString("ImageFormat_JPEG", resourceCulture);
            }
        }
        public static string ImageFormat_PNG {
            get {
                return ResourceManager.GetString("ImageFormat_PNG", resourceCulture);
            }
        }
        public static string ImageFormat_TIFF {
            get {
                return ResourceManager.GetString("ImageFormat_TIFF", resourceCulture);
            }
        }
        public static string ImageGroup {
            get {
                return ResourceManager.GetString("ImageGroup", resourceCulture);
            }
        }
        public static string ImageKind_Fieldsketch {
            get {
                return ResourceManager.GetString("ImageKind_Fieldsketch", resourceCulture);
            }
        }
        public static string ImageKind_Panorama {
            get {
                return ResourceManager.GetString("ImageKind_Panorama", resourceCulture);
            }
        }
        public static string ImageKind_Photo {
            get {
                return ResourceManager.GetString("ImageKind_Photo", resourceCulture);
            }
        }
        public static string ImageKind_Screenshot {
            get {
                return ResourceManager.GetString("ImageKind_Screenshot", resourceCulture);
            }
        }
        public static string ImageKind_Undefined {
            get {
                return ResourceManager.GetString("ImageKind_Undefined", resourceCulture);
            }
        }
        public static string ImageKind_Video {
            get {
                return ResourceManager.GetString("ImageKind_Video", resourceCulture);
            }
        }
        public static string Inclination {
            get {
                return ResourceManager.GetString("Inclination", resourceCulture);
            }
        }
        public static string InteriorOrientation {
            get {
                return ResourceManager.GetString("InteriorOrientation", resourceCulture);
            }
        }
        public static string InventoryDefinition {
            get {
                return ResourceManager.GetString("InventoryDefinition", resourceCulture);
            }
        }
        public static string IonosphericModel_Automatic {
            get {
                return ResourceManager.GetString("IonosphericModel_Automatic", resourceCulture);
            }
        }
        public static string IonosphericModel_Computed {
            get {
                return ResourceManager.GetString("IonosphericModel_Computed", resourceCulture);
            }
        }
        public static string IonosphericModel_GlobalRegional {
            get {
                return ResourceManager.GetString("IonosphericModel_GlobalRegional", resourceCulture);
            }
        }
        public static string IonosphericModel_Klobuchar {
            get {
                return ResourceManager.GetString("IonosphericModel_Klobuchar", resourceCulture);
            }
        }
        public static string IonosphericModel_NoModel {
            get {
                return ResourceManager.GetString("IonosphericModel_NoModel", resourceCulture);
            }
        }
        public static string IonosphericModel_Standard {
            get {
                return ResourceManager.GetString("IonosphericModel_Standard", resourceCulture);
            }
        }
        public static string KernelResult {
            get {
                return ResourceManager.GetString("KernelResult", resourceCulture);
            }
        }
        public static string KnownStationStochasticsKind_Constraints {
            get {
                return ResourceManager.GetString("KnownStationStochasticsKind_Constraints", resourceCulture);
            }
        }
        public static string KnownStationStochasticsKind_Free {
            get {
                return ResourceManager.GetString("KnownStationStochasticsKind_Free", resourceCulture);
            }
        }
        public static string KnownStationStochasticsKind_InnerConstraints {
            get {
                return ResourceManager.GetString("KnownStationStochasticsKind_InnerConstraints", resourceCulture);
            }
        }
        public static string KnownStationStochasticsKind_Weighted {
            get {
                return ResourceManager.GetString("KnownStationStochasticsKind_Weighted", resourceCulture);
            }
        }
        public static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        public static string Lambert {
            get {
                return ResourceManager.GetString("Lambert", resourceCulture);
            }
        }
        public static string Lambert2 {
            get {
                return ResourceManager.GetString("Lambert2", resourceCulture);
            }
        }
        public static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        public static string LayerKind_Reference {
            get {
                return ResourceManager.GetString("LayerKind_Reference", resourceCulture);
            }
        }
        public static string LayerKind_Survey {
            get {
                return ResourceManager.GetString("LayerKind_Survey", resourceCulture);
            }
        }
        public static string LayerKind_Thematic {
            get {
                return ResourceManager.GetString("LayerKind_Thematic", resourceCulture);
            }
        }
        public static string LayerKind_Undefined {
            get {
                return ResourceManager.GetString("LayerKind_Undefined", resourceCulture);
            }
        }
        public static string LevelLineBalanceMethod_ByDistance {
            get {
                return ResourceManager.GetString("LevelLineBalanceMethod_ByDistance", resourceCulture);
            }
        }
        public static string LevelLineBalanceMethod_Equally {
            get {
                return ResourceManager.GetString("LevelLineBalanceMethod_Equally", resourceCulture);
            }
        }
        public static string LevelLineBalanceMethod_None {
            get {
                return ResourceManager.GetString("LevelLineBalanceMethod_None", resourceCulture);
            }
        }
        public static string LevelLineBalanceMethod_Undefined {
            get {
                return ResourceManager.GetString("LevelLineBalanceMethod_Undefined", resourceCulture);
            }
        }
        public static string LevelLineFlags_DisabledAdjustment {
            get {
                return ResourceManager.GetString("LevelLineFlags_DisabledAdjustment", resourceCulture);
            }
        }
        public static string LevelLineFlags_None {
            get {
                return ResourceManager.GetString("LevelLineFlags_None", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_BacksightOne {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_BacksightOne", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_BacksightTwo {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_BacksightTwo", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_ForesightOne {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_ForesightOne", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_ForesightTwo {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_ForesightTwo", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_Intermediate {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_Intermediate", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_MeasureOnly {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_MeasureOnly", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_Setout {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_Setout", resourceCulture);
            }
        }
        public static string LevelMeasurementKind_Unknown {
            get {
                return ResourceManager.GetString("LevelMeasurementKind_Unknown", resourceCulture);
            }
        }
        public static string LevelMeasureMode_Mean {
            get {
                return ResourceManager.GetString("LevelMeasureMode_Mean", resourceCulture);
            }
        }
        public static string LevelMeasureMode_MeanS {
            get {
                return ResourceManager.GetString("LevelMeasureMode_MeanS", resourceCulture);
            }
        }
        public static string LevelMeasureMode_Median {
            get {
                return ResourceManager.GetString("LevelMeasureMode_Median", resourceCulture);
            }
        }
        public static string LevelMeasureMode_RepeatSingle {
            get {
                return ResourceManager.GetString("LevelMeasureMode_RepeatSingle", resourceCulture);
            }
        }
        public static string LevelMeasureMode_Single {
            get {
                return ResourceManager.GetString("LevelMeasureMode_Single", resourceCulture);
            }
        }
        public static string LevelMeasureMode_Track {
            get {
                return ResourceManager.GetString("LevelMeasureMode_Track", resourceCulture);
            }
        }
        public static string LevelMeasureMode_Unknown {
            get {
                return ResourceManager.GetString("LevelMeasureMode_Unknown", resourceCulture);
            }
        }
        public static string LevelMethod_AlternateBF {
            get {
                return ResourceManager.GetString("LevelMethod_AlternateBF", resourceCulture);
            }
        }
        public static string LevelMethod_AlternateBFFB {
            get {
                return ResourceManager.GetString("LevelMethod_AlternateBFFB", resourceCulture);
            }
        }
        public static string LevelMethod_AlternateFBBF {
            get {
                return ResourceManager.GetString("LevelMethod_AlternateFBBF", resourceCulture);
            }
        }
        public static string LevelMethod_BBFF {
            get {
                return ResourceManager.GetString("LevelMethod_BBFF", resourceCulture);
            }
        }
        public static string LevelMethod_BF {
            get {
                return ResourceManager.GetString("LevelMethod_BF", resourceCulture);
            }
        }
        public static string LevelMethod_BFBF {
            get {
                return ResourceManager.GetString("LevelMethod_BFBF", resourceCulture);
            }
        }
        public static string LevelMethod_BFFB {
            get {
                return ResourceManager.GetString("LevelMethod_BFFB", resourceCulture);
            }
        }
        public static string LevelMethod_CheckAndAdjust {
            get {
                return ResourceManager.GetString("LevelMethod_CheckAndAdjust", resourceCulture);
            }
        }
        public static string LevelMethod_MeasureOnly {
            get {
                return ResourceManager.GetString("LevelMethod_MeasureOnly", resourceCulture);
            }
        }
        public static string LevelMethod_SimultaneousBF {
            get {
                return ResourceManager.GetString("LevelMethod_SimultaneousBF", resourceCulture);
            }
        }
        public static string LevelMethod_SimultaneousBFFB {
            get {
                return ResourceManager.GetString("LevelMethod_SimultaneousBFFB", resourceCulture);
            }
        }
        public static string LevelMethod_Unknown {
            get {
                return ResourceManager.GetString("LevelMethod_Unknown", resourceCulture);
            }
        }
        public static string LevelMethod_UserEntered {
            get {
                return ResourceManager.GetString("LevelMethod_UserEntered", resourceCulture);
            }
        }
        public static string LevelOfConfidence1D_Percent683 {
            get {
                return ResourceManager.GetString("LevelOfConfidence1D_Percent683", resourceCulture);
            }
        }
        public static string LevelOfConfidence1D_Percent90 {
            get {
                return ResourceManager.GetString("LevelOfConfidence1D_Percent90", resourceCulture);
            }
        }
        public static string LevelOfConfidence1D_Percent95 {
            get {
                return ResourceManager.GetString("LevelOfConfidence1D_Percent95", resourceCulture);
            }
        }
        public static string LevelOfConfidence1D_Percent99 {
            get {
                return ResourceManager.GetString("LevelOfConfidence1D_Percent99", resourceCulture);
            }
        }
        public static string LevelOfConfidence2D_Percent394 {
            get {
                return ResourceManager.GetString("LevelOfConfidence2D_Percent394", resourceCulture);
            }
        }
        public static string LevelOfConfidence2D_Percent90 {
            get {
                return ResourceManager.GetString("LevelOfConfidence2D_Percent90", resourceCulture);
            }
        }
        public static string LevelOfConfidence2D_Percent95 {
            get {
                return ResourceManager.GetString("LevelOfConfidence2D_Percent95", resourceCulture);
            }
        }
        public static string LevelOfConfidence2D_Percent99 {
            get {
                return ResourceManager.GetString("LevelOfConfidence2D_Percent99", resourceCulture);
            }
        }
        public static string LevelOfSignificance_Alpha01 {
            get {
                return ResourceManager.GetString("LevelOfSignificance_Alpha01", resourceCulture);
            }
        }
        public static string LevelOfSignificance_Alpha10 {
            get {
                return ResourceManager.GetString("LevelOfSignificance_Alpha10", resourceCulture);
            }
        }
        public static string LevelOfSignificance_Alpha50 {
            get {
                return ResourceManager.GetString("LevelOfSignificance_Alpha50", resourceCulture);
            }
        }
        public static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        public static string LineSegment {
            get {
                return ResourceManager.GetString("LineSegment", resourceCulture);
            }
        }
        public static string LineSegmentList {
            get {
                return ResourceManager.GetString("LineSegmentList", resourceCulture);
            }
        }
        public static string LineSegmentStrip {
            get {
                return ResourceManager.GetString("LineSegmentStrip", resourceCulture);
            }
        }
        public static string LineworksRole_BeginArea {
            get {
                return ResourceManager.GetString("LineworksRole_BeginArea", resourceCulture);
            }
        }
        public static string LineworksRole_BeginCurve {
            get {
                return ResourceManager.GetString("LineworksRole_BeginCurve", resourceCulture);
            }
        }
        public static string LineworksRole_BeginLine {
            get {
                return ResourceManager.GetString("LineworksRole_BeginLine", resourceCulture);
            }
        }
        public static string LineworksRole_BeginSpline {
            get {
                return ResourceManager.GetString("LineworksRole_BeginSpline", resourceCulture);
            }
        }
        public static string LineworksRole_BeginThreePtCurve {
            get {
                return ResourceManager.GetString("LineworksRole_BeginThreePtCurve", resourceCulture);
            }
        }
        public static string LineworksRole_CenterArea {
            get {
                return ResourceManager.GetString("LineworksRole_CenterArea", resourceCulture);
            }
        }
        public static string LineworksRole_CloseArea {
            get {
                return ResourceManager.GetString("LineworksRole_CloseArea", resourceCulture);
            }
        }
        public static string LineworksRole_CloseLine {
            get {
                return ResourceManager.GetString("LineworksRole_CloseLine", resourceCulture);
            }
        }
        public static string LineworksRole_ContinueArea {
            get {
                return ResourceManager.GetString("LineworksRole_ContinueArea", resourceCulture);
            }
        }
        public static string LineworksRole_ContinueCurve {
            get {
                return ResourceManager.GetString("LineworksRole_ContinueCurve", resourceCulture);
            }
        }
        public static string LineworksRole_ContinueLine {
            get {
                return ResourceManager.GetString("LineworksRole_ContinueLine", resourceCulture);
            }
        }
        public static string LineworksRole_ContinueSpline {
            get {
                return ResourceManager.GetString("LineworksRole_ContinueSpline", resourceCulture);
            }
        }
        public static string LineworksRole_ContinueThreePtCurve {
            get {
                return ResourceManager.GetString("LineworksRole_ContinueThreePtCurve", resourceCulture);
            }
        }
        public static string LineworksRole_EndCurve {
            get {
                return ResourceManager.GetString("LineworksRole_EndCurve", resourceCulture);
            }
        }
        public static string LineworksRole_EndLine {
            get {
                return ResourceManager.GetString("LineworksRole_EndLine", resourceCulture);
            }
        }
    }
}
