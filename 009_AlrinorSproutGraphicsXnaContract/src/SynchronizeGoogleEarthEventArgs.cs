/*
 * Carries a synchronization flag; the constructor goes through the public IsSyncronized setter,
 * which handlers may also use to change the value afterwards.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SynchronizeGoogleEarthEventArgs : EventArgs
	{
		private bool isSyncronized;

		public bool IsSyncronized
		{
			get
			{
				return isSyncronized;
			}
			set
			{
				isSyncronized = value;
			}
		}

		public SynchronizeGoogleEarthEventArgs(bool isSyncronized)
		{
			IsSyncronized = isSyncronized;
		}
	}
}
