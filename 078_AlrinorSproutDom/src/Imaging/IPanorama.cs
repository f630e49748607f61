namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PanoramaMetadata))]
    public interface IPanorama : IMetadataProvider, IEquatable<IPanorama>
    {
        /// <summary>
        /// Gets or sets the name of the effective source panorama file. If there was a transcoding to avoid data loss if the original panorama source is of a complex file format. 
        /// </summary>
        /// <value>
        /// The name of the panorama file.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the horizontal overlap in pixels.
        /// </summary>
        /// <value>
        /// The horizontal overlap.
        /// </value>
        int HorizontalOverlap { get; set; }

        /// <summary>
        /// Gets or sets the vertical overlap in pixels.
        /// </summary>
        /// <value>
        /// The vertical overlap.
        /// </value>
        int VerticalOverlap { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>
        /// The owner.
        /// </value>
        IEntity Owner { get; set; }

        /// <summary>
        /// Gets or sets the panorama image. This image is the base of any computation and it may not be useful for display. There may be other images which handle this.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        IImage Image { get; set; }

        /// <summary>
        /// Gets or sets the tiles.
        /// </summary>
        /// <value>
        /// The tiles.
        /// </value>
        List<IImage> Tiles { get; set; }
    }
}
