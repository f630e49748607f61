using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Moves date and time values between the UTC, local and GPS time systems.
    /// </summary>
    public static class TimeSystemExtensions
    {
        /// <summary>True for the time systems shown in the local time zone.</summary>
        public static bool IsTimeZoneAware(this TimeSystemKind timeSystemKind)
        {
            return timeSystemKind == TimeSystemKind.Local || timeSystemKind == TimeSystemKind.LocalGps;
        }

        /// <summary>True for the time systems that count GPS time, ahead of UTC by the leap seconds.</summary>
        public static bool IsGPSTimeSystem(this TimeSystemKind timeSystemKind)
        {
            return timeSystemKind == TimeSystemKind.Gps || timeSystemKind == TimeSystemKind.LocalGps;
        }

        /// <summary>
        /// Takes in a date and time read on a GPS clock: the leap seconds of that date are taken
        /// away, which gives the same moment on the UTC clock. The kind is kept.
        /// </summary>
        public static DateTime AddLeapSeconds(this DateTime gpsDateTime)
        {
            var utc = gpsDateTime.Kind == DateTimeKind.Local ? gpsDateTime.ToUniversalTime() : gpsDateTime;
            double leapSeconds = GPSTime.GetLeapSeconds(Conversion.DateTimeToModifiedJulianDate(utc));
            return gpsDateTime.AddSeconds(-leapSeconds);
        }

        /// <summary>
        /// Shows a date and time in the given time system: UTC, local time, or the GPS clock (UTC
        /// plus the leap seconds), in UTC or local time. Undefined leaves it as it is.
        /// </summary>
        public static DateTime ApplyTimeSystem(this DateTime dateTime, TimeSystemKind timeSystemKind)
        {
            switch (timeSystemKind)
            {
                case TimeSystemKind.Utc:
                    return dateTime.ToUniversalTime();
                case TimeSystemKind.Local:
                    return dateTime.ToLocalTime();
                case TimeSystemKind.Gps:
                case TimeSystemKind.LocalGps:
                    var utc = dateTime.ToUniversalTime();
                    var gps = utc.AddSeconds(GPSTime.GetLeapSeconds(Conversion.DateTimeToModifiedJulianDate(utc)));
                    return timeSystemKind == TimeSystemKind.Gps ? gps : gps.ToLocalTime();
                default:
                    return dateTime;
            }
        }
    }
}
