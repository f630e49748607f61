/*
 * Stores the zoom delta and the reset flag as given, without checks.
 */
namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	public sealed partial class ZoomChangeRequestEventArgs
	{
		public ZoomChangeRequestEventArgs(int delta, bool resetZoom)
		{
			this.delta = delta;
			this.resetZoom = resetZoom;
		}
	}
}
