namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// Provides additional settings for the text in a block object.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockAttributeDefinitionMetadata))]
    public interface IBlockAttributeDefinition : IBlockText, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBlockText>, System.IEquatable<IBlockAttributeDefinition> {
        
        /// <summary>
        /// Gets or sets the prompt text.
        /// </summary>
        string Prompt { get; set; }
        
        /// <summary>
        /// Gets or sets the default text.
        /// </summary>
        string Default { get; set; }
    }
}
