namespace Alrinor.Sprout.Windows.Components.Adjustment.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
        public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
            
        }


        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Adjustment.Properties.Resources", typeof(Resources).Assembly);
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
        public static string Adjustment_General {
            get {
                return ResourceManager.GetString("common_general", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_CoordinateSystem_Name {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_CoordinateSystem_Name", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Geodetic {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Geodetic", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Grid {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_CoordinateSystem_Name_Local_Grid", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_CoordinateSystem_Name_Wgs84 {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_CoordinateSystem_Name_Wgs84", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_HeightKind_Name {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_HeightKind_Name", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Ppm {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Ppm", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationX {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationX", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationX_Usage {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationX_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationY {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationY", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationY_Usage {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationY_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationZ {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationZ", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_RotationZ_Usage {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_RotationZ_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_Scale {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_Scale", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameter_Scale_Usage {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameter_Scale_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentCoordinateSystemView_Transformation_Parameters {
            get {
                return ResourceManager.GetString("AdjustmentCoordinateSystemView_Transformation_Parameters", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameters_Cancel {
            get {
                return ResourceManager.GetString("AdjustmentParameters_Cancel", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameters_Ok {
            get {
                return ResourceManager.GetString("AdjustmentParameters_Ok", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_AdjustmentDimension {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_AdjustmentDimension", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Default_Value {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Default_Value", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction_Usage {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction_Usage_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Scale_Factor_Correction_Usage_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Use_TPS_Reduced_Observations {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Use_TPS_Reduced_Observations", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Use_TPS_Reduced_Observations_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Use_TPS_Reduced_Observations_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Coefficient {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Coefficient", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Usage {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Usage", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Usage_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Advanced_Terrestrial_Parameters_Vertical_Refraction_Usage_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Apriori {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Apriori", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Apriori_GNSS {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Apriori_GNSS", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Apriori_GNSS_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Apriori_GNSS_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_CentringAndHeightErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_CentringAndHeightErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_ConfidenceLevels {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_ConfidenceLevels", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_ConfidenceLevels_1D {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_ConfidenceLevels_1D", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_ConfidenceLevels_1D_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_ConfidenceLevels_1D_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_ConfidenceLevels_2D {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_ConfidenceLevels_2D", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_ConfidenceLevels_2D_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_ConfidenceLevels_2D_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Dimension {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Dimension", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipse_ScalFactor {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipse_ScalFactor", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipses {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipses", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipses_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_AbsoluteErrorEllipses_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_Header {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_Header", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_RelativeErrorEllipses {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_RelativeErrorEllipses", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_RelativeErrorEllipses_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_RelativeErrorEllipses_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_Reliability {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_Reliability", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_Reliability_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_Reliability_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_Threshold {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_Threshold", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_DisplaySettings_Threshold_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_DisplaySettings_Threshold_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Computation {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Computation", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Controls {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Controls", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Controls_Constraind_Adjustment {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Controls_Constraind_Adjustment", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Controls_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Controls_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Controls_Weighted_Constraind_Adjustment {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Controls_Weighted_Constraind_Adjustment", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Dimension {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Dimension", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_IterationCriteria {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_IterationCriteria", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_IterationCriteria_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_IterationCriteria_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Iterations {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Iterations", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_MaximumNumberOfIterationsAbbreviated {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_MaximumNumberOfIterationsAbbreviated", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_MaximumNumberOfIterationsAbbreviated_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_MaximumNumberOfIterationsAbbreviated_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Store_Results_Immediately_After_Computing {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Store_Results_Immediately_After_Computing", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_General_Store_Results_Immediately_After_Computing_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_General_Store_Results_Immediately_After_Computing_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Accuracy_Information {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Accuracy_Information", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Reference_CentringErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Reference_CentringErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Reference_CentringErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Reference_CentringErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Reference_HeightErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Reference_HeightErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Reference_HeightErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Reference_HeightErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Rover_CentringErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Rover_CentringErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Rover_CentringErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Rover_CentringErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Rover_HeightErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Rover_HeightErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_GNSS_Rover_HeightErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_GNSS_Rover_HeightErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Level_Accuracy_Information {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Level_Accuracy_Information", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Ppm {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Ppm", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_Absolute {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_Absolute", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_AbsoluteLevelLine {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_AbsoluteLevelLine", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_AbsoluteLevelLine_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_AbsoluteLevelLine_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_CentringAndHeightErrors_Source {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_CentringAndHeightErrors_Source", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_CentringAndHeightErrors_Source_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_CentringAndHeightErrors_Source_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_GNSS_Absolute_Baseline {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_GNSS_Absolute_Baseline", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_GNSS_Absolute_Baseline_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_GNSS_Absolute_Baseline_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_GNSS_Relative_Baseline {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_GNSS_Relative_Baseline", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_GNSS_Relative_Baseline_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_GNSS_Relative_Baseline_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_LevelObservation {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_LevelObservation", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_LevelObservation_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_LevelObservation_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_Relative {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_Relative", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_RelativeLevelLine {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_RelativeLevelLine", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_RelativeLevelLine_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_RelativeLevelLine_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_Source {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_Source", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_Source_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_Source_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Defaults {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Defaults", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Horizontal_Angle {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Horizontal_Angle", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Horizontal_Angle_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Horizontal_Angle_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Slope_Distance {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Slope_Distance", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Slope_Distance_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Slope_Distance_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Vertical_Angle {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Vertical_Angle", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Absolute_Vertical_Angle_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Absolute_Vertical_Angle_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Relative_Defaults {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Relative_Defaults", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Relative_Slope_Distance {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Relative_Slope_Distance", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviation_TPS_Relative_Slope_Distance_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviation_TPS_Relative_Slope_Distance_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_StandardDeviations {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_StandardDeviations", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Beta_Value {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Beta_Value", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Beta_Value_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Beta_Value_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Level_Of_Significance {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Level_Of_Significance", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Level_Of_Significance_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Level_Of_Significance_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Sigma_A_Posteriori {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Sigma_A_Posteriori", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_Testing_Criteria_Sigma_A_Posteriori_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_Testing_Criteria_Sigma_A_Posteriori_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Accuracy_Information {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Accuracy_Information", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_CentringErrors_Setup {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_CentringErrors_Setup", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_CentringErrors_Target {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_CentringErrors_Target", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Setup_CentringErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Setup_CentringErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Setup_CentringErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Setup_CentringErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Setup_HeightErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Setup_HeightErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Setup_HeightErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Setup_HeightErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Target_CentringErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Target_CentringErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Target_CentringErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Target_CentringErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Target_HeightErrors {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Target_HeightErrors", resourceCulture);
            }
        }
        
        
        public static string AdjustmentParameterView_TPS_Target_HeightErrors_ToolTip {
            get {
                return ResourceManager.GetString("AdjustmentParameterView_TPS_Target_HeightErrors_ToolTip", resourceCulture);
            }
        }
        
        
        public static string HelpAndSupportViewModel_EffectAfterRestart {
            get {
                return ResourceManager.GetString("HelpAndSupportViewModel_EffectAfterRestart", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_1D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_1D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_2D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_2D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_3D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_AdjustmentMethod_3D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentDataMode_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_AdjustmentMode_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RemoveAdjustment_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ButtonText {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ButtonText", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run1DAdjustment_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ButtonText {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ButtonText", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_Run2DAdjustment_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ButtonText {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ButtonText", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_RunFullAdjustment_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Adjustment_Button_StoreResult_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports_Button_Reports {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports_Button_Reports", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports_Button_Reports_Context_Menu_Report_ComputedLoops {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports_Button_Reports_Context_Menu_Report_ComputedLoops", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports_Button_Reports_Context_Menu_Report_Network {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports_Button_Reports_Context_Menu_Report_Network", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports_Button_Reports_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports_Button_Reports_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Reports_Button_Reports_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Reports_Button_Reports_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_AdvancedTerrestrial_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_CoordinateSystem_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_General {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_General", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_General_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_General_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_General_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_General_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_GNSS {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_GNSS", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_GNSS_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_GNSS_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_GNSS_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_GNSS_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_Level {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_Level", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_Level_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_Level_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_Level_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_Level_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TestCriterias {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TestCriterias", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TestCriterias_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TestCriterias_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TestCriterias_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TestCriterias_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TPS {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TPS", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TPS_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TPS_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Settings_Button_TPS_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Settings_Button_TPS_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_1D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_1D_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_1D_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_1D_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_2D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_2D_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_2D_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_2D_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_3D_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_3D_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_3D_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_3D_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_PreAnalysis_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run1DLoops_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run1DLoops_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run1DLoops_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run1DLoops_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run2DLoops_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run2DLoops_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run2DLoops_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run2DLoops_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run3DLoops_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run3DLoops_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_Run3DLoops_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_Run3DLoops_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Description {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Description", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_RunLoops_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Button_RunPreAnalysis_ScreenTip_Title {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Button_RunPreAnalysis_ScreenTip_Title", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Loops_1D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_1D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Loops_2D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_2D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_Loops_3D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_Loops_3D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_1D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_2D", resourceCulture);
            }
        }
        
        
        public static string RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D {
            get {
                return ResourceManager.GetString("RibbonTab_Adjustments_Group_Tools_PreAnalysis_3D", resourceCulture);
            }
        }
    }
}
