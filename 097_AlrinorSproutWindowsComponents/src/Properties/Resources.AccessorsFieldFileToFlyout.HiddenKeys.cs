#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.Properties {
    public partial class Resources {
        
        public static string FieldFile_SpacingEW {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(100596), resourceCulture);
            }
        }
        
        public static string FieldFile_SpacingNS {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(100638), resourceCulture);
            }
        }
        
        public static string FieldFile_SWCorner {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(100680), resourceCulture);
            }
        }
        
        public static string FileAlreadyExitsDoYouWantToOverwrite {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(100720), resourceCulture);
            }
        }
        
        public static string FilesAlreadyExitsDoYouWantToOverwrite {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(100796), resourceCulture);
            }
        }
        
        public static string FilesMayBeOverwriten {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(100874), resourceCulture);
            }
        }
        
        public static string FilesWillBeOverwriten {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(100918), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_AverageMode_Label {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(100964), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_AverageMode_Unweighted {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101036), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_AverageMode_Weighted {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(101118), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_DateTime {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(101196), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_DeltaHeight {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(101250), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_DeltaPosition {
            get {
                return ResourceManager.GetString((string)DecodeKey(101310), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_DeltaPositionAndHeight {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(101374), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_EllipsHeight {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(101456), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_FilterUsage {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101518), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Latitude {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(101578), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Limits {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101632), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Limits_Height {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101682), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Limits_Position {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(101746), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Longitude {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(101814), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Quality3D {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101870), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_SdX {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(101926), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_SdY {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(101970), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_SdZ {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(102014), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Source {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(102058), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Station {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(102108), resourceCulture);
            }
        }
        
        public static string Flyout_Averaging_Usage {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(102160), resourceCulture);
            }
        }
        
        public static string Flyout_ComputeScaleByDistance {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(102208), resourceCulture);
            }
        }
        
        public static string Flyout_ComputeScaleByPoints {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(102270), resourceCulture);
            }
        }
        
        public static string Flyout_ComputeShift_DeltaEasting {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(102328), resourceCulture);
            }
        }
        
        public static string Flyout_ComputeShift_DeltaHeight {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(102396), resourceCulture);
            }
        }
        
        public static string Flyout_ComputeShift_DeltaNorthing {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(102462), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ControlPointUsage {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(102532), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_EllipsoidalHeight {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(102634), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_Height {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(102760), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianX {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(102864), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianY {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(102986), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_LocalCartesianZ {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(103108), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_PointId {
            get {
                return ResourceManager.GetString(StringDecoding.KeyDecoder.Decode(103230), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Destination_PointRole {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(103336), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualEasting {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(103446), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualHeight {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(103544), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualNorthing {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(103640), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualX {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(103740), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualY {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(103826), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_ResidualZ {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(103912), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_PointId {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(103998), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_PointRole {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(104094), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianX {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(104194), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianY {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(104306), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84CartesianZ {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(104418), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84EllHeight {
            get {
                return ResourceManager.GetString((string)DecodeKey(104530), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84Latitude {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(104640), resourceCulture);
            }
        }
        
        public static string Flyout_ControlPointPairs_Header_Source_WGS84Longitude {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(104748), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Colors {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(104858), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_DistributionKind {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(104916), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Header_Position_Percentage {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(104994), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Level {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(105092), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Level_LowerTolerance {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(105148), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Level_UpperTolerance {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(105234), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Level_WithinTolerance {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(105320), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Level_ZeroDifference {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(105408), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Name {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(105494), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_Steps {
            get {
                return ResourceManager.GetString((string)DecodeKey(105548), resourceCulture);
            }
        }
        
        public static string Flyout_EditColorRamp_StepSize {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(105604), resourceCulture);
            }
        }
        
        public static string Flyout_EditGeometricPPM_CoordinateSystem {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(105666), resourceCulture);
            }
        }
        
        public static string Flyout_EditGeometricPPM_ProjectionAndHeight {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(105750), resourceCulture);
            }
        }
        
        public static string Flyout_EditGsiExportContent_TechnicalPointContent {
            get {
                return ResourceManager.GetString((string)DecodeKey(105840), resourceCulture);
            }
        }
        
        public static string Flyout_EditGsiExportContent_TPSInstrumentSetupContent {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(105942), resourceCulture);
            }
        }
        
        public static string Flyout_EditGsiExportContent_TPSMeasurementContent {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106052), resourceCulture);
            }
        }
        
        public static string Flyout_EditGsiExportContent_TPSSetupObservationContent {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(106154), resourceCulture);
            }
        }
        
        public static string Flyout_EditUrlTitle {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106266), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_Abbreviation_Degree {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106308), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_Abbreviation_Millimeter {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(106410), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_Azimuth {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106520), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_Elevation {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(106598), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_ElevationAndAzimuth {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106680), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_PCV {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106782), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSAntennaCalibration_Plot {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(106852), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_E5ab_B2a {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(106924), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_E5b {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(107008), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_E6 {
            get {
                return ResourceManager.GetString((string)DecodeKey(107082), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_L1_B1_E1 {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(107154), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_L2_B2 {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(107238), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSObservationStatistic_L5_E5a_B3 {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(107316), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSProcessingError_Error {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(107402), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSProcessingError_Info {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(107470), resourceCulture);
            }
        }
        
        public static string Flyout_GNSSProcessingError_Warning {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(107536), resourceCulture);
            }
        }
        
        public static string Flyout_LevelStaffCorrection_CalibrationTemperature {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(107608), resourceCulture);
            }
        }
        
        public static string Flyout_LevelStaffCorrection_ExpansionCoefficient {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(107712), resourceCulture);
            }
        }
        
        public static string Flyout_LevelStaffCorrection_ExpansionCoefficient_Unit {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(107812), resourceCulture);
            }
        }
        
        public static string Flyout_LevelStaffCorrection_Temperature {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(107922), resourceCulture);
            }
        }
        
        public static string Flyout_Projection_Name {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(108004), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeight_GroupHeader {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(108052), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Geometric_PPM {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(108132), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Ground_Height {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(108224), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Height_PPM {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(108316), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Offset_To_CM {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(108402), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Projection_PPM {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(108492), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_Scale_At_CM {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(108586), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionAndHeightView_User_defined_PPM {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(108674), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Angle {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(108772), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_AngleKind {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(108842), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_False_Easting {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(108920), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_False_Northing {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(109006), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_FirstParallel {
            get {
                return (string)GetResourceString(ResourceManager, DecodeKey(109094), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Hemisphere {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(109180), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Lambda0 {
            get {
                return (string)GetResourceString(GetResourceManager(), StringDecoding.KeyDecoder.Decode(109260), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Parallel {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(109334), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Phi0 {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(109410), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_RectifyKind {
            get {
                return (string)GetResourceString(GetResourceManager(), DecodeKey(109478), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Scale {
            get {
                return (string)GetResourceString(ResourceManager, StringDecoding.KeyDecoder.Decode(109560), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_Scale_Default {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString((string)DecodeKey(109630), resourceCulture);
            }
        }
        
        public static string Flyout_ProjectionParameters_SecondParallel {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManager()).GetString(StringDecoding.KeyDecoder.Decode(109716), resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
