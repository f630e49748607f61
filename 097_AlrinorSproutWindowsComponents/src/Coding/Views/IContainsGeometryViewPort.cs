using Alrinor.Sprout.Graphics.Xna.Geometry;

namespace Alrinor.Sprout.Windows.Components.Coding.Views
{
    /// <summary>
    /// Interface providing access to a ViewPort 
    /// </summary>
    public interface IContainsGeometryViewPort
    {
        /// <summary>
        /// Gets the viewport.
        /// </summary>
        /// <value>The viewport.</value>
        XnaGeometryViewport Viewport { get; }
    }
}
