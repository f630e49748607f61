 using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a simple item to be stored within an <see cref="Octree{T}" />.
    /// Its nodes will represent parts of a triangle.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public class OctreeItemTriangle<T> : OctreeItem<T>
        where T : class, IContainsShape
    {
        /// <summary>
        /// Gets the bounding box of the item.
        /// </summary>
        /// <param name="boundingBox">The <see cref="AxisAlignedBox" /> describing the bounding box of the object when the method returns.</param>
        public override void GetBoundingBox(out AxisAlignedBox boundingBox)
        {
            // No containment overrides, so triangles use the base tests: line segments when Item
            // has them, else the bounding box.
            boundingBox = ((IShape)this.Item).GetBoundingBox();
        }
    }
}
