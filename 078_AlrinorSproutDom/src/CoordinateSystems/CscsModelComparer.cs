namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A comparer implementation for checking <see cref="ICscsModel"/>.
    /// </summary>
    [Serializable]
    public sealed class CscsModelComparer : IEqualityComparer<ICscsModel>
    {
        #region singleton implementation

        /// <summary>
        /// No instance state, so one lazily created instance is shared; being static, the field
        /// never enters serialized data.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<CscsModelComparer> InstanceFactory =
            new(() => new CscsModelComparer());

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static CscsModelComparer Instance => InstanceFactory.Value;

        #endregion

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        ///   <see langword="true" /> if the specified objects are equal; otherwise, <see langword="false" />.
        /// </returns>
        public bool Equals(ICscsModel? x, ICscsModel? y)
        {
            // Covers the same instance and the case where both sides are null.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                // Only one side is null here, so they cannot be equal.
                return false;
            }

            var modelKind = x.ModelKind;
            // Kind and content hash must both match; string.Equals is ordinal, so hashes differing
            // only in letter case are treated as different models.
            return modelKind.Equals(y.ModelKind) && string.Equals(x.Hash, y.Hash);
        }

        /// <summary>
        /// Returns a hash code for <see cref="ICscsModel"/>.
        /// </summary>
        /// <param name="obj">The <see cref="ICscsModel"/>.</param>
        /// <returns>
        /// A hash code for the specified <see cref="ICscsModel"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">Throws if the obj is null.</exception>
        public int GetHashCode(ICscsModel obj)
        {
            if (obj is null)
            {
                // A null model has no hash code; callers must filter nulls first.
                throw new ArgumentNullException(nameof(obj));
            }

            // ReSharper disable NonReadonlyMemberInGetHashCode
            return (unchecked(17 * 29) + obj.ModelKind.GetHashCode()) * 29 + (obj.Hash?.GetHashCode() ?? 0);
            // ReSharper restore NonReadonlyMemberInGetHashCode
        }
    }
}
