/*
 * Scene event data for a refreshed scene; it only forwards the shape manager and viewport to
 * SceneEventArgs.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public sealed class SceneRefreshedEventArgs : SceneEventArgs
    {
        public SceneRefreshedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {
        }
    }
}
