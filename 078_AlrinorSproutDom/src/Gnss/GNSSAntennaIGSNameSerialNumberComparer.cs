namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class GNSSAntennaIGSNameSerialNumberComparer.
    /// </summary>
    [Serializable]
    public sealed class GNSSAntennaIGSNameSerialNumberComparer : IEqualityComparer<IGNSSAntenna>
    {
        [NonSerialized]
        private static readonly Lazy<GNSSAntennaIGSNameSerialNumberComparer> InstanceFactory = new Lazy<GNSSAntennaIGSNameSerialNumberComparer>(() => new GNSSAntennaIGSNameSerialNumberComparer());

        private readonly GNSSAntennaIGSNameComparer igsNameComparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaIGSNameSerialNumberComparer"/> class.
        /// </summary>
        public GNSSAntennaIGSNameSerialNumberComparer()
        {
            // Created per instance rather than shared; only its hash code and static AreEqual are
            // used here.
            this.igsNameComparer = new GNSSAntennaIGSNameComparer();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static GNSSAntennaIGSNameSerialNumberComparer Instance
        {
            get
            {
                return InstanceFactory.Value;
            }
        }

        /// <summary>
        /// Equalses the specified Gnss antenna information x.
        /// </summary>
        /// <param name="x">The Gnss antenna information x.</param>
        /// <param name="y">The Gnss antenna information y.</param>
        /// <returns><c>true</c> if the specified Gnss antenna information x equals the other antenna information y, <c>false</c> otherwise.</returns>
        public bool Equals(IGNSSAntenna x, IGNSSAntenna y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public int GetHashCode(IGNSSAntenna obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // Hashes the comparer object, not the name, so every antenna with a name gets the same
            // name part and only the serial number spreads the buckets; keys that differ only in
            // name collide but still separate through AreEqual.
            var hashValue = unchecked((17 * 23) + (obj.IGSName != null ? this.igsNameComparer.GetHashCode() : 0)) * 29;
            // Null and empty serial numbers both add zero, matching AreEqual, which treats them as
            // the same anonymous serial.
            return hashValue + (string.IsNullOrEmpty(obj.SerialNumber) ? 0 : obj.SerialNumber.GetHashCode());
        }

        /// <summary>
        /// Determines whether the specified <see cref="IGNSSAntenna"/> instances are equal.
        /// </summary>
        /// <param name="x">The first instance.</param>
        /// <param name="y">The second instance.</param>
        /// <returns><see langword="true"/> if the instances are equal, <see langword="false"/> otherwise.</returns>
        internal static bool AreEqual(IGNSSAntenna x, IGNSSAntenna y)
        {
            // Reference check also covers both being null, which counts as equal.
            if (x == y)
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

            // Names are compared first; a serial number match never makes antennas of different
            // types equal.
            if (!GNSSAntennaIGSNameComparer.AreEqual(x.IGSName, y.IGSName))
            {
                return false;
            }

            // Two antennas without serial numbers are equal once their names match, so the
            // anonymous key in a lookup stands for every unserialised antenna of that type.
            if (string.IsNullOrEmpty(x.SerialNumber) && string.IsNullOrEmpty(y.SerialNumber))
            {
                return true;
            }

            return string.Equals(x.SerialNumber, y.SerialNumber);
        }
    }
}
