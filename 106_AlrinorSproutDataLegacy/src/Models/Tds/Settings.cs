namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Formats of TDS field values.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// Time of day of a GPS position, hours, minutes and seconds.
        /// </summary>
        internal const string TimeFormat = @"hh\:mm\:ss";
    }
}
