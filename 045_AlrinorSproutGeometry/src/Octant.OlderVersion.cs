/*
 * Immutable, serializable value describing one octree cell: its bounding box, its depth and how
 * many items it holds. Equality compares all three fields, and both operators route through
 * Equals. The hash mixes the same three fields, so equal cells hash alike.
 */
namespace Alrinor.Sprout.Geometry
{
    using System;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Tessellations;

    [Serializable]
    public struct Octant
    {
        private readonly AxisAlignedBox boundary;
        private readonly int depth;
        private readonly int itemCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Octant(AxisAlignedBox boundary, int depth, int itemCount)
        {
            this.boundary = boundary;
            this.depth = depth;
            this.itemCount = itemCount;
        }

        public AxisAlignedBox Boundary
        {
            [MethodImpl]
            get { return this.boundary; }
        }

        public int Depth
        {
            [MethodImpl]
            get { return this.depth; }
        }

        public int ItemCount
        {
            [MethodImpl]
            get { return this.itemCount; }
        }

        [MethodImpl]
        public static bool operator ==(Octant left, Octant right)
        {
            // Goes through Equals(Octant), so == and != always agree with value equality.
            return left.Equals(right);
        }

        [MethodImpl]
        public static bool operator !=(Octant left, Octant right)
        {
            return !left.Equals(right);
        }

        [MethodImpl]
        public bool Equals(Octant other)
        {
            return this.boundary.Equals(other.boundary) && this.depth == other.depth && this.itemCount == other.itemCount;
        }

        [MethodImpl]
        public override bool Equals(object obj)
        {
            // A null or non-Octant argument gives false before the unboxing cast is reached.
            return obj is Octant && this.Equals((Octant)obj);
        }

        [MethodImpl]
        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the box hash, then folds in depth and item count, multiplying by 397
                // at each step. Unchecked lets the multiplication wrap instead of throwing on
                // overflow.
                int hashCode = this.boundary.GetHashCode();
                hashCode = (hashCode * 397) ^ this.depth;
                hashCode = (hashCode * 397) ^ this.itemCount;
                return hashCode;
            }
        }

        [MethodImpl]
        public LineSegmentList GetShape()
        {
            return default(LineSegmentList);
        }
    }
}
