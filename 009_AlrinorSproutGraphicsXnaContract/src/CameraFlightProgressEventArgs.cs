/*
 * Hands handlers the camera flight whose progress is being reported; the constructor rejects a
 * null flight, so CameraFlight is never null.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class CameraFlightProgressEventArgs : EventArgs
	{
		private readonly ICameraFlight cameraFlight;

		public ICameraFlight CameraFlight
		{
			get
			{
				return cameraFlight;
			}
		}

		public CameraFlightProgressEventArgs(ICameraFlight cameraFlight)
		{
			this.cameraFlight = cameraFlight ?? throw new ArgumentNullException("cameraFlight");
		}
	}
}
