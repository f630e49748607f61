using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// Buffered drawable for independent line segments; segments added in one call share a single
    /// style and option set.
    /// </summary>
    internal interface IXnaLineSegments : IXnaBufferedDrawable, IXnaDrawable
    {
        /// <summary>
        /// Adds the specified line segments.
        /// </summary>
        /// <param name="lineSegments">The line segments.</param>
        /// <param name="style">The style.</param>
        /// <param name="options">The options.</param>
        void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
