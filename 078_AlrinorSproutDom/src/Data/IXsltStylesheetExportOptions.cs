namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Exports LandXml using a XSLT.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(XsltStylesheetExportOptionsMetadata))]
    public interface IXsltStylesheetExportOptions : ILandXmlExportOptions, IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ILandXmlExportOptions>, System.IEquatable<IXsltStylesheetExportOptions> {
        
        /// <summary>
        /// Gets or sets the path to the stylesheet.
        /// </summary>
        string StylesheetFilename { get; set; }

        /// <summary>
        /// Gets or sets HeXMLVersion
        /// </summary>
        string HeXmlVersion { get; set; }
    }
}
