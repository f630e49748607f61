namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Unserializes features from feature library files (*.tds files).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(TdsImportOptionsMetadata))]
    public interface ITdsImportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ITdsImportOptions> {
        
        /// <summary>
        /// Defines the coding source.
        /// </summary>
        TdsCodingSourceKind CodingSourceKind { get; set; }
        
        /// <summary>
        /// Defines the point role by which the TDS observation point shall be imported.
        /// </summary>
        PointRole PointRole { get; set; }
    }
}
