using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    /// A drawable that is drawn in order and buffered.
    /// </summary>
    public interface IXnaOrderedBufferedDrawable : IXnaOrderedDrawable, IXnaBufferedDrawable
    {
    }
}
