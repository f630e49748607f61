namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Represents an 'abstract feature' which has any kind of geometrical and spatial representation.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(FeatureMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IFeature : IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, IStyleable, System.IEquatable<IFeature> {
        
        /// <summary>
        /// Gets or sets the measurement end time.
        /// </summary>
        System.DateTime DateTime { get; set; }
        
        /// <summary>
        /// Gets or sets the identifier of the feature.
        /// </summary>
        string FeatureId { get; set; }

        /// <summary>
        /// Gets or sets the shape of the feature.
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.IShape Shape { get; set; }
        
        /// <inheritdoc/>
        ICoordinateReferenceSystem CRS { get; set; }

        /// <summary>
        /// Gets or sets an optional feature style picker internally set by feature codes.
        /// </summary>
        IFeatureStylePicker StylePicker { get; set; }

        /// <summary>
        /// Gets or sets an optional styling.
        /// </summary>
        IFeatureStyle Style { get; set; }

        /// <summary>
        /// Gets or sets the feature code instance which contains the spatial description by coded observations.
        /// </summary>
        System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeInstance> CodeInstances { get; set; }
        
        /// <summary>
        /// Gets or sets the layer reference for that feature.
        /// </summary>
        ILayer Layer { get; set; }
        
        /// <summary>
        /// Gets or sets the type of containers when the feature was captured. This property will only be
        /// empty when the feature was manually added to the database at a later point in time.
        /// </summary>
        LayerSource LayerSource { get; set; }
    }
}
