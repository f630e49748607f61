namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// A watertight linear geometry that describes the extents of a project.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BoundaryMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IBoundary : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBoundary> {
        
        /// <summary>
        /// Gets or sets the feature describing this border.
        /// </summary>
        IFeature Feature { get; set; }
        
        /// <summary>
        /// Gets or sets the kind of boundary.
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.BoundaryKind BoundaryKind { get; set; }

        /// <summary>
        /// Gets or sets the kind of trim behavior.
        /// </summary>
        BoundaryTrimKind TrimKind { get; set; }
    }
}
