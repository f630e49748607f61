namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Defines the kind of what data on a boundary feature to be ignored/clipped.
    /// </summary>
    public enum BoundaryTrimKind {
        
        /// <summary>
        /// No trimming action is to be applied.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Data that is located within the boundaries is treated to remain untouched.
        /// </summary>
        Edge = 1,

        /// <summary>
        /// Data outside the boundary is trimmed away.
        /// </summary>
        Outside = 2,
        NoTrimming = 3,
        Silhouette = 4,
        SingleEdgeTrim = 5,
        SliverSum = 6,
        Area = 7
    }
}
