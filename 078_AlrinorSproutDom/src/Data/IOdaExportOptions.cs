namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Writes features to AutoCAD DWG files.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(OdaExportOptionsMetadata))]
    public interface IOdaExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IOdaExportOptions> {
        
        /// <summary>
        /// Gets or sets a value indicating whether the east axis reversed to a south oriented axis.
        /// </summary>
        bool ReverseEastAxis { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the north axis reversed.
        /// </summary>
        bool ReverseNorthAxis { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating the coordinate dimension
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.DimensionKind DimensionKind { get; set; }
        
        /// <summary>
        /// Writes lines as single line entities.
        /// </summary>
        bool ExplodeLines { get; set; }
        
        /// <summary>
        /// Writes areas as single line entities.
        /// </summary>
        bool ExplodeAreas { get; set; }
        
        /// <summary>
        /// Gets or sets the DWG version to export.
        /// </summary>
        DwgVersion Version { get; set; }
    }
}
