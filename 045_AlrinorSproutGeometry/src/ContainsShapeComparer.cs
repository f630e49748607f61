namespace Alrinor.Sprout.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// Compare (see for equality) of IConainsShape
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ContainsShapeComparer : IEqualityComparer<IContainsShape>
    {
        #region Constants and Fields

        /// <summary>
        /// The lazy instance
        /// </summary>
        private static readonly Lazy<ContainsShapeComparer> InstanceFactory = new Lazy<ContainsShapeComparer>(() => new ContainsShapeComparer());

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the lazy instance of this class
        /// </summary>
        public static ContainsShapeComparer Instance
        {
            // The single shared comparer is created on first use, and Lazy makes that creation
            // thread-safe by default.
            get { return InstanceFactory.Value; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type IContainsShape to compare</param>
        /// <param name="y">The second object of type IContainsShape to comapre</param>
        /// <returns><see lang="true"/> If the specified objects are equal, otherelse <see lang="false"/></returns>
        public bool Equals(IContainsShape x, IContainsShape y)
        {
            // Holders count as equal only when they hold the very same shape instance, whatever
            // the shapes' own Equals says; a null holder throws.
            return ReferenceEquals(x.Shape, y.Shape);
        }

        /// <summary>
        /// Calculates the hash code of the object.
        /// </summary>
        /// <param name="obj">The object of type IContainsShape for which hash code has to be computed</param>
        /// <returns>The hash code for the specific object.</returns>
        public int GetHashCode(IContainsShape obj)
        {
            // This identity hash ignores any GetHashCode override on the shape, matching the
            // reference check in Equals, so holders of the same shape land in the same bucket.
            return RuntimeHelpers.GetHashCode(obj.Shape);
        }

        #endregion
    }
}
