/*
 * Compares line segments as unordered pairs of endpoints, so a segment and its reverse count as
 * equal, and shares one instance, created on first use, through Instance.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    public sealed class LineSegmentComparer : IEqualityComparer<LineSegment>
    {
        private static readonly Lazy<LineSegmentComparer> InstanceField = new Lazy<LineSegmentComparer>();

        public static LineSegmentComparer Instance => InstanceField.Value;

        public bool Equals(LineSegment x, LineSegment y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Since && binds tighter than ||, each pair of endpoint checks is grouped: a segment
            // from A to B matches one from B to A through the second pair.
            return Point3.AreEqual(x.Start, y.Start) && Point3.AreEqual(x.End, y.End)
                   || Point3.AreEqual(x.Start, y.End) && Point3.AreEqual(x.End, y.Start);
        }

        public int GetHashCode(LineSegment obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Endpoints equal within tolerance cannot be hashed consistently from their coordinates,
            // so every segment shares one hash and Equals decides.
            return 0;
        }
    }
}
