namespace Alrinor.Sprout.Dom.Data
{
    using System;

    /// <summary>
    /// Defines the kinds of data filters.
    /// </summary>
    [Flags]
    public enum DataFilterKind
    {
        /// <summary>
        /// No filter is applied.
        /// </summary>
        None = 0,

        /// <summary>
        /// The data is filtered by date and time.
        /// </summary>
        DateTime = 1
    }
}
