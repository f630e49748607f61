using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Represents the event args for data changing - can be the case when shapes were removed or added to one of the shape managers
    /// or the point cloud rendering changed/activated in the viewport.
    /// </summary>
    public abstract class SceneEventArgs : EventArgs
    {
        /// <summary>
        /// The shape manager
        /// </summary>
        private readonly ShapeManager shapeManager;

        /// <summary>
        /// The viewport
        /// </summary>
        private readonly IXnaRenderViewport viewport;

        /// <summary>
        /// Initializes a new instance of the <see cref="SceneEventArgs"/> class.
        /// </summary>
        /// <param name="shapeManager">The shape manager containing the shapes.</param>
        /// <param name="viewport">The viewport.</param>
        protected SceneEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
        {
            // Both arguments are checked before any field is set, so a derived args object never
            // exists with a null manager or viewport and the getters below never return null.
            if (shapeManager == null) throw new ArgumentNullException("shapeManager");
            if (viewport == null) throw new ArgumentNullException("viewport");

            // The references are stored as given and never replaced, so handlers see the live
            // manager and viewport rather than a snapshot taken when the event was raised.
            this.shapeManager = shapeManager;
            this.viewport = viewport;
        }

        /// <summary>
        /// Gets the camera.
        /// </summary>
        /// <value>
        /// The camera.
        /// </value>
        public ICamera Camera
        {
            // Read through the viewport on every access, so a camera swapped on the viewport after
            // construction is what handlers get.
            get { return this.Viewport.Camera; }
        }

        /// <summary>
        /// Gets the shape manager.
        /// </summary>
        /// <value>
        /// The shape manager.
        /// </value>
        public ShapeManager ShapeManager
        {
            get { return this.shapeManager; }
        }

        /// <summary>
        /// Gets the viewport.
        /// </summary>
        /// <value>
        /// The viewport.
        /// </value>
        public IXnaRenderViewport Viewport
        {
            get { return this.viewport; }
        }
    }
}
