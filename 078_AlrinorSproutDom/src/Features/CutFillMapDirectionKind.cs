namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Kind of cut fill map direction
    /// </summary>
    public enum CutFillMapDirectionKind {
        
        /// <summary>
        /// Unkown kind of direction. Used for sub cutfill-maps only.
        /// </summary>
        Unknown = 0,
        
        /// <summary>
        /// Points' three values.
        /// </summary>
        XYZ = 1,
        
        /// <summary>
        /// Only added height/reference/point's Z value
        /// </summary>
        Z = 2,
        
        /// <summary>
        /// Along the surface normals (no direction given).
        /// </summary>
        Normal = 3,
        
        /// <summary>
        /// Along a given direction other than Z.
        /// </summary>
        Custom = 4,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        Elevation = 5,

        // Names that 120 (Alrinor.Sprout.Windows.Components.Meshing) uses.
        TopToBottom = 6,
        Default = 7
    }
}
