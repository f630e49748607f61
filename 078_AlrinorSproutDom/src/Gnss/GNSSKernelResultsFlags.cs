using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Each flag excludes one kind of result and they can be combined, for example IgnoreEvents |
    /// IgnoreSSP = 20; None (0) keeps everything.
    /// </summary>
    [Flags]
    public enum GNSSKernelResultsFlags
    {
        /// <summary>The none</summary>
        None = 0,

        /// <summary>The ignore manual points</summary>
        IgnoreManualPoints = 1 << 0,

        /// <summary>The ignore automatic points</summary>
        IgnoreAutomaticPoints = 1 << 1,

        /// <summary>The ignore events</summary>
        IgnoreEvents = 1 << 2,

        /// <summary>The ignore kinematic points</summary>
        IgnoreKinematicPoints = 1 << 3,

        /// <summary>The ignore SSP</summary>
        IgnoreSSP = 1 << 4,
    } // GNSSKernelResultsFlags
} // Alrinor.Sprout.Dom.Gnss
