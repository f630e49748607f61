/*
 * Declares a drawable that takes geometry holding indexed faces, each added with a shape style and
 * drawing options.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal interface IXnaIndexedFaces : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(Alrinor.Sprout.Geometry.Contracts.IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
