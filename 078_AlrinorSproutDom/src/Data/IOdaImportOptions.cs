namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Reads features from AutoCAD DWG files.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(OdaImportOptionsMetadata))]
    public interface IOdaImportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IOdaImportOptions> {
        
        /// <summary>
        /// Gets or sets the linear unit of the importing features
        /// </summary>
        Alrinor.Sprout.Math.Units.LinearUnit LinearUnit { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the east axis reversed to a south oriented axis.
        /// </summary>
        bool ReverseEastAxis { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether the north axis reversed.
        /// </summary>
        bool ReverseNorthAxis { get; set; }
    }
}
