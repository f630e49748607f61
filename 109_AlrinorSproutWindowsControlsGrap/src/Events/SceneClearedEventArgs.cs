/*
 * Scene event data for a cleared scene, adding nothing to SceneEventArgs beyond its own type for
 * handlers to tell apart.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public sealed class SceneClearedEventArgs : SceneEventArgs
    {
        public SceneClearedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {
        }
    }
}
