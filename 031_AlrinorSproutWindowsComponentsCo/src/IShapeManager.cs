using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Maintains point-cloud shapes for the registered render viewports.
    /// </summary>
    public interface IShapeManager
    {
        /// <summary>
        /// Gets the transformation from world space to render space for a XNA-based point cloud.
        /// </summary>
        XnaDrawTransformation DrawTransformation { get; }

        /// <summary>
        /// Each added viewport should be removed again when it goes away, so it is no longer
        /// served.
        /// </summary>
        void AddViewport(IXnaRenderViewport viewport);
        void RemoveViewport(IXnaRenderViewport viewport);
    }
}
