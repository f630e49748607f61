/*
 * Holds the canvas and viewport values that MultiScaleTileSource.RequestTiles reads to work out
 * which tiles are visible.
 */
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// Represents the multiscaled image state.
    /// </summary>
    internal struct MultiScaleImageState
    {
        internal double CanvasHeight { get; set; }

        internal double CanvasWidth { get; set; }

        internal double ScaleFactor { get; set; }

        internal int TileHeight { get; set; }

        internal int TileWidth { get; set; }

        /// <summary>
        /// ViewportOrigin is divided by ViewportWidth and scaled by CanvasWidth to place the image
        /// on the canvas.
        /// </summary>
        internal Point ViewportOrigin { get; set; }

        internal double ViewportWidth { get; set; }

        internal double Zoom { get; set; }

        internal int ZoomLevel { get; set; }
    }
}
