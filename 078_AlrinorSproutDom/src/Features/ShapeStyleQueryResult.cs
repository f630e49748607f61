/*
 * Keeps one query info per stroke and shading aspect plus a required Default, with static helpers
 * that inspect the style sources each one selected.
 */
namespace Alrinor.Sprout.Dom.Features
{
    public struct ShapeStyleQueryResult
    {
        public ShapeStyleQueryInfo? ShadingColor;
        public ShapeStyleQueryInfo? ShadingPattern;
        public ShapeStyleQueryInfo Default;
        public ShapeStyleQueryInfo? StrokeColor;
        public ShapeStyleQueryInfo? StrokePattern;
        public ShapeStyleQueryInfo? StrokeThickness;

        /// <summary>
        /// A null entry counts as not picked; a present entry counts as picked unless its feature
        /// source is Style.
        /// </summary>
        public static bool IsStylePicked(ShapeStyleQueryInfo? shapeStyleQueryInfo) => shapeStyleQueryInfo.HasValue && shapeStyleQueryInfo.Value.FeatureStyleSource != FeatureStyleSource.Style;

        /// <summary>
        /// Default is not checked; the checks stop at the first picked aspect.
        /// </summary>
        public bool AnyStylePicked() => IsStylePicked(StrokeColor) ||
                                        IsStylePicked(StrokeThickness) ||
                                        IsStylePicked(ShadingColor) ||
                                        IsStylePicked(StrokePattern) ||
                                        IsStylePicked(ShadingPattern);

        public static bool IsByLayer(ShapeStyleQueryInfo? qi)
        {
            // Example: feature source Code with code source Layer gives true; a null qi makes
            // every comparison false.
            return qi?.FeatureStyleSource == FeatureStyleSource.Layer ||
                   qi?.FeatureStyleSource == FeatureStyleSource.Code && qi?.CodeStyleSource == FeatureStyleSource.Layer ||
                   qi?.FeatureStyleSource == FeatureStyleSource.CodeGroup && qi?.CodeGroupStyleSource == FeatureStyleSource.Layer;
        }
    }
}
