/*
 * Carries a point size, fixed at construction.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed class SetPointSizeEventArgs : EventArgs
	{
		private readonly float pointSize;

		public float PointSize
		{
			get
			{
				return pointSize;
			}
		}

		public SetPointSizeEventArgs(float pointSize)
		{
			// Sizes below 1 are raised to 1, e.g. 0.5 becomes 1; NaN passes through Math.Max
			// unchanged.
			this.pointSize = System.Math.Max(1f, pointSize);
		}
	}
}
