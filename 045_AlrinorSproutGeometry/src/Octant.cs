/*
 * Immutable, serializable value for one octree cell, holding its bounding box, depth and item
 * count. It has value equality over all three fields, and it draws itself as line segments taken
 * from its box.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geometry
{
    [Serializable]
    public struct Octant : IEquatable<Octant>
    {
        /// <summary>
        /// These short data-member names are the names used in the serialized form, so renaming
        /// them changes that form.
        /// </summary>
        [DataMember(Name = "d")]
        private readonly int depth;

        [DataMember(Name = "c")]
        private readonly int itemCount;

        [DataMember(Name = "b")]
        private readonly AxisAlignedBox boundary;

        public Octant(AxisAlignedBox boundary, int depth, int itemCount)
        {
            this.boundary = boundary;
            this.depth = depth;
            this.itemCount = itemCount;
        }

        public AxisAlignedBox Boundary => boundary;

        public int Depth => depth;

        public int ItemCount => itemCount;

        public static bool operator ==(Octant left, Octant right)
            => left.Equals(right);

        public static bool operator !=(Octant left, Octant right)
            => !left.Equals(right);

        public bool Equals(Octant other)
        {
            // The integer fields are compared first, so a differing depth or count skips the box
            // comparison.
            return other.Depth == Depth &&
                   other.ItemCount == ItemCount &&
                   other.Boundary.Equals(Boundary);
        }

        public override bool Equals(object obj)
        {
            var result = false;

            // A null or non-Octant object leaves the result false; the pattern also unboxes the
            // value into others.
            if (obj != null && obj is Octant others)
            {
                result = Equals(others);
            }

            return result;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes depth, item count and then the box hash, using multiplier 397; unchecked
                // lets overflow wrap. These are the same fields Equals compares, so equal octants
                // hash alike.
                var hash = (depth * 397) ^ itemCount;
                return (hash * 397) ^ boundary.GetHashCode();
            }
        }

        public LineSegmentList GetShape()
            => boundary.GetShape();
    }
}
