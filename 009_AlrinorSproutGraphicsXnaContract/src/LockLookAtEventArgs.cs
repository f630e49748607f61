/*
 * Carries a look-at lock state; IsLocked has a public setter, so handlers can overwrite the value
 * given to the constructor.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class LockLookAtEventArgs : EventArgs
	{
		private bool isLocked;

		public LockLookAtEventArgs(bool isLocked)
		{
			this.isLocked = isLocked;
		}

		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				isLocked = value;
			}
		}
	}
}
