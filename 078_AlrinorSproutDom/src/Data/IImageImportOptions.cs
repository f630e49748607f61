namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Represents the options for an image import.
    /// </summary>
    [MetadataTypeAttribute(typeof(ImageImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IImageImportOptions : IDataOptions, IMetadataProvider, IEquatable<IImageImportOptions>
	{
        /// <summary>
        /// Gets or sets a value indicating whether to create a image group which contains all imported images.
        /// </summary>
        bool CreateImageGroup { get; set; }

        /// <summary>
        ///   Gets or sets the height kind that shall be used if the image
        ///   contains a georeferencing.
        /// </summary>
        /// <seealso cref="HeightKind.None">Use HeightKind.None to ignore a z-coordinate that exists in the image georeferencing.</seealso>
        HeightKind HeightKind { get; set; }

        /// <summary>
        ///   Gets or sets the linear unit.
        /// </summary>
        /// <value>The linear unit.</value>
        LinearUnit LinearUnit { get; set; }

        /// <summary>
        ///   Gets or sets the angular unit.
        /// </summary>
        /// <value>The angular unit.</value>
        AngularUnit AngularUnit { get; set; }

        /// <summary>
        /// Gets or sets the image data store kind.
        /// </summary>
        /// <value>The image data store kind.</value>
        ImageDataStoreKind StoreKind { get; set; }

        /// <summary>
        ///   Gets or sets the coordinate reference system.
        /// </summary>
        /// <value>The coordinate reference system.</value>
        ICoordinateReferenceSystem CRS { get; set; }
    }
}
