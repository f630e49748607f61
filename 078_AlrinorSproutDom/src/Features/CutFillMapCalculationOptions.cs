namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Options for applying tolerance if value inside.
    /// </summary>
    [System.FlagsAttribute()]
    public enum CutFillMapCalculationOptions {
        
        /// <summary>
        /// No options
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Applying tolerance
        /// </summary>
        Tolerance = 1,
        
        /// <summary>
        /// Setting value null whether distance is bigger than max distance.
        /// </summary>
        UseMaxDistance = 2,

        // Name that 120 (Alrinor.Sprout.Windows.Components.Meshing) uses.
        Cut = 4,
        // Name that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
        Difference = 8,
    }
}
