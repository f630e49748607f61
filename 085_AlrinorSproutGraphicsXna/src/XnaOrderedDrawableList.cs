/*
 * Draws the list's visible items in ascending DrawOrder while holding the list's SyncRoot lock, so
 * other code taking the same lock waits until the pass ends.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;
using System.Linq;

namespace Alrinor.Sprout.Graphics.Xna
{
    public class XnaOrderedDrawableList<T> : XnaDrawableList<T>
        where T : class, IXnaOrderedDrawable
    {
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            object syncRoot = SyncRoot;
            lock (syncRoot)
            {
                // OrderBy is stable, so items with equal DrawOrder are drawn in their list order.
                Drawables
              .Where(d => d.IsVisible)
              .OrderBy(d => d.DrawOrder)
              .ForEach(d => d.Draw(renderViewport, graphicsDevice));
            }
        }
    }
}
