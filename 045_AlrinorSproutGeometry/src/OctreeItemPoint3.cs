 using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a simple item to be stored within an <see cref="Octree{T}" />.
    /// Its nodes will represent parts of a point.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public class OctreeItemPoint3<T> : OctreeItem<T>
        where T : class, IContainsShape
    {
        /// <summary>
        /// Gets the bounding box of the item.
        /// </summary>
        /// <param name="boundingBox">The <see cref="AxisAlignedBox" /> describing the bounding box of the object when the method returns.</param>
        public override void GetBoundingBox(out AxisAlignedBox boundingBox)
        {
            // The bounding box comes from the shape, so Item must also implement IShape or this
            // cast throws.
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
            Vector3D value;
            // A flat point or one with a NaN z gets defaultZ, so 2D points are tested at that
            // height.
            ToVector3((IPoint3)this.Item, defaultZ, out value);
            ContainmentKind result;
            // A point can only be inside or outside, so this gives Contains or Disjoint, but never
            // a partial crossing.
            frustum.Contains(ref value, out result);
            return result;
        }

        /// <summary>
        /// Gets the containment kind describing whether the <see cref="Item" /> is inside, intersecting or outside of the given <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="box">The <see cref="AxisAlignedBox" /> to test.</param>
        /// <param name="defaultZ">The default value for the z-coordinate used for 2D data.</param>
        /// <returns>The <see cref="ContainmentKind" /> of the given <see cref="AxisAlignedBox" />.</returns>
        public override ContainmentKind Intersects(ref AxisAlignedBox box, double defaultZ)
        {
            Vector3D value;
            ToVector3((IPoint3)this.Item, defaultZ, out value);
            ContainmentKind result;
            // Same z rule as the frustum test, so a 2D point gives the same answer for a box and a
            // frustum at one height.
            box.Contains(ref value, out result);
            return result;
        }
    }
}
