namespace Alrinor.Sprout.Dom.Features
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines methods to support the comparison of ComparisonMapReference objects for equality based on the entity key, the plane or the IShape.
    /// </summary>
    public sealed class ComparisonMapReferenceComparer : IEqualityComparer<IComparisonMapReference>
    {
        /// <summary>
        /// Singleton instance of the comparer.
        /// </summary>
        private static readonly System.Lazy<ComparisonMapReferenceComparer> InstanceField = new System.Lazy<ComparisonMapReferenceComparer>();

        /// <summary>
        /// Gets the singleton instance of the comparer.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ComparisonMapReferenceComparer Instance => InstanceField.Value;

        /// <summary>
        /// Determines whether the specified objects are equal, comparing their entity keys, then their planes, then their shapes.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        ///   <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IComparisonMapReference x, IComparisonMapReference y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // The entity key decides alone when both sides have one, so a matching key wins even
            // if planes or shapes differ.
            if (!string.IsNullOrEmpty(x.EntityKey) && !string.IsNullOrEmpty(y.EntityKey))
            {
                return x.EntityKey.Equals(y.EntityKey);
            }

            // Reached only when at least one key is null or empty; the plane is then the deciding
            // value if both sides have one.
            if (x.Plane.HasValue && y.Plane.HasValue)
            {
                return x.Plane.Value.Equals(y.Plane.Value);
            }

            // Shapes are compared only when neither keys nor planes are present on both sides.
            if (x.Shape != null && y.Shape != null)
            {
                return x.Shape.Equals(y.Shape);
            }

            // Two distinct references sharing no populated field are never equal, even when all
            // their fields are empty.
            return false;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The System.Object for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">The type of obj is a reference type and obj is null.</exception>
        public int GetHashCode(IComparisonMapReference obj)
        {
            if (obj == null)
            {
                throw new System.ArgumentNullException(nameof(obj));
            }

            // Multiplying by 29 may overflow int; unchecked lets it wrap instead of throwing.
            unchecked
            {
                // A populated key decides equality alone, so it alone decides the hash.
                if (!string.IsNullOrEmpty(obj.EntityKey))
                {
                    return obj.EntityKey.GetHashCode();
                }

                // A null key makes the whole sum null, so it contributes 0 below rather than 493.
                int? keyHash = (17 * 29) + obj.EntityKey?.GetHashCode();

                int hash = (keyHash.GetValueOrDefault() * 29) + (obj.Plane.HasValue
                    ? obj.Plane.Value.GetHashCode()
                    : 0);

                // A null shape adds 0, so the result is hash times 29.
                return (hash * 29) + (obj.Shape?.GetHashCode() ?? 0);
            }
        }
    }
}
