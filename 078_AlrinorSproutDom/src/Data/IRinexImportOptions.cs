namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Imports RINEX observation and navigation files.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(RinexImportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRinexImportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IRinexImportOptions> {
        
        /// <summary>
        /// Merges adjacents intervals to one interval.
        /// </summary>
        bool MergeIntervals { get; set; }

        /// <summary>
        /// Determines whether the import shall connect observation intervals to tracks from mixed observations.
        /// </summary>
        bool ConnectIntervalsToMixedTracks { get; set; }
    }
}
