using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Equality comparer based upon igs name and serial number
    /// </summary>
    [Serializable]
    public sealed class GNSSAntennaInfoComparer : IEqualityComparer<IGNSSAntennaInfo>
    {
        /// <summary>
        /// Lazy singleton instance property for comparer
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSAntennaInfoComparer> InstanceFactory =
            new Lazy<GNSSAntennaInfoComparer>(() => new GNSSAntennaInfoComparer());

        /// <summary>
        /// Private igs naem comparer
        /// </summary>
        private readonly GNSSAntennaIGSNameComparer igsNameComparer;

        /// <summary>
        /// Construct the comparer
        /// </summary>
        public GNSSAntennaInfoComparer()
        {
            igsNameComparer = new GNSSAntennaIGSNameComparer();
        }

        /// <summary>
        /// Gets the singleton instance of the comparer
        /// </summary>
        public static GNSSAntennaInfoComparer Instance
        {
            get
            {
                // Lazy in its default thread-safe mode builds the comparer once, on first access,
                // even when several threads read Instance at the same time.
                return GNSSAntennaInfoComparer.InstanceFactory.Value;
            }
        }

        /// <summary>
        /// Determine if given objects are equal
        /// </summary>
        /// <param name="x">First object</param>
        /// <param name="y">Second object</param>
        /// <returns>True if objects are equal</returns>
        public bool Equals(IGNSSAntennaInfo x, IGNSSAntennaInfo y)
        {
            return GNSSAntennaInfoComparer.AreEqual(x, y);
        }

        /// <summary>
        /// Return hash code for obj
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>Hash code</returns>
        public int GetHashCode(IGNSSAntennaInfo obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // A null or empty serial number hashes to 0, the same as AreEqual treating both as
            // missing, so objects that compare equal still get the same hash. Any non-null IGSName
            // adds one fixed value here, whatever the name.
            return (unchecked(17 * 23) + (obj.IGSName != null ? this.igsNameComparer.GetHashCode() : 0)) * 29 + (!string.IsNullOrEmpty(obj.SerialNumber) ? obj.SerialNumber.GetHashCode() : 0);
        }

        /// <summary>
        /// Determine if x and y are equal
        /// </summary>
        /// <param name="x">First object</param>
        /// <param name="y">Second object</param>
        /// <returns>True if objects are equal</returns>
        internal static bool AreEqual(IGNSSAntennaInfo x, IGNSSAntennaInfo y)
        {
            // This also covers both arguments being null, which counts as equal.
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Names are compared by the IGS name comparer's rules rather than by plain string
            // equality.
            if (!GNSSAntennaIGSNameComparer.AreEqual(x.IGSName, y.IGSName))
            {
                return false;
            }

            // Null and empty serials match each other. Otherwise string.Equals compares ordinally
            // and case-sensitively.
            return (string.IsNullOrEmpty(x.SerialNumber) &&
                    string.IsNullOrEmpty(y.SerialNumber)) ||
                   string.Equals(x.SerialNumber, y.SerialNumber);
        }
    }
}
