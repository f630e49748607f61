/*
 * Compares 3D points against a positive tolerance, picking the test from which coordinates both
 * points carry. Default uses 1e-12, and hashing throws, so it is meant for direct comparisons, not
 * hash-based collections.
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
    public sealed class Point3Comparer : IEqualityComparer<IPoint3>
    {
        [DataMember(Name = "maxe")]
        private readonly double maximumError;

        public Point3Comparer(double maximumError)
        {
            if (!(maximumError > 0))
            {
                throw new ArgumentException(ExceptionMessages.ArgumentNonPositive, nameof(maximumError));
            }

            this.maximumError = maximumError;
        }

        public static Point3Comparer Default => InstanceFactory.Value;

        public double MaximumError => maximumError;

        public bool Equals(IPoint3 a, IPoint3 b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a == null || b == null)
            {
                return false;
            }

            // When both points have X and Y, this branch decides without looking at HasZ,
            // comparing Point3.DistanceSquared with the squared tolerance.
            if (a.HasXY() && b.HasXY())
            {
                return Point3.DistanceSquared(a, b) <= maximumError * maximumError;
            }

            // Reached only when at least one point lacks X or Y; two points that both have Z then
            // compare by Z alone, so Z values 1.0 and 1.0 + 1e-13 match under Default.
            if (a.HasZ() && b.HasZ())
            {
                return System.Math.Abs(a.GetZ() - b.GetZ()) <= maximumError;
            }

            // Any other mix, such as one point with Z and one without, is equal only if both count
            // as NaN.
            return a.IsNaN() && b.IsNaN();
        }

        [ExcludeFromCodeCoverage]
        public int GetHashCode(IPoint3 obj) => throw new NotSupportedException(ExceptionMessages.GetHashCodeShouldNotBeInvoked);

        private static readonly Lazy<Point3Comparer> InstanceFactory = new Lazy<Point3Comparer>(() => new Point3Comparer(1e-12));
    }
}
