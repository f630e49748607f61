/*
 * Scene event data for modified virtual shapes; unlike its siblings the class is not sealed, so it
 * can be subclassed.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public class VirtualShapesModifiedEventArgs : SceneEventArgs
    {
        public VirtualShapesModifiedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {
        }
    }
}
