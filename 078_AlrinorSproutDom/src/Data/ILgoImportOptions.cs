namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Imports lgo-files located in an OBD folder
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(LgoImportOptionsMetadata))]
    public interface ILgoImportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ILgoImportOptions> {
        
        /// <summary>
        /// Gets or sets the absolute path to the OBD directory.
        /// </summary>
        string OdbDirectoryName { get; set; }
    }
}
