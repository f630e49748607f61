namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System.Windows.Media;
    using Dom.Gnss;

    /// <summary>
    /// Converts a satellite system to a color.
    /// </summary>
    public sealed class SatelliteSystemToColorConverter
    {
        /// <summary>
        /// Gets the color for the specified solution.
        /// </summary>
        /// <param name="system">The system to convert.</param>
        /// <returns>The color for the given system.</returns>
        public static Color FromSatelliteSystem(SatelliteSystem system)
        {
            // The switch has no case for an unlisted system; it falls to the default background,
            // so a new system gets the shared colour until a case is added here.
            switch (system)
            {
                // Each case must stay paired with the matching case in the bottom line method, so
                // a system's background and line colours agree.
                case SatelliteSystem.GPS:
                    return TimelineColors.GPSBackgroundColor;
                case SatelliteSystem.Glonass:
                    return TimelineColors.GlonassBackgroundColor;
                case SatelliteSystem.Beidou:
                    return TimelineColors.BeidouBackroungColor;
                case SatelliteSystem.Galileo:
                    return TimelineColors.GalileoBackgroundColor;
                case SatelliteSystem.QZSS:
                    return TimelineColors.QZSSBackgroundColor;
                case SatelliteSystem.SBAS:
                    return TimelineColors.SBASBackgroundColor;
                // Unknown or out-of-range enum values land here instead of throwing.
                default:
                    return TimelineColors.DefaultSatelliteBackgroundColor;
            }
        }

        /// <summary>
        /// Converts a satellite system to one of the bottom line colors.
        /// </summary>
        /// <param name="system">The system to convert.</param>
        /// <returns>The bottom line color for the given system.</returns>
        public static Color FromSatelliteSystemToBottomLineColor(SatelliteSystem system)
        {
            // Keep this case list in step with the background switch above; a system added to one
            // only would mix its own colour with the default colour.
            switch (system)
            {
                case SatelliteSystem.GPS:
                    return TimelineColors.GPSLineColor;
                case SatelliteSystem.Glonass:
                    return TimelineColors.GlonassLineColor;
                case SatelliteSystem.Beidou:
                    return TimelineColors.BeidouLineColor;
                case SatelliteSystem.Galileo:
                    return TimelineColors.GalileoLineColor;
                case SatelliteSystem.QZSS:
                    return TimelineColors.QZSSLineColor;
                case SatelliteSystem.SBAS:
                    return TimelineColors.SBASLineColor;
                // Systems without a case share the default line colour.
                default:
                    return TimelineColors.DefaultSatelliteLineColor;
            }
        }
    }
}
