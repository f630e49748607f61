// Stand-in for the maker's GPS time helper (EVRILIX GenericToolsCs library, not in the repo).
using System;

namespace EVRILIX.GenericToolsCs.GenericToolsCs.Gps
{
    public static class GpsTimeConversion
    {
        static readonly DateTime GpsEpoch = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>GPS time (week-number rollovers, week, seconds of week) to a DateTime on the GPS time scale.</summary>
        public static void ConvertEpochWeekSecondsToDateTime(uint rollovers, uint week, double weekSeconds, ref DateTime result)
        {
            result = GpsEpoch.AddDays(7.0 * (rollovers * 1024 + week)).AddSeconds(weekSeconds);
        }
    }
}
