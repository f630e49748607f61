namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Defines how to deal with unknown cycle slips.
    /// </summary>
    public enum CycleSlipDetection
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Unknown cycle slips are reinitialized.
        /// </summary>
        Automatic = 1,

        /// <summary>
        /// Cycle slips are only flagged.
        /// </summary>
        LossLockFlagOnly = 2,

        /// <summary>
        /// The check is limited to the Phase Check Only.
        /// </summary>
        PhaseCheckOnly = 3,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        GF = 4
    } // CycleSlipDetection
} // Alrinor.Sprout.Dom.Gnss
