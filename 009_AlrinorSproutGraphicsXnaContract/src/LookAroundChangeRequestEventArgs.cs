/*
 * Carries whether look-around should be active; the flag is fixed at construction, and handlers
 * can only read it.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class LookAroundChangeRequestEventArgs : EventArgs
	{
		private readonly bool isActive;

		public bool IsActive
		{
			get
			{
				return isActive;
			}
		}

		public LookAroundChangeRequestEventArgs(bool isActive)
		{
			this.isActive = isActive;
		}
	}
}
