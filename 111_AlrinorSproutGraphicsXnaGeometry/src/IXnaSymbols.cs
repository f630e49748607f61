/*
 * Declares a public drawable that takes symbols; its Add accepts a shape style but no drawing
 * options.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    public interface IXnaSymbols : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(Symbol symbol, XnaShapeStyle style);
    }
}
