using System;

namespace Alrinor.Sprout.Dom.Gnss
{
	/// <summary>
	/// Unknown and Automatic both equal 0, so they cannot be told apart and HasFlag(Automatic) is
	/// true for any value. Bits 2, 3, 8 and 9 are left out, so L5 is 16 and L1 | L2 | L5 = 19.
	/// </summary>
	[Flags]
	public enum FrequencyBand
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
        /// <summary>The automatic</summary>
        Automatic = 0,

        /// <summary>
        /// The L1 frequency
        /// </summary>
        L1 = 1 << 0,

        /// <summary>
        /// The L2 frequency
        /// </summary>
        L2 = 1 << 1,

        /// <summary>
        /// The L5 frequency
        /// </summary>
        L5 = 1 << 4,

        /// <summary>
        /// The E5b frequency
        /// </summary>
        E5b = 1 << 5,

        /// <summary>
        /// The E5ab frequency.
        /// </summary>
        E5ab = 1 << 6,

        /// <summary>
        /// The E6 frequency
        /// </summary>
        E6 = 1 << 7,

        /// <summary>
        /// The L3 frequency
        /// </summary>
        L3 = 1 << 10,

        /// <summary>
        /// The L4 frequency
        /// </summary>
        L4 = 1 << 11,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        L2C = 1 << 2,
        E5a = 1 << 3,
        // Names that 069 (Alrinor.Sprout.Windows.Components.Gnss) uses: the S band (RINEX band 9) and the ionosphere-free and
        // geometry-free combinations its residual charts plot.
        F9 = 1 << 12,
        IonoFree = 1 << 13,
        GeomFree = 1 << 14,
        Band1,
        Band2,
        Composite,
        IonosphereFree,
        Undefined,
        Undetermined
    } // FrequencyBand
} // Alrinor.Sprout.Dom.Gnss
