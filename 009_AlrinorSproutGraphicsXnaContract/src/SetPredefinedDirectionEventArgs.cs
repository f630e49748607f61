/*
 * Carries a PredefinedDirection value, stored as given without checking that it is a defined
 * member of the enum.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SetPredefinedDirectionEventArgs : EventArgs
	{
		private readonly PredefinedDirection direction;

		public PredefinedDirection Direction
		{
			get
			{
				return direction;
			}
		}

		public SetPredefinedDirectionEventArgs(PredefinedDirection direction)
		{
			this.direction = direction;
		}
	}
}
