namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// An attribute that can be add to a block reference.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(BlockAttributeMetadata))]
    public interface IBlockAttribute : IBlockText, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IBlockText>, System.IEquatable<IBlockAttribute> {
        
        /// <summary>
        /// Gets or sets the kind of the block attribute text, e.g. DATE or TEXT
        /// </summary>
        string ContentKind { get; set; }

        /// <summary>
        /// Gets or sets the code attribute name (if any) mapped to this block attribute.
        /// </summary>
        string MappedCodeAttribute { get; set; }
    }
}
