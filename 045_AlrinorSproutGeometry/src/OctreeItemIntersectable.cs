 using Alrinor.Sprout.Geometry.Contracts;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a simple item to be stored within an <see cref="Octree{T}" />.
    /// Its nodes will represent parts of a triangle.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public class OctreeItemIntersectable<T> : OctreeItem<T>
        where T : class, IContainsShape
    {
        /// <summary>
        /// A public field the creator must set; GetBoundingBox returns it as is and never derives
        /// it from Item.
        /// </summary>
        public AxisAlignedBox Box;

        /// <summary>
        /// Gets the bounding box of the item.
        /// </summary>
        /// <param name="boundingBox">The <see cref="AxisAlignedBox" /> describing the bounding box of the object when the method returns.</param>
        public override void GetBoundingBox(out AxisAlignedBox boundingBox)
        {
            // A copy of the stored box is returned, so changes to the out value leave this item
            // unchanged.
            boundingBox = this.Box;
        }

        /// <summary>
        /// Tries to find the parts of the <see cref="OctreeItem{T}.Item" /> that intersect the given <see cref="Frustum" />.
        /// Without a finer test the whole item is the result when its bounding box is not disjoint.
        /// </summary>
        public virtual bool TryIntersect(Frustum frustum, double defaultZ, [MarshalAs(UnmanagedType.I1)] bool invertHint, out List<IIntersectable> results)
        {
            results = this.Intersects(ref frustum, defaultZ) != ContainmentKind.Disjoint ? new List<IIntersectable> { this.Item } : null;
            return results != null;
        }

        /// <summary>
        /// Tries to find the parts of the <see cref="OctreeItem{T}.Item" /> that intersect the given <see cref="AxisAlignedBox" />.
        /// Without a finer test the whole item is the result when its bounding box is not disjoint.
        /// </summary>
        public virtual bool TryIntersect(ref AxisAlignedBox box, double defaultZ, [MarshalAs(UnmanagedType.I1)] bool invertHint, out List<IIntersectable> results)
        {
            results = this.Intersects(ref box, defaultZ) != ContainmentKind.Disjoint ? new List<IIntersectable> { this.Item } : null;
            return results != null;
        }
    }
}
