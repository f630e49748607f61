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
    } // CycleSlipFlag
} // Alrinor.Sprout.Dom.Gnss
