/*
 * Carries the camera to reset; the constructor throws ArgumentNullException for null, so Camera is
 * never null afterwards.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class ResetCameraEventArgs : EventArgs
	{
		private readonly ICamera camera;

		public ICamera Camera
		{
			get
			{
				return camera;
			}
		}

		public ResetCameraEventArgs(ICamera camera)
		{
			if (camera == null)
			{
				throw new ArgumentNullException("camera");
			}
			this.camera = camera;
		}
	}
}
