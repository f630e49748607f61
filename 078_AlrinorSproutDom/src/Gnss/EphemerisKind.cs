using System;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Flags, so one value can hold several kinds at once, for example Broadcast | Precise = 3;
	/// Unknown (0) means none.
	/// </summary>
	[Flags]
	public enum EphemerisKind
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// The broadcast
		/// </summary>
		Broadcast = 1 << 0,
		/// <summary>
		/// The precise
		/// </summary>
		Precise = 1 << 1,
		/// <summary>
		/// The almanac
		/// </summary>
		Almanach = 1 << 2,
		// Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
		BroadcastDataError = 1 << 3,
		PartiallyMissing = 1 << 4,
		Ultra3 = 1 << 5,
		// Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses.
		Approx = 1 << 6,
		Rapid = 1 << 7,
		Final = 1 << 8,
		IGU = 1 << 9,
		// Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
		Predicted = 1 << 10
	} // EphemerisKind
} // Alrinor.Sprout.Dom.Gnss
