using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    /// <summary>
    /// Performs comparison and equality operations on transformation sets.
    /// </summary>
    [Serializable]
    public sealed class TransformationSetComparer : IEqualityComparer<ITransformationSet>
    {
        /// <summary>
        /// The singleton instance of the comparer.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<TransformationSetComparer> InstanceFactory =
            new Lazy<TransformationSetComparer>(() => new TransformationSetComparer());

        /// <summary>
        /// Gets the singleton instance of the comparer
        /// </summary>
        public static TransformationSetComparer Instance {
            // The default Lazy mode is thread-safe, so concurrent callers share one instance.
            get { return InstanceFactory.Value; }
        }

        /// <summary>
        /// Gets the required transformation set which matches the given parameters
        /// </summary>
        /// <param name="existingTransformationSets">All transformations sets to look into</param>
        /// <param name="transformationSet">The given transformation to search for.</param>
        /// <returns>The required transformation set</returns>
        public static ITransformationSet GetExistingTransformationSet(
            IEnumerable<ITransformationSet> existingTransformationSets, ITransformationSet transformationSet)
        {
            // A missing collection or a missing set to look for gives null rather than an
            // exception. This is the same result as finding no match.
            if (existingTransformationSets == null)
                return null;

            if (transformationSet == null)
                return null;

            // string.Equals compares names ordinally and is case-sensitive. Two null names count
            // as equal. The name must match as well as the definition, and the first match in
            // enumeration order is returned.
            return existingTransformationSets.FirstOrDefault(trfSet =>
                string.Equals(trfSet.Name, transformationSet.Name)
                && Instance.Equals(trfSet, transformationSet));
        }

        #region IEqualityComparer implementation

        /// <summary>
        /// Determines whether the specified transformation sets are equal.
        /// </summary>
        /// <param name="x">One of the transformation sets to compare.</param>
        /// <param name="y">The other transformation set to compare.</param>
        /// <returns>
        /// <b>true</b> if the specified transformation sets are equal.
        /// </returns>
        public bool Equals(ITransformationSet x, ITransformationSet y)
        {
            // This also covers the case where both arguments are null, which counts as equal.
            if (ReferenceEquals(x, y)) {
                return true;
            }
            // If one is null, but not both, return false.
            if (x == null || y == null) {
                return false;
            }

            // The cheap kind comparison runs first, and the && chain stops at the first member
            // that differs. Each nested member is compared by its own comparer, not by reference.
            return x.TransformationSetKind.Equals(y.TransformationSetKind)
                && EllipsoidComparer.Instance.Equals(x.Ellipsoid, y.Ellipsoid)
                && ProjectionParamComparer.Instance.Equals(x.Projection, y.Projection)
                && TransformationParamComparer.Instance.Equals(x.DatumTransformation, y.DatumTransformation)
                && TransformationParamComparer.Instance.Equals(x.ProjectedTransformation, y.ProjectedTransformation)
                && TransformationParamComparer.Instance.Equals(x.LocalTransformation, y.LocalTransformation)
                && CscsModelComparer.Instance.Equals(x.CscsModel, y.CscsModel)
                && GeoidModelComparer.Instance.Equals(x.GeoidModel, y.GeoidModel)
                && x.TargetDatum.Equals(y.TargetDatum)
                && x.ResidualDistributionKind.Equals(y.ResidualDistributionKind);
        }

        /// <summary>
        /// Returns a hash code for the specified transformation set.
        /// </summary>
        /// <param name="obj">The transformation set.</param>
        /// <returns>A hash code for the specified transformation set.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="obj"/> is <b>null</b>.
        /// </exception>
        public int GetHashCode(ITransformationSet obj)
        {
            // Null has no hash code under this comparer, unlike Equals, which accepts null.
            if (obj == null) {
                throw new ArgumentNullException(nameof(obj));
            }

            // Hashes the same ten members, through the same comparers, that Equals compares, so
            // sets that are equal always get equal hash codes. Keep the two methods in step when a
            // member is added or removed.
            return (((((((((
                        unchecked(17 * 29)
                        + obj.TransformationSetKind.GetHashCode())
                        * 29 +
                        EllipsoidComparer.Instance.GetHashCode(obj.Ellipsoid))
                        * 29 +
                        ProjectionParamComparer.Instance.GetHashCode(obj.Projection))
                        * 29 +
                        TransformationParamComparer.Instance.GetHashCode(obj.DatumTransformation))
                        * 29 +
                        TransformationParamComparer.Instance.GetHashCode(obj.ProjectedTransformation))
                        * 29 +
                        TransformationParamComparer.Instance.GetHashCode(obj.LocalTransformation))
                        * 29 +
                        CscsModelComparer.Instance.GetHashCode(obj.CscsModel))
                        * 29 +
                        GeoidModelComparer.Instance.GetHashCode(obj.GeoidModel))
                        * 29 +
                        obj.TargetDatum.GetHashCode()) * 29
                        + obj.ResidualDistributionKind.GetHashCode();
        }
        #endregion
    }
}
