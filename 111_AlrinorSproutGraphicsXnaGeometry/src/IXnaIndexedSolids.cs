/*
 * Declares a drawable that accepts solids, each added with a shape style and drawing options.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Contracts;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal interface IXnaIndexedSolids : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(ISolid solid, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
