using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Pcl.Core;
using Alrinor.Sprout.Pcl.Shapes;

namespace Alrinor.Sprout.Pcl.Graphics {
    public sealed partial class XnaPointCloud2 {
        protected sealed override unsafe std.DecoderHandle* CreateDecoder(std.DecoderHandle* result, PclDecoderProfile* profile, PointCloudSlice pointCloudSlice) {
            return PclNativeCodec.CreateDecoder(result, profile, pointCloudSlice.Blob.Value);
        }

        /// <summary>
        /// Picks the slices the next point batch draws: all of them while the cloud's box meets
        /// the frustum, none otherwise.
        /// </summary>
        internal void Select(Frustum frustum, Plane3[] clipPlanes) {
            renderSlices.Clear();
            if(frustum.Contains(PointCloud.BoundingBox) == ContainmentKind.Disjoint) return;
            foreach(var slice in slices) renderSlices[slice.Key] = slice.Value;
        }
    }
}
