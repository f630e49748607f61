namespace Alrinor.Sprout.Dom
{
    using System;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Contains satellite system extension methods.
    /// </summary>
    public static class SatelliteSystemExtensions
    {
        /// <summary>
        /// Gets the category of the satellite system group (for reporting)
        /// </summary>
        /// <param name="satelliteSystem">The satellitesystem</param>
        /// <returns>1 for unknown, 2 for SBAS, 3 for QZSS, 4 for Galileo, 5 for Beidou, 6 for Glonass, 7 for GPS, throws ArgumentOutOfRangeException for combined or other systems</returns>
        public static int Category(this SatelliteSystem satelliteSystem)
        {
            // Categories order the single systems for reporting, from Unknown at 1 up to GPS at 7;
            // every value must be a single system.
            switch (satelliteSystem)
            {
                case SatelliteSystem.Unknown:
                    return 1;
                case SatelliteSystem.Glonass:
                    return 6;
                case SatelliteSystem.GPS:
                    return 7;
                case SatelliteSystem.Galileo:
                    return 4;
                case SatelliteSystem.Beidou:
                    return 5;
                case SatelliteSystem.SBAS:
                    return 2;
                case SatelliteSystem.QZSS:
                    return 3;
                // Combined flag values are listed so that they fall through to the exception
                // together with every other unmatched value.
                case SatelliteSystem.GPS | SatelliteSystem.Glonass:
                case SatelliteSystem.GPS | SatelliteSystem.Galileo:
                case SatelliteSystem.Glonass | SatelliteSystem.Galileo:
                case SatelliteSystem.GPS | SatelliteSystem.Glonass | SatelliteSystem.Galileo:
                default:
                    // The message is built from the name of the system value that was rejected.
                    throw new ArgumentOutOfRangeException(nameof(satelliteSystem), satelliteSystem, string.Format(Resources.Error_CouldNotFormatInteger, satelliteSystem.ToString()));
            }
        }

        /// <summary>
        /// Gets the abbreviation for the satellite system. 
        /// </summary>
        /// <param name="satelliteSystem">The satellite system.</param>
        /// <returns>The abbreviation, or an empty string for other or combined systems.</returns>
        public static string Abbreviation(this SatelliteSystem satelliteSystem)
        {
            // Only the six named single systems have an abbreviation; Unknown, combined flags and
            // any other value give an empty string instead of throwing.
            switch (satelliteSystem)
            {
                case SatelliteSystem.GPS:
                    return Resources.Abbreviation_SatelliteSystem_GPS;

                case SatelliteSystem.Glonass:
                    return Resources.Abbreviation_SatelliteSystem_Glonass;

                case SatelliteSystem.Galileo:
                    return Resources.Abbreviation_SatelliteSystem_Galileo;

                case SatelliteSystem.Beidou:
                    return Resources.Abbreviation_SatelliteSystem_Beidou;

                case SatelliteSystem.QZSS:
                    return Resources.Abbreviation_SatelliteSystem_QZSS;

                case SatelliteSystem.SBAS:
                    return Resources.Abbreviation_SatelliteSystem_SBAS;
                default:
                    return string.Empty;
            }
        }
    }
}
