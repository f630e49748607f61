namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Kind of sources for feature coding in tds files.
    /// </summary>
    public enum TdsCodingSourceKind {
        
        /// <summary>
        /// Undefined source.
        /// </summary>
        Undefined = 0,
        
        /// <summary>
        /// Use feature code (description contains the description of the code).
        /// </summary>
        FeatureCode = 1,
        
        /// <summary>
        /// Use only the description.
        /// </summary>
        Description = 2,

        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        NegateSignInFaceLeft = 3,
    }
}
