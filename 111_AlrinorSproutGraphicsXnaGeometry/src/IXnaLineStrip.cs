using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Buffered drawable for polylines, where consecutive points are joined in order of
    /// enumeration.
    /// </summary>
    internal interface IXnaLineStrip : IXnaBufferedDrawable, IXnaDrawable
    {
        /// <summary>
        /// Adds the specified points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="close">if set to <c>true</c> [close].</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IEnumerable<IPoint3> points, bool close, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
