namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// An relation that's contains the relation between a block and its parent.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockReferenceMetadata))]
    public interface IBlockReference : IFeature, IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, IStyleable, System.IEquatable<IFeature>, System.IEquatable<IBlockReference> {
        
        /// <summary>
        /// Gets or sets the attribute transformations description.
        /// </summary>
        IBlockAttributeTransformations AttributeTransformations { get; set; }
        
        /// <summary>
        /// Get a list of intialized block attributes of the block reference
        /// </summary>
        System.Collections.Generic.List<IBlockAttribute> Attributes { get; set; }
        
        /// <summary>
        /// Gets the affiliated definition of the block.
        /// </summary>
        IBlock Block { get; set; }
        
        /// <summary>
        /// Gets the transform of the block by applying the BlockAttributes and AttributeTransformations 
        /// with the calling Block.
        /// </summary>
        Alrinor.Sprout.Math.Matrix4D BlockTransform { get; set; }
    }
}
