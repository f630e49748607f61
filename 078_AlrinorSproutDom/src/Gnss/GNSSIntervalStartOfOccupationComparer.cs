using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// IEqualityComparer/IComparer which allow sorting GNSSIntervals by comparing the value of their StartOfOccupation property.
    /// In case of same StartOfOccupation both, duration and GNSS track's device name, are compared.
    /// </summary>
    [Serializable]
    public sealed class GNSSIntervalStartOfOccupationComparer : IEqualityComparer<IGNSSInterval>, IComparer<IGNSSInterval>
    {
        /// <summary>
        /// Singleton
        /// </summary>
        public static GNSSIntervalStartOfOccupationComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Not serialized; the singleton is created lazily on first access to Instance.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSIntervalStartOfOccupationComparer> InstanceFactory = new Lazy<GNSSIntervalStartOfOccupationComparer>(() => new GNSSIntervalStartOfOccupationComparer());

        /// <summary>
        /// Projects <see cref="IGNSSInterval"/>s to <see cref="IOrderedEnumerable{IGNSSInterval}"/>
        /// so that they are ordered in correct arrangement for a <see cref="IDomRoot"/>.
        /// </summary>
        /// <param name="gnssIntervals">The <see cref="IGNSSInterval"/>s to project</param>
        public static IEnumerable<IGNSSInterval> OrderByStartOfOccupation(IEnumerable<IGNSSInterval> gnssIntervals)
        {
            if (gnssIntervals == null)
            {
                throw new ArgumentNullException(nameof(gnssIntervals));
            }

            // OrderBy is stable and deferred, so items that compare as 0 keep their input order,
            // and sorting runs only on enumeration.
            return gnssIntervals.OrderBy(x => x, Instance);
        }

        /// <inheritdoc />
        /// <summary>
        /// First, StartOfOccupation is compared, is it equal, duration is compared, device name otherwise.
        /// <see cref="IGNSSInterval"/>
        /// </summary>
        public int Compare(IGNSSInterval x, IGNSSInterval y)
        {
            // The same reference, or both null, counts as equal before the null checks throw.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null)
            {
                throw new ArgumentNullException(nameof(x));
            }

            if (y == null)
            {
                throw new ArgumentNullException(nameof(y));
            }

            // Order is start, then occupation length, then device name. Each later key decides
            // only when all earlier keys are equal.
            if (x.StartOfOccupation > y.StartOfOccupation)
            {
                return 1;
            }
            if (x.StartOfOccupation < y.StartOfOccupation)
            {
                return -1;
            }

            if (x.OccupationTime > y.OccupationTime)
            {
                return 1;
            }
            if (x.OccupationTime < y.OccupationTime)
            {
                return -1;
            }

            // Last tie-break is the device name, compared ordinally, so case matters. A missing
            // track, a data source that is not an IDataSource, or a null name gives null, which
            // sorts before any name; two nulls compare as 0.
            return string.CompareOrdinal((x.Track?.DataSource as IDataSource)?.Name, (y?.Track?.DataSource as IDataSource)?.Name);
        }

        /// <inheritdoc />
        public bool Equals(IGNSSInterval x, IGNSSInterval y)
        {
            return AreEqual(x, y);
        }

        /// <inheritdoc />
        public int GetHashCode(IGNSSInterval obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // A null start hashes to 0, the same as a null item. This is consistent with AreEqual,
            // since two null starts are equal.
            if (obj.StartOfOccupation == null)
            {
                return 0;
            }

            return obj.StartOfOccupation.GetHashCode();
        }

        /// <summary>
        /// Equality uses StartOfOccupation alone. Two intervals with different lengths or devices
        /// are equal here even though Compare ranks them apart.
        /// </summary>
        internal static bool AreEqual(IGNSSInterval x, IGNSSInterval y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            return x.StartOfOccupation == y.StartOfOccupation;
        }
    }
}
