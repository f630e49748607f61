namespace Alrinor.Sprout.Persistence.Settings
{
    /// <summary>
    /// Which coordinates are displayed.
    /// </summary>
    public enum CoordinateDisplay
    {
        /// <summary>
        /// Zero is the default value, so an unset setting shows local coordinates only.
        /// </summary>
        LocalOnly = 0,
        LocalAndWGS84 = 1,
    }
}
