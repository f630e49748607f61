namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Options for storing image data associated to another feature or entity.
    /// </summary>
    public enum ImageDataStoreKind {
        
        /// <summary>
        /// Undefined is zero, so an unset field or default instance reads as this value.
        /// </summary>
        Undefined = 0,
        
        AsBlob = 1,
        
        AbsolutePath = 2,
        
        RelativePath = 3,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Partitioned,
        // Names that 141 (Alrinor.Sprout.Data.Imaging) uses.
        External,
        // Names that 028 (Alrinor.Sprout.Data.Elmenex) uses.
        MetaData,
        // Names that 016 (Alrinor.Sprout.Windows.Components.Data) uses.
        Original,
        Embedded,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        None = 4
    }
}
