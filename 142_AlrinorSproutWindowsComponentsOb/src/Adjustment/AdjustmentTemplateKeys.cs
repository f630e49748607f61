/*
 * Holds string constants used as data template keys for the adjustment views. Every value begins
 * with "Adjustment_" and ends with "_DataTemplate". The parts in between name results categories,
 * control points, observations, loops results and pre-analysis results. Several constants are
 * split by observation kind into GNSS, Level and TPS variants.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    /// <summary>
    /// Only const members, so each value is fixed at compile time and can be used wherever a
    /// constant string is needed.
    /// </summary>
    internal sealed class AdjustmentTemplateKeys
    {
        public const string AdjustmentResultsCategoryCoordinatesDataTemplate = "Adjustment_Results_Category_Coordinates_DataTemplate";
        public const string AdjustmentResultsCategoryDataTemplate = "Adjustment_Results_Category_DataTemplate";
        public const string AdjustmentResultsCategoryObservationsDataTemplate = "Adjustment_Results_Category_Observations_DataTemplate";
        public const string AdjustmentResultsCategoryObservationsGNSSDataTemplate = "Adjustment_Results_Category_Observations_GNSS_DataTemplate";
        public const string AdjustmentResultsCategoryObservationsLevelDataTemplate = "Adjustment_Results_Category_Observations_Level_DataTemplate";
        public const string AdjustmentResultsCategoryObservationsTPSDataTemplate = "Adjustment_Results_Category_Observations_TPS_DataTemplate";
        public const string AdjustmentResultsCategoryRelativeErrorEllipsesDataTemplate = "Adjustment_Results_Category_RelativeErrorEllipses_DataTemplate";
        public const string AdjustmentResultsDataTemplate = "Adjustment_Results_DataTemplate";
        /// <summary>
        /// The value reads "Adjustment_ControlPoint_DataTemplate", not a name built from the
        /// constant's own words, so search by the value when matching it to its template.
        /// </summary>
        public const string EntityGridAdjustmentControlsControlPointsDataTemplate = "Adjustment_ControlPoint_DataTemplate";
        public const string EntityGridAdjustmentObservationsCategoryDataTemplate = "Adjustment_Observations_DataTemplate";
        public const string EntityGridAdjustmentObservationsGNSSDataTemplate = "Adjustment_Observations_GNSS_DataTemplate";
        public const string EntityGridAdjustmentObservationsLevelDataTemplate = "Adjustment_Observations_Level_DataTemplate";
        public const string EntityGridAdjustmentObservationsTPSDataTemplate = "Adjustment_Observations_TPS_DataTemplate";
        /// <summary>
        /// Keys for loops results, in a category form and a single form, like the pre-analysis pair
        /// below.
        /// </summary>
        public const string LoopsResultsCategoryDataTemplate = "Adjustment_LoopsResults_Category_DataTemplate";
        public const string LoopsResultsDataTemplate = "Adjustment_LoopsResults_DataTemplate";
        public const string PreAnalysisResultsCategoryDataTemplate = "Adjustment_PreAnalysisResults_Category_DataTemplate";
        public const string PreAnalysisResultsDataTemplate = "Adjustment_PreAnalysisResults_DataTemplate";
    }
}
