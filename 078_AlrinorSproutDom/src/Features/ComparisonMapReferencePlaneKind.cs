namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of comparison reference plane.
    /// </summary>
    public enum ComparisonMapReferencePlaneKind {
        
        /// <summary>
        /// Undefined referencing.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// A horizontal plane.
        /// </summary>
        Horizontal = 1,
        
        /// <summary>
        /// A vertical plane.
        /// </summary>
        Vertical = 2,
        
        /// <summary>
        /// A any plane.
        /// </summary>
        Free = 3,

        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        ThreePoints = 4,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Plane = 5,
        TheodoliteAxis = 6,
        Prism = 7,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        XY = 8,
        XZ = 9,
        YZ = 10
    }
}
