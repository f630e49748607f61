namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using System;
    using System.Collections.Generic;
    using Math;

    /// <summary>
    /// A comparer implementation for comparing <see cref="IEllipsoid"/> instances.
    /// </summary>
    [Serializable]
    public sealed class EllipsoidComparer : IEqualityComparer<IEllipsoid>
    {
        #region singleton implementation

        /// <summary>
        /// Stateless, so a single lazily built instance is shared; static fields are not
        /// serialized.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<EllipsoidComparer> InstanceFactory =
            new(() => new EllipsoidComparer());

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static EllipsoidComparer Instance => InstanceFactory.Value;

        #endregion

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified objects are equal; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(IEllipsoid? x, IEllipsoid? y)
        {
            // Both null, or the same object, compares equal without reading any values.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            // Name must match exactly; axis and flattening only need to agree to twelve decimal
            // places, so tiny floating-point noise does not split otherwise equal ellipsoids.
            return string.Equals(x.Name, y.Name) &&
                   (x.SemiMajorAxis.AlmostEqualInDecimalPlaces(y.SemiMajorAxis, 12) &&
                    x.Flattening.AlmostEqualInDecimalPlaces(y.Flattening, 12));
        }

        /// <summary>
        /// Returns a hash code for <see cref="IEllipsoid"/>.
        /// </summary>
        /// <param name="obj">The <see cref="IEllipsoid"/>.</param>
        /// <returns>
        /// A hash code for the specified <see cref="IEllipsoid"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">Throws if the obj is null.</exception>
        public int GetHashCode(IEllipsoid obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Axis and flattening are hashed at the same twelve-place precision that Equals uses,
            // so values Equals treats as equal are meant to land in the same hash bucket.
            return (((unchecked(17 * 29) + obj.Name.GetHashCode()) * 29 +
                     obj.SemiMajorAxis.GetHashCodeInDecimalPlaces(12)) * 29 +
                    obj.Flattening.GetHashCodeInDecimalPlaces(12));
        }
    }
}
