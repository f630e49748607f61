/*
 * Picks a feature entity's shape, preferring the current revision of a scan's point cloud over the
 * entity's own shape.
 */
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    internal static class Extensions
    {
        internal static IShape Shape ( this FeatureEntity entity )
        {
            var scan = entity as Scan;
            var cloud = scan?.Shape as PointCloud;
            // Falls back to the entity's shape for non-scans, scans without a point cloud, or a
            // null current revision.
            return cloud?.CurrentRevision ?? entity.Shape;
        }
    }
}
