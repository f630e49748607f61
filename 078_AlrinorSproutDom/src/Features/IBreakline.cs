namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// A line that creates a break in a model that the surface cannot express.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BreaklineMetadata))]
    public interface IBreakline : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBreakline> {
        
        /// <summary>
        /// Gets or sets the feature describing this breakline.
        /// </summary>
        IFeature Feature { get; set; }
    }
}
