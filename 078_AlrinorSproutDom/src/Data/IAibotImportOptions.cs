namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the options for an Aibot import.
    /// </summary>
    [MetadataTypeAttribute(typeof(AibotImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IAibotImportOptions : IDataOptions, IMetadataProvider, IEquatable<IAibotImportOptions>
    {
        /// <summary>
        /// Gets or sets the image data directory name.
        /// </summary>
        /// <value>The image data directory name.</value>
        string ImageDataDirectoryName { get; set; }

        /// <summary>
        /// Gets or sets the image data store kind.
        /// </summary>
        /// <value>The image data store kind.</value>
        ImageDataStoreKind StoreKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to ignore inconsistent image dimension.
        /// </summary>
        /// <value>A value indicating whether to ignore inconsistent image dimension.</value>
        bool IgnoreInconsistentImageDimension { get; set; }
    }
}
