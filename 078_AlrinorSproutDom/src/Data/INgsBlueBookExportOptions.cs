namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Writes NGS BlueBook files.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(NgsBlueBookExportOptionsMetadata))]
    public interface INgsBlueBookExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<INgsBlueBookExportOptions> {
        
        /// <summary>
        /// Gets or sets NGS-conform station naming kind.
        /// </summary>
        NgsStationNameKind StationNameKind { get; set; }
        
        /// <summary>
        /// Gets or sets the 8-digit job code consecutively numbering the corresponding bluebook file.
        /// </summary>
        string JobCode { get; set; }
        
        /// <summary>
        /// Gets or sets the 3-letter code according to the NGS agreements issuing a survey.
        /// </summary>
        string ProcessingAgencyCode { get; set; }
        
        /// <summary>
        /// Gets or sets the processing date stamp in REC 53.
        /// </summary>
        System.DateTime ProcessingDateTime { get; set; }
        
        /// <summary>
        /// Determines whether to export additional coordinates of <see cref="ISearchPoint"/> and <see cref="ITechnicalPoint"/> of the <see cref="CommonRoleCodes.Measured"/> group in order to apply Helmert transformation using a b-file.
        /// </summary>
        bool ExportBFile { get; set; }
        
        /// <summary>
        /// Determines whether the export is followed by launching the b-file editor.
        /// </summary>
        bool LaunchBFileEditor { get; set; }
    }
}
