namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Plain enum, not flags, so each value marks exactly one data kind; SBAS here is separate from
	/// Corrections.
	/// </summary>
	public enum DataKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The raw measurements
		/// </summary>
		RawMeasurements = 1,
		/// <summary>
		/// The corrections
		/// </summary>
		Corrections = 2,
		/// <summary>
		/// The SBAS
		/// </summary>
		SBAS = 3,
		/// <summary>
		/// The correction differences
		/// </summary>
		CorrectionDifferences = 4,
	} // DataKind
} // Alrinor.Sprout.Dom.Gnss
