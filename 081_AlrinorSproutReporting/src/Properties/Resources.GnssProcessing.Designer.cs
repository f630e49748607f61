namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string GnssProcessingReport_Acquisition {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Acquisition", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_Average {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_Average", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_ComputedPointCoordinates {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_ComputedPointCoordinates", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_FirstEpochCoordinates {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_FirstEpochCoordinates", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_PositionsResidualsAnalysis {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_PositionsResidualsAnalysis", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_PositionsResidualsByComputedPoint {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_PositionsResidualsByComputedPoint", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_PositionsResidualsByFirstEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_PositionsResidualsByFirstEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_PositionsResidualsByPreviousEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_PositionsResidualsByPreviousEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_ProcessingInfo {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_ProcessingInfo", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_ProcessingMode {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_ProcessingMode", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_ResidualsStatistics {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_ResidualsStatistics", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_RMSE {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_RMSE", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_StandardDeviation {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_StandardDeviation", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AdvancedProcessing_StaticAsKinematicStatic {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AdvancedProcessing_StaticAsKinematicStatic", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AllowWidelaneFix {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AllowWidelaneFix", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AmbiguityStatistics {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AmbiguityStatistics", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Antenna {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Antenna", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AntennaCalibrationSet {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AntennaCalibrationSet", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AntennaHeight {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AntennaHeight", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Antennas {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Antennas", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AntennaType_SerialNumber {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AntennaType_SerialNumber", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AutoPoints {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AutoPoints", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_AverageTimeBetweenIndependentFixes {
            get {
                return ResourceManager.GetString("GnssProcessingReport_AverageTimeBetweenIndependentFixes", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Baseline {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Baseline", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_BaselineVectorAndQuality {
            get {
                return ResourceManager.GetString("GnssProcessingReport_BaselineVectorAndQuality", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_BeidouSv {
            get {
                return ResourceManager.GetString("GnssProcessingReport_BeidouSv", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CarrierOffset {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CarrierOffset", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Comments {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Comments", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CommonEpochs {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CommonEpochs", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ComputedIonosphericModel {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ComputedIonosphericModel", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Coordinates {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Coordinates", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CoordinatesAndQuality {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CoordinatesAndQuality", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CutOffAngle {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CutOffAngle", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_Flagged {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_Flagged", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_Flagged_Description {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_Flagged_Description", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_RIA {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_RIA", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_RIA_Description {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_RIA_Description", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_UCS {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_UCS", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_CycleSlips_UCS_Description {
            get {
                return ResourceManager.GetString("GnssProcessingReport_CycleSlips_UCS_Description", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DataParameters {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DataParameters", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DateTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DateTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DegLatitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DegLatitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DegTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DegTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaHeight {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaHeight", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaLatitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaLatitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaLongitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaLongitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaX {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaX", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaY {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaY", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_DeltaZ {
            get {
                return ResourceManager.GetString("GnssProcessingReport_DeltaZ", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Duration {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Duration", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_EndTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_EndTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_EphemerisType {
            get {
                return ResourceManager.GetString("GnssProcessingReport_EphemerisType", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Epoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Epoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Error {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Error", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Events {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Events", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Fixed {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Fixed", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Flag {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Flag", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Frequency {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Frequency", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyBandDisplayEnum_Automatic {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyBandDisplayEnum_Automatic", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_Automatic {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_Automatic", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2L5 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L2L5", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L5 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyBandIonoFreeDisplayEnum_L1L5", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyGroup {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyGroup", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FrequencyToUseIn_IonoMinimized {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FrequencyToUseIn_IonoMinimized", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_FromEpoch {
            get {
                return ResourceManager.GetString("GnssProcessingReport_FromEpoch", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_GalileoSv {
            get {
                return ResourceManager.GetString("GnssProcessingReport_GalileoSv", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_GDOP {
            get {
                return ResourceManager.GetString("GnssProcessingReport_GDOP", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_GeneralSettings {
            get {
                return ResourceManager.GetString("GnssProcessingReport_GeneralSettings", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_GlonassSv {
            get {
                return ResourceManager.GetString("GnssProcessingReport_GlonassSv", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_GPSSv {
            get {
                return ResourceManager.GetString("GnssProcessingReport_GPSSv", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_HDOP {
            get {
                return ResourceManager.GetString("GnssProcessingReport_HDOP", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_HeightOfSingleLayer {
            get {
                return ResourceManager.GetString("GnssProcessingReport_HeightOfSingleLayer", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_HeightReading {
            get {
                return ResourceManager.GetString("GnssProcessingReport_HeightReading", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_IndependentlyFixed {
            get {
                return ResourceManager.GetString("GnssProcessingReport_IndependentlyFixed", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Info {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Info", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_IonosphericModel {
            get {
                return ResourceManager.GetString("GnssProcessingReport_IonosphericModel", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_LeapSeconds {
            get {
                return ResourceManager.GetString("GnssProcessingReport_LeapSeconds", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ManuallyDisabled {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ManuallyDisabled", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_MinimalDistanceFor_IonoMinimized {
            get {
                return ResourceManager.GetString("GnssProcessingReport_MinimalDistanceFor_IonoMinimized", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_MinimalDurationFor_FloatSolution_Static {
            get {
                return ResourceManager.GetString("GnssProcessingReport_MinimalDurationFor_FloatSolution_Static", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_MixedTrack {
            get {
                return ResourceManager.GetString("GnssProcessingReport_MixedTrack", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Model {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Model", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Models {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Models", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_MovingEpochs {
            get {
                return ResourceManager.GetString("GnssProcessingReport_MovingEpochs", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_MovingTrack {
            get {
                return ResourceManager.GetString("GnssProcessingReport_MovingTrack", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_NotFixed {
            get {
                return ResourceManager.GetString("GnssProcessingReport_NotFixed", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_NotFixedContradiction {
            get {
                return ResourceManager.GetString("GnssProcessingReport_NotFixedContradiction", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_NotFixedMissingPhase {
            get {
                return ResourceManager.GetString("GnssProcessingReport_NotFixedMissingPhase", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_NumberOfAmbiguities {
            get {
                return ResourceManager.GetString("GnssProcessingReport_NumberOfAmbiguities", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Observations {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Observations", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ObservationStatistics {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ObservationStatistics", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_OriginDateTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_OriginDateTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_OriginLatitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_OriginLatitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_OriginLongitude {
            get {
                return ResourceManager.GetString("GnssProcessingReport_OriginLongitude", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PDOP {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PDOP", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PercentOfEpochs {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PercentOfEpochs", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PointId {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PointId", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PointRole {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PointRole", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Points {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Points", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PossibleAmbiguities_FixUpTo {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PossibleAmbiguities_FixUpTo", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_PossibleIndependentlyFixed {
            get {
                return ResourceManager.GetString("GnssProcessingReport_PossibleIndependentlyFixed", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ProcessedDateTime {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ProcessedDateTime", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ProcessingMessages {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ProcessingMessages", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ProcessingParameters {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ProcessingParameters", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ProcessingStrategy {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ProcessingStrategy", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_ProcessLinearCombination {
            get {
                return ResourceManager.GetString("GnssProcessingReport_ProcessLinearCombination", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_1D {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_1D", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_2D {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_2D", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_3D {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_3D", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_M0 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_M0", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_Q11 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q11", resourceCulture);
            }
        }
        
        public static string GnssProcessingReport_Quality_Q12 {
            get {
                return ResourceManager.GetString("GnssProcessingReport_Quality_Q12", resourceCulture);
            }
        }
    }
}
