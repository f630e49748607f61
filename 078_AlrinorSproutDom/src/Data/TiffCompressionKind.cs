namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Kind of a TIF or TIFF file.
    /// </summary>
    public enum TiffCompressionKind {
        
        /// <summary>
        /// No compression.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Use JPG compression.
        /// </summary>
        JPG = 1,
        
        /// <summary>
        /// Use LZW compression.
        /// </summary>
        LZW = 2,
        
        // Names that 141 (Alrinor.Sprout.Data.Imaging) uses.
        Packbits = 3,
        
        Deflate = 4,
    }
}
