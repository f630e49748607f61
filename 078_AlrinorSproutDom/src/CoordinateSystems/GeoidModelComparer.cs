namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using System;
    using System.Collections.Generic;
    using Geometry;

    /// <summary>
    /// A comparer implementation for comparing two <see cref="IGeoidModel"/> instances.
    /// </summary>
    [Serializable]
    public sealed class GeoidModelComparer : IEqualityComparer<IGeoidModel>
    {
        #region singleton implementation

        /// <summary>
        /// The comparer has no instance state, so one shared instance serves every caller; the
        /// field is static and so is never part of serialized data.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<GeoidModelComparer> InstanceFactory =
            new(() => new GeoidModelComparer());

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static GeoidModelComparer Instance => InstanceFactory.Value;

        #endregion

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified objects are equal; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(IGeoidModel? x, IGeoidModel? y)
        {
            // Same reference, or both null, counts as equal, so two null models compare equal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Exactly one side null at this point, so the pair differs.
            if (x is null || y is null)
            {
                return false;
            }

            var geodeticDatum = x.GeodeticDatum;
            var coordinateSystem = x.CoordinateSystem;
            // All three parts must match; the hash string is compared ordinally and
            // case-sensitively, and two null hashes count as equal.
            return geodeticDatum.Equals(y.GeodeticDatum) &&
                   coordinateSystem.Equals(y.CoordinateSystem) &&
                   string.Equals(x.Hash, y.Hash);
        }

        /// <summary>
        /// Returns a hash code for <see cref="IGeoidModel"/>.
        /// </summary>
        /// <param name="obj">The <see cref="IGeoidModel"/>.</param>
        /// <returns>
        /// A hash code for the specified <see cref="IGeoidModel"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">Throws if the obj is null.</exception>
        public int GetHashCode(IGeoidModel obj)
        {
            if (obj is null)
            {
                // Hashing a null model is refused rather than given a fixed code.
                throw new ArgumentNullException(nameof(obj));
            }

            // ReSharper disable NonReadonlyMemberInGetHashCode
            return ((unchecked(17 * 29) + obj.GeodeticDatum.GetHashCode()) * 29 +
                    obj.CoordinateSystem.GetHashCode()) * 29 + (obj.Hash?.GetHashCode() ?? 0);
            // ReSharper restore NonReadonlyMemberInGetHashCode
        }
    }
}
