using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Pcl.Graphics {
    internal sealed partial class XnaPointBatch {
        /// <summary>
        /// Streams the clouds layer by layer through the ring of vertex buffers until the point
        /// budget is spent; the first list is drawn plain, the second highlighted. Returns the
        /// number of points drawn.
        /// </summary>
        public long Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice, List<XnaPointCloud2> pointClouds, List<XnaPointCloud2> highlightedPointClouds) {
            device = (SharpDX.Direct3D11.Device)graphicsDevice;
            renderedPoints = 0;
            graphicsDevice.SetVertexInputLayout(vertexInputLayout);
            Draw(renderViewport, graphicsDevice, pointClouds, RenderEffectTechnique.Point);
            Draw(renderViewport, graphicsDevice, highlightedPointClouds, RenderEffectTechnique.PointSelection);
            return renderedPoints;
        }

        private void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice, List<XnaPointCloud2> pointClouds, RenderEffectTechnique technique) {
            renderViewport.Effect.Apply(technique);
            device.ImmediateContext.MapSubresource(vertexBuffers[idx], SharpDX.Direct3D11.MapMode.WriteDiscard, SharpDX.Direct3D11.MapFlags.None, out stream);
            count = 0;
            for(int layer = 0; layer < XnaPointCloud2.LayerCount && renderedPoints + count < pointBudget; ++layer) {
                foreach(XnaPointCloud2 pointCloud in pointClouds) pointCloud.Draw(renderViewport, graphicsDevice, layer, this);
            }
            Flush(renderViewport);
        }
    }
}
