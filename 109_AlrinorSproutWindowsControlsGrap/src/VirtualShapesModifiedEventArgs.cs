using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Represents the event args passed when the virtual shapes in a <see cref="GraphicalView"/> have changed
    /// by a user or some automatism.
    /// </summary>
    public class VirtualShapesModifiedEventArgs : SceneEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualShapesModifiedEventArgs"/> class.
        /// </summary>
        /// <param name="shapeManager">The shape manager containing the shapes.</param>
        /// <param name="viewport">The viewport.</param>
        internal VirtualShapesModifiedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {
        }
    }
}
