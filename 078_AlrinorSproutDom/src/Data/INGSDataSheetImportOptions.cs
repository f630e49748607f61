namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Parses content of NGS Data Sheets.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(NGSDataSheetImportOptionsMetadata))]
    public interface INGSDataSheetImportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<INGSDataSheetImportOptions> {
        
        /// <summary>
        /// Defines the source of the point-id, which can be taken from one of the types: (simple) designation, CORS identifier, permanent identifier - (neither the CORS nor the permanent identifier are part of the sheet, so these types can only be assigned interactively, e.g. via select, or from one of the exchange formats).
        /// </summary>
        NGSDataSheetPointIdSourceKind PointIdSourceKind { get; set; }
    }
}
