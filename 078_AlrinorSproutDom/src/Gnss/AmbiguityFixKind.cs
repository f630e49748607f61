namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Values from 3 upward are not-fixed outcomes, with 4 and 5 giving the reason;
	/// FixedWideLaneOnly is only a partial fix.
	/// </summary>
	public enum AmbiguityFixKind
	{
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,
		/// <summary>
		/// The fixed
		/// </summary>
		Fixed = 1,
		/// <summary>
		/// The fixed wide lane only
		/// </summary>
		FixedWideLaneOnly = 2,
		/// <summary>
		/// The not fixed
		/// </summary>
		NotFixed = 3,
		/// <summary>
		/// The not fixed because of contradiction
		/// </summary>
		NotFixedBecauseOfContradiction = 4,
		/// <summary>
		/// The not fixed because of missing phase
		/// </summary>
		NotFixedBecauseOfMissingPhase = 5,
	} // AmbiguityFixKind
} // Alrinor.Sprout.Dom.Gnss
