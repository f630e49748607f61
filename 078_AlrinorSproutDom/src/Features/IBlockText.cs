namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// A block text description that has similarities for BlockAttribute and BlockAttributeDefinition.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockTextMetadata))]
    public interface IBlockText : Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBlockText> {
        
        /// <summary>
        /// Gets or sets the tag identifier.
        /// </summary>
        string Tag { get; set; }

        /// <summary>
        /// Gets or sets the feature.
        /// </summary>
        IFeature Feature { get; set; }

        /// <summary>
        /// Gets or sets the style of the block attribute.
        /// </summary>
        BlockAttributeMode Mode { get; set; }
    }
}
