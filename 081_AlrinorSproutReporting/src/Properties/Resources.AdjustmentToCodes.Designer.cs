namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {
        
        public static string AdjustmentReport_ObservationType {
            get {
                return ResourceManager.GetString("AdjustmentReport_ObservationType", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Optimization_Criteria_vPv {
            get {
                return ResourceManager.GetString("AdjustmentReport_Optimization_Criteria_vPv", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Or {
            get {
                return ResourceManager.GetString("AdjustmentReport_Or", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Orientation_Phi {
            get {
                return ResourceManager.GetString("AdjustmentReport_Orientation_Phi", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Orientation_Psi {
            get {
                return ResourceManager.GetString("AdjustmentReport_Orientation_Psi", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Orientations {
            get {
                return ResourceManager.GetString("AdjustmentReport_Orientations", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_OrthoHgt {
            get {
                return ResourceManager.GetString("AdjustmentReport_OrthoHgt", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_PowerOfTest_Beta {
            get {
                return ResourceManager.GetString("AdjustmentReport_PowerOfTest_Beta", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_PPM {
            get {
                return ResourceManager.GetString("AdjustmentReport_PPM", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ProcessingKernel {
            get {
                return ResourceManager.GetString("AdjustmentReport_ProcessingKernel", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ProcessingKernel_Copyright {
            get {
                return ResourceManager.GetString("AdjustmentReport_ProcessingKernel_Copyright", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ProcessingKernel_LicensedTo {
            get {
                return ResourceManager.GetString("AdjustmentReport_ProcessingKernel_LicensedTo", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ProcessingKernel_Name {
            get {
                return ResourceManager.GetString("AdjustmentReport_ProcessingKernel_Name", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Redundancy {
            get {
                return ResourceManager.GetString("AdjustmentReport_Redundancy", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_RedundancyNumber_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_RedundancyNumber_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Reference {
            get {
                return ResourceManager.GetString("AdjustmentReport_Reference", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_RelativeConfidenceEllipses {
            get {
                return ResourceManager.GetString("AdjustmentReport_RelativeConfidenceEllipses", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_RelativeErrorEllipses {
            get {
                return ResourceManager.GetString("AdjustmentReport_RelativeErrorEllipses", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residial_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residial_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_DX_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_DX_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_DY_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_DY_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_DZ_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_DZ_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_HorizontalAngle_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_HorizontalAngle_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_HorizontalDistance_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_HorizontalDistance_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_Levelled_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_Levelled_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_Ppm_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_Ppm_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_SlopeDistance_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_SlopeDistance_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_Trigonometric_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_Trigonometric_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Residual_VerticalAngle_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Residual_VerticalAngle_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Rover {
            get {
                return ResourceManager.GetString("AdjustmentReport_Rover", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Scale_Factor_Correction {
            get {
                return ResourceManager.GetString("AdjustmentReport_Scale_Factor_Correction", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ScaleFactor_S0 {
            get {
                return ResourceManager.GetString("AdjustmentReport_ScaleFactor_S0", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ScaleFactors {
            get {
                return ResourceManager.GetString("AdjustmentReport_ScaleFactors", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_SemiMajorAxis {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("AdjustmentReport_SemiMajorAxis", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_SemiMinorAxis {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("AdjustmentReport_SemiMinorAxis", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Setup {
            get {
                return ResourceManager.GetString("AdjustmentReport_Setup", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Sigma_Aposteriori {
            get {
                return ResourceManager.GetString("AdjustmentReport_Sigma_Aposteriori", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Sigma_Apriori {
            get {
                return ResourceManager.GetString("AdjustmentReport_Sigma_Apriori", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Sigma_Apriori_GNSS {
            get {
                return ResourceManager.GetString("AdjustmentReport_Sigma_Apriori_GNSS", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_SlopeDistance_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_SlopeDistance_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_SlopeDistance_Absolute {
            get {
                return ResourceManager.GetString("AdjustmentReport_SlopeDistance_Absolute", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_SlopeDistance_Relative {
            get {
                return ResourceManager.GetString("AdjustmentReport_SlopeDistance_Relative", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_DX_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_DX_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_DY_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_DY_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_DZ_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_DZ_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_Height_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_Height_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_HorizontalAngle_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_HorizontalAngle_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_HorizontalDistance_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_HorizontalDistance_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_Levelled_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_Levelled_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_LevelledHeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_LevelledHeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_SlopeDistance_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_SlopeDistance_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_Trigonometric_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_Trigonometric_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviation_VerticalAngle_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviation_VerticalAngle_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviations {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviations", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviationSettings {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviationSettings", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviationSettings_Source_GNSS {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviationSettings_Source_GNSS", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviationSettings_Source_Level {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviationSettings_Source_Level", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_StandardDeviationSettings_Source_TPS {
            get {
                return ResourceManager.GetString("AdjustmentReport_StandardDeviationSettings_Source_TPS", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Station {
            get {
                return ResourceManager.GetString("AdjustmentReport_Station", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Stations {
            get {
                return ResourceManager.GetString("AdjustmentReport_Stations", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Target {
            get {
                return ResourceManager.GetString("AdjustmentReport_Target", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Target_With_Colon {
            get {
                return ResourceManager.GetString("AdjustmentReport_Target_With_Colon", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_TargetPoint {
            get {
                return ResourceManager.GetString("AdjustmentReport_TargetPoint", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Testing {
            get {
                return ResourceManager.GetString("AdjustmentReport_Testing", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_TestingAndEstimatedErrors {
            get {
                return ResourceManager.GetString("AdjustmentReport_TestingAndEstimatedErrors", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_TestingCriteria {
            get {
                return ResourceManager.GetString("AdjustmentReport_TestingCriteria", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_To {
            get {
                return ResourceManager.GetString("AdjustmentReport_To", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Total {
            get {
                return ResourceManager.GetString("AdjustmentReport_Total", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Trigonometric_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_Trigonometric_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_TrigonometricHeightDifferenceObservations {
            get {
                return ResourceManager.GetString("AdjustmentReport_TrigonometricHeightDifferenceObservations", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_TTest {
            get {
                return ResourceManager.GetString("AdjustmentReport_TTest", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Type {
            get {
                return ResourceManager.GetString("AdjustmentReport_Type", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Unknown {
            get {
                return ResourceManager.GetString("AdjustmentReport_Unknown", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Unknowns {
            get {
                return ResourceManager.GetString("AdjustmentReport_Unknowns", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Usage {
            get {
                return ResourceManager.GetString("AdjustmentReport_Usage", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Use_Reduced_Observations {
            get {
                return ResourceManager.GetString("AdjustmentReport_Use_Reduced_Observations", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Use_Scale_Factor_Correction {
            get {
                return ResourceManager.GetString("AdjustmentReport_Use_Scale_Factor_Correction", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Use_Vertical_Refraction_Coefficient {
            get {
                return ResourceManager.GetString("AdjustmentReport_Use_Vertical_Refraction_Coefficient", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Value {
            get {
                return ResourceManager.GetString("AdjustmentReport_Value", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_Vertical_Refraction_Coefficient_Header {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("AdjustmentReport_Vertical_Refraction_Coefficient_Header", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_VerticalAngle {
            get {
                return ResourceManager.GetString("AdjustmentReport_VerticalAngle", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_VerticalAngle_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_VerticalAngle_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_VerticalRefraction_Coefficient_Z0 {
            get {
                return ResourceManager.GetString("AdjustmentReport_VerticalRefraction_Coefficient_Z0", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_VerticalRefraction_Coefficients {
            get {
                return ResourceManager.GetString("AdjustmentReport_VerticalRefraction_Coefficients", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_DX {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_DX", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_DY {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_DY", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_DZ {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_DZ", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_HD {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_HD", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_Hz {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_Hz", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_Levelled_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_Levelled_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_SD {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_SD", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_Trigonometric_HeightDifference_Abbreviated {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_Trigonometric_HeightDifference_Abbreviated", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_WTest_V {
            get {
                return ResourceManager.GetString("AdjustmentReport_WTest_V", resourceCulture);
            }
        }
        
        public static string AdjustmentReport_ZenithAngles {
            get {
                return ResourceManager.GetString("AdjustmentReport_ZenithAngles", resourceCulture);
            }
        }
        
        public static string AuditLogReport_EntriesTitle {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("AuditLogReport_EntriesTitle", resourceCulture);
            }
        }
        
        public static string AuditLogReport_MenuItem {
            get {
                return ResourceManager.GetString("AuditLogReport_MenuItem", resourceCulture);
            }
        }
        
        public static string AuditLogReport_Title {
            get {
                return ResourceManager.GetString("AuditLogReport_Title", resourceCulture);
            }
        }
        
        public static string AuditLogReport_ToolTip {
            get {
                return ResourceManager.GetString("AuditLogReport_ToolTip", resourceCulture);
            }
        }
        
        public static string AveragingCalculationUsage_Automatically {
            get {
                return ResourceManager.GetString("AveragingCalculationUsage_Automatically", resourceCulture);
            }
        }
        
        public static string AveragingCalculationUsage_ForceExclude {
            get {
                return ResourceManager.GetString("AveragingCalculationUsage_ForceExclude", resourceCulture);
            }
        }
        
        public static string AveragingCalculationUsage_ForceInclude {
            get {
                return ResourceManager.GetString("AveragingCalculationUsage_ForceInclude", resourceCulture);
            }
        }
        
        public static string AveragingOrdinateUsage_Height {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("AveragingOrdinateUsage_Height", resourceCulture);
            }
        }
        
        public static string AveragingOrdinateUsage_None {
            get {
                return ResourceManager.GetString("AveragingOrdinateUsage_None", resourceCulture);
            }
        }
        
        public static string AveragingOrdinateUsage_Position {
            get {
                return ResourceManager.GetString("AveragingOrdinateUsage_Position", resourceCulture);
            }
        }
        
        public static string AveragingOrdinateUsage_PositionAndHeight {
            get {
                return ResourceManager.GetString("AveragingOrdinateUsage_PositionAndHeight", resourceCulture);
            }
        }
        
        public static string CodeAnnotation {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("CodeAnnotation", resourceCulture);
            }
        }
        
        public static string CodesReport_Attributes {
            get {
                return ResourceManager.GetString("CodesReport_Attributes", resourceCulture);
            }
        }
        
        public static string CodesReport_CodeDescription {
            get {
                return ResourceManager.GetString("CodesReport_CodeDescription", resourceCulture);
            }
        }
        
        public static string CodesReport_CodeGroup {
            get {
                return ResourceManager.GetString("CodesReport_CodeGroup", resourceCulture);
            }
        }

        public static string CodesReport_CodeName {
            get {
                return ResourceManager.GetString("CodesReport_CodeName", resourceCulture);
            }
        }
    }
}
