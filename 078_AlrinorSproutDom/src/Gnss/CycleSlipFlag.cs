using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Describes how a cycle slip was handled.
    /// </summary>
    [Flags]
    public enum CycleSlipFlag
    {
        /// <summary>The unknown</summary>
        Unknown = 0,

        /// <summary>The flagged</summary>
        Flagged = 1 << 0,

        /// <summary>The ambiguity reinitialized</summary>
        AmbiguityReinitialized = 1 << 1,

        // Names that 081 (Alrinor.Sprout.Reporting) uses.
        UnreliableCycleSlipCompensation = 1 << 2,
        CycleSlipUndetectable = 1 << 3,
    } // CycleSlipFlag
} // Alrinor.Sprout.Dom.Gnss
