/*
 * Decides whether two IGNSSMessageGroup values carry the same data source and the same GPS,
 * GLONASS, Galileo, BeiDou and QZSS almanac entries, and supplies a matching hash code. Equals
 * checks the data source first, then each constellation's collection in turn, and stops at the
 * first difference. Each collection is compared regardless of stored order: non-null entries are
 * grouped by satellite key, each group is sorted by WN then Toa, and matching groups are compared
 * position by position through the per-system metadata comparers. GetHashCode sorts entries by the
 * same keys before folding them in, so reordering entries with distinct keys leaves the hash
 * unchanged.
 */
using System;
using Alrinor.Sprout.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents a comparer for many <see cref="IGNSSMessageGroup"/>.<see cref="IEqualityComparer{T}"/> based on the <see cref="IGNSSMessageGroup.DataSource"/> and almanac data of each <see cref="IGNSSMessageGroup"/>.
    /// </summary>
    [Serializable]
    public sealed class GNSSMessageGroupAlmanacComparer : IEqualityComparer<IGNSSMessageGroup>
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from only a factory is thread-safe by default, so concurrent first
        /// reads of Instance still create one comparer; the class has no instance fields, so that
        /// one object serves every caller.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSMessageGroupAlmanacComparer> InstanceFactory =
            new Lazy<GNSSMessageGroupAlmanacComparer>(() => new GNSSMessageGroupAlmanacComparer());

        /// <summary>
        /// Gets the singleton instance of the <see cref="GNSSMessageGroupAlmanacComparer"/> class.
        /// </summary>
        public static GNSSMessageGroupAlmanacComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Checks if GNSS message groups are equal.
        /// </summary>
        /// <param name="x">The first GNSS message groups.</param>
        /// <param name="y">The second GNSS message groups.</param>
        /// <returns>True if the GNSS groups are equals, otherwise false.</returns>
        public bool Equals(IGNSSMessageGroup x, IGNSSMessageGroup y) => AreEqual(x, y);

        /// <summary>
        /// Gets the hash code of the specified GNSS message group.
        /// </summary>
        /// <param name="obj">The GNSS message group.</param>
        /// <returns>The hash code of the GNSS message group.</returns>
        public int GetHashCode(IGNSSMessageGroup obj)
        {
            // Two nulls are equal in AreEqual through ReferenceEquals, so giving every null the
            // same hash keeps the two methods consistent.
            if (obj == null)
            {
                return 0;
            }

            // Worked example: with a null DataSource and all five almanacs null, the steps give
            // 391, 6647, 192763, 5975653 and 221099161, then 3758685737, which wraps to
            // -536281559, and finally 550426031. In C#'s default unchecked context the products
            // wrap around instead of throwing.
            var hashCode = 17;

            // Only Name and Creator are mixed in, the same two fields AreEqual(IDataSource,
            // IDataSource) compares; any null link adds 0.
            hashCode = hashCode * 23 + (obj.DataSource?.Name?.GetHashCode() ?? 0);
            hashCode = hashCode * 17 + (obj.DataSource?.Creator?.GetHashCode() ?? 0);

            // int.GetHashCode returns the value itself, so a null collection and an empty one both
            // add 0 here. Equals still tells them apart; equal hashes for unequal groups are
            // allowed.
            hashCode = hashCode * 29 + (obj.GpsAlmanac?.Count.GetHashCode() ?? 0);
            hashCode = hashCode * 31 + (obj.GlonassAlmanac?.Count.GetHashCode() ?? 0);
            hashCode = hashCode * 37 + (obj.GalileoAlmanac?.Count.GetHashCode() ?? 0);
            hashCode = hashCode * 17 + (obj.BeidouAlmanac?.Count.GetHashCode() ?? 0);
            hashCode = hashCode * 23 + (obj.QzssAlmanac?.Count.GetHashCode() ?? 0);

            // Sorting by WN, Toa and SvId makes the fold independent of collection order, as the
            // equality path is, and nulls are skipped there too. OrderBy is stable, so entries
            // tied on all three keys keep their stored order.
            if (obj.GpsAlmanac != null)
            {
                hashCode = obj.GpsAlmanac.WhereNotNull()
                    .OrderBy(e => e.WN)
                    .ThenBy(e => e.Toa)
                    .ThenBy(e => e.SvId)
                    .Aggregate(hashCode, (current, gpsAlmanac) => current * 29 + gpsAlmanac.GetHashCode());
            }
            // GLONASS entries are ordered by SlotId instead of SvId, the key its equality path
            // groups on.
            if (obj.GlonassAlmanac != null)
            {
                hashCode = obj.GlonassAlmanac.WhereNotNull()
                    .OrderBy(e => e.WN)
                    .ThenBy(e => e.Toa)
                    .ThenBy(e => e.SlotId)
                    .Aggregate(hashCode, (current, glonassAlmanac) => current * 31 + glonassAlmanac.GetHashCode());
            }
            if (obj.GalileoAlmanac != null)
            {
                hashCode = obj.GalileoAlmanac.WhereNotNull()
                    .OrderBy(e => e.WN)
                    .ThenBy(e => e.Toa)
                    .ThenBy(e => e.SvId)
                    .Aggregate(hashCode, (current, galileoAlmanac) => current * 37 + galileoAlmanac.GetHashCode());
            }
            if (obj.BeidouAlmanac != null)
            {
                hashCode = obj.BeidouAlmanac.WhereNotNull()
                    .OrderBy(e => e.WN)
                    .ThenBy(e => e.Toa)
                    .ThenBy(e => e.SvId)
                    .Aggregate(hashCode, (current, beidouAlmanac) => current * 23 + beidouAlmanac.GetHashCode());
            }
            if (obj.QzssAlmanac != null)
            {
                hashCode = obj.QzssAlmanac.WhereNotNull()
                    .OrderBy(e => e.WN)
                    .ThenBy(e => e.Toa)
                    .ThenBy(e => e.SvId)
                    .Aggregate(hashCode, (current, qzssAlmanac) => current * 17 + qzssAlmanac.GetHashCode());
            }

            return hashCode;
        }

        /// <summary>
        /// Callers pass two same-satellite lists already sorted by WN then Toa, so index i on both
        /// sides refers to the same place in that order.
        /// </summary>
        private static bool AreBeidouAlmanacsEqual(IReadOnlyCollection<IBeidouAlmanac> x, IReadOnlyList<IBeidouAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            // The indexed Where overload pairs x's i-th element with y[i]; Any stops at the first
            // mismatch, and two empty lists count as equal.
            return !x.Where((t, i) => !BeidouAlmanacMetadata.AreEqual(t, y[i])).Any();
        }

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

            // && short-circuits, so a differing data source ends the check before any almanac
            // grouping is done.
            return AreEqual(x.DataSource, y.DataSource) &&
                   AreEqual(x.GpsAlmanac, y.GpsAlmanac) &&
                   AreEqual(x.GlonassAlmanac, y.GlonassAlmanac) &&
                   AreEqual(x.GalileoAlmanac, y.GalileoAlmanac) &&
                   AreEqual(x.BeidouAlmanac, y.BeidouAlmanac) &&
                   AreEqual(x.QzssAlmanac, y.QzssAlmanac);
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

            // string.Equals is ordinal here and treats two null strings as equal.
            return string.Equals(x.Name, y.Name) && string.Equals(x.Creator, y.Creator);
        }

        private static bool AreEqual(ICollection<IGpsAlmanac> x, ICollection<IGpsAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Counts include null entries, which grouping drops later; a size mismatch is rejected
            // before any grouping work.
            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return AreEqual(x, y, AreGpsAlmanacsEqual);
        }

        /// <summary>
        /// This overload does not use AreEqual&lt;T&gt;, which groups on SvId; GLONASS entries are
        /// keyed by SlotId, and otherwise the steps are the same.
        /// </summary>
        private static bool AreEqual(ICollection<IGlonassAlmanac> x, ICollection<IGlonassAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            // GroupBy yields unique keys, so ToDictionary cannot meet a duplicate; each value is
            // that slot's entries sorted by WN then Toa.
            var groupByX = x
                .WhereNotNull()
                .GroupBy(m => m.SlotId)
                .ToDictionary(
                    g => g.Key,
                    g => g
                        .OrderBy(e => e.WN)
                        .ThenBy(e => e.Toa)
                        .ToList()
                );

            var groupByY = y
                .WhereNotNull()
                .GroupBy(m => m.SlotId)
                .ToDictionary(
                    g => g.Key,
                    g => g
                        .OrderBy(e => e.WN)
                        .ThenBy(e => e.Toa)
                        .ToList()
                );

            if (groupByX.Count != groupByY.Count)
            {
                return false;
            }

            // Equal key counts plus every x key found in y mean both sides hold exactly the same
            // set of slots.
            foreach (var keypair in groupByX)
            {
                if (!groupByY.TryGetValue(keypair.Key, out var items) ||
                    !AreGlonassAlmanacsEqual(keypair.Value, items))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same shape as the GPS overload; entries are finally compared through
        /// GalileoAlmanacMetadata.
        /// </summary>
        private static bool AreEqual(ICollection<IGalileoAlmanac> x, ICollection<IGalileoAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return AreEqual(x, y, AreGalileoAlmanacsEqual);
        }

        /// <summary>
        /// Same shape as the GPS overload; entries are finally compared through
        /// BeidouAlmanacMetadata.
        /// </summary>
        private static bool AreEqual(ICollection<IBeidouAlmanac> x, ICollection<IBeidouAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return AreEqual(x, y, AreBeidouAlmanacsEqual);
        }

        /// <summary>
        /// Same shape as the GPS overload; entries are finally compared through
        /// QzssAlmanacMetadata.
        /// </summary>
        private static bool AreEqual(ICollection<IQzssAlmanac> x, ICollection<IQzssAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return AreEqual(x, y, AreQzssAlmanacsEqual);
        }

        /// <summary>
        /// Order-insensitive comparison for systems keyed by SvId. Example: x = [A(SvId 3, WN 10),
        /// B(SvId 3, WN 9), C(SvId 5)] and y = [C, A, B] both become {3: [B, A], 5: [C]}, so they
        /// are equal despite different stored order. Callers have already ensured that neither
        /// collection is null and that both counts match.
        /// </summary>
        private static bool AreEqual<T>(
            ICollection<T> x,
            ICollection<T> y,
            Func<IReadOnlyCollection<T>, IReadOnlyList<T>, bool> areEqual)
            where T : IGNSSAlmanac
        {
            var groupByX = x
                .Where(t => t != null)
                .GroupBy(m => m.SvId)
                .ToDictionary(
                    g => g.Key,
                    g => g
                        .OrderBy(e => e.WN)
                        .ThenBy(e => e.Toa)
                        .ToList()
                );

            var groupByY = y
                .Where(t => t != null)
                .GroupBy(m => m.SvId)
                .ToDictionary(
                    g => g.Key,
                    g => g
                        .OrderBy(e => e.WN)
                        .ThenBy(e => e.Toa)
                        .ToList()
                );

            // Nulls were dropped and entries merged per satellite, so the satellite counts can
            // differ even when the raw counts matched.
            if (groupByX.Count != groupByY.Count)
            {
                return false;
            }

            foreach (var keypair in groupByX)
            {
                // The per-system delegate then requires equal list lengths and equal entries at
                // each index of the WN/Toa-sorted lists.
                if (!groupByY.TryGetValue(keypair.Key, out var items) ||
                    !areEqual(keypair.Value, items))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Positional comparison of one satellite's sorted Galileo entries via
        /// GalileoAlmanacMetadata.AreEqual.
        /// </summary>
        private static bool AreGalileoAlmanacsEqual(IReadOnlyCollection<IGalileoAlmanac> x, IReadOnlyList<IGalileoAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return !x.Where((t, i) => !GalileoAlmanacMetadata.AreEqual(t, y[i])).Any();
        }

        /// <summary>
        /// Positional comparison of one slot's sorted GLONASS entries via
        /// GlonassAlmanacMetadata.AreEqual.
        /// </summary>
        private static bool AreGlonassAlmanacsEqual(IReadOnlyCollection<IGlonassAlmanac> x, IReadOnlyList<IGlonassAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return !x.Where((t, i) => !GlonassAlmanacMetadata.AreEqual(t, y[i])).Any();
        }

        /// <summary>
        /// Positional comparison of one satellite's sorted GPS entries via
        /// GpsAlmanacMetadata.AreEqual.
        /// </summary>
        private static bool AreGpsAlmanacsEqual(IReadOnlyCollection<IGpsAlmanac> x, IReadOnlyList<IGpsAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return !x.Where((t, i) => !GpsAlmanacMetadata.AreEqual(t, y[i])).Any();
        }

        /// <summary>
        /// Positional comparison of one satellite's sorted QZSS entries via
        /// QzssAlmanacMetadata.AreEqual.
        /// </summary>
        private static bool AreQzssAlmanacsEqual(IReadOnlyCollection<IQzssAlmanac> x, IReadOnlyList<IQzssAlmanac> y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null ||
                x.Count != y.Count)
            {
                return false;
            }

            return !x.Where((t, i) => !QzssAlmanacMetadata.AreEqual(t, y[i])).Any();
        }
    }
}
