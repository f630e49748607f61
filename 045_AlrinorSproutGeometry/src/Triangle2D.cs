/*
 * Supplies two equality comparers, each a lazily created shared instance, that decide duplicates
 * with Point3.AreEqual: triangles match only vertex by vertex in order, segments match in either
 * direction.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    internal sealed class DistinctTriangleComparer : IEqualityComparer<Triangle>
    {
        private static readonly Lazy<DistinctTriangleComparer> lazyInstance =
            new Lazy<DistinctTriangleComparer>(() => new DistinctTriangleComparer());

        public static DistinctTriangleComparer Instance { get { return lazyInstance.Value; } }


        public bool Equals(Triangle x, Triangle y)
        {
			// Vertex order matters, so the same corners rotated, such as (B, C, A), do not count
			// as equal.
			return Point3.AreEqual(x.A, y.A) && Point3.AreEqual(x.B, y.B) && Point3.AreEqual(x.C, y.C);
        }

        public int GetHashCode(Triangle obj)
        {
            // One constant hash puts every triangle in the same bucket, so hash-based collections
            // settle equality through Equals alone.
            return 0;
        }
    }

    internal sealed class DistinctLineSegmentComparer : IEqualityComparer<LineSegment>
    {
        private static readonly Lazy<DistinctLineSegmentComparer> lazyInstance =
            new Lazy<DistinctLineSegmentComparer>(() => new DistinctLineSegmentComparer());

        public static DistinctLineSegmentComparer Instance { get { return lazyInstance.Value; } }


        public bool Equals(LineSegment x, LineSegment y)
        {
			// && binds tighter than ||, so segment P→Q equals both P→Q and Q→P.
			return Point3.AreEqual(x.Start, y.Start) && Point3.AreEqual(x.End, y.End) || Point3.AreEqual(x.Start, y.End) && Point3.AreEqual(x.End, y.Start);
        }

        public int GetHashCode(LineSegment obj)
        {
            return 0;
        }
    }
}
