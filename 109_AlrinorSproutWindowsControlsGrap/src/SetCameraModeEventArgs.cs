/*
 * Event data carrying the CameraMode to switch to, set once in the constructor.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class SetCameraModeEventArgs : EventArgs
    {
        public SetCameraModeEventArgs(CameraMode cameraMode)
        {
            this.CameraMode = cameraMode;
        }

        public CameraMode CameraMode { get; private set; }
    }
}
