namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of comparison map direction
    /// </summary>
    public enum ComparisonMapDirectionKind {
        
        /// <summary>
        /// Unkown kind of direction
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// Normal to plane if reference shape kind is plane otherwise along Z
        /// </summary>
        AlongHeightAxis = 1,
        
        /// <summary>
        /// Perpendicualr to shape or nearest surface normal to reference area.
        /// </summary>
        Perpendicualr = 2,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Bidirectional = 3
    }
}
