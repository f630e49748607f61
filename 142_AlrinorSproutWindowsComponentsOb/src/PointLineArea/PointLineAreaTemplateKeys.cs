/*
 * String keys that name data templates for the points, lines and areas entity grids; as const
 * values, they are compiled into every place that uses them.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.PointLineArea
{
    internal static class PointLineAreaTemplateKeys
    {
        public const string EntityGridPointsLinesAreasPointsAbstractPointsDataTemplate = "EntityGrid_TechnicalPoint_DataTemplate";

        /// <summary>
        /// Points shown for a feature resolve to a different template key than abstract points do.
        /// </summary>
        public const string PointsForFeatureGridDataTemplate = "EntityGrid_TechnicalPointWithIndex_DataTemplate";

        public const string EntityGridPointsLinesAreasLinesLineFeatureDataTemplate = "EntityGrid_FeatureEntity_Line_DataTemplate";

        public const string EntityGridPointsLinesAreasAreasAreaFeatureDataTemplate = "EntityGrid_FeatureEntity_Area_DataTemplate";
    }
}
