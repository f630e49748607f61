using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Buffered drawable for points, accepting plain or coloured points, singly or as sequences.
    /// </summary>
    internal interface IXnaPoints : IXnaBufferedDrawable, IXnaDrawable
    {
        /// <summary>
        /// Adds the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IPoint3 point, XnaShapeStyle style, XnaDrawableOptions options);

        /// <summary>
        /// Adds the specified points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IEnumerable<IPoint3> points, XnaShapeStyle style, XnaDrawableOptions options);

        /// <summary>
        /// Adds the specified point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IColoredPoint3 point, XnaShapeStyle style, XnaDrawableOptions options);

        /// <summary>
        /// Adds the specified points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IEnumerable<IColoredPoint3> points, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
