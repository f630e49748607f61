using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Matches antenna calibrations by the pair of agency and correction kind, for grouping
    /// calibrations into named sets. Equals and GetHashCode must read the same two fields.
    /// </summary>
    [Serializable]
    public sealed class GNSSAntennaCalibrationSetNameComparer : IEqualityComparer<IGNSSAntennaCalibration>
    {
        #region Static instance getter (singleton pattern)

        /// <summary>
        /// Lazy singleton backend.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSAntennaCalibrationSetNameComparer> InstanceFactory =
            new Lazy<GNSSAntennaCalibrationSetNameComparer>(() => new GNSSAntennaCalibrationSetNameComparer());

        /// <summary>
        /// Gets a singleton instance of the comparer.
        /// </summary>
        public static GNSSAntennaCalibrationSetNameComparer Instance
        {
            get { return InstanceFactory.Value; }
        }
        #endregion

        #region IEqualityComparer<IGNSSAntennaCalibration> Members

        /// <summary>
        /// Determine whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(IGNSSAntennaCalibration x, IGNSSAntennaCalibration y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <param name="obj">The object for which to get a hash code.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(IGNSSAntennaCalibration obj)
        {
            // A null calibration hashes to 0. It equals only another null.
            if (obj != null)
            {
                // For example, with a null agency the hash is (493 + 0) * 31 + CorrectionKind's
                // hash, which is 15283 plus that value.
                var hash = 17 * 29;
                // A null agency contributes 0, matching string.Equals, which returns true for two
                // nulls. Agencies are compared ordinally, so case matters.
                hash = (hash + (obj.Agency?.GetHashCode() ?? 0)) * 31;
                hash = (hash + obj.CorrectionKind.GetHashCode());
                return hash;
            }

            return 0;
        }
        #endregion

        #region Internal and Private Static Methods

        /// <summary>
        /// Implementation of Equals, checks for value equality.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        internal static bool AreEqual(IGNSSAntennaCalibration x, IGNSSAntennaCalibration y)
        {
            // Check whether the equality is of reference type.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // If one of the objects is null we return false.
            if (x == null || y == null)
            {
                return false;
            }            

            // Compare data one by one            
            return string.Equals(x.Agency, y.Agency) && (x.CorrectionKind == y.CorrectionKind);
        }
        #endregion
    }
}
