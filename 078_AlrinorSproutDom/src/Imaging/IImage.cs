namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ImageMetadata))]
    public interface IImage : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IImage>
    {
        /// <summary>
        /// Gets or sets the instrument setup.
        /// </summary>
        /// <value>
        /// The instrument setup.
        /// </value>
        ISetup InstrumentSetup { get; set; }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>
        /// The owner.
        /// </value>
        /// <remarks>
        /// Any object should be able to set this, for example, an ITechnicalPoint implementation.
        /// </remarks>
        List<IEntity> Owners { get; }

        /// <summary>
        /// Gets or sets the name of the effective source image file. If there was a transcoding to avoid data loss if the original image source is of a complex file format.
        /// </summary>
        /// <value>
        /// The name of the image file.
        /// </value>
        /// <remarks>
        /// This is primarily set at the time the image is loaded.
        /// It is used for pretty printing Image in the UI.
        /// </remarks>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the image.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the date time.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ImageKind"/> of the image.
        /// </summary>
        ImageKind ImageKind { get; set; }

        /// <summary>
        /// Gets or sets the image flags.
        /// </summary>
        /// <value>
        /// The image flags.
        /// </value>
        ImageFlags ImageFlags { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="CameraKind"/> of the image.
        /// </summary>
        /// <value>
        /// The camera kind.
        /// </value>
        CameraKind CameraKind { get; set; }

        /// <summary>
        /// Gets or sets the horizontal angle relative to the image orientated along rows or columns.
        /// </summary>
        /// <value>
        /// The horizontal angle.
        /// </value>
        double HorizontalAngle { get; set; }

        /// <summary>
        /// Gets or sets the vertical angle relative to the image orientated along rows or columns.
        /// </summary>
        /// <value>
        /// The vertical angle.
        /// </value>
        double VerticalAngle { get; set; }

        /// <summary>
        /// Gets or sets the inclination. May be null.
        /// </summary>
        /// <value>
        /// The inclination.
        /// </value>
        IInclination Inclination { get; set; }

        /// <summary>
        /// Gets or sets the width in pixels.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        int Width { get; set; }

        /// <summary>
        /// Gets or sets the height in pixels.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        int Height { get; set; }

        /// <summary>
        /// Gets or sets any media tags. This is an unstructured collection of tags.
        /// </summary>
        /// <value>
        /// The media tags.
        /// </value>
        IDictionary<string, object> MediaTags { get; set; }

        /// <summary>
        /// Gets or sets the current interior orientation. This could be the same as the source interior orientation because this can be changed, like, in a calibration process.
        /// </summary>
        /// <value>
        /// The interior orientation.
        /// </value>
        IInteriorOrientation InteriorOrientation { get; set; }

        /// <summary>
        /// Gets or sets the source interior orientation on what the current interior orientation is based on. Therefore the source interior orientation should not be changed.
        /// </summary>
        /// <value>
        /// The source interior orientation.
        /// </value>
        IInteriorOrientation SourceInteriorOrientation { get; set; }

        /// <summary>
        /// Gets or sets the chip window like in frame sensors.
        /// </summary>
        /// <value>
        /// The chip window.
        /// </value>
        IChipWindow ChipWindow { get; set; }

        /// <summary>
        /// Gets or sets the firmware.
        /// </summary>
        /// <value>
        /// The firmware.
        /// </value>
        VersionInfo FirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets a stream of the full size image.
        /// </summary>
        /// <value>
        /// The thumbnail.
        /// </value>
        byte[] Thumbnail { get; set; }

        /// <summary>
        /// Gets or sets the key to the blob family to get the original image.
        /// </summary>
        /// <value>
        /// The blob key.
        /// </value>
        string BlobKey { get; set; }

        /// <summary>
        /// Gets or sets the name of the original image.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        /// <remarks>
        /// This is primarily set at the time the image is loaded.
        /// 
        /// This is the name of the image as it resided in the originating blob and therefore the same as BlobKey.
        /// </remarks>
        string FileName { get; set; }

        IMvsProcessingImageResult MvsProcessingResult { get; set; }

        /// <summary>
        /// Features that were calculated for this image during MVS orientation.
        /// </summary>
        List<IImageFeature> ImageFeatures { get; set; }
    }
}
