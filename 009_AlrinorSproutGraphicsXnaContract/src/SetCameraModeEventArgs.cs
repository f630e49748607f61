/*
 * Carries the CameraMode to apply; the value is passed through unchanged, so it may hold any
 * combination of flag bits.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SetCameraModeEventArgs : EventArgs
	{
		private readonly CameraMode cameraMode;

		public CameraMode CameraMode
		{
			get
			{
				return cameraMode;
			}
		}

		public SetCameraModeEventArgs(CameraMode cameraMode)
		{
			this.cameraMode = cameraMode;
		}
	}
}
