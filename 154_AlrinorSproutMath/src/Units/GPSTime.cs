using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// A moment in the GPS time system: the week since the GPS epoch (1980-01-06 00:00 UTC) and
    /// the seconds within that week. GPS time runs ahead of UTC by the leap seconds. Immutable;
    /// null stands for "no time".
    /// </summary>
    public sealed class GPSTime : IEquatable<GPSTime>, IComparable<GPSTime>, IComparable
    {
        /// <summary>Seconds in one GPS week.</summary>
        public const double SecondsPerWeek = 604800.0;

        /// <summary>The modified Julian date of the GPS epoch.</summary>
        public const double MJDOriginToGPSEpoch = 44244.0;

        /// <summary>The GPS epoch as a UTC date.</summary>
        public static readonly DateTime MinDateTime = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Week 0, second 0.</summary>
        public static readonly GPSTime MinValue = new GPSTime(0, 0.0);

        /// <summary>
        /// GPS − UTC in seconds, from the modified Julian date (UTC) on which each value starts.
        /// </summary>
        private static readonly SortedList<double, double> KnownLeapSeconds = new SortedList<double, double>
        {
            { 44786, 1 },  // 1981-07-01
            { 45151, 2 },  // 1982-07-01
            { 45516, 3 },  // 1983-07-01
            { 46247, 4 },  // 1985-07-01
            { 47161, 5 },  // 1988-01-01
            { 47892, 6 },  // 1990-01-01
            { 48257, 7 },  // 1991-01-01
            { 48804, 8 },  // 1992-07-01
            { 49169, 9 },  // 1993-07-01
            { 49534, 10 }, // 1994-07-01
            { 50083, 11 }, // 1996-01-01
            { 50630, 12 }, // 1997-07-01
            { 51179, 13 }, // 1999-01-01
            { 53736, 14 }, // 2006-01-01
            { 54832, 15 }, // 2009-01-01
            { 56109, 16 }, // 2012-07-01
            { 57204, 17 }, // 2015-07-01
            { 57754, 18 }, // 2017-01-01
        };

        private static readonly SortedList<double, double> ephemeralLeapSeconds = new SortedList<double, double>();

        private readonly int gpsWeek;
        private readonly double timeOfWeek;

        /// <summary>
        /// A time of week outside [0, <see cref="SecondsPerWeek"/>) is carried into the week,
        /// so week 10 with 604801 s gives week 11 with 1 s.
        /// </summary>
        public GPSTime(int gpsWeek, double timeOfWeek)
        {
            if (!double.IsNaN(timeOfWeek) && !double.IsInfinity(timeOfWeek) && (timeOfWeek < 0 || timeOfWeek >= SecondsPerWeek))
            {
                int weeks = (int)System.Math.Floor(timeOfWeek / SecondsPerWeek);
                gpsWeek += weeks;
                timeOfWeek -= weeks * SecondsPerWeek;
            }

            this.gpsWeek = gpsWeek;
            this.timeOfWeek = timeOfWeek;
        }

        /// <summary>The GPS time of a date, with the leap seconds of that date.</summary>
        public GPSTime(DateTime dateTime)
            : this(Conversion.DateTimeToGPSTime(dateTime))
        {
        }

        /// <summary>The GPS time from the seconds elapsed since the GPS epoch.</summary>
        public GPSTime(double secondsSinceEpoch)
            : this(0, secondsSinceEpoch)
        {
        }

        public GPSTime(GPSTime other)
        {
            if (other is null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            gpsWeek = other.gpsWeek;
            timeOfWeek = other.timeOfWeek;
        }

        /// <summary>Leap seconds learned while the program runs, by modified Julian date.</summary>
        public static IReadOnlyDictionary<double, double> EphemeralLeapSeconds
        {
            get
            {
                lock (ephemeralLeapSeconds)
                {
                    return new Dictionary<double, double>(ephemeralLeapSeconds);
                }
            }
        }

        public int GPSWeek => gpsWeek;

        public double TimeOfWeek => timeOfWeek;

        /// <summary>The UTC date and time.</summary>
        public DateTime Time => ToDateTime(DateTimeKind.Utc);

        public static GPSTime FromDateTime(DateTime dateTime, double leapSeconds)
        {
            return Conversion.DateTimeToGPSTime(dateTime, leapSeconds);
        }

        /// <summary>GPS − UTC in seconds at the given modified Julian date (UTC).</summary>
        public static double GetLeapSeconds(double modifiedJulianDate)
        {
            double result = 0;
            foreach (var entry in KnownLeapSeconds)
            {
                if (entry.Key > modifiedJulianDate)
                {
                    break;
                }

                result = entry.Value;
            }

            lock (ephemeralLeapSeconds)
            {
                foreach (var entry in ephemeralLeapSeconds)
                {
                    if (entry.Key <= modifiedJulianDate && entry.Key > KnownLeapSeconds.Keys.Last())
                    {
                        result = entry.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>GPS − UTC in seconds at the given GPS week and time of week.</summary>
        public static double GetLeapSeconds(int gpsWeek, double timeOfWeek)
        {
            double gpsMjd = MJDOriginToGPSEpoch + gpsWeek * 7.0 + timeOfWeek / 86400.0;
            // The table is in UTC; the GPS clock is ahead by the leap seconds themselves.
            double leapSeconds = GetLeapSeconds(gpsMjd);
            return GetLeapSeconds(gpsMjd - leapSeconds / 86400.0);
        }

        public static double GetLeapSeconds(GPSTime gpsTime)
        {
            return GetLeapSeconds(gpsTime.GPSWeek, gpsTime.TimeOfWeek);
        }

        public static bool IsValidDateTime(DateTime dateTime)
        {
            var utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
            return utc >= MinDateTime;
        }

        public static bool IsValidGPSWeek(int gpsWeek)
        {
            return gpsWeek >= 0;
        }

        public static bool IsValidModifiedJulianDate(double modifiedJulianDate)
        {
            return modifiedJulianDate >= MJDOriginToGPSEpoch;
        }

        public static bool IsValidTimeOfWeek(double timeOfWeek)
        {
            return timeOfWeek >= 0 && timeOfWeek < SecondsPerWeek;
        }

        public static DateTime ToDateTime(int gpsWeek, double timeOfWeek, double leapSeconds, DateTimeKind dateTimeKind)
        {
            return Conversion.GPSTimeToDateTime(gpsWeek, timeOfWeek, leapSeconds, dateTimeKind);
        }

        /// <summary>
        /// Adds a leap-second value that starts at the given modified Julian date. Returns false
        /// when that date already has a value or lies within the built-in table.
        /// </summary>
        public static bool TryAddLeapSeconds(double modifiedJulianDate, double leapSeconds)
        {
            if (double.IsNaN(modifiedJulianDate) || double.IsNaN(leapSeconds) || modifiedJulianDate <= KnownLeapSeconds.Keys.Last())
            {
                return false;
            }

            lock (ephemeralLeapSeconds)
            {
                if (ephemeralLeapSeconds.ContainsKey(modifiedJulianDate))
                {
                    return false;
                }

                ephemeralLeapSeconds.Add(modifiedJulianDate, leapSeconds);
                return true;
            }
        }

        public DateTime ApplyTimeSystem(TimeSystemKind timeSystemKind)
        {
            return ToDateTime(DateTimeKind.Utc).ApplyTimeSystem(timeSystemKind);
        }

        public DateTime DateTimeToUtc()
        {
            return ToDateTime(DateTimeKind.Utc);
        }

        public DateTime GPSTimeToDateTime(DateTimeKind dateTimeKind)
        {
            return ToDateTime(dateTimeKind);
        }

        public bool IsSmallerOrEqualTo(GPSTime other, TimeSpan tolerance)
        {
            return this <= other || (this - other) <= tolerance;
        }

        public DateTime ToDateTime()
        {
            return ToDateTime(DateTimeKind.Utc);
        }

        public DateTime ToDateTime(DateTimeKind dateTimeKind)
        {
            return Conversion.GPSTimeToDateTime(this, dateTimeKind);
        }

        /// <summary>Seconds elapsed since the GPS epoch.</summary>
        public double ToDouble()
        {
            return gpsWeek * SecondsPerWeek + timeOfWeek;
        }

        public DateTime ToUtcTime()
        {
            return ToDateTime(DateTimeKind.Utc);
        }

        public static GPSTime operator +(GPSTime time, TimeSpan span)
        {
            return new GPSTime(time.gpsWeek, time.timeOfWeek + span.TotalSeconds);
        }

        public static GPSTime operator -(GPSTime time, TimeSpan span)
        {
            return new GPSTime(time.gpsWeek, time.timeOfWeek - span.TotalSeconds);
        }

        public static TimeSpan operator -(GPSTime first, GPSTime second)
        {
            double seconds = (first.gpsWeek - second.gpsWeek) * SecondsPerWeek + (first.timeOfWeek - second.timeOfWeek);
            return TimeSpan.FromTicks((long)System.Math.Round(seconds * TimeSpan.TicksPerSecond));
        }

        public static bool operator ==(GPSTime first, GPSTime second)
        {
            return first is null ? second is null : first.Equals(second);
        }

        public static bool operator !=(GPSTime first, GPSTime second)
        {
            return !(first == second);
        }

        /// <summary>Null counts as earlier than any time.</summary>
        public static bool operator <(GPSTime first, GPSTime second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator <=(GPSTime first, GPSTime second)
        {
            return Compare(first, second) <= 0;
        }

        public static bool operator >(GPSTime first, GPSTime second)
        {
            return Compare(first, second) > 0;
        }

        public static bool operator >=(GPSTime first, GPSTime second)
        {
            return Compare(first, second) >= 0;
        }

        private static int Compare(GPSTime first, GPSTime second)
        {
            return first is null ? (second is null ? 0 : -1) : first.CompareTo(second);
        }

        public int CompareTo(GPSTime other)
        {
            if (other is null)
            {
                return 1;
            }

            int result = gpsWeek.CompareTo(other.gpsWeek);
            return result != 0 ? result : timeOfWeek.CompareTo(other.timeOfWeek);
        }

        int IComparable.CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            if (!(obj is GPSTime other))
            {
                throw new ArgumentException("Object is not a GPSTime", nameof(obj));
            }

            return CompareTo(other);
        }

        public bool Equals(GPSTime other)
        {
            return !(other is null) && gpsWeek == other.gpsWeek && timeOfWeek.Equals(other.timeOfWeek);
        }

        public override bool Equals(object obj)
        {
            return obj is GPSTime other && Equals(other);
        }

        public override int GetHashCode()
        {
            return (gpsWeek * 397) ^ timeOfWeek.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1:0.000}", gpsWeek, timeOfWeek);
        }
    }
}
