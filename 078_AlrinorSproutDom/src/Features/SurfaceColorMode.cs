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
        RealColors = 5

    } // SurfaceColorMode
} // Alrinor.Sprout.Dom.Features
