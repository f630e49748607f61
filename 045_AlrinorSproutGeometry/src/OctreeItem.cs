 using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents an item to be stored within an <see cref="Octree{T}" />.
    /// </summary>
    /// <typeparam name="T">The type of the shape the octree items are part of.</typeparam>
    public abstract class OctreeItem<T>
        where T : class, IContainsShape
    {
        /// <summary>
        /// Gets or sets the containing item.
        /// </summary>
        public T ContainingItem;

        /// <summary>
        /// Gets or sets the item to store information about.
        /// </summary>
        public IIntersectable Item;

        /// <summary>
        /// Gets the bounding box of the item.
        /// </summary>
        /// <param name="boundingBox">The <see cref="AxisAlignedBox" /> describing the bounding box of the object when the method returns.</param>
        public abstract void GetBoundingBox(out AxisAlignedBox boundingBox);

        /// <summary>
        /// Gets the distance to the given position.
        /// </summary>
        /// <param name="value">The <see cref="Vector3D" /> representing the position.</param>
        /// <returns>The distance to the given position.</returns>
        public double Distance(ref Vector3D value)
        {
            // Distance is to the bounding box, not the shape, so a point inside the box gives zero
            // even away from the shape.
            AxisAlignedBox box;
            this.GetBoundingBox(out box);
            double result;
            AxisAlignedBox.Distance(ref box, ref value, out result);
            return result;
        }

        /// <summary>
        /// Gets the squared distance to the given position.
        /// </summary>
        /// <param name="value">The <see cref="Vector3D" /> representing the position.</param>
        /// <returns>The squared distance to the given position.</returns>
        public double DistanceSquared(ref Vector3D value)
        {
            // The squared form skips the square root, so it is the cheaper choice when only
            // comparing or sorting distances.
            AxisAlignedBox box;
            this.GetBoundingBox(out box);
            double result;
            AxisAlignedBox.DistanceSquared(ref box, ref value, out result);
            return result;
        }

        /// <summary>
        /// Gets the containment kind describing whether the <see cref="Item" /> is inside, intersecting or outside of the given <see cref="Frustum" />.
        /// </summary>
        /// <param name="frustum">The <see cref="Frustum" /> to test.</param>
        /// <param name="defaultZ">The default value for the z-coordinate used for 2D data.</param>
        /// <returns>The <see cref="ContainmentKind" /> of the given <see cref="Frustum" />.</returns>
        public virtual ContainmentKind Intersects(ref Frustum frustum, double defaultZ)
        {
            // Items made of line segments are tested segment by segment, which is finer than
            // testing their bounding box.
            IContainsLineSegments withLineSegments = this.Item as IContainsLineSegments;
            if (withLineSegments != null)
            {
                foreach (LineSegment lineSegment in withLineSegments.GetLineSegments())
                {
                    // Stops at the first segment that crosses, so Contains is never returned on
                    // this path even if all segments are inside.
                    if (Intersects(ref frustum, defaultZ, lineSegment))
                    {
                        return ContainmentKind.Intersects;
                    }
                }

                // No segment crossed, so this also covers an item with no segments at all.
                return ContainmentKind.Disjoint;
            }

            AxisAlignedBox box;
            this.GetBoundingBox(out box);
            // A z bound equal to or beyond the undefined box's bound means the item has no height,
            // so defaultZ stands in for it.
            if (box.Max.Z >= AxisAlignedBox.UndefinedBox.Max.Z)
            {
                box.Max.Z = defaultZ;
            }

            // The min side is checked on its own, so a box with only one undefined z bound is
            // fixed on that side alone.
            if (box.Min.Z >= AxisAlignedBox.UndefinedBox.Min.Z)
            {
                box.Min.Z = defaultZ;
            }

            ContainmentKind result;
            frustum.Contains(ref box, out result);
            return result;
        }

        /// <summary>
        /// Gets the containment kind describing whether the <see cref="Item" /> is inside, intersecting or outside of the given <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="box">The <see cref="AxisAlignedBox" /> to test.</param>
        /// <param name="defaultZ">The default value for the z-coordinate used for 2D data.</param>
        /// <returns>The <see cref="ContainmentKind" /> of the given <see cref="AxisAlignedBox" />.</returns>
        public virtual ContainmentKind Intersects(ref AxisAlignedBox box, double defaultZ)
        {
            IContainsLineSegments withLineSegments = this.Item as IContainsLineSegments;
            if (withLineSegments != null)
            {
                foreach (LineSegment lineSegment in withLineSegments.GetLineSegments())
                {
                    if (Intersects(ref box, defaultZ, lineSegment))
                    {
                        return ContainmentKind.Intersects;
                    }
                }

                return ContainmentKind.Disjoint;
            }

            // Overwritten at once by GetBoundingBox; the new box only satisfies the compiler.
            var octreeBox = new AxisAlignedBox();
            this.GetBoundingBox(out octreeBox);
            ContainmentKind result;
            // Unlike the frustum path, no default z is filled in here, so a flat item's box is
            // tested with its z bounds unchanged.
            box.Contains(ref octreeBox, out result);
            return result;
        }

        internal static bool Intersects(ref AxisAlignedBox box, double defaultZ, LineSegment lineSegment)
        {
            Vector3D start;
            Point3.ToVector3(lineSegment.Start, out start);
            Vector3D end;
            Point3.ToVector3(lineSegment.End, out end);

            // If either end has no z, both ends get defaultZ, so a segment is never tilted between
            // a real and a default height.
            if (lineSegment.Dimension == DimensionKind.XY ||
                double.IsNaN(start.Z) ||
                double.IsNaN(end.Z))
            {
                start.Z = end.Z = defaultZ;
            }

            return box.Intersects(ref start, ref end);
        }

        internal static bool Intersects(ref Frustum frustum, double defaultZ, LineSegment lineSegment)
        {
            Vector3D start;
            Point3.ToVector3(lineSegment.Start, out start);
            Vector3D end;
            Point3.ToVector3(lineSegment.End, out end);

            // The same z rule as the box test, so a segment gives matching answers for a box and a
            // frustum.
            if (lineSegment.Dimension == DimensionKind.XY ||
                double.IsNaN(start.Z) ||
                double.IsNaN(end.Z))
            {
                start.Z = end.Z = defaultZ;
            }

            return frustum.Intersects(ref start, ref end);
        }

        /// <summary>
        /// Shared by the point tests so frustum and box both place a 2D point at the same height.
        /// </summary>
        internal static void ToVector3(IPoint3 point, double defaultZ, out Vector3D v)
        {
            Point3.ToVector3(point, out v);
            // A point marked XY has its z replaced even when it has a value, so the dimension
            // outranks the stored z.
            if (point.GetDimension() == DimensionKind.XY ||
                double.IsNaN(v.Z))
            {
                v.Z = defaultZ;
            }
        }
    }
}
