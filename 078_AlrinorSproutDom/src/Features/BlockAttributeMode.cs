namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Defines the kind of block- text or attribute mode.
    /// </summary>
    [System.FlagsAttribute()]
    public enum BlockAttributeMode {
        
        /// <summary>
        /// Attribute is invisible.
        /// </summary>
        Invisible = 1,
        
        /// <summary>
        /// Attribute is constant.
        /// </summary>
        Constant = 2,
        
        /// <summary>
        /// Attribute is not changeable.
        /// </summary>
        Verification = 4,
        
        /// <summary>
        /// Preset attribute.
        /// </summary>
        Preset = 8,
    }
}
