namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Exports RINEX-3 observation and navigation files.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(RinexExportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IRinexExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IRinexExportOptions> {
        
        /// <summary>
        /// Gets or sets the RINEX version to export.
        /// </summary>
        RinexVersions Version { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether single files are created for the tracks.
        /// </summary>
        bool SeparateFilesForTracks { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether windows are ignored.
        /// </summary>
        bool IgnoreWindows { get; set; }
        
        /// <summary>
        /// Gets or sets a combination of satellite systems to be exported.
        /// </summary>
        Alrinor.Sprout.Dom.Gnss.SatelliteSystem SatelliteSystems { get; set; }

    }
}
