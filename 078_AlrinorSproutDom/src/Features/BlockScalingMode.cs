namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of a block scale mode by block attributes.
    /// </summary>
    public enum BlockScalingMode {
        
        /// <summary>
        /// Either you don't scale at all or you only uniform your scale parameters.
        /// </summary>
        OnePoint = 0,
        
        /// <summary>
        /// Uses two points to scale object.
        /// </summary>
        TwoPoint = 1,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Invariant = 2,
        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        XyzUniformScaling = 3,
        XOnlyScaling = 4
    }
}
