using System;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Flags of a setup.
    /// </summary>
    [Flags]
    public enum SetupFlags
    {
        None = 0,
        /// <summary>
        /// A flags enum with a single bit; extra members must take 2, 4 and so on.
        /// </summary>
        Disabled = 1
    }
}
