using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Fields are never assigned here, so DeltaX and DeltaY read 0.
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
