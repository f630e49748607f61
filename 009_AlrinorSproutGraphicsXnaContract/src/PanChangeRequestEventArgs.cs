using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Carries the pan offsets given to the constructor; handlers read them as DeltaX and DeltaY.
	/// </summary>
	public sealed class PanChangeRequestEventArgs : EventArgs
	{
		private readonly double deltaX;

		private readonly double deltaY;

		public PanChangeRequestEventArgs(double deltaX, double deltaY)
		{
			this.deltaX = deltaX;
			this.deltaY = deltaY;
		}

		public double DeltaX
		{
			get
			{
				return deltaX;
			}
		}

		public double DeltaY
		{
			get
			{
				return deltaY;
			}
		}
	}
}
