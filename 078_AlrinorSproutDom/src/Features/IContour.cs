namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Represents a contour.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ContourMetadata))]
    public interface IContour : IFeature, IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, IStyleable, System.IEquatable<IFeature>, Alrinor.Sprout.Model.Identifyable, System.IEquatable<IContour> {
        
        /// <summary>
        /// Gets or sets the kind of the contour
        /// </summary>
        ContourKind ContourKind { get; set; }

        /// <summary>
        /// Gets or sets the level value of the contour
        /// </summary>
        double Level { get; set; }

        /// <summary>
        /// Gets the curves forming the contour
        /// </summary>
        System.Collections.Generic.List<Alrinor.Sprout.Geometry.Contracts.ICurve> ContourLines { get; }
    }
}
