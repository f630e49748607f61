#pragma warning disable 1591

namespace Alrinor.Sprout.Windows.Components.Wizards.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Confidence Ellipse Height.
        /// </summary>
        public static string Wizard_Traverse_ConfidenceEllipseHeight {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ConfidenceEllipseHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate misclosure.
        /// </summary>
        public static string Wizard_Traverse_CoordinateMisclosure {
            get {
                return ResourceManager.GetString("Wizard_Traverse_CoordinateMisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time:.
        /// </summary>
        public static string Wizard_Traverse_DateTime {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DateTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Angular Error in (90°).
        /// </summary>
        public static string Wizard_Traverse_DefaultErrorPerAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DefaultErrorPerAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Distance Error in [m/km].
        /// </summary>
        public static string Wizard_Traverse_DefaultErrorPerDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DefaultErrorPerDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Degrees of freedom.
        /// </summary>
        public static string Wizard_Traverse_DegreesOfFreedom {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DegreesOfFreedom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta Easting.
        /// </summary>
        public static string Wizard_Traverse_DeltaEasting {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DeltaEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta Height.
        /// </summary>
        public static string Wizard_Traverse_DeltaHeight {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DeltaHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta Height Difference:.
        /// </summary>
        public static string Wizard_Traverse_DeltaHeightDifference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DeltaHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta Height Difference.
        /// </summary>
        public static string Wizard_Traverse_DeltaHeightDifference_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DeltaHeightDifference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delta Northing.
        /// </summary>
        public static string Wizard_Traverse_DeltaNorthing {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DeltaNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Difference.
        /// </summary>
        public static string Wizard_Traverse_Difference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Difference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimension:.
        /// </summary>
        public static string Wizard_Traverse_Dimension {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Dimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction of error.
        /// </summary>
        public static string Wizard_Traverse_DirectionOfError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DirectionOfError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        public static string Wizard_Traverse_Distance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Distance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance Difference.
        /// </summary>
        public static string Wizard_Traverse_DistanceDifference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_DistanceDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distances.
        /// </summary>
        public static string Wizard_Traverse_Distances {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Distances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string Wizard_Traverse_Easting {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Easting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string Wizard_Traverse_End {
            get {
                return ResourceManager.GetString("Wizard_Traverse_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Azimuth.
        /// </summary>
        public static string Wizard_Traverse_EndAzimuth {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EndAzimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Control Point.
        /// </summary>
        public static string Wizard_Traverse_EndControlPoint {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EndControlPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Station.
        /// </summary>
        public static string Wizard_Traverse_EndStation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EndStation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error Ellipse Height.
        /// </summary>
        public static string Wizard_Traverse_ErrorEllipseHeight {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ErrorEllipseHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error - Horizontal Angle.
        /// </summary>
        public static string Wizard_Traverse_EstimatedError_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EstimatedError_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error - Horizontal Distance.
        /// </summary>
        public static string Wizard_Traverse_EstimatedError_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EstimatedError_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error - Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_EstimatedError_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EstimatedError_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error - Trigonometric Height Difference.
        /// </summary>
        public static string Wizard_Traverse_EstimatedError_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EstimatedError_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimated Error - Vertical Angle.
        /// </summary>
        public static string Wizard_Traverse_EstimatedError_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_EstimatedError_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Reliability - Delta East/West [m].
        /// </summary>
        public static string Wizard_Traverse_ExternalReliability_EW {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ExternalReliability_EW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Reliability - Delta Height [m].
        /// </summary>
        public static string Wizard_Traverse_ExternalReliability_Height {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ExternalReliability_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Reliability - Delta North/South [m].
        /// </summary>
        public static string Wizard_Traverse_ExternalReliability_NS {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ExternalReliability_NS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extract Traverse.
        /// </summary>
        public static string Wizard_Traverse_ExtractTraverse {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ExtractTraverse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        public static string Wizard_Traverse_Face {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Face", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From.
        /// </summary>
        public static string Wizard_Traverse_From_PointId {
            get {
                return ResourceManager.GetString("Wizard_Traverse_From_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FS [m/km].
        /// </summary>
        public static string Wizard_Traverse_FS {
            get {
                return ResourceManager.GetString("Wizard_Traverse_FS", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to F-Test Limit.
        /// </summary>
        public static string Wizard_Traverse_FTestLimit {
            get {
                return ResourceManager.GetString("Wizard_Traverse_FTestLimit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to F-Test Value.
        /// </summary>
        public static string Wizard_Traverse_FTestValue {
            get {
                return ResourceManager.GetString("Wizard_Traverse_FTestValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date/Time:.
        /// </summary>
        public static string Wizard_Traverse_Header_DateTime {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Header_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time: {0:yyyy-MM-dd HH:mm:ss} UTC.
        /// </summary>
        public static string Wizard_Traverse_Header_DateTime1 {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Header_DateTime1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string Wizard_Traverse_Height {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Balancing.
        /// </summary>
        public static string Wizard_Traverse_HeightBalancing {
            get {
                return ResourceManager.GetString("Wizard_Traverse_HeightBalancing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Error.
        /// </summary>
        public static string Wizard_Traverse_HeightError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_HeightError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Misclosure.
        /// </summary>
        public static string Wizard_Traverse_HeightMisclosure {
            get {
                return ResourceManager.GetString("Wizard_Traverse_HeightMisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz.
        /// </summary>
        public static string Wizard_Traverse_Hz {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Hz", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reduced Measurement:.
        /// </summary>
        public static string Wizard_Traverse_IsReducedMeasurementApplicationUsed {
            get {
                return ResourceManager.GetString("Wizard_Traverse_IsReducedMeasurementApplicationUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing parameters:.
        /// </summary>
        public static string Wizard_Traverse_LeastSquares_ProcessingParameters {
            get {
                return ResourceManager.GetString("Wizard_Traverse_LeastSquares_ProcessingParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length Misclosure.
        /// </summary>
        public static string Wizard_Traverse_LengthMisclosure {
            get {
                return ResourceManager.GetString("Wizard_Traverse_LengthMisclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length of Error.
        /// </summary>
        public static string Wizard_Traverse_LengthOfError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_LengthOfError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level of Confidence (1-a):.
        /// </summary>
        public static string Wizard_Traverse_LevelOfConfidence1D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_LevelOfConfidence1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level of Confidence (1-a) for 68% Probability.
        /// </summary>
        public static string Wizard_Traverse_LevelOfConfidence2D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_LevelOfConfidence2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maxacceptable Ang. Err. [mgon] *:.
        /// </summary>
        public static string Wizard_Traverse_MaxAngularError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxAngularError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max correction.
        /// </summary>
        public static string Wizard_Traverse_MaxCorrection {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxCorrection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Error.
        /// </summary>
        public static string Wizard_Traverse_MaxError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Height Error.
        /// </summary>
        public static string Wizard_Traverse_MaxHeightError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxHeightError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Height Error per Traverse Point.
        /// </summary>
        public static string Wizard_Traverse_MaxHeightErrorPerTraversePoint {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxHeightErrorPerTraversePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Linear Error.
        /// </summary>
        public static string Wizard_Traverse_MaxLinearError {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxLinearError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max Station Deviation before and after Adjustment.
        /// </summary>
        public static string Wizard_Traverse_MaxStationDifferenceBeforeAndAfterAdjustment {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MaxStationDifferenceBeforeAndAfterAdjustment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minimal Detectable Bias - Horizontal Angle.
        /// </summary>
        public static string Wizard_Traverse_Mdb_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Mdb_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimal Detectable Bias - Horizontal Distance.
        /// </summary>
        public static string Wizard_Traverse_Mdb_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Mdb_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimal Detectable Bias - Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_Mdb_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Mdb_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimal Detectable Bias - Trigonometric Height Difference.
        /// </summary>
        public static string Wizard_Traverse_Mdb_TrigonometricHeightDifference {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Mdb_TrigonometricHeightDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimal Detectable Bias - Vertical Angle.
        /// </summary>
        public static string Wizard_Traverse_Mdb_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Mdb_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Acceptable 1D [m]:.
        /// </summary>
        public static string Wizard_Traverse_MinAccuracy1D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MinAccuracy1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Acceptable 2D [m]:.
        /// </summary>
        public static string Wizard_Traverse_MinAccuracy2D {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MinAccuracy2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimally Constrained.
        /// </summary>
        public static string Wizard_Traverse_MinimalyConstrained {
            get {
                return ResourceManager.GetString("Wizard_Traverse_MinimalyConstrained", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (New) Traverse.
        /// </summary>
        public static string Wizard_Traverse_NewTraverse {
            get {
                return ResourceManager.GetString("Wizard_Traverse_NewTraverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traverse-.
        /// </summary>
        public static string Wizard_Traverse_NewTraverseId {
            get {
                return ResourceManager.GetString("Wizard_Traverse_NewTraverseId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string Wizard_Traverse_Northing {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Stations.
        /// </summary>
        public static string Wizard_Traverse_NumberOfStations {
            get {
                return ResourceManager.GetString("Wizard_Traverse_NumberOfStations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Review.
        /// </summary>
        public static string Wizard_Traverse_ObservationReview {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ObservationReview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observations:.
        /// </summary>
        public static string Wizard_Traverse_Observations {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Observations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Traverse (flying).
        /// </summary>
        public static string Wizard_Traverse_OpenTraverseFlying {
            get {
                return ResourceManager.GetString("Wizard_Traverse_OpenTraverseFlying", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin Easting.
        /// </summary>
        public static string Wizard_Traverse_OriginEast {
            get {
                return ResourceManager.GetString("Wizard_Traverse_OriginEast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin Northing.
        /// </summary>
        public static string Wizard_Traverse_OriginNorth {
            get {
                return ResourceManager.GetString("Wizard_Traverse_OriginNorth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point-ID.
        /// </summary>
        public static string Wizard_Traverse_PointId {
            get {
                return ResourceManager.GetString("Wizard_Traverse_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Parameters:.
        /// </summary>
        public static string Wizard_Traverse_ProcessingParameters {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ProcessingParameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reciprocal Value.
        /// </summary>
        public static string Wizard_Traverse_ReciprocalValue {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ReciprocalValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy - Horizontal Angle.
        /// </summary>
        public static string Wizard_Traverse_Redundancy_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Redundancy_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy - Horizontal Distance.
        /// </summary>
        public static string Wizard_Traverse_Redundancy_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Redundancy_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy - Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_Redundancy_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Redundancy_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redundancy - Vertical Angle.
        /// </summary>
        public static string Wizard_Traverse_Redundancy_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Redundancy_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Ellipse - Major Axis.
        /// </summary>
        public static string Wizard_Traverse_RelativeEllipseMajorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RelativeEllipseMajorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Ellipse - Minor Axis.
        /// </summary>
        public static string Wizard_Traverse_RelativeEllipseMinorAxis {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RelativeEllipseMinorAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Ellipse Orientation.
        /// </summary>
        public static string Wizard_Traverse_RelativeEllipseOrientation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RelativeEllipseOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Error Ellipse Sigma Height.
        /// </summary>
        public static string Wizard_Traverse_RelativeErrorEllipseSdHeight {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RelativeErrorEllipseSdHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string Wizard_Traverse_Remove {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove All.
        /// </summary>
        public static string Wizard_Traverse_RemoveAll {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RemoveAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual - Horizontal Angle.
        /// </summary>
        public static string Wizard_Traverse_Residual_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Residual_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual - Horizontal Distance.
        /// </summary>
        public static string Wizard_Traverse_Residual_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Residual_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual - Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_Residual_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Residual_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residual - Vertical Angle.
        /// </summary>
        public static string Wizard_Traverse_Residual_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Residual_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals (Hz).
        /// </summary>
        public static string Wizard_Traverse_ResidualsHz {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ResidualsHz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals (Sd).
        /// </summary>
        public static string Wizard_Traverse_ResidualsSd {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ResidualsSd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Residuals (V).
        /// </summary>
        public static string Wizard_Traverse_ResidualsV {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ResidualsV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotation - Angle (Res).
        /// </summary>
        public static string Wizard_Traverse_RotationAngleRes {
            get {
                return ResourceManager.GetString("Wizard_Traverse_RotationAngleRes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rz.
        /// </summary>
        public static string Wizard_Traverse_Rz {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Rz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Height Source:.
        /// </summary>
        public static string Wizard_Traverse_SelectHeightSource {
            get {
                return ResourceManager.GetString("Wizard_Traverse_SelectHeightSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup.
        /// </summary>
        public static string Wizard_Traverse_Setup {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Setup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setups:.
        /// </summary>
        public static string Wizard_Traverse_Setups {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Setups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set-Ups.
        /// </summary>
        public static string Wizard_Traverse_SetupsHeader {
            get {
                return ResourceManager.GetString("Wizard_Traverse_SetupsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift in Easting.
        /// </summary>
        public static string Wizard_Traverse_ShiftEast {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ShiftEast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift in Northing.
        /// </summary>
        public static string Wizard_Traverse_ShiftNorth {
            get {
                return ResourceManager.GetString("Wizard_Traverse_ShiftNorth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Std Dev.
        /// </summary>
        public static string Wizard_Traverse_StandardDeviation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Deviation a posteriori - Horizontal Angle.
        /// </summary>
        public static string Wizard_Traverse_StandardDeviation_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StandardDeviation_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Deviation a posteriori - Horizontal Distance.
        /// </summary>
        public static string Wizard_Traverse_StandardDeviation_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StandardDeviation_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Deviation a posteriori - Slope Distance.
        /// </summary>
        public static string Wizard_Traverse_StandardDeviation_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StandardDeviation_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Deviation a posteriori - Vertical Angle.
        /// </summary>
        public static string Wizard_Traverse_StandardDeviation_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StandardDeviation_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string Wizard_Traverse_Start {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Azimuth.
        /// </summary>
        public static string Wizard_Traverse_StartAzimuth {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StartAzimuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Control Point.
        /// </summary>
        public static string Wizard_Traverse_StartControlPoint {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StartControlPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Station.
        /// </summary>
        public static string Wizard_Traverse_StartStation {
            get {
                return ResourceManager.GetString("Wizard_Traverse_StartStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target.
        /// </summary>
        public static string Wizard_Traverse_Target {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formula:.
        /// </summary>
        public static string Wizard_Traverse_Title {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing Parameters.
        /// </summary>
        public static string Wizard_Traverse_Title_AdjustmentProcessingParameters {
            get {
                return ResourceManager.GetString("Wizard_Traverse_Title_AdjustmentProcessingParameters", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
