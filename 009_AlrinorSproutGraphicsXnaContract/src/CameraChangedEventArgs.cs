/*
 * Carries the camera that a change notice refers to; the reference is stored as given, null
 * included, and never replaced.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class CameraChangedEventArgs : EventArgs
	{
		private readonly ICamera camera;

		public ICamera Camera
		{
			get
			{
				return camera;
			}
		}

		public CameraChangedEventArgs(ICamera camera)
		{
			this.camera = camera;
		}
	}
}
