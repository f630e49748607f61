namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Unserializes features from a LandXml %Survey Header.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(LandXmlImportOptionsMetadata))]
    public interface ILandXmlImportOptions : IDataOptions, IDateTimeFilterable, IDataFilterable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ILandXmlImportOptions> {
        
        /// <inheritdoc/>
        DataFilterKind DataFilterKind { get; set; }
        
        /// <inheritdoc/>
        System.DateTime StartDateTime { get; set; }
        
        /// <inheritdoc/>
        System.DateTime EndDateTime { get; set; }
    }
}
