/*
 * Orders and equates GNSS tracks by when their occupation starts. Compare sorts by
 * StartOfOccupation, then by OccupationTime, then by the ordinal data source name. Equals and
 * GetHashCode look only at StartOfOccupation, so two tracks can be equal under Equals and still
 * compare as non-zero. The two static helpers sort a sequence with the shared instance, and
 * because LINQ's OrderBy is stable, tracks that compare equal keep their input order.
 */
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>Compares two <see cref="IGNSSTrack"/> based on their <see cref="IGNSSTrack.StartOfOccupation"/>.</summary>
    [Serializable]
    public sealed class GNSSTrackStartOfOccupationComparer : IEqualityComparer<IGNSSTrack>, IComparer<IGNSSTrack>
    {
        /// <summary>
        /// Lazy's default thread-safe mode creates the shared comparer once, on first access to
        /// Instance.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSTrackStartOfOccupationComparer> InstanceFactory = new Lazy<GNSSTrackStartOfOccupationComparer>(() => new GNSSTrackStartOfOccupationComparer());

        /// <summary>Gets the default instance of <see cref="GNSSTrackStartOfOccupationComparer"/>.</summary>
        public static GNSSTrackStartOfOccupationComparer Instance { get { return InstanceFactory.Value; } }

        /// <summary>
        /// Two nulls, or the same instance, count as equal, and one null counts as unequal. Only
        /// the start time is compared, unlike in Compare.
        /// </summary>
        internal static bool AreEqual(IGNSSTrack x, IGNSSTrack y)
        {
            if (ReferenceEquals(x, y))
                return true;

            if (x == null)
                return false;

            if (y == null)
                return false;

            return x.StartOfOccupation == y.StartOfOccupation;
        }

        /// <summary>Orders the given sequence of <see cref="IGNSSTrack"/> by their <see cref="IGNSSTrack.StartOfOccupation"/>.</summary>
        /// <param name="gnssTracks">The sequence of <see cref="IGNSSTrack"/> to order.</param>
        /// <returns>The ordered sequence of <see cref="IGNSSTrack"/>.</returns>
        public static IEnumerable<IGNSSTrack> OrderByStartOfOccupation(IEnumerable<IGNSSTrack> gnssTracks)
        {
            // This check names the argument in the exception instead of leaving the null to
            // OrderBy's own check.
            if (gnssTracks == null)
                throw new ArgumentNullException("gnssTracks");

            // The sort is deferred: it runs on enumeration, and a null track paired with a
            // non-null one then throws in Compare.
            return gnssTracks.OrderBy(t => t, Instance);
        }

        /// <summary>Orders the given sequence of <see cref="KeyValuePair{TKey,TValue}"/> for <see cref="IGNSSTrack"/> by their <see cref="IGNSSTrack.StartOfOccupation"/>.</summary>
        /// <param name="gnssTracks">The sequence of <see cref="KeyValuePair{TKey,TValue}"/> for <see cref="IGNSSTrack"/> to order.</param>
        /// <returns>The ordered sequence of <see cref="IGNSSTrack"/>.</returns>
        public static IEnumerable<KeyValuePair<IGNSSTrack, List<IGNSSInterval>>> OrderByStartOfOccupation(IEnumerable<KeyValuePair<IGNSSTrack, List<IGNSSInterval>>> gnssTracks)
        {
            if (gnssTracks == null)
                throw new ArgumentNullException("gnssTracks");

            // Pairs are ordered by their track key alone; the interval lists play no part in the
            // order.
            return gnssTracks.OrderBy(kv => kv.Key, Instance);
        }

        #region IComparer<IGNSSTrack> Members

        /// <inheritdoc/>
        public int Compare(IGNSSTrack x, IGNSSTrack y)
        {
            // The reference check comes before the null checks, so two null tracks compare as 0
            // instead of throwing.
            if (ReferenceEquals(x, y))
                return 0;

            if (x == null)
                throw new ArgumentNullException("track");

            if (y == null)
                throw new ArgumentNullException("track");

            // Equal starts fall through to the tie-breakers. For example, equal starts with
            // OccupationTime 5 and 10 give -1, so the shorter occupation sorts first.
            if (x.StartOfOccupation == y.StartOfOccupation)
            {
                if (x.OccupationTime == y.OccupationTime)
                {
                    // A missing DataSource yields a null name. CompareOrdinal sorts a null name
                    // before any non-null name and returns 0 for two nulls.
                    var xds = x.DataSource;
                    var xName = xds == null ? null : xds.Name;

                    var yds = y.DataSource;
                    var yName = yds == null ? null : yds.Name;

                    return string.CompareOrdinal(xName, yName);
                }

                if (x.OccupationTime < y.OccupationTime)
                    return -1;
                else
                    return +1;
            }
            else
            {
                // The else branch returns +1 whenever x's start is not less than y's.
                if (x.StartOfOccupation < y.StartOfOccupation)
                    return -1;
                else
                    return +1;
            }
        }

        #endregion

        #region IEqualityComparer<IGNSSTrack> Members

        /// <inheritdoc/>
        public bool Equals(IGNSSTrack x, IGNSSTrack y)
        {
            return AreEqual(x, y);
        }

        /// <inheritdoc/>
        public int GetHashCode(IGNSSTrack obj)
        {
            // A null track and a track without a start time both hash to 0. This stays consistent
            // with Equals, because equal tracks share the same StartOfOccupation.
            if (obj == null || obj.StartOfOccupation == null)
                return 0;

            return obj.StartOfOccupation.GetHashCode();
        }

        #endregion
    }
}
