namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of a possible styling source of a feature.
    /// </summary>
    public enum FeatureStyleSource {
        
        /// <summary>
        /// Undefined source
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// Style of the feature.
        /// </summary>
        Style = 1,
        
        /// <summary>
        /// Style of the layer.
        /// </summary>
        Layer = 2,
        
        /// <summary>
        /// Style by code of the feature.
        /// </summary>
        Code = 3,
        
        /// <summary>
        /// Style by code group.
        /// </summary>
        CodeGroup = 4,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Parent = 5,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        CodeTable,
        CodeGroupLegacy,
        Pattern,
        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        None,
        Block,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        Library = 6,
        StyleSheet = 7,

        // Names that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses.
        Feature = 11,
        Theme = 12,
        OverrideStyle = 13,
        StylePicker = 14,

        // Name that 039 (Alrinor.Sprout.Windows.Components.Scanning) uses.
        Inherited = 15,

        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Custom, OwnStyle, Value, Selection, FeatureSet, CollectionStyle, Template, Scan, GeometricEntityCollection, CodeLayer, ByFeature
    }
}
