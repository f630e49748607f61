namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageObservationMetadata))]
    public interface IImageObservation : IMetadataProvider, IEquatable<IImageObservation>
    {
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        IImage Image { get; set; }

        /// <summary>
        /// Gets or sets the panorama. Might be null.
        /// </summary>
        IImage Panorama { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        Vector2D Position { get; set; }

        /// <summary>
        /// Gets or sets the re projection error.
        /// </summary>
        Vector2D ReprojectionError { get; set; }

        /// <summary>
        /// Gets or sets the image observation kind.
        /// </summary>
        ImageObservationKind ImageObservationKind { get; set; }
    }
}
