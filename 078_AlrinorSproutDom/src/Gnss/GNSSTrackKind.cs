namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Mixed (3) is its own value, not Static | Moving, because this type is not a flags enum.
	/// </summary>
	public enum GNSSTrackKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The static
		/// </summary>
		Static = 1,
		/// <summary>
		/// The moving
		/// </summary>
		Moving = 2,
		/// <summary>
		/// The mixed
		/// </summary>
		Mixed = 3,
		// Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
		GNSSArray = 4,

		// Names that 127 (Alrinor.Sprout.Interactivity) uses.
		Vrs = 5,

		// Names that 081 (Alrinor.Sprout.Reporting) uses.
		Rtk = 6,
		Kinematic = 7,
		Dynamic = 8,
		MachineControl = 9,
		MachineControlObservation = 10,

		// Names that 097 (Alrinor.Sprout.Windows.Components) uses.
		Gpr = 11,
		KinematicRun = 12,
		ReferenceNetwork = 13,
		StaticSetup = 14
	} // GNSSTrackKind
} // Alrinor.Sprout.Dom.Gnss
