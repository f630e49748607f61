namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Applicable Layer Attributes. 
    /// </summary>
    [System.FlagsAttribute()]
    public enum ApplicableLayerAttributes : uint {
        
        /// <summary>
        /// No attribute
        /// </summary>
        None = 0U,
        
        /// <summary>
        /// Name
        /// </summary>
        Name = 1U,
        
        /// <summary>
        /// Description
        /// </summary>
        Description = 2U,
        
        /// <summary>
        /// IsVisible
        /// </summary>
        IsVisible = 4U,
        
        /// <summary>
        /// IsLocked
        /// </summary>
        IsLocked = 8U,
        
        /// <summary>
        /// IsFrozen
        /// </summary>
        IsFrozen = 16U,
        
        /// <summary>
        /// IsExportable
        /// </summary>
        IsExportable = 32U,
        
        /// <summary>
        /// IsPlottable
        /// </summary>
        IsPlottable = 64U,
        
        /// <summary>
        /// DrawOrder
        /// </summary>
        DrawOrder = 128U,
        
        /// <summary>
        /// StrokeColor
        /// </summary>
        StrokeColor = 256U,
        
        /// <summary>
        /// StrokeThickness
        /// </summary>
        StrokeThickness = 512U,
        
        /// <summary>
        /// StrokePattern
        /// </summary>
        StrokePattern = 1024U,
        
        /// <summary>
        /// ShadingColor
        /// </summary>
        ShadingColor = 2048U,
        
        /// <summary>
        /// The layer may be changed by the user (a predefined layer without it starts locked)
        /// </summary>
        Customisable = 4096U,
        
        /// <summary>
        /// All attributes
        /// </summary>
        All = 4294967295U,
        // Name that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
        SourceLocking = 8192U,
    }
}
