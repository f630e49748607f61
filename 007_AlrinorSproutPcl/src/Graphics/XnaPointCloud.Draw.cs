/*
 * Draws a point cloud whose slices hold colored point vertex buffers, and opens a native decoder
 * for a slice's blob. Drawing holds SyncRoot for the whole pass, enables vertex colors and
 * disables textures. Per slice, it sets that slice's transform before applying the point or
 * point-selection technique and drawing each buffer.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Pcl.Core;
using Alrinor.Sprout.Pcl.Shapes;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Pcl.Graphics {
    public sealed partial class XnaPointCloud {
        public sealed override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            lock(SyncRoot) {
                IXnaRenderEffect effect = renderViewport.Effect;
                effect.VertexColorEnabled = true;
                effect.TextureEnabled = false;
                graphicsDevice.SetVertexInputLayout(vertexInputLayout);
                foreach(var slice in slices) {
                    effect.Points.PointTransform = slice.transform;
                    effect.Apply(IsSelected ? RenderEffectTechnique.PointSelection : RenderEffectTechnique.Point);
                    foreach(var vertexBuffer in slice.vertexBuffers) {
                        graphicsDevice.SetVertexBuffer(vertexBuffer);
                        // Each buffer draws all of its ElementCount vertices, starting from the
                        // first.
                        renderViewport.Draw(PrimitiveType.PointList, vertexBuffer.ElementCount, 0);
                    }
                }
            }
        }

        protected sealed override unsafe std.DecoderHandle* CreateDecoder(std.DecoderHandle* result, PclDecoderProfile* profile, PointCloudSlice pointCloudSlice) {
            return PclNativeCodec.CreateDecoder(result, profile, pointCloudSlice.Blob.Value);
        }
    }
}
