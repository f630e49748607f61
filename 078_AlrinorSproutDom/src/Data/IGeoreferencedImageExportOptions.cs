namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the options for a georeferenced image export.
    /// </summary>
    [MetadataTypeAttribute(typeof(GeoreferencedImageExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGeoreferencedImageExportOptions : IDataOptions, IMetadataProvider, IEquatable<IGeoreferencedImageExportOptions>
    {
        /// <summary>
        /// Gets or sets the linear unit.
        /// </summary>
        /// <value>The linear unit.</value>
        LinearUnit LinearUnit { get; set; }

        /// <summary>
        /// Gets or sets the coordinate reference system.
        /// </summary>
        /// <value>The coordinate reference system.</value>
        ICoordinateReferenceSystem CRS { get; set; }

        /// <summary>
        /// Gets or sets the compression for the tiff.
        /// </summary>
        /// <value>The Tiff compression kind.</value>
        TiffCompressionKind TiffCompressionKind { get; set; }

        /// <summary>
        /// Gets or sets the tiff resolution.
        /// </summary>
        /// <value>The tiff resolution.</value>
        Resolution TiffResolution { get; set; }

        /// <summary>
        /// Gets or sets the tiff resolution in case of user defined.
        /// </summary>
        /// <value>The tiff resolution in case of user defined.</value>
        double TiffResolutionUserDefined { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create a transparent layer in the tiff for non image areas.
        /// </summary>
        /// <value>A value indicating whether to create a transparent layer in the tiff for non image areas.</value>
        bool TiffCreateTransparentBackground { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create file tiles.
        /// </summary>
        /// <value>A value indicating whether to create file tiles.</value>
        bool TiffCreateFileTiles { get; set; }

        /// <summary>
        /// Gets or sets the width of the tiff file tile.
        /// </summary>
        /// <value>The width of the tiff file tile.</value>
        int TiffFileTileWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the tiff file tile.
        /// </summary>
        /// <value>The height of the tiff file tile.</value>
        int TiffFileTileHeight { get; set; }
    }
}
