using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a simple item to be stored within an <see cref="Octree{T}" />.
    /// Its nodes will represent parts of a line segment.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public class OctreeItemLineSegment<T> : OctreeItem<T>
        where T : class, IContainsShape
    {
        /// <summary>
        /// Gets the bounding box of the item.
        /// </summary>
        /// <param name="boundingBox">The <see cref="AxisAlignedBox" /> describing the bounding box of the object when the method returns.</param>
        public override void GetBoundingBox(out AxisAlignedBox boundingBox)
        {
            // The cast throws if Item does not implement IShape, so Item must be a shape as well
            // as an intersectable.
            boundingBox = ((IShape)this.Item).GetBoundingBox();
        }

        /// <summary>
        /// Gets the containment kind describing whether the <see cref="Item" /> is inside, intersecting or outside of the given <see cref="Frustum" />.
        /// </summary>
        /// <param name="frustum">The <see cref="Frustum" /> to test.</param>
        /// <param name="defaultZ">The default value for the z-coordinate used for 2D data.</param>
        /// <returns>The <see cref="ContainmentKind" /> of the given <see cref="Frustum" />.</returns>
        public override ContainmentKind Intersects(ref Frustum frustum, double defaultZ)
        {
            // The cast throws unless Item is a LineSegment, so this item type must only wrap line
            // segments.
            LineSegment lineSegment = (LineSegment)this.Item;
            // A segment is only ever reported as crossing or missing; Contains is never returned,
            // even when it lies wholly inside.
            if (!Intersects(ref frustum, defaultZ, lineSegment))
            {
                return ContainmentKind.Disjoint;
            }

            return ContainmentKind.Intersects;
        }

        /// <summary>
        /// Gets the containment kind describing whether the <see cref="Item" /> is inside, intersecting or outside of the given <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="box">The <see cref="AxisAlignedBox" /> to test.</param>
        /// <param name="defaultZ">The default value for the z-coordinate used for 2D data.</param>
        /// <returns>The <see cref="ContainmentKind" /> of the given <see cref="AxisAlignedBox" />.</returns>
        public override ContainmentKind Intersects(ref AxisAlignedBox box, double defaultZ)
        {
            // The cast throws unless Item is a LineSegment; the box test follows the same rule as
            // the frustum test.
            var lineSegment = (LineSegment)this.Item;
            if (!Intersects(ref box, defaultZ, lineSegment))
            {
                return ContainmentKind.Disjoint;
            }

            return ContainmentKind.Intersects;
        }
    }
}
