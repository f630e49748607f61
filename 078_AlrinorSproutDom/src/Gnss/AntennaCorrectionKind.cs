namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Unknown (0) is the default for an unset calibration; any other value names the correction
	/// model.
	/// </summary>
	public enum AntennaCorrectionKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The absolute
		/// </summary>
		Absolute = 1,
		/// <summary>
		/// The relative
		/// </summary>
		Relative = 2,
		// Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
		DepModel = 3,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Antenna = 4,
		None = 5
	} // AntennaCorrectionKind
} // Alrinor.Sprout.Dom.Gnss
