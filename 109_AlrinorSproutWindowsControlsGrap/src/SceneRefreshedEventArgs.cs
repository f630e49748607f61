using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Represents the event args that will be used for the <see cref="GraphicalView.SceneRefreshed"/>
    /// event.
    /// </summary>
    public sealed class SceneRefreshedEventArgs : SceneEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SceneRefreshedEventArgs"/> class.
        /// </summary>
        /// <param name="shapeManager">The shape manager containing the shapes.</param>
        /// <param name="viewport">The viewport.</param>
        internal SceneRefreshedEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
            : base(shapeManager, viewport)
        {            
        }         
    }
}
