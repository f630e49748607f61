using System;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Defines the color mode of the <see cref="ISurface"/>.
    /// </summary>
    [Serializable]
    public enum SurfaceColorMode
    {
        /// <summary>
        /// The undefined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The single color
        /// </summary>
        SingleColor = 1,

        /// <summary>
        /// The texture
        /// </summary>
        Texture = 2,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        Orthophoto = 3,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Mvs = 4,
        RealColors = 5,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        ByLayer = 6,
        ColorSchema = 7,
        Contour = 8,
        CurrentColor = 9,
        Disabled = 10,
        Fixed = 11,
        Image = 12

    } // SurfaceColorMode
} // Alrinor.Sprout.Dom.Features
