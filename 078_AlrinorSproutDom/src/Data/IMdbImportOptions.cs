namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Parses the content of a Jxl MDB (access database) file.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(MdbImportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IMdbImportOptions : IDataOptions, IDateTimeFilterable, IDataFilterable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IMdbImportOptions> {
        
        /// <summary>
        /// Determines whether point features, which are marked as deleted, shall be imported or just be used to break observation intervals.
        /// </summary>
        bool ImportDeletedPoints { get; set; }
        
        /// <summary>
        /// Merges adjacents intervals to one interval.
        /// </summary>
        bool MergeIntervals { get; set; }
        
        /// <summary>
        /// Enforces a copy of predefined antenna model to jobs antenna table.
        /// </summary>
        bool EnforceCopyPredefinedAntennas { get; set; }

        /// <inheritdoc/>
        DataFilterKind DataFilterKind { get; set; }
        
        /// <inheritdoc/>
        System.DateTime StartDateTime { get; set; }
        
        /// <inheritdoc/>
        System.DateTime EndDateTime { get; set; }
    }
}
