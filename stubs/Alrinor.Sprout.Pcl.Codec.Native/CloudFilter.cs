// Stand-in for the native point-cloud engine's filter (ICloudFilter) that 035's scan clean, reduce, explode and
// exclusion operations look up. The codec that decodes a slice's points is not in the repo, so the filter works on
// whole slices through their bounding boxes: an exclusion drops the slices wholly in the removed region and keeps
// those wholly out of it, and a reduction to at least the cloud's point count keeps the cloud; anything that needs
// the points themselves (outlier cleaning, density reduction, clustering, a slice cut by the region) refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl.Codec.Native
{
    [SproutExport(typeof(ICloudFilter))]
    public sealed class CloudFilter : ICloudFilter
    {
        static NotSupportedException NeedsCodec(string job) =>
            new NotSupportedException(job + " needs the native point-cloud codec, which is not available.");

        public PointCloudRevision Clean(ICatalogOperationUnit operationUnit, PointCloudRevision cloud) => throw NeedsCodec("Cleaning a point cloud");

        public IEnumerable<KeyValuePair<int, PointCloudRevision>> Clean(ICatalogOperationUnit operationUnit, IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds) =>
            pointClouds.Select(p => new KeyValuePair<int, PointCloudRevision>(p.Key, this.Clean(operationUnit, p.Value))).ToList();

        public PointCloudRevision Exclude(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, RegionFilter pointCloudFilter, bool strict, out int filteredPointsCount)
        {
            if (pointCloudFilter?.Frustum == null || pointCloudFilter.FrustumFilterKind == RegionFilterKind.Undefined || pointCloudFilter.ClipPlanes?.Count > 0)
            {
                throw NeedsCodec("A region filter without a frustum, or with clip planes,");
            }

            var kept = new List<PointCloudSlice>();
            foreach (var slice in cloud.Slices)
            {
                var box = slice.BoundingBox;
                box.Transform(cloud.Transform);
                var containment = pointCloudFilter.Frustum.Contains(box);
                if (containment == ContainmentKind.Intersects)
                {
                    throw NeedsCodec("Cutting a slice that the region crosses");
                }

                // Inside removes the points in the frustum, Outside the points out of it.
                if ((containment == ContainmentKind.Contains) != (pointCloudFilter.FrustumFilterKind == RegionFilterKind.Inside))
                {
                    kept.Add(slice);
                }
            }

            filteredPointsCount = (int)(cloud.PointCount - kept.Sum(s => (long)s.PointCount));
            if (filteredPointsCount == 0)
            {
                return cloud;
            }

            return PointCloudRevision.Create(new PointCloudCreationData { Flags = cloud.HasColor ? PointCloudFlags.HasColor : PointCloudFlags.None, SourceFormat = cloud.SourceFormat, Transform = cloud.RawTransform }, kept);
        }

        public IEnumerable<PointCloudRevision> Explode(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float maxDistance, int minClusterSize) => throw NeedsCodec("Splitting a point cloud by density");

        public IEnumerable<PointCloudRevision> Explode(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float maxDistance, int minClusterSize, RegionFilter pointCloudFilter, out int filteredPointsCount) =>
            throw NeedsCodec("Splitting a point cloud by density");

        public PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float reductionFactor) => throw NeedsCodec("Reducing a point cloud by density");

        public PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float minDistance, float maxDistance) => throw NeedsCodec("Reducing a point cloud by spacing");

        public PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, int pointCount) =>
            cloud.PointCount <= pointCount ? cloud : throw NeedsCodec("Reducing a point cloud to a point count");

        public PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float reductionFactor, RegionFilter pointCloudFilter, out int filteredPointsCount) =>
            throw NeedsCodec("Reducing a point cloud by density");

        public PointCloudRevision Reduce(ICatalogOperationUnit operationUnit, PointCloudRevision cloud, float minDistance, float maxDistance, RegionFilter pointCloudFilter, out int filteredPointsCount) =>
            throw NeedsCodec("Reducing a point cloud by spacing");

        public IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(ICatalogOperationUnit operationUnit, IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds, float reductionFactor) =>
            pointClouds.Select(p => new KeyValuePair<int, PointCloudRevision>(p.Key, this.Reduce(operationUnit, p.Value, reductionFactor))).ToList();

        public IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(ICatalogOperationUnit operationUnit, IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds, float minDistance, float maxDistance) =>
            pointClouds.Select(p => new KeyValuePair<int, PointCloudRevision>(p.Key, this.Reduce(operationUnit, p.Value, minDistance, maxDistance))).ToList();

        public IEnumerable<KeyValuePair<int, PointCloudRevision>> Reduce(ICatalogOperationUnit operationUnit, IEnumerable<KeyValuePair<int, PointCloudRevision>> pointClouds, int pointCount) =>
            pointClouds.Select(p => new KeyValuePair<int, PointCloudRevision>(p.Key, this.Reduce(operationUnit, p.Value, pointCount))).ToList();
    }
}
