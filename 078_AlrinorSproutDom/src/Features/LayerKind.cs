namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Defines the kind of features for a layer.
    /// </summary>
    public enum LayerKind
    {
        /// <summary>
        /// The undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The survey
        /// </summary>
        Survey = 1,

        /// <summary>
        /// The thematic
        /// </summary>
        Thematic = 2,

        /// <summary>
        /// Reference is the highest value; a new kind needs a new number, because stored values map
        /// to these integers.
        /// </summary>
        Reference = 3,

        PredefinedLayer = 4,

        Symbology = 5,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        User = 6,
        LibraryLayer = 7,
        Dynamic = 8,
        BackgroundImage = 9,
        GeoreferencedImage = 10,
        GridLines = 11,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Geometry = 12,
        Normal = 13,

        // Name that 056 (Alrinor.Sprout.Data.ShapeFile) uses: the layer of an imported file.
        DataSource = 14,

        // Name that 136 (Alrinor.Sprout.Data.Gml) uses: the layer of an ArcGIS feature layer or table.
        Feature = 15,

        // Name that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses: a DGN level of symbols.
        Symbolic = 16,
        // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        Assembly = 17,
        CodeTable = 18,
        Codes = 19,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        MapLayer = 20,
        // Name that 122 (Alrinor.Sprout.Windows.Components.Tools LayerTabItemViewModel) uses.
        Annotation = 21
    } // LayerKind
} // Alrinor.Sprout.Dom.Features
