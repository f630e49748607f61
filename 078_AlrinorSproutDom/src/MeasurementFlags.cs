using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Flags of a measurement.
    /// </summary>
    [Flags]
    public enum MeasurementFlags
    {
        None = 0,
        /// <summary>
        /// Bits combine, e.g. 3 sets both DisabledAdjustment and DisabledReducedMeasurement.
        /// </summary>
        DisabledAdjustment = 1,
        DisabledReducedMeasurement = 2,

        // Name that 081 (Alrinor.Sprout.Reporting) uses.
        Excluded = 4,
        WasFromFile = 8
    }
}
