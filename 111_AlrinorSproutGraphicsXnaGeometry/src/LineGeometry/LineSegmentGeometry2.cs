/*
 * Draws line segments in one color as a line list, using a geometry buffer with a position-only
 * vertex layout and the HiDef profile. The constructor registers the color in that buffer, keeping
 * its slot, and then attaches the layer. Attaching a layer also passes the layer's viewport to the
 * effect when both exist. Draw sets the shared line rasterizer state, applies the effect and has
 * the buffer issue a line-list draw. Frozen uploads the buffer to the graphics context only while
 * no vertex or index buffer exists yet.
 */
namespace LineGeometry
{
    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Graphics.Xna.Geometry;
    using Alrinor.Sprout.Utility.Collections;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Extensions;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Base.Geometry;
    using NLog;

    internal sealed partial class LineSegmentGeometry2 : BufferedDrawableBase<VertexPosition>, IGeometryBuffer, IXnaBufferedDrawable, IXnaDrawable
    {
        public LineSegmentGeometry2(XnaGeometryLayer layer, Color color)
        {
            this.geometryBuffer = CreateGeometryBuffer(VertexPosition.Declaration, PrimitiveType.LineList, GraphicsProfile.HiDef, false);
            this.colorSlot = this.geometryBuffer.AddColor(ToColorVector(color));
            this.SetLineLayer(layer);
        }
        
        public XnaGeometryLayer GetLineLayer()
        {
            return this.layer;
        }
        
        private void SetLineLayer(XnaGeometryLayer layer)
        {
            this.layer = layer;
            // If either the layer or the effect is null, only the layer is stored and the effect
            // keeps its current viewport.
            if (((this.layer == null) || (this.effect == null)))
            {
                return;
            }
            this.effect.Set(this.layer.Viewport);
        }
        
        protected override ChunkedCollection<VertexPosition> Vertices
        {
            get
            {
                return null;
            }
        }
        
        public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle xnaShapestyle, IDrawOptions drawOptions)
        {
        }
        
        public override void Draw(IXnaRenderViewport xnaRenderViewport, GraphicsDevice graphicsDevice)
        {
            // The rasterizer state and effect must be set before the buffer draws, because the
            // draw uses whatever device state is current.
            graphicsDevice.RasterizerState = SharedRasterizerStates.Lines;
            this.effect.Apply(graphicsDevice);
            this.geometryBuffer.Draw(graphicsDevice, PrimitiveType.LineList, false);
        }
        
        protected override void Frozen()
        {
            // Upload only runs while both GPU buffers are null, so a second freeze after an upload
            // does nothing.
            if (((this.vertexBuffer == null) && (this.indexBuffer == null)))
            {
                this.Upload(this.graphicsContext, this.geometryBuffer);
            }
        }
    }
}
