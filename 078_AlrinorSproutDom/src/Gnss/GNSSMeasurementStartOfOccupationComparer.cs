using Alrinor.Sprout.Math.Units;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Sorting measurements ascending indipendent of time zone variations or day light saving time
    /// </summary>
    [Serializable]
    public sealed class GNSSMeasurementStartOfOccupationComparer : IEqualityComparer<IGNSSMeasurement>, IComparer<IGNSSMeasurement>
    {
        /// <summary>
        /// Only one instance is ever built, lazily and thread-safely on first use of Instance. The
        /// attribute has no effect on a static field.
        /// </summary>
        [NonSerialized] // is the singleton, so keep it save
        private static readonly Lazy<GNSSMeasurementStartOfOccupationComparer> InstanceFactory = new Lazy<GNSSMeasurementStartOfOccupationComparer>(() => new GNSSMeasurementStartOfOccupationComparer());

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static GNSSMeasurementStartOfOccupationComparer Instance
        {
            get { return InstanceFactory.Value; }
        }

        #region IComparer and Equatable

        /// <summary>
        /// Orders the by start of occupation.
        /// </summary>
        /// <param name="gnssMeasurements">The GNSS measurements.</param>
        /// <returns>Enumerable of <see cref="IGNSSMeasurement"/></returns>
        /// <exception cref="ArgumentNullException">When gnssMeasurements is null.</exception>
        public static IEnumerable<IGNSSMeasurement> OrderByStartOfOccupation(IEnumerable<IGNSSMeasurement> gnssMeasurements)
        {
            if (gnssMeasurements == null)
            {
                throw new ArgumentNullException(nameof(gnssMeasurements));
            }

            // The ordering is deferred and runs only when the result is enumerated. The null check
            // above still throws immediately.
            return gnssMeasurements.OrderBy(t => t, GNSSMeasurementStartOfOccupationComparer.Instance);
        }

        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>
        /// Standard results
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown when X or Y arg is null</exception>
        public int Compare(IGNSSMeasurement x, IGNSSMeasurement y)
        {
            // The same reference, including both null, compares as 0 before the null check runs,
            // so Compare(null, null) does not throw.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null || y == null)
            {
                // Only one of the two arguments can be null here, and whichever it is, the
                // exception is thrown.
                throw new ArgumentNullException(nameof(x.ToString));
            }

            // Ordering uses StartOfOccupation alone, so measurements starting at the same time
            // compare as 0. Because the sort is stable, such measurements keep their input order.
            if (x.StartOfOccupation == y.StartOfOccupation)
            {
                return 0;
            }

            if (x.StartOfOccupation < y.StartOfOccupation)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Determines whether instances are equal.
        /// </summary>
        /// <param name="x">Instance 1.</param>
        /// <param name="y">Instance 2.</param>
        /// <returns>
        /// <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IGNSSMeasurement x, IGNSSMeasurement y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Properly implements the hashcode .
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>RTCMHashCode.</returns>
        public int GetHashCode(IGNSSMeasurement obj)
        {
            // return zero for null reference as recommended
            if (obj == null)
            {
                return 0;
            }

            // return zero also for zero epoch time
            if (obj.StartOfOccupation == (GPSTime)null)
            {
                // Null and unset start times both hash to 0, which keeps the hash consistent with
                // AreEqual. Two measurements with null starts are equal, since both sides of ==
                // are null.
                return 0;
            }

            return obj.StartOfOccupation.GetHashCode();
        }

        /// <summary>
        /// Determines whether instances are equal.
        /// </summary>
        /// <param name="x">Instance 1.</param>
        /// <param name="y">Instance 2.</param>
        /// <returns>
        /// <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        internal static bool AreEqual(IGNSSMeasurement x, IGNSSMeasurement y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null)
            {
                return false;
            }

            if (y == null)
            {
                return false;
            }

            // This matches Compare returning 0, so the comparer is consistent for both sorting and
            // hashing.
            return x.StartOfOccupation == y.StartOfOccupation;
        }

        #endregion IComparer and Equatable
    }
}
