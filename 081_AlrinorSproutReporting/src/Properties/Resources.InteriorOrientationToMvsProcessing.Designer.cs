namespace Alrinor.Sprout.Reporting.Properties {
    public partial class Resources {

        public static string InteriorOrientation_RadialDistortionParameter_K5 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K5", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_K6 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_K6", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_Kd1 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_Kd1", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_Kd2 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_Kd2", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameter_Kd3 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameter_Kd3", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_RadialDistortionParameters {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_RadialDistortionParameters", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P1 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P1", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P2 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P2", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P3 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P3", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P4 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P4", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P5 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P5", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameter_P6 {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameter_P6", resourceCulture);
            }
        }
        
        public static string InteriorOrientation_TangentialDistortionParameters {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("InteriorOrientation_TangentialDistortionParameters", resourceCulture);
            }
        }

        public static string LevelReport_AdjustmentMethod {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_AdjustmentMethod", resourceCulture);
            }
        }
        
        public static string LevelReport_AllowableMisclosure {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_AllowableMisclosure", resourceCulture);
            }
        }
        
        public static string LevelReport_AllowableMisclosure_ParameterA {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_AllowableMisclosure_ParameterA", resourceCulture);
            }
        }
        
        public static string LevelReport_AllowableMisclosure_ParameterB {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_AllowableMisclosure_ParameterB", resourceCulture);
            }
        }
        
        public static string LevelReport_AllowableMisclosure_ParameterL {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_AllowableMisclosure_ParameterL", resourceCulture);
            }
        }
        
        public static string LevelReport_CalibrationTemperature {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_CalibrationTemperature", resourceCulture);
            }
        }
        
        public static string LevelReport_DistanceBalance {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_DistanceBalance", resourceCulture);
            }
        }
        
        public static string LevelReport_DoubleObservationCheck {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_DoubleObservationCheck", resourceCulture);
            }
        }
        
        public static string LevelReport_ExpansionCoefficient {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_ExpansionCoefficient", resourceCulture);
            }
        }
        
        public static string LevelReport_ExpansionCoefficient_Unit {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_ExpansionCoefficient_Unit", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Backsight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Backsight", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_DateTime {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_DateTime", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Distance {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Distance", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Fall {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Fall", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Foresight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Foresight", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Height {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Height", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_HeightDifference {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_HeightDifference", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_HeightDifferenceCorr {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_HeightDifferenceCorr", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Intermediate {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Intermediate", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_PointId {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_PointId", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Remark {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Remark", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Rise {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Rise", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_SD {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_SD", resourceCulture);
            }
        }
        
        public static string LevelReport_Header_Type {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Header_Type", resourceCulture);
            }
        }
        
        public static string LevelReport_HeightDiff {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_HeightDiff", resourceCulture);
            }
        }
        
        public static string LevelReport_HeightError {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_HeightError", resourceCulture);
            }
        }
        
        public static string LevelReport_HeightSpread {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_HeightSpread", resourceCulture);
            }
        }
        
        public static string LevelReport_Length {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Length", resourceCulture);
            }
        }
        
        public static string LevelReport_Levelline_Length {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Levelline_Length", resourceCulture);
            }
        }
        
        public static string LevelReport_LevelLineId {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_LevelLineId", resourceCulture);
            }
        }
        
        public static string LevelReport_LevelMeasureApplication_Title {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_LevelMeasureApplication_Title", resourceCulture);
            }
        }
        
        public static string LevelReport_LineTolerances {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_LineTolerances", resourceCulture);
            }
        }
        
        public static string LevelReport_MaxFromHeight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_MaxFromHeight", resourceCulture);
            }
        }
        
        public static string LevelReport_MaxSightDifference {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_MaxSightDifference", resourceCulture);
            }
        }
        
        public static string LevelReport_MenuItem {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_MenuItem", resourceCulture);
            }
        }
        
        public static string LevelReport_MinGroundClearance {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_MinGroundClearance", resourceCulture);
            }
        }
        
        public static string LevelReport_Misclosure {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Misclosure", resourceCulture);
            }
        }
        
        public static string LevelReport_Observations {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Observations", resourceCulture);
            }
        }
        
        public static string LevelReport_PointHeights {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_PointHeights", resourceCulture);
            }
        }
        
        public static string LevelReport_Section_BookingSheet {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Section_BookingSheet", resourceCulture);
            }
        }
        
        public static string LevelReport_Section_Points {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Section_Points", resourceCulture);
            }
        }
        
        public static string LevelReport_Section_ProcessingParams {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Section_ProcessingParams", resourceCulture);
            }
        }
        
        public static string LevelReport_Section_Results {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Section_Results", resourceCulture);
            }
        }
        
        public static string LevelReport_Section_StaffCorrections {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Section_StaffCorrections", resourceCulture);
            }
        }
        
        public static string LevelReport_StaffCorrections {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_StaffCorrections", resourceCulture);
            }
        }
        
        public static string LevelReport_StaffCorrectionsApplied {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_StaffCorrectionsApplied", resourceCulture);
            }
        }
        
        public static string LevelReport_StaffCorrectionsNotApplied {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_StaffCorrectionsNotApplied", resourceCulture);
            }
        }
        
        public static string LevelReport_StationDifference {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_StationDifference", resourceCulture);
            }
        }
        
        public static string LevelReport_Temperature {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Temperature", resourceCulture);
            }
        }
        
        public static string LevelReport_Title {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_Title", resourceCulture);
            }
        }
        
        public static string LevelReport_ToolTip {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_ToolTip", resourceCulture);
            }
        }
        
        public static string LevelReport_TotalStationDifference {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LevelReport_TotalStationDifference", resourceCulture);
            }
        }

        public static string LinesAreasReport_MenuItem {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LinesAreasReport_MenuItem", resourceCulture);
            }
        }
        
        public static string LinesAreasReport_Title {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LinesAreasReport_Title", resourceCulture);
            }
        }
        
        public static string LinesAreasReport_ToolTip {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LinesAreasReport_ToolTip", resourceCulture);
            }
        }
        
        public static string LocalGrid {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LocalGrid", resourceCulture);
            }
        }

        public static string LoopsAdjustmentReport_MenuItem {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsAdjustmentReport_MenuItem", resourceCulture);
            }
        }
        
        public static string LoopsAdjustmentReport_Title {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsAdjustmentReport_Title", resourceCulture);
            }
        }
        
        public static string LoopsAdjustmentReport_ToolTip {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsAdjustmentReport_ToolTip", resourceCulture);
            }
        }

        public static string LoopsReport_Angular {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Angular", resourceCulture);
            }
        }
        
        public static string LoopsReport_Average {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Average", resourceCulture);
            }
        }
        
        public static string LoopsReport_DirectionAndDistanceLoops {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_DirectionAndDistanceLoops", resourceCulture);
            }
        }
        
        public static string LoopsReport_Epoch {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Epoch", resourceCulture);
            }
        }
        
        public static string LoopsReport_GNSSLoops {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_GNSSLoops", resourceCulture);
            }
        }
        
        public static string LoopsReport_HeightDifferenceLoops {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_HeightDifferenceLoops", resourceCulture);
            }
        }
        
        public static string LoopsReport_Length {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Length", resourceCulture);
            }
        }
        
        public static string LoopsReport_LevellingDistance {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_LevellingDistance", resourceCulture);
            }
        }
        
        public static string LoopsReport_Local {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Local", resourceCulture);
            }
        }
        
        public static string LoopsReport_Loop {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Loop", resourceCulture);
            }
        }
        
        public static string LoopsReport_Misclosure {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Misclosure", resourceCulture);
            }
        }
        
        public static string LoopsReport_Misclosure_Height {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Misclosure_Height", resourceCulture);
            }
        }
        
        public static string LoopsReport_Ratio {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Ratio", resourceCulture);
            }
        }
        
        public static string LoopsReport_Settings {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_Settings", resourceCulture);
            }
        }
        
        public static string LoopsReport_TotalLevellingLength {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_TotalLevellingLength", resourceCulture);
            }
        }
        
        public static string LoopsReport_ZenithAngleAndDistanceLoops {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("LoopsReport_ZenithAngleAndDistanceLoops", resourceCulture);
            }
        }

        public static string MvsProcessing_DensePointCloud_DateTime {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_DateTime", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_Description {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_Description", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_FilteringThreshold {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_FilteringThreshold", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_ImageGroup {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_ImageGroup", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_MaxHeight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_MaxHeight", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_MinHeight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_MinHeight", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_MinimumNumberOfMatchesPerPoint {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_MinimumNumberOfMatchesPerPoint", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_Orientation {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_Orientation", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_PointCloudId {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_PointCloudId", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_Points {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_Points", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DensePointCloud_ProcessingResolution {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DensePointCloud_ProcessingResolution", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Area2D {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Area2D", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_DateTime {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_DateTime", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_DensePointCloud {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_DensePointCloud", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Description {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Description", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_DigitalSurfaceModelId {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_DigitalSurfaceModelId", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_DSM_OrthophotoProcessingMode {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_DSM_OrthophotoProcessingMode", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Faces {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Faces", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_ImageGroup {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_ImageGroup", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_MaxHeight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_MaxHeight", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Maximal_Height {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Maximal_Height", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_MinHeight {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_MinHeight", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Minimal_Height {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Minimal_Height", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Nodes {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Nodes", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Optimisation {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Optimisation", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Orientation {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Orientation", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Perimeter2D {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Perimeter2D", resourceCulture);
            }
        }
        
        public static string MvsProcessing_DigitalSurfaceModel_Resolution {
            get {
                return global::Alrinor.Sprout.Reporting.Properties.Resources.ResourceManager.GetString("MvsProcessing_DigitalSurfaceModel_Resolution", resourceCulture);
            }
        }
    }
}
