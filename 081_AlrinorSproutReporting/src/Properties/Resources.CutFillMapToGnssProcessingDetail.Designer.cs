namespace Alrinor.Sprout.Reporting.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Σ Difference Volume.
        /// </summary>
        public static string CutFillMapReport_DifferenceVolume {
            get {
                return ResourceManager.GetString("CutFillMapReport_DifferenceVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Area 2D.
        /// </summary>
        public static string CutFillMapReport_FillArea2D {
            get {
                return ResourceManager.GetString("CutFillMapReport_FillArea2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Factor.
        /// </summary>
        public static string CutFillMapReport_FillFactor {
            get {
                return ResourceManager.GetString("CutFillMapReport_FillFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Volume.
        /// </summary>
        public static string CutFillMapReport_FillVolume {
            get {
                return ResourceManager.GetString("CutFillMapReport_FillVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower Tolerance.
        /// </summary>
        public static string CutFillMapReport_LowerTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_LowerTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Cut/Fill Value.
        /// </summary>
        public static string CutFillMapReport_MaxCutFillValue {
            get {
                return ResourceManager.GetString("CutFillMapReport_MaxCutFillValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut/Fill Map Reports....
        /// </summary>
        public static string CutFillMapReport_MenuItem {
            get {
                return ResourceManager.GetString("CutFillMapReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Cut/Fill Value.
        /// </summary>
        public static string CutFillMapReport_MinCutFillValue {
            get {
                return ResourceManager.GetString("CutFillMapReport_MinCutFillValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of Tolerance.
        /// </summary>
        public static string CutFillMapReport_OutOfTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_OutOfTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string CutFillMapReport_Results {
            get {
                return ResourceManager.GetString("CutFillMapReport_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut/Fill Map Report.
        /// </summary>
        public static string CutFillMapReport_Title {
            get {
                return ResourceManager.GetString("CutFillMapReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tolerance.
        /// </summary>
        public static string CutFillMapReport_Tolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_Tolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tolerance(Including Material Factors).
        /// </summary>
        public static string CutFillMapReport_Tolerance_Including_MaterialFactors {
            get {
                return ResourceManager.GetString("CutFillMapReport_Tolerance_Including_MaterialFactors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Cut/Fill reports lists the Cuts and Fills within your model.
        /// 
        ///Please note that when your selected GCS is using a grid projection, the results of any
        ///2D map calculation will be influenced by grid factors.  This may lead to small errors.
        ///
        ///Cut/Fill calculations must be run before using a CutFill report..
        /// </summary>
        public static string CutFillMapReport_ToolTip {
            get {
                return ResourceManager.GetString("CutFillMapReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upper Tolerance.
        /// </summary>
        public static string CutFillMapReport_UpperTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_UpperTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Within Tolerance.
        /// </summary>
        public static string CutFillMapReport_WithinTolerance {
            get {
                return ResourceManager.GetString("CutFillMapReport_WithinTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checked Road.
        /// </summary>
        public static string DataSourceReport_CheckedRoad {
            get {
                return ResourceManager.GetString("DataSourceReport_CheckedRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cogo Points.
        /// </summary>
        public static string DataSourceReport_Cogo {
            get {
                return ResourceManager.GetString("DataSourceReport_Cogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate System.
        /// </summary>
        public static string DataSourceReport_CoordinateSystem {
            get {
                return ResourceManager.GetString("DataSourceReport_CoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creator.
        /// </summary>
        public static string DataSourceReport_Creator {
            get {
                return ResourceManager.GetString("DataSourceReport_Creator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        public static string DataSourceReport_Details {
            get {
                return ResourceManager.GetString("DataSourceReport_Details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flights.
        /// </summary>
        public static string DataSourceReport_Flights {
            get {
                return ResourceManager.GetString("DataSourceReport_Flights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foresights.
        /// </summary>
        public static string DataSourceReport_Foresights {
            get {
                return ResourceManager.GetString("DataSourceReport_Foresights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format.
        /// </summary>
        public static string DataSourceReport_Format {
            get {
                return ResourceManager.GetString("DataSourceReport_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Information.
        /// </summary>
        public static string DataSourceReport_General {
            get {
                return ResourceManager.GetString("DataSourceReport_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Observations.
        /// </summary>
        public static string DataSourceReport_GNSSObservations {
            get {
                return ResourceManager.GetString("DataSourceReport_GNSSObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Imported.
        /// </summary>
        public static string DataSourceReport_Imported {
            get {
                return ResourceManager.GetString("DataSourceReport_Imported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level.
        /// </summary>
        public static string DataSourceReport_Level {
            get {
                return ResourceManager.GetString("DataSourceReport_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lines &amp; Strings.
        /// </summary>
        public static string DataSourceReport_LinesAndAreas {
            get {
                return ResourceManager.GetString("DataSourceReport_LinesAndAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Source Reports....
        /// </summary>
        public static string DataSourceReport_MenuItem {
            get {
                return ResourceManager.GetString("DataSourceReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string DataSourceReport_Name {
            get {
                return ResourceManager.GetString("DataSourceReport_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string DataSourceReport_Points {
            get {
                return ResourceManager.GetString("DataSourceReport_Points", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets of Angles.
        /// </summary>
        public static string DataSourceReport_SetsOfAngles {
            get {
                return ResourceManager.GetString("DataSourceReport_SetsOfAngles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staked Points.
        /// </summary>
        public static string DataSourceReport_StakedPoints {
            get {
                return ResourceManager.GetString("DataSourceReport_StakedPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Staked Roads.
        /// </summary>
        public static string DataSourceReport_StakedRoad {
            get {
                return ResourceManager.GetString("DataSourceReport_StakedRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surfaces.
        /// </summary>
        public static string DataSourceReport_Surfaces {
            get {
                return ResourceManager.GetString("DataSourceReport_Surfaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Source Summary.
        /// </summary>
        public static string DataSourceReport_Title {
            get {
                return ResourceManager.GetString("DataSourceReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Data Source Report is a summary of your field data that allows you to review the data by Field Book.  It is designed to give you general information so you can quickly identify points, setup names, etc, for use in the Field Book Reports..
        /// </summary>
        public static string DataSourceReport_ToolTip {
            get {
                return ResourceManager.GetString("DataSourceReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TPS Observations.
        /// </summary>
        public static string DataSourceReport_TPSObservations {
            get {
                return ResourceManager.GetString("DataSourceReport_TPSObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverses.
        /// </summary>
        public static string DataSourceReport_Traverses {
            get {
                return ResourceManager.GetString("DataSourceReport_Traverses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string DataSourceReport_Version {
            get {
                return ResourceManager.GetString("DataSourceReport_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ellipsoidal Height.
        /// </summary>
        public static string EllipsoidalHeight {
            get {
                return ResourceManager.GetString("EllipsoidalHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exterior Orientation.
        /// </summary>
        public static string ExteriorOrientation {
            get {
                return ResourceManager.GetString("ExteriorOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute Camera Pose Standard Deviations.
        /// </summary>
        public static string ExteriorOrientation_AbsoluteCameraPose_StandardDeviations {
            get {
                return ResourceManager.GetString("ExteriorOrientation_AbsoluteCameraPose_StandardDeviations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Points.
        /// </summary>
        public static string ExteriorOrientation_ControlPoints {
            get {
                return ResourceManager.GetString("ExteriorOrientation_ControlPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Δ3D.
        /// </summary>
        public static string ExteriorOrientation_Delta3D {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Delta3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ΔEasting.
        /// </summary>
        public static string ExteriorOrientation_DeltaEasting {
            get {
                return ResourceManager.GetString("ExteriorOrientation_DeltaEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ΔNorthing.
        /// </summary>
        public static string ExteriorOrientation_DeltaNorthing {
            get {
                return ResourceManager.GetString("ExteriorOrientation_DeltaNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ΔOrthoHeight.
        /// </summary>
        public static string ExteriorOrientation_DeltaOrthoHeight {
            get {
                return ResourceManager.GetString("ExteriorOrientation_DeltaOrthoHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string ExteriorOrientation_Easting {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Easting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Mean Reprojection.
        /// </summary>
        public static string ExteriorOrientation_ErrorMeanReprojection {
            get {
                return ResourceManager.GetString("ExteriorOrientation_ErrorMeanReprojection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Information.
        /// </summary>
        public static string ExteriorOrientation_GeneralInformation {
            get {
                return ResourceManager.GetString("ExteriorOrientation_GeneralInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images Marked.
        /// </summary>
        public static string ExteriorOrientation_ImagesMarked {
            get {
                return ResourceManager.GetString("ExteriorOrientation_ImagesMarked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kind.
        /// </summary>
        public static string ExteriorOrientation_Kind {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Kind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Number of Tie Points per Image.
        /// </summary>
        public static string ExteriorOrientation_MaximumNumberOfTiePointsPerImage {
            get {
                return ResourceManager.GetString("ExteriorOrientation_MaximumNumberOfTiePointsPerImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean.
        /// </summary>
        public static string ExteriorOrientation_Mean {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Mean", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean Number of Tie Points per Image.
        /// </summary>
        public static string ExteriorOrientation_MeanNumberOfTiePointsPerImage {
            get {
                return ResourceManager.GetString("ExteriorOrientation_MeanNumberOfTiePointsPerImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mean RMS Tie Point Re-Projection Error.
        /// </summary>
        public static string ExteriorOrientation_MeanRMSTiePointReProjectionError {
            get {
                return ResourceManager.GetString("ExteriorOrientation_MeanRMSTiePointReProjectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Number of Tie Points per Image.
        /// </summary>
        public static string ExteriorOrientation_MinimumNumberOfTiePointsPerImage {
            get {
                return ResourceManager.GetString("ExteriorOrientation_MinimumNumberOfTiePointsPerImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string ExteriorOrientation_Northing {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Check Points.
        /// </summary>
        public static string ExteriorOrientation_NumberOfCheckPoints {
            get {
                return ResourceManager.GetString("ExteriorOrientation_NumberOfCheckPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Control Points.
        /// </summary>
        public static string ExteriorOrientation_NumberOfControlPoints {
            get {
                return ResourceManager.GetString("ExteriorOrientation_NumberOfControlPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of not Orientated Images.
        /// </summary>
        public static string ExteriorOrientation_NumberOfNotOrientedImages {
            get {
                return ResourceManager.GetString("ExteriorOrientation_NumberOfNotOrientedImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Orientated Images.
        /// </summary>
        public static string ExteriorOrientation_NumberOfOrientedImages {
            get {
                return ResourceManager.GetString("ExteriorOrientation_NumberOfOrientedImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Tie Points Observations.
        /// </summary>
        public static string ExteriorOrientation_NumberOfTiePointsObservations {
            get {
                return ResourceManager.GetString("ExteriorOrientation_NumberOfTiePointsObservations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ortho Height.
        /// </summary>
        public static string ExteriorOrientation_OrthoHeight {
            get {
                return ResourceManager.GetString("ExteriorOrientation_OrthoHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameter.
        /// </summary>
        public static string ExteriorOrientation_Parameter {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Parameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point ID.
        /// </summary>
        public static string ExteriorOrientation_PointId {
            get {
                return ResourceManager.GetString("ExteriorOrientation_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quality 3D.
        /// </summary>
        public static string ExteriorOrientation_Quality3D {
            get {
                return ResourceManager.GetString("ExteriorOrientation_Quality3D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMSE.
        /// </summary>
        public static string ExteriorOrientation_RootMeanSquareError_Abbreviated {
            get {
                return ResourceManager.GetString("ExteriorOrientation_RootMeanSquareError_Abbreviated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMSE Horizontal.
        /// </summary>
        public static string ExteriorOrientation_RootMeanSquareError_Horizontal_Abbreviated {
            get {
                return ResourceManager.GetString("ExteriorOrientation_RootMeanSquareError_Horizontal_Abbreviated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std.
        /// </summary>
        public static string ExteriorOrientation_StandardDeviation_Abbreviated {
            get {
                return ResourceManager.GetString("ExteriorOrientation_StandardDeviation_Abbreviated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Number of 3D Tie Points.
        /// </summary>
        public static string ExteriorOrientation_TotalNumberOf3DTiePoints {
            get {
                return ResourceManager.GetString("ExteriorOrientation_TotalNumberOf3DTiePoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification Ground Control Points.
        /// </summary>
        public static string ExteriorOrientation_VerificationGroundControlPoints {
            get {
                return ResourceManager.GetString("ExteriorOrientation_VerificationGroundControlPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flight Report....
        /// </summary>
        public static string FlightReport_MenuItem {
            get {
                return ResourceManager.GetString("FlightReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Flight Report lists the flights summary within your model..
        /// </summary>
        public static string FlightReport_Title {
            get {
                return ResourceManager.GetString("FlightReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Flight Report lists the flight summary within your model..
        /// </summary>
        public static string FlightReport_ToolTip {
            get {
                return ResourceManager.GetString("FlightReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backsight ID.
        /// </summary>
        public static string ForesightsReport_BacksightId {
            get {
                return ResourceManager.GetString("ForesightsReport_BacksightId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foresights Report....
        /// </summary>
        public static string ForesightsReport_MenuItem {
            get {
                return ResourceManager.GetString("ForesightsReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string ForesightsReport_Results {
            get {
                return ResourceManager.GetString("ForesightsReport_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foresight Report.
        /// </summary>
        public static string ForesightsReport_Title {
            get {
                return ResourceManager.GetString("ForesightsReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Foresights Report lists your calculated Foresights within the selected instrument occupy setup(s)...
        /// </summary>
        public static string ForesightsReport_ToolTip {
            get {
                return ResourceManager.GetString("ForesightsReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving Rover.
        /// </summary>
        public static string GNSSBaselineReport_Moving_Title {
            get {
                return ResourceManager.GetString("GNSSBaselineReport_Moving_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Rover.
        /// </summary>
        public static string GNSSBaselineReport_Static_Title {
            get {
                return ResourceManager.GetString("GNSSBaselineReport_Static_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        public static string GNSSBaselineReport_Summary {
            get {
                return ResourceManager.GetString("GNSSBaselineReport_Summary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Baseline Report.
        /// </summary>
        public static string GNSSBaselineReport_Title {
            get {
                return ResourceManager.GetString("GNSSBaselineReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Baseline Reports....
        /// </summary>
        public static string GNSSBaselinesReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSBaselinesReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Baseline Summary.
        /// </summary>
        public static string GNSSBaselinesReport_Title {
            get {
                return ResourceManager.GetString("GNSSBaselinesReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GNSS Baseline report lists all GNSS baselines..
        /// </summary>
        public static string GNSSBaselinesReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSBaselinesReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Mode.
        /// </summary>
        public static string GnssIntervalReport_ProcessingMode {
            get {
                return ResourceManager.GetString("GnssIntervalReport_ProcessingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Points.
        /// </summary>
        public static string GnssIntervalReport_StaticPoints {
            get {
                return ResourceManager.GetString("GnssIntervalReport_StaticPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Intervals Reports....
        /// </summary>
        public static string GNSSIntervalsReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSIntervalsReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Interval Reports.
        /// </summary>
        public static string GNSSIntervalsReport_Title {
            get {
                return ResourceManager.GetString("GNSSIntervalsReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This report has a list of summary data for all of your processed GNSS vectors (static, moving or RTK).  It lists the point name, point code, antenna type, RMS, id and processing mode..
        /// </summary>
        public static string GNSSIntervalsReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSIntervalsReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Availability.
        /// </summary>
        public static string GNSSPlanningReport_Availability {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_Availability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Azimuth.
        /// </summary>
        public static string GNSSPlanningReport_Azimuth {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_Azimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled Satellites.
        /// </summary>
        public static string GNSSPlanningReport_DisabledSatellites {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_DisabledSatellites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elevation.
        /// </summary>
        public static string GNSSPlanningReport_Elevation {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_Elevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prediction Settings.
        /// </summary>
        public static string GNSSPlanningReport_PredictionSettings {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_PredictionSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site.
        /// </summary>
        public static string GNSSPlanningReport_Site {
            get {
                return ResourceManager.GetString("GNSSPlanningReport_Site", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Almanac.
        /// </summary>
        public static string GNSSPlanningsReport_Almanac {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_Almanac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        public static string GNSSPlanningsReport_Date {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string GNSSPlanningsReport_FileName {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Planning Reports....
        /// </summary>
        public static string GNSSPlanningsReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Site Settings.
        /// </summary>
        public static string GNSSPlanningsReport_MultipleSiteSettings {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_MultipleSiteSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obstructions.
        /// </summary>
        public static string GNSSPlanningsReport_Obstructions {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_Obstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Satellites.
        /// </summary>
        public static string GNSSPlanningsReport_Satellites {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_Satellites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site ID.
        /// </summary>
        public static string GNSSPlanningsReport_SiteId {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_SiteId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Prediction Report.
        /// </summary>
        public static string GNSSPlanningsReport_Title {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GNSS Planning Report has three different documents to choose; the Multiple Site report shows information relevant to framing up the GNSS planning task, Prediction Details describes the different constellations to choose from in addition to the Almanac files you need to have *.a00 files, and the Prediction Results shows the how all the information is being used to predict successful mitigation to the GNSS planning task. If you are interested in seeing one of the two files, set up the scenario then click View GNSS Prediction details.  For Prediction results, set up the scenario, then run the GNSS planning report to view results..
        /// </summary>
        public static string GNSSPlanningsReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unhealthy Satellites.
        /// </summary>
        public static string GNSSPlanningsReport_UnhealthySatellites {
            get {
                return ResourceManager.GetString("GNSSPlanningsReport_UnhealthySatellites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Processing Baseline Reports....
        /// </summary>
        public static string GNSSProcessingBaselinesReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSProcessingBaselinesReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Processing Baselines Report.
        /// </summary>
        public static string GNSSProcessingBaselinesReport_Title {
            get {
                return ResourceManager.GetString("GNSSProcessingBaselinesReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GNSS Processing Baselines Report provides detailed information and the processing results of single baselines..
        /// </summary>
        public static string GNSSProcessingBaselinesReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSProcessingBaselinesReport_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Processing Detail Reports....
        /// </summary>
        public static string GNSSProcessingDetailReport_MenuItem {
            get {
                return ResourceManager.GetString("GNSSProcessingDetailReport_MenuItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GNSS Processing Detail Report.
        /// </summary>
        public static string GNSSProcessingDetailReport_Title {
            get {
                return ResourceManager.GetString("GNSSProcessingDetailReport_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GNSS Processing Baselines Detail Report provides detailed information on the processing results for a single GNSS vector (static, rover or RTK)..
        /// </summary>
        public static string GNSSProcessingDetailReport_ToolTip {
            get {
                return ResourceManager.GetString("GNSSProcessingDetailReport_ToolTip", resourceCulture);
            }
        }
    }
}
