/*
 * Carries a zoom request as an integer Delta step or a ResetZoom flag; the constructor that takes
 * only the flag chains with a delta of zero.
 */
using System;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed partial class ZoomChangeRequestEventArgs : EventArgs
	{
		private readonly int delta;

		private readonly bool resetZoom;

		public int Delta
		{
			get
			{
				return delta;
			}
		}

		public bool ResetZoom
		{
			get
			{
				return resetZoom;
			}
		}

		public ZoomChangeRequestEventArgs(bool resetZoom)
			: this(0, resetZoom)
		{
		}
	}
}
