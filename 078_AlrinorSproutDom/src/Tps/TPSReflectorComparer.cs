namespace Alrinor.Sprout.Dom.Tps {
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Compare two <see cref="ITPSReflector"/> objects by constant and name
    /// </summary>
    [Serializable]
    public sealed class TPSReflectorComparer : IEqualityComparer<ITPSReflector> {
        /// <summary>
        /// Instance factory
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<TPSReflectorComparer> InstanceFactory = new Lazy<TPSReflectorComparer>(() => new TPSReflectorComparer());

        /// <summary>
        /// Gets the TPS reflector comparer.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static TPSReflectorComparer Instance => InstanceFactory.Value;

        /// <summary>Determines whether the specified objects are equal.</summary>
        /// <param name="x">The first object of type <see cref="ITPSReflector" /> to compare.</param>
        /// <param name="y">The second object of type <see cref="ITPSReflector" /> to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified objects are equal; otherwise, <see langword="false" />.</returns>
        public bool Equals(ITPSReflector x, ITPSReflector y) {
            // The same reference, including two nulls, is equal without reading Name or Constant.
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            // Names compare ordinally and case-sensitively, and constants must agree to 6 decimal
            // places.
            return string.Equals(x.Name, y.Name) && MathPrecision.AlmostEqualInDecimalPlaces(x.Constant, y.Constant, 6);
        }

        /// <summary>Returns a hash code for the specified object.</summary>
        /// <param name="obj">The <see cref="ITPSReflector" /> for which a hash code is to be returned.</param>
        /// <returns>A hash code for the specified object.</returns>
        /// <exception cref="T:System.ArgumentNullException">The type of the <paramref name="obj" /> is a reference type and <paramref name="obj" /> is <see langword="null" />.</exception>
        public int GetHashCode(ITPSReflector obj) {
            // The null check applies only here; Equals accepts null arguments.
            if (obj == null) throw new ArgumentNullException(nameof(obj));

            // Multiplication binds tighter than XOR, so this is nameHash ^ (17 * constantHash). A
            // null or empty name contributes 0. The constant is hashed at 5 decimal places, one
            // fewer than Equals uses, so keep the two precisions in step when changing either.
            return (string.IsNullOrEmpty(obj.Name) ? 0 : obj.Name.GetHashCode()) ^ 17 * MathPrecision.GetHashCodeInDecimalPlaces(obj.Constant, 5);
        }
    }
}
