namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// A feature of that is simple block definition that can be referenced to insert it into the geodatabase.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockMetadata))]
    public interface IBlock : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBlock> {
        
        /// <summary>
        /// Gets or sets the name of the block.
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// Gets or sets the description of the block.
        /// </summary>
        string Description { get; set; }
        
        /// <summary>
        /// Gets the list of attribute definitions from the current shape.
        /// </summary>
        System.Collections.Generic.List<IBlockAttributeDefinition> AttributeDefinitions { get; set; }
        
        /// <summary>
        /// Get or sets the origin of the block.
        /// </summary>
        Alrinor.Sprout.Math.Vector3D Origin { get; set; }
        
        /// <summary>
        /// Gets or sets the shape of the block.
        /// </summary>
        Alrinor.Sprout.Geometry.Contracts.IShape Shape { get; set; }
        
        /// <inheritdoc/>
        ICoordinateReferenceSystem CRS { get; set; }

        /// <inheritdoc/>
        IFeatureStyle Style { get; set; }

        /// <summary>
        /// Gets or sets the preview picture of the block.
        /// </summary>
        byte[] PreviewThumbnail { get; set; }
    }
}
