/*
 * Declares a drawable that takes image tiles; its Add accepts drawing options but, unlike the
 * shape contracts, no shape style.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal interface IXnaImageTiles : IXnaBufferedDrawable, IXnaDrawable
    {
        void Add(ImageTile imageTile, XnaDrawableOptions options);
    }
}
