namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Exports features by using a template file.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(TemplateExportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface ITemplateExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ITemplateExportOptions> {
        
        /// <summary>
        /// Gets or sets the template
        /// </summary>
        string TemplateFile { get; set; }
    }
}
