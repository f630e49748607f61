namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Kind of <see cref="IPoint"/> selection in group.
    /// </summary>
    public enum PointRoleSelectionKind {
        
        /// <summary>
        /// Just main <see cref="IPoint"/> of <see cref="IPointGroup"/>.
        /// </summary>
        Main = 0,
        
        /// <summary>
        /// All <see cref="IPoint"/> of <see cref="IPointGroup"/>.
        /// </summary>
        All = 1,
        
        /// <summary>
        /// Manully selected role(s) by <see cref="IPointGroup"/>.
        /// </summary>
        Manual = 2,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        None = 3,
        Selected = 4,
        Spectrum = 5,
        Some = 6,
        Custom = 7
    }
}
