namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Unknown (0) is the unset value; the other values pick the seeding criterion, distance or
	/// time.
	/// </summary>
	public enum CoordinateSeedingStrategy
	{
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,
		/// <summary>
		/// The by distance
		/// </summary>
		ByDistance = 1,
		/// <summary>
		/// The by time
		/// </summary>
		ByTime = 2,
		// Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
		AllFixOrRoughPrefferred = 3,
		// Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
		AverageOfRaw = 4,
		AverageOfFixed = 5
	} // CoordinateSeedingStrategy
} // Alrinor.Sprout.Dom.Gnss
