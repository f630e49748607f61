using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// IEqualityComparer/IComparer which allow sorting GNSSInstrumentSetups by comparing the value of their StartOfOccupation property.
    /// In case of same StartOfOccupation both, duration and device name, are compared.
    /// </summary>
    [Serializable]
    public sealed class GNSSInstrumentSetupStartOfOccupationComparer : IEqualityComparer<IGNSSInstrumentSetup>, IComparer<IGNSSInstrumentSetup>
    {
        /// <summary>
        /// Singleton
        /// </summary>
        public static GNSSInstrumentSetupStartOfOccupationComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Excluded from serialization; Instance builds the single comparer lazily on first use.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSInstrumentSetupStartOfOccupationComparer> InstanceFactory = new Lazy<GNSSInstrumentSetupStartOfOccupationComparer>(() => new GNSSInstrumentSetupStartOfOccupationComparer());

        /// <summary>
        /// Projects <see cref="IGNSSInstrumentSetup"/>s to <see cref="IOrderedEnumerable{IGNSSInstrumentSetup}"/>
        /// so that they are ordered in correct arrangement for a <see cref="IDomRoot"/>.
        /// </summary>
        /// <param name="gnssInstrumentSetups">The <see cref="IGNSSInstrumentSetup"/>s to project</param>
        public static IEnumerable<IGNSSInstrumentSetup> OrderByStartOfOccupation(IEnumerable<IGNSSInstrumentSetup> gnssInstrumentSetups)
        {
            if (gnssInstrumentSetups == null)
            {
                throw new ArgumentNullException(nameof(gnssInstrumentSetups));
            }

            // OrderBy is stable and lazy, so setups tied on every key keep their input order, and
            // any ArgumentNullException from Compare appears only during enumeration.
            return gnssInstrumentSetups.OrderBy(x => x, Instance);
        }

        /// <inheritdoc />
        /// <summary>
        /// First, StartOfOccupation and OccupationTime are compared, is device name compared otherwise.
        /// <see cref="IGNSSInstrumentSetup"/>.
        /// </summary>
        public int Compare(IGNSSInstrumentSetup x, IGNSSInstrumentSetup y)
        {
            // On interface types == compares references, so the same setup, or both null, returns
            // 0. A single null throws below.
            if (x == y)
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

            if (x.StartOfOccupation > y.StartOfOccupation)
            {
                return 1;
            }
            if (x.StartOfOccupation < y.StartOfOccupation)
            {
                return -1;
            }

            // StartOfOccupation is equal, we'll compare the occupation time
            if (x.OccupationTime > y.OccupationTime)
            {
                return 1;
            }

            if (x.OccupationTime < y.OccupationTime)
            {
                return -1;
            }
            // Device-name tie-break, compared ordinally. A null or non-IDataSource source yields
            // null, which sorts first; two nulls tie. x and y are already known to be non-null
            // here.
            return string.CompareOrdinal((x?.DataSource as IDataSource)?.Name, ((y?.DataSource as IDataSource)?.Name));
        }
        /// <inheritdoc />
        public bool Equals(IGNSSInstrumentSetup x, IGNSSInstrumentSetup y)
        {
            return AreEqual(x, y);
        }

        /// <inheritdoc />
        public int GetHashCode(IGNSSInstrumentSetup obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // A null start hashes to 0 like a null setup, which keeps the hash consistent with
            // AreEqual for null starts.
            if (obj.StartOfOccupation == null)
            {
                return 0;
            }

            return obj.StartOfOccupation.GetHashCode();
        }

        /// <summary>
        /// Only StartOfOccupation decides equality. Setups equal here can still differ in Compare
        /// through occupation length or device name.
        /// </summary>
        internal static bool AreEqual(IGNSSInstrumentSetup x, IGNSSInstrumentSetup y)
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
