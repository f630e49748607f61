namespace Alrinor.Sprout.Windows.Components.Wizards.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to Point Heights.
        /// </summary>
        public static string Wizard_LevelLineProcessing_Settings_SubCategory_PointHeights {
            get {
                return ResourceManager.GetString("Wizard_LevelLineProcessing_Settings_SubCategory_PointHeights", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calculation Date/Time.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_DateTime {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_DateTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Face.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_Face {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_Face", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Diff. [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_FaceDifferenceHorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_FaceDifferenceHorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Difference [m].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_FaceDifferenceSlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_FaceDifferenceSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Diff. [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_FaceDifferenceVerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_FaceDifferenceVerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face One.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_FaceOneInUse {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_FaceOneInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Two.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_FaceTwoInUse {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_FaceTwoInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hz. Angle [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_HorizontalAngle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The difference between the means of face one and face two observations of the horizontal angle of a measurement set..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_HorizontalAngle_FaceDifference_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_HorizontalAngle_FaceDifference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The difference between the observed and the final horizontal angle at the end of the adjustment..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_HorizontalAngle_Residuals_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_HorizontalAngle_Residuals_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz. Distance [m].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_HorizontalDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calculate.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_PageName {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_PageName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Id.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_PointId {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Raw Hz. Angle [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_RawHorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_RawHorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. Hz. Angle [cc].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_ResidualHorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_ResidualHorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. Slope Dist. [mm].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_ResidualSlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_ResidualSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Res. Height [mm].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_ResidualVerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_ResidualVerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Number.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_SetNumber {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_SetNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set(s) In Use.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_SetsInUse {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_SetsInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sl. Dist. [m].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The difference between the means of face one and face two observations of the slope distance of a measurement set..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_SlopeDistance_FaceDifference_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_SlopeDistance_FaceDifference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The difference between the observed and the final slope distance at the end of the adjustment..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_SlopeDistance_Residuals_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_SlopeDistance_Residuals_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Points.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_TargetPoints {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_TargetPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Difference Tolerances.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_Tolerances_FaceDifference {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_Tolerances_FaceDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Residuals Tolerances.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_Tolerances_Residuals {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_Tolerances_Residuals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Observation(s) in use.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_TotalObservationInUse {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_TotalObservationInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use.
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_Use {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_Use", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Tolerances..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_UseTolerances {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_UseTolerances", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Determines whether Face Difference Tolerances and/or Residuals Tolerances are used..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_UseTolerances_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_UseTolerances_Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vert. Angle [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The difference between the means of face one and face two observations of the vertical angle of a measurement set..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_VerticalAngle_FaceDifference_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_VerticalAngle_FaceDifference_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The difference between the observed and the final vertical angle at the end of the adjustment..
        /// </summary>
        public static string Wizard_MeasureForesight_Calculation_VerticalAngle_Residuals_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Calculation_VerticalAngle_Residuals_Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measure Foresights.
        /// </summary>
        public static string Wizard_MeasureForesight_DisplayName {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Wizard_MeasureForesight_Result_PageName {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Result_PageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Foresight(s) in use.
        /// </summary>
        public static string Wizard_MeasureForesight_Results_Foresights {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_Foresights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz. Angle [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_HorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_HorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of the reduced observation for the horizontal angle..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_HorizontalAngle_StandardDeviationReducedObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_HorizontalAngle_StandardDeviationReducedObservation_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of a single observation for the horizontal angle..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_HorizontalAngle_StandardDeviationSingleObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_HorizontalAngle_StandardDeviationSingleObservation_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz. Distance [m].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_HorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_HorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Id.
        /// </summary>
        public static string Wizard_MeasureForesight_Results_PointId {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Hz. Angle [cc].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SDHorizontalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SDHorizontalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Hz. Distance [mm/ppm].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SDHorizontalDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SDHorizontalDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Slope Dist. [mm/ppm].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SDSlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SDSlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Vert. Angle [cc].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SDVerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SDVerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set(s) in use.
        /// </summary>
        public static string Wizard_MeasureForesight_Results_Sets {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_Sets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sl. Dist. [m].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SlopeDistance {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SlopeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of the reduced observation for the slope distance..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SlopeDistance_StandardDeviationReducedObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SlopeDistance_StandardDeviationReducedObservation_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of a single observation for the slope distance..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_SlopeDistance_StandardDeviationSingleObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_SlopeDistance_StandardDeviationSingleObservation_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Reduced Observation.
        /// </summary>
        public static string Wizard_MeasureForesight_Results_StandardDeviationReducedObservation {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_StandardDeviationReducedObservation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD Single Observation.
        /// </summary>
        public static string Wizard_MeasureForesight_Results_StandardDeviationSingleObservation {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_StandardDeviationSingleObservation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vert. Angle [gon].
        /// </summary>
        public static string Wizard_MeasureForesight_Results_VerticalAngle {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_VerticalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of the reduced observation for the vertical angle..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_VerticalAngle_StandardDeviationReducedObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_VerticalAngle_StandardDeviationReducedObservation_T" +
                        "ooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation of a single observation for the vertical angle..
        /// </summary>
        public static string Wizard_MeasureForesight_Results_VerticalAngle_StandardDeviationSingleObservation_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Results_VerticalAngle_StandardDeviationSingleObservation_To" +
                        "oltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All observations of the same target in the last measurement sets of each face and reduced observations from each set (or half-set when one face is not used) are derived from all these observations..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_AllObservations {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_AllObservations", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Available Foresights.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_AvailableForesights {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_AvailableForesights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backsight.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Backsight {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Backsight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Determines whether a backsight is used.
        ///                                .
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Backsight_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Backsight_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_DateTime {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Easting {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Easting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face One.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_FaceOne {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_FaceOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Two.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_FaceTwo {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_FaceTwo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Foresights.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Foresights {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Foresights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Northing {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Northing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observation Type.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_ObservationType {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_ObservationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines which set observations are used.
        ///
        ///All observations of the same target in the last measurement sets of each face (or half- set when one face is not used) are derived from all these observations.
        ///
        ///The last measurement sets of each face (or half-set when one face is not used) are derived from their last n observations..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_ObservationType_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_ObservationType_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orthometric Height.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_OrthoHeight {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_OrthoHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_PageName {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_PageName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Parameters.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Parameters {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Parameters", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Id.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_PointId {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_PointId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Station.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_SelectStation {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_SelectStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face One.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_SetsFaceOne {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_SetsFaceOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines how many measurements of face one are used.
        ///
        ///&apos;n&apos; last measurements of this face are used..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_SetsFaceOne_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_SetsFaceOne_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets Face One and Two.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_SetsFaceOneAndTwo {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_SetsFaceOneAndTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Determines how many measurements of both faces are used.
        ///
        ///&apos;n&apos; last measurements of face one and face two are used..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_SetsFaceOneAndTwo_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_SetsFaceOneAndTwo_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Station.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Station {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Station", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selects the station based on the setup method of the extending task.
        ///
        ///If no station has been set, a new station based on setup method will be created..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_Station_Tooltip {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_Station_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move foresights to &apos;Foresights&apos;.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_ToolTip_Add_Foresight {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_ToolTip_Add_Foresight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move foresights to &apos;Available Foresights&apos;.
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_ToolTip_Remove_Foresight {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_ToolTip_Remove_Foresight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move one or more points from &apos;Available Foresights&apos; to &apos;Foresights&apos;..
        /// </summary>
        public static string Wizard_MeasureForesight_Settings_ToolTip_SelectForesights {
            get {
                return ResourceManager.GetString("Wizard_MeasureForesight_Settings_ToolTip_SelectForesights", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select scale point id.
        /// </summary>
        public static string Wizard_Setup_ResultView_SelectScalePointId {
            get {
                return ResourceManager.GetString("Wizard_Setup_ResultView_SelectScalePointId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Station And Method.
        /// </summary>
        public static string Wizard_Setup_StationAndMethod_GroupHeader {
            get {
                return ResourceManager.GetString("Wizard_Setup_StationAndMethod_GroupHeader", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Compute Rotation.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ComputeRotation {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ComputeRotation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Compute Scale.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ComputeScale {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ComputeScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compute Shift.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ComputeShift {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ComputeShift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift/Rotate/Scale.
        /// </summary>
        public static string Wizard_ShiftRotateScale_DisplayName {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Features {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match Points.
        /// </summary>
        public static string Wizard_ShiftRotateScale_MatchPointsPage_DisplayName {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_MatchPointsPage_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Method {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Values.
        /// </summary>
        public static string Wizard_ShiftRotateScale_MethodPage_DisplayName {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_MethodPage_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easting.
        /// </summary>
        public static string Wizard_ShiftRotateScale_OriginEasting {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_OriginEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string Wizard_ShiftRotateScale_OriginHeight {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_OriginHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string Wizard_ShiftRotateScale_OriginNorthing {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_OriginNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to (0, 0, 0) Origin Point.
        /// </summary>
        public static string Wizard_ShiftRotateScale_OriginPoint {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_OriginPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Parameters {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Point {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Points {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Points", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ResultsPage_DisplayName {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ResultsPage_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotation.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Rotation {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Rotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rot. Easting (Y).
        /// </summary>
        public static string Wizard_ShiftRotateScale_RotationEasting {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_RotationEasting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rot. Height (Z).
        /// </summary>
        public static string Wizard_ShiftRotateScale_RotationHeight {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_RotationHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rot. Northing (X).
        /// </summary>
        public static string Wizard_ShiftRotateScale_RotationNorthing {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_RotationNorthing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rot. Z.
        /// </summary>
        public static string Wizard_ShiftRotateScale_RotationZ {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_RotationZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Scale {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale Factor.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ScaleFactor {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ScaleFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Origin Point.
        /// </summary>
        public static string Wizard_ShiftRotateScale_SelectOriginPoint {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_SelectOriginPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift.
        /// </summary>
        public static string Wizard_ShiftRotateScale_Shift {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_Shift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift Easting.
        /// </summary>
        public static string Wizard_ShiftRotateScale_ShiftEasting {
            get {
                return ResourceManager.GetString("Wizard_ShiftRotateScale_ShiftEasting", resourceCulture);
            }
        }
    }
}
