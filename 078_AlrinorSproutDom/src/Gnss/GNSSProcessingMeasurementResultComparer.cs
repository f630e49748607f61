using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// GNSSProcessingMeasurementResult Comparer
    /// </summary>
    [Serializable]
    public sealed class GNSSProcessingMeasurementResultComparer : IEqualityComparer<IGNSSProcessingMeasurementResult>,
                                                                  IComparer<IGNSSProcessingMeasurementResult>
    {
        #region Private fields

        /// <summary>
        /// The factory is static, so the marker does not change what gets serialized. The lazy
        /// wrapper builds one shared comparer on first use, in a thread-safe way.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GNSSProcessingMeasurementResultComparer> InstanceFactory = new Lazy<GNSSProcessingMeasurementResultComparer>(() => new GNSSProcessingMeasurementResultComparer());

        #endregion

        #region Public properties
        /// <summary>
        /// Gets an instance.
        /// </summary>
        public static GNSSProcessingMeasurementResultComparer Instance
        {
            get { return InstanceFactory.Value; }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Compares two given GNSSProcessingMeasurementResult objects.
        /// </summary>
        /// <param name="x">GNSSProcessingMeasurementResult object to be compared.</param>
        /// <param name="y">GNSSProcessingMeasurementResult object to be compared.</param>
        /// <returns>Compared result.</returns>
        public int Compare(IGNSSProcessingMeasurementResult x, IGNSSProcessingMeasurementResult y)
        {
            // This also covers two nulls, which compare as equal instead of throwing.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            else if (x == null)
            {
                // A null on either side throws. This differs from AreEqual, which returns false
                // for a single null.
                throw new ArgumentNullException(StringEncoding.GetUTF8BytesString(2058, 24380, 54028, 3091));
            }
            else if (y == null)
            {
                throw new ArgumentNullException(StringEncoding.GetUTF8BytesString(2058, 24380, 54028, 3091));
            }
            else if (x.PositionId != y.PositionId)
            {
                // The position number decides the order first.
                return x.PositionId < y.PositionId ? -1 : 1;
            }
            else if (x.Result == y.Result)
            {
                // Equal position numbers and equal results give 0, matching AreEqual.
                return 0;
            }
            else
            {
                // Equal position numbers with different results are ordered by result.
                return string.CompareOrdinal(x.Result, y.Result);
            }
        }
        /// <summary>
        /// Determines whether the specified GNSSProcessingMeasurementResult objects are equal.
        /// </summary>
        /// <param name="x">GNSSProcessingMeasurementResult object to be compared.</param>
        /// <param name="y">GNSSProcessingMeasurementResult object to be compared.</param>
        /// <returns>True if result matches expectation, otherwise false.</returns>
        public bool Equals(IGNSSProcessingMeasurementResult x, IGNSSProcessingMeasurementResult y)
        {
            return AreEqual(x, y);
        }

        /// <summary>
        /// Gets a hash code for the specified GNSSProcessingMeasurementResult.
        /// </summary>
        /// <param name="obj">GNSSProcessingMeasurementResult object to be process.</param>
        /// <returns>Hash code.</returns>
        public int GetHashCode(IGNSSProcessingMeasurementResult obj)
        {
            // A null object and an object whose Result is null both hash to 0.
            if (obj?.Result == null)
            {
                return 0;
            }
            // The sum may overflow; it wraps around unless the build uses checked arithmetic. For
            // example, result hash 5 and position hash 3 give 5 + 51 = 56.
            return obj.Result.GetHashCode() + 17 * obj.PositionId.GetHashCode();
        }

        #endregion

        #region Internal functions

        /// <summary>
        /// Two results match only when both Result and PositionId are equal. Two nulls match; a
        /// single null never matches.
        /// </summary>
        internal static bool AreEqual(IGNSSProcessingMeasurementResult x, IGNSSProcessingMeasurementResult y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            else if (x == null)
            {
                return false;
            }
            else if (y == null)
            {
                return false;
            }
            else if (x.Result == y.Result)
            {
                return x.PositionId == y.PositionId;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }

}
