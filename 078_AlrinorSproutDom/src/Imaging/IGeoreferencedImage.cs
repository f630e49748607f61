namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GeoreferencedImageMetadata))]
    public interface IGeoreferencedImage : IImage, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IImage>, IEquatable<IGeoreferencedImage>
    {
        /// <summary>
        /// Gets or sets the transformation between image and ECEF space. Transformations are single transformation models.
        /// </summary>
        IImageTransformation Transformation { get; set; }

        /// <summary>
        /// Gets or sets resized width for display. Orthophotos can be resized for display purposes.
        /// </summary>
        int DisplayWidth { get; set; }

        /// <summary>
        ///  Gets or sets resized height for display. Orthophotos can be resized for display purposes.
        /// </summary>
        int DisplayHeight { get; set; }

        /// <summary>
        /// Gets or sets resized blob key for display. Some Orthophotos can be resized for display purposes.
        /// </summary>
        string DisplayBlobKey { get; set; }
    }
}
