/*
 * Feeds a point cloud's slices through native decoding, counts them down and answers ray picks
 * against the native voxel search trees. Commit sets the slice counter, then asks the cloud to
 * load slices with a per-slice callback. Each decoded slice lowers the counter, and the owner is
 * told once it reaches zero. SyncRoot guards the counter and the search trees.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl.Core;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Pcl.Graphics {
    public abstract partial class XnaPointCloudBase {
        /// <summary>
        /// Loads the slices of the cloud's current revision and hands each one to decoding.
        /// </summary>
        public void Commit(ICatalogOperationUnit workUnit) {
            lock(SyncRoot) {
                // Set before LoadSlices, because every decoded slice decrements it.
                remainingSlices = pointCloud.SliceCount;
            }
            pointCloud.LoadSlices(workUnit, false, HandlePointCloudSlice);
            IsDirty = false;
        }

        internal unsafe IEnumerable<IntersectionResult<StyledShape>> Intersect(Ray3 ray, Plane3[] clipPlanes, double? tolerance, bool includeScanPoints) {
            List<IntersectionResult<StyledShape>> result = new List<IntersectionResult<StyledShape>>();
            lock(SyncRoot) {
                // The search trees are built while decoding; a cloud without them has nothing to hit.
                if(voxelSearchTrees == null) return result;
                // Six doubles in the order the native call reads them: position X, Y, Z, then
                // direction X, Y, Z.
                double* rayValues = stackalloc double[6];
                rayValues[0] = ray.Position.X; rayValues[1] = ray.Position.Y; rayValues[2] = ray.Position.Z;
                rayValues[3] = ray.Direction.X; rayValues[4] = ray.Direction.Y; rayValues[5] = ray.Direction.Z;
                double distanceOnRay, distanceToRay;
                // A null tolerance is sent as 0.0; a hit yields one result for the whole cloud, so
                // the list holds zero or one entries.
                if(PclNativeCodec.IntersectVoxelSearchTrees(voxelSearchTrees, rayValues, tolerance ?? 0.0, out distanceOnRay, out distanceToRay)) {
                    result.Add(new IntersectionResult<StyledShape>(styledShape, null, distanceOnRay, distanceToRay));
                }
            }
            return result;
        }

        /// <summary>
        /// The native decoder hands the decoded points of the slice to this drawable; the cloud
        /// counts as loaded once no slice remains.
        /// </summary>
        private unsafe void DecodePointCloudSlice(Pair<PointCloudRevision, PointCloudSlice> item) {
            std.DecoderHandle decoder;
            PclDecoderProfile profile = default(PclDecoderProfile);
            CreateDecoder(&decoder, &profile, item.Second);
            int remaining;
            lock(SyncRoot) {
                // Decrement and read share one lock, so exactly one call sees zero: three slices
                // give 2, 1, 0, and only the third notifies the owner, outside the lock.
                remaining = --remainingSlices;
            }
            PointCloudSliceLoaded(remaining);
            if(remaining == 0) owner.PointCloudLoaded(styledShape);
        }

        private unsafe void Release(std.VoxelSearchTreeMap* map) {
            Destroy(map);
        }

        private unsafe void Destroy(std.VoxelSearchTreeMap* map) {
            // A null map is skipped, so Release on a cloud without trees does nothing.
            if(map != null) PclNativeCodec.DestroyVoxelSearchTrees(map);
        }

        private unsafe void ToColorRampPositions(IList<PointCloudColorRampPosition> pointCloudColorRampPositions, std.ColorRampPositionBuffer* colorRampPositions, bool rescale) {
            // Only the position count and the rescale flag reach the native call.
            PclNativeCodec.AssignColorRampPositions(colorRampPositions, pointCloudColorRampPositions.Count, rescale);
        }

        private unsafe void ToColorRampPositions(ColorRamp colorRamp, std.ColorRampPositionBuffer* colorRampPositions, bool rescale) {
            PclNativeCodec.AssignColorRampPositions(colorRampPositions, colorRamp.Count, rescale);
        }
    }
}
