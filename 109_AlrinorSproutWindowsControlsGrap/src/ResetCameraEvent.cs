/*
 * Message naming the camera to reset; its only state is the camera given at construction.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class ResetCameraEvent
    {
        public ResetCameraEvent(IXnaCamera camera)
        {
            this.Camera = camera;
        }

        public IXnaCamera Camera { get; private set; }
    }
}
