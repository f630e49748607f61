namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Tells how the measured antenna height is to be read; Unknown (0) is the unset default.
	/// </summary>
	public enum AntennaHeightKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The vertical
		/// </summary>
		Vertical = 1,
		/// <summary>
		/// The slope distance
		/// </summary>
		SlopeDistance = 2,
		AntennaHeightToCenterOfGround = 3,
		None = 4,
		VerticalHeight = 5
	} // AntennaHeightKind
} // Alrinor.Sprout.Dom.Gnss
