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
	} // AntennaCorrectionKind
} // Alrinor.Sprout.Dom.Gnss
