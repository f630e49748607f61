using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    ///     This class implements the <see cref="IEqualityComparer{T}" /> interface for GNSS antennas.
    ///     This comparer only compares the GNSS antenna specific properties, ignoring all other fields/properties of a GNSS
    ///     antenna object.
    /// </summary>
    [Serializable]
    public sealed class GNSSAntennaComparer : IEqualityComparer<IGNSSAntenna>
    {
        /// <summary>
        /// Lazy creates the shared instance on first use in a thread-safe way. The field is static,
        /// so serialization does not include it.
        /// </summary>
        [NonSerialized] private static readonly Lazy<GNSSAntennaComparer> InstanceFactory = new Lazy<GNSSAntennaComparer>(() => new GNSSAntennaComparer());

        private readonly GNSSAntennaIGSNameComparer igsNameComparer;

        /// <summary>
        ///     Initializes a new instance of the <see cref="GNSSAntennaComparer" /> class.
        /// </summary>
        public GNSSAntennaComparer()
        {
            igsNameComparer = new GNSSAntennaIGSNameComparer();
        }

        /// <summary>
        ///     Gets the single instance of the <see cref="GNSSAntennaComparer" />. This value will never be <c>null</c>.
        /// </summary>
        public static GNSSAntennaComparer Instance => InstanceFactory.Value;

        /// <summary>
        ///     Tries to get a GNSS antenna from a collection to which the specified <paramref name="gnssAntenna" />
        ///     can be successfully merged(see <see cref="GNSSAntennaExtensions.TryMergeCalibration" />).
        ///     This method returns <c>null</c> in case the <paramref name="gnssAntennas" /> or <paramref name="gnssAntenna" />
        ///     are <c>null</c>. If the <paramref name="gnssAntennas" /> collection is empty the current method returns the
        ///     <paramref name="gnssAntenna" />.
        ///     If no matching GNSS antenna is found, the current method returns the <paramref name="gnssAntenna" />.
        /// </summary>
        /// <param name="gnssAntennas">The list of GNSS antennas.</param>
        /// <param name="gnssAntenna">The GNSS antenna to get the match for in <paramref name="gnssAntennas" />.</param>
        /// <param name="strictCalibrationSetComparison">
        ///     A boolean flag specifying whether the calibration set comparison should be strict.
        ///     If <c>true</c> then the underlying antenna calibrations are compared including the missing ones, otherwise only
        ///     by the IGS name.
        /// </param>
        /// <returns>
        ///     A GNSS antenna from gnssAntennas to which the specified <paramref name="gnssAntenna" />
        ///     can be successfully merged or the <paramref name="gnssAntenna" /> in case of failure.
        /// </returns>
        public static IGNSSAntenna TryGetOrMergeGNSSAntenna(ICollection<IGNSSAntenna> gnssAntennas, IGNSSAntenna gnssAntenna, bool strictCalibrationSetComparison)
        {
            if (gnssAntennas == null || gnssAntenna == null)
            {
                // Null input gives null rather than the given antenna, unlike the empty and
                // no-match cases.
                return null;
            }

            if (gnssAntennas.Count == 0)
            {
                // An empty collection has nothing to merge into, so the given antenna is returned
                // unchanged.
                return gnssAntenna;
            }

            foreach (var gn in gnssAntennas)
            {
                // The first antenna that accepts the merge wins. Later antennas in the collection
                // are not tried, so the result depends on the collection's enumeration order.
                var isMergeRequired = false;
                if (gn.TryMergeCalibration(gnssAntenna, strictCalibrationSetComparison, ref isMergeRequired))
                {
                    return gn;
                }

                // Even when the merge did not succeed, this antenna is returned if a merge was
                // flagged as required or it already equals the given one, so callers reuse the
                // existing entry instead of adding a duplicate.
                if (isMergeRequired || Instance.Equals(gn, gnssAntenna))
                {
                    return gn;
                }
            }

            // Nothing in the collection matched, so the caller gets its own antenna back.
            return gnssAntenna;
        }

        /// <summary>
        ///     Determines whether the specified objects - <paramref name="x" /> and <paramref name="y" /> have the same
        ///     <see cref="IGNSSAntenna.IGSName" />, <see cref="IGNSSAntenna.SerialNumber" /> and
        ///     <see cref="IGNSSAntenna.Calibrations" />
        ///     (while ignoring the order of the calibrations: <paramref name="x" /> = [A, B] is equal to <paramref name="y" />= [B, A]).
        /// </summary>
        /// <param name="x">The first GNSS antenna to compare.</param>
        /// <param name="y">The second GNSS antenna to compare.</param>
        /// <returns>true if the specified GNSS antennas are equal; otherwise, false.</returns>
        public bool Equals(IGNSSAntenna x, IGNSSAntenna y)
        {
            // No filter, so every calibration takes part in the comparison.
            return Equals(x, y, null);
        }

        /// <summary>
        ///     Determines whether the specified objects - <paramref name="x" /> and <paramref name="y" /> have the same
        ///     <see cref="IGNSSAntenna.IGSName" />, <see cref="IGNSSAntenna.SerialNumber" /> and
        ///     <see cref="IGNSSAntenna.Calibrations" />
        ///     (while ignoring the order of the calibrations: <paramref name="x" /> = [A, B]
        ///     is equal to <paramref name="y" />= [B, A]).
        ///     Optionally, the GNSS antenna calibrations can be prefiltered using the specified
        ///     <paramref name="gnssAntennaCalibrationFilter" /> function - if provided.
        /// </summary>
        /// <param name="x">The first GNSS antenna to compare.</param>
        /// <param name="y">The second GNSS antenna to compare.</param>
        /// <param name="gnssAntennaCalibrationFilter">
        ///     The filter function which will prefilter the GNSS antenna calibrations. This parameter can be <c>null</c>.
        /// </param>
        /// <returns>true if the specified GNSS antennas are equal; otherwise, false.</returns>
        public bool Equals(IGNSSAntenna x, IGNSSAntenna y, Func<IGNSSAntennaCalibration, bool> gnssAntennaCalibrationFilter)
        {
            return AreEqual(x, y, gnssAntennaCalibrationFilter);
        }

        /// <summary>
        ///     Returns a hash code for the specified <see cref="IGNSSAntenna" /> which contains only the following combined:
        ///     <see cref="IGNSSAntenna.IGSName" />, <see cref="IGNSSAntenna.SerialNumber" /> and
        ///     <see cref="IGNSSAntenna.Calibrations" />
        ///     fields;
        ///     or zero if <paramref name="obj" /> is <c>null</c>.
        /// </summary>
        /// <param name="obj">The GNSS antenna for which a hash code is to be returned.</param>
        /// <returns>
        ///     A hash code for the specified <see cref="IGNSSAntenna" />, which contains only the following combined:
        ///     <see cref="IGNSSAntenna.IGSName" />, <see cref="IGNSSAntenna.SerialNumber" /> and
        ///     <see cref="IGNSSAntenna.Calibrations" />
        ///     fields.
        /// </returns>
        public int GetHashCode(IGNSSAntenna obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // Overflow during the multiply-and-add steps is expected, and unchecked lets it wrap
            // instead of throwing.
            unchecked
            {
                var hashCode = 17;
                hashCode = hashCode * 23 + (obj.IGSName == null ? 0 : igsNameComparer.GetHashCode());
                hashCode = hashCode * 29 + (obj.SerialNumber?.GetHashCode() ?? 0);
                hashCode = hashCode * 37 + (obj.Calibrations?.Count.GetHashCode() ?? 0);

                if (obj.Calibrations != null)
                {
                    // Null calibration entries are skipped when hashing.
                    foreach (var gnssAntennaCalibration in obj.Calibrations.WhereNotNull())
                    {
                        hashCode += GNSSAntennaCalibrationSetComparer.Instance.GetHashCode(gnssAntennaCalibration);
                        // Including each calibration's value count separates antennas whose sets
                        // match but whose frequency tables differ in size.
                        hashCode += 37 * (gnssAntennaCalibration.CalibrationValues?.Count.GetHashCode() ?? 0);
                    }
                }

                return hashCode;
            }
        }

        /// <summary>
        ///     Determines whether the specified objects - <paramref name="x" /> and <paramref name="y" /> equal each other.
        /// </summary>
        /// <param name="x">The first GNSS antenna to compare.</param>
        /// <param name="y">The second GNSS antenna to compare.</param>
        /// <param name="gnssAntennaCalibrationFilter">
        ///     The filter function which will prefilter the GNSS antenna calibrations. This parameter can be <c>null</c>.
        /// </param>
        /// <returns>true if the specified GNSS antennas are equal; otherwise, false.</returns>
        internal static bool AreEqual(IGNSSAntenna x, IGNSSAntenna y, Func<IGNSSAntennaCalibration, bool> gnssAntennaCalibrationFilter)
        {
            // The same reference, including both null, counts as equal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // The comparison short-circuits in this order: name, then serial number with an
            // ordinal, case-sensitive match, then calibrations. A null serial number only equals
            // another null.
            return GNSSAntennaIGSNameComparer.AreEqual(x.IGSName, y.IGSName) && string.Equals(x.SerialNumber, y.SerialNumber)
                                                                             && AreEqual(x.Calibrations, y.Calibrations, gnssAntennaCalibrationFilter);
        }

        /// <summary>
        ///     Determines whether the specified object collections - <paramref name="x" /> and <paramref name="y" /> equal each
        ///     other.
        ///     The method can ignore the order of the objects in collections
        ///     (i.e.: [A, B] is equal to [B, A]).
        ///     Optionally, the input collections source collections can be prefiltered using the specified
        ///     <paramref name="gnssAntennaCalibrationFilter" /> function - if provided.
        /// </summary>
        /// <param name="x">The first GNSS antenna calibration collection to compare.</param>
        /// <param name="y">The second GNSS antenna calibration collection to compare.</param>
        /// <param name="gnssAntennaCalibrationFilter">
        ///     The filter function which will prefilter the GNSS antenna calibrations. This parameter can be <c>null</c>.
        /// </param>
        /// <returns>true if the specified GNSS antenna calibration collections are equal; otherwise, false.</returns>
        internal static bool AreEqual(IList<IGNSSAntennaCalibration> x, IList<IGNSSAntennaCalibration> y, Func<IGNSSAntennaCalibration, bool> gnssAntennaCalibrationFilter)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // When a filter is given, both lists are filtered before counting, so calibrations the
            // filter rejects play no part in the comparison. Without a filter the original lists
            // are used as they are.
            var sourceItemsFiltered = gnssAntennaCalibrationFilter != null ? x.Where(gnssAntennaCalibrationFilter).ToList() : x;
            var compareToItemsFiltered = gnssAntennaCalibrationFilter != null ? y.Where(gnssAntennaCalibrationFilter).ToList() : y;

            // Equal counts combined with unique set keys on both sides mean that finding every
            // source key in the other dictionary covers every key in both. For example, [A, B]
            // against [B, A] gives two keys each, and both are found.
            if (sourceItemsFiltered.Count != compareToItemsFiltered.Count)
            {
                return false;
            }

            // ToDictionary throws ArgumentException when two calibrations in the same list share a
            // calibration set under GNSSAntennaCalibrationSetComparer, so each filtered list must
            // hold at most one calibration per set.
            var sourceItemsDict = sourceItemsFiltered.ToDictionary(c => c, c => c, GNSSAntennaCalibrationSetComparer.Instance);
            var compareToItemsDict = compareToItemsFiltered.ToDictionary(c => c, c => c, GNSSAntennaCalibrationSetComparer.Instance);

            foreach (var item in sourceItemsDict)
            {
                // Lookup is by calibration set only. The matched pair must then also agree on its
                // calibration values, so the same set with different offsets is unequal.
                if (!compareToItemsDict.TryGetValue(item.Key, out var ci) || !AreEqual(item.Value, ci))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///     Determines whether the specified objects equal each other based on their calibration set and the value of
        ///     their <see cref="IGNSSAntennaCalibration.CalibrationValues" />.
        /// </summary>
        /// <param name="x">The first GNSS antenna calibration.</param>
        /// <param name="y">The second GNSS antenna calibration.</param>
        /// <returns>true if both GNSS antenna calibration have the same calibration set and <see cref="IGNSSAntennaCalibration.CalibrationValues" />.</returns>
        internal static bool AreEqual(IGNSSAntennaCalibration x, IGNSSAntennaCalibration y)
        {
            // The calibration set is checked first, so differing sets are rejected without looking
            // at their values.
            if (!GNSSAntennaCalibrationSetComparer.AreEqual(x, y))
            {
                return false;
            }

            return AreEqual(x.CalibrationValues, y.CalibrationValues);
        }

        /// <summary>
        ///     Determines whether the specified objects equal each other based on the value of their calibration
        ///     properties.
        /// </summary>
        /// <param name="x">The first GNSS antenna calibration frequency.</param>
        /// <param name="y">The second GNSS antenna calibration frequency.</param>
        /// <returns>
        ///     true if both GNSS antenna calibration frequencies have the same Up, East, North and Correction values; otherwise, false.
        /// </returns>
        internal static bool AreEqual(IGNSSAntennaFrequencyCalibration x, IGNSSAntennaFrequencyCalibration y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Applied to the North, East and Up offsets. Each pair is compared with this tolerance
            // through MathPrecision.AlmostEqualNaNAware.
            const double tolerance = 0.00001;

            var result = MathPrecision.AlmostEqualNaNAware(x.North, y.North, tolerance) && MathPrecision.AlmostEqualNaNAware(x.East, y.East, tolerance)
                                                                                         && MathPrecision.AlmostEqualNaNAware(x.Up, y.Up, tolerance)
                                                                                         && AreEqual(x.Corrections, y.Corrections);

            return result;
        }

        /// <summary>
        ///     Determines whether the specified object collections - <paramref name="x" /> and <paramref name="y" /> equal each
        ///     other.
        ///     The method can ignore the order of the objects in collections
        ///     (i.e.: [A, B] is equal to [B, A]).
        /// </summary>
        /// <param name="x">The first GNSS antenna calibration frequency collection to compare.</param>
        /// <param name="y">The second GNSS antenna calibration frequency collection to compare.</param>
        /// <returns>true if the specified GNSS antenna calibration frequency collections are equal; otherwise, false.</returns>
        internal static bool AreEqual(IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> x, IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Equal counts plus every key of x being found in y means the two dictionaries have
            // the same frequency keys. Order plays no part because lookup is by key.
            if (x.Count != y.Count)
            {
                return false;
            }

            foreach (var item in x)
            {
                // A frequency present in x but missing from y makes the tables unequal, even if
                // all the shared entries agree.
                if (!y.TryGetValue(item.Key, out var value) || !AreEqual(item.Value, value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///     Determines whether the specified double[,] matrix - <paramref name="x" /> and <paramref name="y" /> equal each
        ///     other.
        /// </summary>
        /// <param name="x">The first matrix to compare.</param>
        /// <param name="y">The second matrix to compare.</param>
        /// <returns>true if the specified matrices are equal; otherwise, false.</returns>
        internal static bool AreEqual(double[,] x, double[,] y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Both dimensions must match before the element loop runs, so indexing y with x's
            // bounds cannot go out of range.
            if (x.GetLength(0) != y.GetLength(0))
            {
                return false;
            }

            if (x.GetLength(1) != y.GetLength(1))
            {
                return false;
            }

            for (var i = 0; i < x.GetLength(0); ++i)
            {
                for (var j = 0; j < x.GetLength(1); ++j)
                {
                    // Same tolerance as the offset comparison, so grids that differ only by
                    // rounding still compare equal.
                    if (!MathPrecision.AlmostEqualNaNAware(x[i, j], y[i, j], 0.00001))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
