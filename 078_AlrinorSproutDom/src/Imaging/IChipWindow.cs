namespace Alrinor.Sprout.Dom.Imaging
{
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using System;

    /// <summary>
    /// A chip window is a rectangular crop (subset) or the full frame size from a frame sensor.
    /// For example, cameras like RC30 support special crops for fast frame rates.
    /// </summary>
    /// <remarks>
    /// Chip windows are used to exclude unuseable parts of the frame sensor for image wide analysis like detecting reprojection feature positions.
    /// These methods would fail to produce satisfying results when image features are extracted in unuseable frame sensor location.
    /// 
    /// A chip window is defined as sensor coordinates and size.
    /// 
    /// Chip windows most often are aligned horizontally and vertically.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ChipWindowMetadata))]
    public interface IChipWindow : IMetadataProvider, IEquatable<IChipWindow>
    {
        /// <summary>
        /// Gets or sets the position in sensor coordinates.
        /// </summary>
        /// <remarks>
        /// If the ChipWindow defines the whole sensor, a vector of (0,0) is set.
        /// </remarks>
        Vector2D Position { get; set; }

        /// <summary>
        /// Gets or sets the chip window width in micrometers orientated along the sensor x-axis.
        /// </summary>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets the chip window height in micrometers orientated along the sensor y-axis.
        /// </summary>
        double Height { get; set; }
    }
}
