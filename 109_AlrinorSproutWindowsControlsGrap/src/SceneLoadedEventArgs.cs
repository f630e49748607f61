/*
 * Carries a loaded scene's shape manager and render viewport, passing both unchanged to the
 * SceneEventArgs base.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class SceneLoadedEventArgs : SceneEventArgs
    {
        /// <summary>
        /// Internal, so only this assembly can create these arguments.
        /// </summary>
        internal SceneLoadedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {
        }
    }
}
