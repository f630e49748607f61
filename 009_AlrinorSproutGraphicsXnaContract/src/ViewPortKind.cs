namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
	/// <summary>
	/// Denotes the viewport type.
	/// </summary>
	public enum ViewPortKind
	{
		/// <summary>
		/// Main view port.
		/// </summary>
		Main,

		/// <summary>
		/// Overview view port.
		/// </summary>
		Overview,

		/// <summary>
		/// Screen overlay view port.
		/// </summary>
		ScreenOverlay
	}
}
