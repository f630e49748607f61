/*
 * Returns the clip planes that are currently active and the axis-aligned bounding box of a shape
 * after it has been clipped.
 */
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IClipPlaneManager
    {
        IEnumerable<Plane3> GetActivePlanes();

        AxisAlignedBox GetClippedBoundingBox(IShape shape);
    }
}
