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

    } // SurfaceColorMode
} // Alrinor.Sprout.Dom.Features
