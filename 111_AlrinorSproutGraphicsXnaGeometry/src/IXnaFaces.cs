/*
 * Declares a drawable that accepts triangle-containing geometry, each added with a shape style and
 * drawing options.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal interface IXnaFaces : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(Alrinor.Sprout.Geometry.Contracts.IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
