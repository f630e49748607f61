namespace Alrinor.Sprout.Persistence.Settings
{
    /// <summary>
    /// Order in which coordinate components are shown.
    /// </summary>
    public enum CoordinateOrder
    {
        /// <summary>
        /// Zero is the default value, so an unset setting shows easting before northing.
        /// </summary>
        EastingNorthing = 0,
        NorthingEasting = 1,
    }
}
