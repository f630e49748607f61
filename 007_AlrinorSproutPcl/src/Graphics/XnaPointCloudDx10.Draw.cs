/*
 * Draws a point cloud stored as one packed-vertex buffer per slice with the voxel techniques, and
 * opens a native decoder for a slice's blob. Unlike the colored-point drawing it sets no color or
 * texture flags, and it holds SyncRoot for the whole pass.
 */
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Pcl.Core;
using Alrinor.Sprout.Pcl.Shapes;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Pcl.Graphics {
    public sealed partial class XnaPointCloudDx10 {
        public sealed override unsafe void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            lock(SyncRoot) {
                IXnaRenderEffect effect = renderViewport.Effect;
                graphicsDevice.SetVertexInputLayout(vertexInputLayout);
                foreach(var slice in slices) {
                    effect.Points.PointTransform = slice.transform;
                    effect.Apply(IsSelected ? RenderEffectTechnique.VoxelSelection : RenderEffectTechnique.Voxel);
                    graphicsDevice.SetVertexBuffer(0, slice.vertices, sizeof(VertexPositionUInt32));
                    // The vertex count is the buffer's byte size divided by the stride bound in
                    // slot 0; integer division drops any trailing partial vertex.
                    renderViewport.Draw(PrimitiveType.PointList, slice.vertices.Description.SizeInBytes / sizeof(VertexPositionUInt32), 0);
                }
            }
        }

        protected sealed override unsafe std.DecoderHandle* CreateDecoder(std.DecoderHandle* result, PclDecoderProfile* profile, PointCloudSlice pointCloudSlice) {
            return PclNativeCodec.CreateDecoder(result, profile, pointCloudSlice.Blob.Value);
        }
    }
}
