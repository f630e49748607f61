/*
 * Base for scene event data, holding the ShapeManager and viewport that a subclass constructor
 * sets once.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Events
{
    public abstract class SceneEventArgs : EventArgs
    {
        protected SceneEventArgs(ShapeManager shapeManager, IXnaRenderViewport viewport)
        {
            this.ShapeManager = shapeManager;
            this.Viewport = viewport;
        }

        public IXnaCamera Camera
        {
            // Read through the viewport on each access, giving null instead of throwing when there
            // is no viewport.
            get { return this.Viewport == null ? null : this.Viewport.Camera; }
        }

        public ShapeManager ShapeManager { get; private set; }

        public IXnaRenderViewport Viewport { get; private set; }
    }
}
