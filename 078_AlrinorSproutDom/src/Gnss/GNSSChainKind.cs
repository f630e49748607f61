namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Unknown (0) is the unset value; each other value names how the chain's positions were
	/// obtained.
	/// </summary>
	public enum GNSSChainKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The nav
		/// </summary>
		Navigated = 1,
		/// <summary>
		/// The post
		/// </summary>
		PostProcessed = 2,
		/// <summary>
		/// The RTK
		/// </summary>
		RTK = 3,
        /// <summary>
        /// The Average
        /// </summary>
        Averaged = 4,

        // Names that 033 (Alrinor.Sprout.Operations.Gnss) uses.
        Manual = 5,
        Dynamic = 6,
        Virtual = 7,
        // Names that 067 (Alrinor.Sprout.Dom.Extended) uses.
        Trajectory = 8,
        SetUp = 9,

        // Names that 127 (Alrinor.Sprout.Interactivity) uses.
        GNSSBy5BandsInstrument = 10,
        GNSSBy5BandsINSInstrument = 11,
        // Names that 043 (Alrinor.Sprout.Windows.Components.ProjectNavigator) uses.
        DirectFromTPS = 12,
        DirectFromGNSS = 13,
        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
        Baselines_Pairing = 14,
        MultiStation = 15,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Backsight = 16,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Adjusted = 17
    } // GNSSChainKind
} // Alrinor.Sprout.Dom.Gnss
