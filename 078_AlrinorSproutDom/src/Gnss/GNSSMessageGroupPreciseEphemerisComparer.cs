using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Provides methods to compare <see cref="IGNSSMessageGroup"/> instances with respect to their precise ephemeris identified by their <see cref="GNSSSatelliteId"/>.
    /// </summary>
    [Serializable]
    public sealed class GNSSMessageGroupPreciseEphemerisComparer : IEqualityComparer<IGNSSMessageGroup>
    {
        /// <summary>
        /// The Lazy creates the single shared instance on first use and is thread-safe by default.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSMessageGroupPreciseEphemerisComparer> InstanceFactory = new Lazy<GNSSMessageGroupPreciseEphemerisComparer>(() => new GNSSMessageGroupPreciseEphemerisComparer());

        /// <summary>
        /// Gets the instance of this class.
        /// </summary>
        public static GNSSMessageGroupPreciseEphemerisComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Determines whether the specified collections of satellite broadcast GNSS precise ephemeris are equal.
        /// </summary>
        /// <param name="x">First collection to compare.</param>
        /// <param name="y">Second collection to compare.</param>
        /// <returns><b>True</b> if the collections are equal, otherwise <b>false</b>.</returns>
        public static bool AreEqual(IList<IGNSSPreciseEphemeris> x, IList<IGNSSPreciseEphemeris> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            if (x.Count != y.Count)
            {
                return false;
            }

            // ..Properties
            var xDictionary = x.WhereNotNull().GroupBy(e => e.SatelliteId).ToDictionary(g => g.Key, g => g.OrderBy(e => e.WN).ThenBy(e => e.Toe).ToList());
            // Both sides are grouped by satellite and sorted by week number, then Toe, so the
            // order of the input lists does not matter. Null entries are dropped here but were
            // still counted in the size check above.
            var yDictionary = y.WhereNotNull().GroupBy(e => e.SatelliteId).ToDictionary(g => g.Key, g => g.OrderBy(e => e.WN).ThenBy(e => e.Toe).ToList());

            if (xDictionary.Count != yDictionary.Count)
            {
                return false;
            }

            foreach (var kvp in xDictionary)
            {
                if (!yDictionary.TryGetValue(kvp.Key, out var yPreciseEphemeris))
                {
                    return false;
                }

                var xPreciseEphemeris = kvp.Value;
                if (!AreGNSSSatelliteIdPreciseEphemerisEqual(xPreciseEphemeris, yPreciseEphemeris))
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public bool Equals(IGNSSMessageGroup x, IGNSSMessageGroup y) => AreEqual(x, y);

        /// <inheritdoc/>
        public int GetHashCode(IGNSSMessageGroup obj)
        {
            // guard against null pointer exceptions
            if (obj == null)
            {
                return 0;
            }

            // ..hash - addition avoids mirroring effect of AND on symmetric bit patterns (possible when using XOR)
            var hash = 17;
            // Equality compares data sources by name and creator, so only the name is hashed.
            hash = hash * 23 + (obj.DataSource?.Name?.GetHashCode() ?? 0);
            // The count includes null entries, which the aggregate below skips.
            hash = hash * 37 + (obj.PreciseEphemeris?.Count.GetHashCode() ?? 0);
            if (obj.PreciseEphemeris != null)
            {
                // Record hashes are added, so list order does not change the hash. Each record
                // contributes only exactly compared fields, not the tolerant coordinates and clock
                // error. Overflow wraps silently in the default unchecked context.
                hash = obj.PreciseEphemeris.WhereNotNull()
                    .OrderBy(p => p.WN)
                    .ThenBy(p => p.Toe)
                    .Aggregate(hash, (current, preciseEphemeris) => current + (preciseEphemeris.SatelliteId.GetHashCode() * 31 + preciseEphemeris.Toe.GetHashCode()));
            }

            return hash;
        }

        /// <summary>
        /// Two groups are equal only when their data sources and their precise ephemeris lists both
        /// match.
        /// </summary>
        private static bool AreEqual(IGNSSMessageGroup x, IGNSSMessageGroup y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Data sources match on name and creator only. Both being null also counts as equal.
            if (!AreEqual(x.DataSource, y.DataSource))
            {
                return false;
            }

            // ..precise ephemeris
            return AreEqual(x.PreciseEphemeris, y.PreciseEphemeris);
        }

        private static bool AreEqual(IDataSource x, IDataSource y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // ..Name
            if (!string.Equals(x.Name, y.Name))
            {
                return false;
            }

            // ..Creator
            return string.Equals(x.Creator, y.Creator);
        }

        private static bool AreEqual(IGNSSPreciseEphemeris x, IGNSSPreciseEphemeris y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // ..SatelliteId
            if (!x.SatelliteId.Equals(y.SatelliteId))
            {
                return false;
            }

            // ..WeekNumber
            if (!x.WN.Equals(y.WN))
            {
                return false;
            }

            // ..Toe
            if (!x.Toe.Equals(y.Toe))
            {
                return false;
            }

            // ..Source
            if (!x.Source.Equals(y.Source))
            {
                return false;
            }

            // ..ClockError
            if (!MathPrecision.AlmostEqualNaNAware(x.ClockError, y.ClockError, 1e-09))
            {
                return false;
            }

            // ..X
            if (!MathPrecision.AlmostEqualNaNAware(x.X, y.X, 1e-05))
            {
                return false;
            }

            // ..Y
            if (!MathPrecision.AlmostEqualNaNAware(x.Y, y.Y, 1e-05))
            {
                return false;
            }

            // ..Z
            return MathPrecision.AlmostEqualNaNAware(x.Z, y.Z, 1e-05);
        }

        private static bool AreGNSSSatelliteIdPreciseEphemerisEqual(List<IGNSSPreciseEphemeris> x, List<IGNSSPreciseEphemeris> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            if (x.Count != y.Count)
            {
                return false;
            }

            // Records are paired by index, which relies on both lists having been sorted the same
            // way. The comparison returns false as soon as any pair differs.
            return !x.Where((t, i) => !AreEqual(t, y[i])).Any();
        }
    }
}
