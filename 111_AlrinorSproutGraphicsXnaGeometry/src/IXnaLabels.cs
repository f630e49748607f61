/*
 * Declares a drawable that accepts labels, each added with its own shape style and drawing
 * options.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal interface IXnaLabels : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(Label label, XnaShapeStyle style, XnaDrawableOptions options);
    }
}
