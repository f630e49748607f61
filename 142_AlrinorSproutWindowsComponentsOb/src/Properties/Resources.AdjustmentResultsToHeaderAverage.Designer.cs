namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error Direct. GNSS at end.
        /// </summary>
        public static string Inspector_Adjustment_Results_EstimatedError_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error Direct.
        /// </summary>
        public static string Inspector_Adjustment_Results_EstimatedError_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error Slope.
        /// </summary>
        public static string Inspector_Adjustment_Results_EstimatedError_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error Trig H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_EstimatedError_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error Direct. GNSS at End.
        /// </summary>
        public static string Inspector_Adjustment_Results_EstimatedError_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_EstimatedError_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to F test.
        /// </summary>
        public static string Inspector_Adjustment_Results_FTest {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_FTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level of Confidence 1-D.
        /// </summary>
        public static string Inspector_Adjustment_Results_LevelOfConfidence1D {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_LevelOfConfidence1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level of Confidence 2-D.
        /// </summary>
        public static string Inspector_Adjustment_Results_LevelOfConfidence2D {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_LevelOfConfidence2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB Antenna.
        /// </summary>
        public static string Inspector_Adjustment_Results_MDB_Antenna {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_MDB_Antenna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB dX.
        /// </summary>
        public static string Inspector_Adjustment_Results_MDB_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_MDB_DX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB dY.
        /// </summary>
        public static string Inspector_Adjustment_Results_MDB_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_MDB_DY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB dZ.
        /// </summary>
        public static string Inspector_Adjustment_Results_MDB_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_MDB_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB Hz Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Mdb_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Mdb_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB Hz. Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Mdb_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Mdb_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB S. Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Mdb_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Mdb_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB Trig. H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_Mdb_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Mdb_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDB Vt. Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Mdb_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Mdb_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Inspector_Adjustment_Results_Name {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observations.
        /// </summary>
        public static string Inspector_Adjustment_Results_Observations {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Observations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy of DX.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_DX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy of DY.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_DY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy of DZ.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Hz Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Hz Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy S.Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Trig. H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy Vt. Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Redundancy_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Redundancy_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rel. Confidence Ellipses.
        /// </summary>
        public static string Inspector_Adjustment_Results_RelativeConfidenceEllipses {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_RelativeConfidenceEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rel. Error Ell a.
        /// </summary>
        public static string Inspector_Adjustment_Results_RelativeErrorEllipse_MajorRadius {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_RelativeErrorEllipse_MajorRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rel. Error Ell b.
        /// </summary>
        public static string Inspector_Adjustment_Results_RelativeErrorEllipse_MinorRadius {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_RelativeErrorEllipse_MinorRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rel. Error Ell Psi.
        /// </summary>
        public static string Inspector_Adjustment_Results_RelativeErrorEllipse_Psi {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_RelativeErrorEllipse_Psi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rel. Error Ellipses.
        /// </summary>
        public static string Inspector_Adjustment_Results_RelativeErrorEllipses {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_RelativeErrorEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual dX.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_DX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual dY.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_DY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual dZ.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual Hz Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual Hz.Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual S.Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual Trig. H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual Vt. Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_Residual_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Residual_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev dX.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_DX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev dY.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_DY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev dZ.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev Hz Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev Hz Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev S.Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev Trig. H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stdev Vt. Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_StandardDeviation_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_StandardDeviation_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T test GNSS Baseline.
        /// </summary>
        public static string Inspector_Adjustment_Results_TTest_GNSS_Baseline {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_TTest_GNSS_Baseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string Inspector_Adjustment_Results_Type {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test Antenna Height.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_AntennaHeight {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_AntennaHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test DX.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_DX {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_DX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test DY.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_DY {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_DY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test DZ.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_DZ {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test Hz Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_HorizontalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test Hz Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test S. Dist.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test Trig. H.Dif.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W test Vt. Angle.
        /// </summary>
        public static string Inspector_Adjustment_Results_WTest_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Results_WTest_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Dist.
        /// </summary>
        public static string Inspector_Adjustment_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std Dev Easting.
        /// </summary>
        public static string Inspector_Adjustment_Standard_Deviation_Easting {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Standard_Deviation_Easting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std Dev Height.
        /// </summary>
        public static string Inspector_Adjustment_Standard_Deviation_Height {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Standard_Deviation_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std Dev Northing.
        /// </summary>
        public static string Inspector_Adjustment_Standard_Deviation_Northing {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Standard_Deviation_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument Height. GNSS.
        /// </summary>
        public static string Inspector_Adjustment_StationHeight {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_StationHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stored Status.
        /// </summary>
        public static string Inspector_Adjustment_Stored_Status {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Stored_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Height. GNSS.
        /// </summary>
        public static string Inspector_Adjustment_TargetHeight {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_TargetHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string Inspector_Adjustment_To {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPS1200.
        /// </summary>
        public static string Inspector_Adjustment_TPS {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_TPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use.
        /// </summary>
        public static string Inspector_Adjustment_Use {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_Use", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Angle.
        /// </summary>
        public static string Inspector_Adjustment_VerticalAngle {
            get {
                return ResourceManager.GetString("Inspector_Adjustment_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Inspector_CodeTable_Name {
            get {
                return ResourceManager.GetString("Inspector_CodeTable_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measured surface.
        /// </summary>
        public static string Inspector_ComparisonMapTab_Measured {
            get {
                return ResourceManager.GetString("Inspector_ComparisonMapTab_Measured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference model.
        /// </summary>
        public static string Inspector_ComparisonMapTab_Reference {
            get {
                return ResourceManager.GetString("Inspector_ComparisonMapTab_Reference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visibility.
        /// </summary>
        public static string Inspector_Contours_Header_Visibility {
            get {
                return ResourceManager.GetString("Inspector_Contours_Header_Visibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string Inspector_Features_Title {
            get {
                return ResourceManager.GetString("Inspector_Features_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Clouds.
        /// </summary>
        public static string Inspector_FeatureTab_PointClouds {
            get {
                return ResourceManager.GetString("Inspector_FeatureTab_PointClouds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sum.
        /// </summary>
        public static string Inspector_Footer_Sum {
            get {
                return ResourceManager.GetString("Inspector_Footer_Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Priori.
        /// </summary>
        public static string Inspector_Header_A {
            get {
                return ResourceManager.GetString("Inspector_Header_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abs. Slope Dist..
        /// </summary>
        public static string Inspector_Header_Abs_Slope_Dist {
            get {
                return ResourceManager.GetString("Inspector_Header_Abs_Slope_Dist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute Standard Deviation.
        /// </summary>
        public static string Inspector_Header_Absolute_Standard_Deviation {
            get {
                return ResourceManager.GetString("Inspector_Header_Absolute_Standard_Deviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accuracy 1D.
        /// </summary>
        public static string Inspector_Header_Accuracy1D {
            get {
                return ResourceManager.GetString("Inspector_Header_Accuracy1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accuracy 2D.
        /// </summary>
        public static string Inspector_Header_Accuracy2D {
            get {
                return ResourceManager.GetString("Inspector_Header_Accuracy2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string Inspector_Header_AdjustedCutVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedCutVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut (all).
        /// </summary>
        public static string Inspector_Header_AdjustedCutVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedCutVolume_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Difference.
        /// </summary>
        public static string Inspector_Header_AdjustedDifferenceVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedDifferenceVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Difference (all).
        /// </summary>
        public static string Inspector_Header_AdjustedDifferenceVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedDifferenceVolume_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill.
        /// </summary>
        public static string Inspector_Header_AdjustedFillVolume {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedFillVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill (all).
        /// </summary>
        public static string Inspector_Header_AdjustedFillVolume_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustedFillVolume_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjustment Method.
        /// </summary>
        public static string Inspector_Header_AdjustmentMethod {
            get {
                return ResourceManager.GetString("Inspector_Header_AdjustmentMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ambiguity Status.
        /// </summary>
        public static string Inspector_Header_AmbiguityStatus {
            get {
                return ResourceManager.GetString("Inspector_Header_AmbiguityStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle Balance Method.
        /// </summary>
        public static string Inspector_Header_AngleBalanceMethod {
            get {
                return ResourceManager.GetString("Inspector_Header_AngleBalanceMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string Inspector_Header_AngleRight {
            get {
                return ResourceManager.GetString("Inspector_Header_AngleRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angular Misclosure.
        /// </summary>
        public static string Inspector_Header_AngularMisclosure {
            get {
                return ResourceManager.GetString("Inspector_Header_AngularMisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Carrier Offset.
        /// </summary>
        public static string Inspector_Header_AntennaCarrierOffset {
            get {
                return ResourceManager.GetString("Inspector_Header_AntennaCarrierOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height.
        /// </summary>
        public static string Inspector_Header_AntennaHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_AntennaHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height Offset.
        /// </summary>
        public static string Inspector_Header_AntennaHeightOffset {
            get {
                return ResourceManager.GetString("Inspector_Header_AntennaHeightOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Height Reading.
        /// </summary>
        public static string Inspector_Header_AntennaHeightReading {
            get {
                return ResourceManager.GetString("Inspector_Header_AntennaHeightReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Name.
        /// </summary>
        public static string Inspector_Header_AntennaName {
            get {
                return ResourceManager.GetString("Inspector_Header_AntennaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Applications.
        /// </summary>
        public static string Inspector_Header_Applications {
            get {
                return ResourceManager.GetString("Inspector_Header_Applications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        public static string Inspector_Header_Area {
            get {
                return ResourceManager.GetString("Inspector_Header_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area (2D).
        /// </summary>
        public static string Inspector_Header_Area2D {
            get {
                return ResourceManager.GetString("Inspector_Header_Area2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Above Area (2D).
        /// </summary>
        public static string Inspector_Header_Area2DAbove {
            get {
                return ResourceManager.GetString("Inspector_Header_Area2DAbove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Above (all).
        /// </summary>
        public static string Inspector_Header_Area2DAbove_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_Area2DAbove_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below Area (2D).
        /// </summary>
        public static string Inspector_Header_Area2DBelow {
            get {
                return ResourceManager.GetString("Inspector_Header_Area2DBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below (all).
        /// </summary>
        public static string Inspector_Header_Area2DBelow_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_Area2DBelow_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area (3D).
        /// </summary>
        public static string Inspector_Header_Area3D {
            get {
                return ResourceManager.GetString("Inspector_Header_Area3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Above Area (3D).
        /// </summary>
        public static string Inspector_Header_Area3DAbove {
            get {
                return ResourceManager.GetString("Inspector_Header_Area3DAbove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Above (all).
        /// </summary>
        public static string Inspector_Header_Area3DAbove_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_Area3DAbove_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below Area (3D).
        /// </summary>
        public static string Inspector_Header_Area3DBelow {
            get {
                return ResourceManager.GetString("Inspector_Header_Area3DBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below (all).
        /// </summary>
        public static string Inspector_Header_Area3DBelow_ByTolerance {
            get {
                return ResourceManager.GetString("Inspector_Header_Area3DBelow_ByTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Areas.
        /// </summary>
        public static string Inspector_Header_Areas {
            get {
                return ResourceManager.GetString("Inspector_Header_Areas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Atm Ppm.
        /// </summary>
        public static string Inspector_Header_AtmosPPM {
            get {
                return ResourceManager.GetString("Inspector_Header_AtmosPPM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Atr Mode.
        /// </summary>
        public static string Inspector_Header_AtrMode {
            get {
                return ResourceManager.GetString("Inspector_Header_AtrMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        public static string Inspector_Header_Average {
            get {
                return ResourceManager.GetString("Inspector_Header_Average", resourceCulture);
            }
        }
    }
}
