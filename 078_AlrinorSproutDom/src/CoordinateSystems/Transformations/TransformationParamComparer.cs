using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    /// <summary>
    /// This class provides a <see cref="ITransformation"/> equality comparer based on whether 2 transformations are equal in <see cref="ITransformation.TransformationParam"/>
    /// </summary>
    [Serializable]
    public sealed class TransformationParamComparer : IEqualityComparer<ITransformation>
    {
        #region Instance

        /// <summary>
        /// An Instance of <see cref="TransformationParamComparer"/> class based on <see cref="InstanceFactory"/> static field
        /// </summary>
        public static TransformationParamComparer Instance => InstanceFactory.Value;

        /// <summary>
        /// Lazy&lt;T&gt; with the default mode is thread-safe, so concurrent first reads of
        /// Instance all get the same single comparer.
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<TransformationParamComparer> InstanceFactory = new Lazy<TransformationParamComparer>(() => new TransformationParamComparer());

        #endregion

        #region IEqualityComparer

        /// <summary>
        /// Determines whether 2 given <see cref="ITransformation"/> objects are equal in <see cref="ITransformation.TransformationParam"/>
        /// </summary>
        /// <param name="x">The first transformed object to compare</param>
        /// <param name="y">The second transformed object to compare</param>
        /// <returns>A <see cref="bool"/> value <see langword="true"/> if the 2 objects are equal in <see cref="ITransformation.TransformationParam"/>; otherwise <see langword="false"/></returns>
        public bool Equals(ITransformation x, ITransformation y)
        {
            // This also covers both arguments being null, which count as equal, and skips the
            // parameter comparison for the same object.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Exactly one side is null here, so a null never equals a non-null transformation.
            if (x is null)
            {
                return false;
            }

            if (y is null)
            {
                return false;
            }

            return DomainObject.AreEqual(x.TransformationParam, y.TransformationParam);
        }

        /// <summary>
        /// Returns a hash code for the given <see cref="ITransformation"/> object based on its <see cref="ITransformation.TransformationParam"/> hashcode value
        /// </summary>
        /// <param name="obj">The <see cref="ITransformation"/> object for which a hash code is to be returned</param>
        /// <returns>A hash code for the given instance of <paramref name="obj"/></returns>
        /// <exception cref="ArgumentNullException">It is thrown when <paramref name="obj"/> is null</exception>
        public int GetHashCode(ITransformation obj)
        {
            if (obj is null)
            {
                // Throwing matches the exception documented for this method.
                throw new ArgumentNullException(SproutRes.transformationInstance);
            }

            // 17 * 29 is the constant 493, so it shifts every hash by the same amount.
            // Transformations that are equal by parameters therefore hash alike only when their
            // parameter hash codes match.
            return unchecked(17 * 29) + (obj.TransformationParam?.GetHashCode() ?? 0);
        }

        #endregion
    }
}
