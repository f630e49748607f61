namespace Alrinor.Sprout.Data.LandXml
{
    /// <summary>
    /// Names and values the LandXML/HeXML exports write and the imports read: the display-attribute
    /// feature of a styled feature, the reference-line kinds of stake-out results and the name of the
    /// default coordinate system.
    /// </summary>
    internal static class LandXmlConstants
    {
        internal const string DisplayAttributes = "displayAttributes";
        internal const string PropertyName = "name";
        internal const string StyleId = "styleId";
        internal const string PenWidth = "penWidth";
        internal const string StrokeColorArgb = "strokeColorArgb";

        internal const string StakepointReferenceFeature = "referenceFeature";
        internal const string StakepointHorizontalAlignLine = "horizontalAlignLine";
        internal const string StakepointHorizontalAlignArc = "horizontalAlignArc";

        // Display attributes of a feature (keys of its display-attribute feature).
        internal const string Color = "color";
        internal const string Thickness = "thickness";
        internal const string LineStyle = "lineStyle";

        // Feature codes of the road design parts.
        internal const string DesignTerrainTriangles = "DesignTerrainTriangles";
        internal const string Base = "Base";

        // The property agency of the properties this program writes, and the feature class the import skips.
        internal const string SproutProperty = "Sprout";
        internal const string IgnoreLandXmlFeatueClassName = "Ignore";

        // The name DataResource.DefaultTargetCoordinateSystemName gives the same place.
        internal const string DefaultCoordinateSystemName = "Default";
    }
}
