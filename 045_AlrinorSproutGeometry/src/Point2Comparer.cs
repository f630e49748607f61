/*
 * Compares 2D points as equal when they lie within a positive tolerance of each other; points
 * without X and Y match only when both are NaN. Default uses 1e-12, and hashing throws, so it
 * suits direct comparisons, not hash-based collections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    [Serializable]
    public sealed class Point2Comparer : IEqualityComparer<IPoint2>
    {
        [DataMember(Name = "maxe")]
        private readonly double maximumError;

        public Point2Comparer(double maximumError)
        {
            // Written as a negated "greater than" so that NaN is rejected along with zero and
            // negatives.
            if (!(maximumError > 0))
            {
                throw new ArgumentException(ExceptionMessages.ArgumentNonPositive, nameof(maximumError));
            }

            this.maximumError = maximumError;
        }

        public static Point2Comparer Default => InstanceFactory.Value;

        public double MaximumError => maximumError;

        public bool Equals(IPoint2 a, IPoint2 b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            if (!a.HasXY() || !b.HasXY())
            {
                return a.IsNaN() && b.IsNaN();
            }

            // Comparing squared distance with squared tolerance avoids a square root: with
            // tolerance 0.1, points 0.05 apart give 0.0025 <= 0.01 and match.
            return Point2.DistanceSquared(a, b) <= maximumError * maximumError;
        }

        [ExcludeFromCodeCoverage]
        public int GetHashCode(IPoint2 obj) => throw new NotSupportedException(ExceptionMessages.GetHashCodeShouldNotBeInvoked);

        private static readonly Lazy<Point2Comparer> InstanceFactory = new Lazy<Point2Comparer>(() => new Point2Comparer(1e-12));
    }
}
