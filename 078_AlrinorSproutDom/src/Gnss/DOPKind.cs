namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Describes the kind of DOP.
    /// </summary>
    public enum DOPKind
    {
        /// <summary>
        /// The unknown kind
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The GDOP kind
        /// </summary>
        GDOP = 1,

        /// <summary>
        /// The HDOP kind
        /// </summary>
        HDOP = 2,

        /// <summary>
        /// The PDOP kind
        /// </summary>
        PDOP = 3,

        /// <summary>
        /// The VDOP kind
        /// </summary>
        VDOP = 4,

        /// <summary>
        /// The TDOP kind
        /// </summary>
        TDOP = 5,
    } // DOPKind
} // Alrinor.Sprout.Dom.Gnss
