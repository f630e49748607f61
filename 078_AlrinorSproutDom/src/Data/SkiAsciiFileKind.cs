namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// The SkiAsciiFileKind enumeration.
    /// </summary>
    public enum SkiAsciiFileKind {
        
        /// <summary>
        /// Plane object description
        /// </summary>
        Points = 0,
        
        /// <summary>
        /// Baseline vector description
        /// </summary>
        Baselines = 1,
        
        /// <summary>
        /// Point coordinates in the project's local system (needs the master transformation set)
        /// </summary>
        ProjectLocal = 2,
    }
}
