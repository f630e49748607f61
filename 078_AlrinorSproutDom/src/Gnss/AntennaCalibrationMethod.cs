namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Defines the method of the calibration of an antenna.
	/// </summary>
	public enum AntennaCalibrationMethod
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The chamber
		/// </summary>
		Chamber = 1,
		/// <summary>
		/// The field
		/// </summary>
		Field = 2,
		/// <summary>
		/// The robot
		/// </summary>
		Robot = 3,
		/// <summary>
		/// The copied
		/// </summary>
		Copied = 4,
		/// <summary>
		/// The converted
		/// </summary>
		Converted = 5,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		Derived = 6
	} // AntennaCalibrationMethod
} // Alrinor.Sprout.Dom.Gnss
