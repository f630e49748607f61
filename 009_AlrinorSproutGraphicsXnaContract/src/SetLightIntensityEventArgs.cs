/*
 * Carries a light intensity exactly as given to the constructor, with no clamping or range check.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SetLightIntensityEventArgs : EventArgs
	{
		private readonly float lightIntensity;

		public SetLightIntensityEventArgs(float lightIntensity)
		{
			this.lightIntensity = lightIntensity;
		}

		public float LightIntensity
		{
			get
			{
				return lightIntensity;
			}
		}
	}
}
