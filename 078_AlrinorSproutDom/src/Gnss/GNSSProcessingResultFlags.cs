using System;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Only None exists so far, so every value of this type is 0.
    /// </summary>
    [System.Flags]
    public enum GNSSProcessingResultFlags
    {
        /// <summary>
        /// The none
        /// </summary>
        None = 0,
    } // GNSSProcessingResultFlags
} // Alrinor.Sprout.Dom.Gnss
