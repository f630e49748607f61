// Stand-in for the maker's angle/time converters (EVRILIX GenericToolsCs library, not in the repo).
using System;

namespace EVRILIX.UAV.GenericToolsCs
{
    public static class Converters
    {
        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double DegToRad(double deg) { return deg * Math.PI / 180.0; }

        public static double RadToDeg(double rad) { return rad * 180.0 / Math.PI; }

        /// <summary>Decimal degrees to (degrees, minutes, seconds), all of the sign's absolute value.</summary>
        public static Tuple<double, double, double> DegToDMS(double deg)
        {
            double a = Math.Abs(deg);
            double d = Math.Floor(a);
            double m = Math.Floor((a - d) * 60.0);
            return Tuple.Create(d, m, (a - d - m / 60.0) * 3600.0);
        }

        /// <summary>Unit quaternion to (heading, pitch, roll) in radians, Z-Y-X order.</summary>
        public static Tuple<double, double, double> quatToEuler(double w, double x, double y, double z)
        {
            double roll = Math.Atan2(2 * (w * x + y * z), 1 - 2 * (x * x + y * y));
            double pitch = Math.Asin(Math.Max(-1.0, Math.Min(1.0, 2 * (w * y - z * x))));
            double heading = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (y * y + z * z));
            return Tuple.Create(heading, pitch, roll);
        }

        /// <summary>ROS stamp (seconds and nanoseconds since 1970) to a UTC DateTime.</summary>
        public static DateTime rosTimeToDateTime(double seconds, double nanoseconds)
        {
            return UnixEpoch.AddTicks((long)(seconds * 1E7 + nanoseconds / 100.0));
        }
    }
}
