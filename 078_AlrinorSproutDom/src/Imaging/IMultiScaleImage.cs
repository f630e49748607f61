namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MultiScaleImageMetadata))]
    public interface IMultiScaleImage : IImage, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IImage>, IEquatable<IMultiScaleImage>
    {
        /// <summary>
        /// Gets or sets the width of the tile.
        /// </summary>
        int TileWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the tile.
        /// </summary>
        int TileHeight { get; set; }

        /// <summary>
        /// Gets or sets the tile overlap.
        /// </summary>
        int TileOverlap { get; set; }

        /// <summary>
        /// Gets or sets the image tiles.
        /// </summary>
        Dictionary<ImageTileId, string> ImageTiles { get; set; }
    }
}
