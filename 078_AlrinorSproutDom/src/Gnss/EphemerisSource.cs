namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Plain enum, one source per value; Invalid (1) is separate from Unknown (0), which is only
	/// the unset default.
	/// </summary>
	public enum EphemerisSource
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The invalid
		/// </summary>
		Invalid = 1,
		/// <summary>
		/// The satellite
		/// </summary>
		Satellite = 2,
		/// <summary>
		/// The external
		/// </summary>
		External = 3,
		/// <summary>
		/// The e eprom
		/// </summary>
		EEprom = 4,
		/// <summary>
		/// The rinex
		/// </summary>
		Rinex = 5,
		/// <summary>
		/// The SP3
		/// </summary>
		SP3 = 6,
	} // EphemerisSource
} // Alrinor.Sprout.Dom.Gnss
