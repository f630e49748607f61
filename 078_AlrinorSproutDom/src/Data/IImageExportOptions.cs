namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///   Contains options for an image export.
    /// </summary>
    [MetadataTypeAttribute(typeof(ImageExportOptionsMetadata))]
     [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IImageExportOptions : IGeneralExportOptions, IEquatable<IImageExportOptions>
    {
        /// <summary>
        /// Gets or sets the image format.
        /// </summary>
        ImageExportOptions.ImageFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the height kind that shall be used if the image
        /// contains a georeferencing.
        /// </summary>
        HeightKind HeightKind { get; set; }

        /// <summary>
        /// Gets ot sets a value indicating whether to stitch panorama before export, otherwise export all.
        /// </summary>
        bool StitchPanorama { get; set; }
    }
}
