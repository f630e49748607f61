/*
 * Draws a triangle mesh in one color as an indexed triangle list. The constructor hands the layer
 * and rasterizer state to the base class. It then builds a HiDef geometry buffer with a
 * position-only vertex layout and registers the color, keeping its slot. Index data comes from
 * triangleIndices, as 16-bit or 32-bit arrays. CreateResources sizes a write-only vertex buffer
 * from the geometry buffer's length, and a write-only index buffer from the index count. It
 * chooses the index width from the vertex count. Draw sets this instance's rasterizer state,
 * applies the effect and has triangleIndices issue the triangle-list draw.
 */
namespace TriangleGeometry2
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
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using wGPZCBEeYNlSItr0UK;

    internal sealed partial class TriangleMeshGeometry : IndexedDrawableBase<VertexPosition>, IIndexedGeometry, IXnaBufferedDrawable, IXnaDrawable
    {
        public TriangleMeshGeometry(XnaGeometryLayer layer, Color color, RasterizerState rasterizerState) : 
            base(layer, rasterizerState)
        {
            this.geometryBuffer = CreateGeometryBuffer(VertexPosition.Declaration, PrimitiveType.TriangleList, GraphicsProfile.HiDef, false);
            this.colorSlot = this.geometryBuffer.AddColor(ToColorVector(color));
        }
        
        public XnaGeometryLayer GetTriangleLayer()
        {
            return this.layer;
        }
        
        private void SetTriangleLayer(XnaGeometryLayer layer)
        {
            this.layer = layer;
            // With no layer or no effect, only the layer is stored and the effect's viewport stays
            // unchanged.
            if (((this.layer == null) || (this.effect == null)))
            {
                return;
            }
            this.effect.Set(this.layer.Viewport);
        }
        
        protected override ushort[] Indicies16
        {
            get
            {
                return this.triangleIndices.ToArray16(false);
            }
        }
        
        protected override int[] Indicies32
        {
            get
            {
                return this.triangleIndices.ToArray32(false);
            }
        }
        
        protected override ChunkedCollection<VertexPosition> Vertices
        {
            get
            {
                return null;
            }
        }
        
        private int GetIndexCount()
        {
            // This count sizes the index buffer, so it must match the number of entries that the
            // Indicies16 or Indicies32 arrays produce.
            return this.triangleIndices.Count;
        }
        
        public void Add(IEnumerable<IndexedTriangle> triangles, IList<IPoint3> vertexPositions, XnaShapeStyle xnaShapeStyle, IDrawOptions drawOptions)
        {
        }
        
        public override void Draw(IXnaRenderViewport xnaContext, GraphicsDevice graphicsDevice)
        {
            // Unlike the line geometry's shared line state, this uses the rasterizer state held by
            // the instance. That allows, for example, different cull or fill modes per mesh.
            graphicsDevice.RasterizerState = this.rasterizerState;
            this.effect.Apply(graphicsDevice);
            this.triangleIndices.Draw(graphicsDevice, PrimitiveType.TriangleList, false);
        }
        
        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            this.vertexBuffer = graphicsDevice.CreateVertexBuffer(GraphicsProfile.HiDef, VertexPosition.Declaration, geometryBuffer.Length, BufferUsage.WriteOnly);
            // A 16-bit index reaches at most 65535, so 16-bit indices are only used when every
            // vertex position fits. For example, 1,000 vertices take the 16-bit branch, while
            // 70,000 vertices need 32-bit indices.
            if (geometryBuffer.Length <= ushort.MaxValue)
            {
                this.indexBuffer = graphicsDevice.CreateIndexBuffer(GraphicsProfile.HiDef, IndexElementSize.SixteenBits, this.GetIndexCount(), BufferUsage.WriteOnly);
            }
            else
            {
                this.indexBuffer = graphicsDevice.CreateIndexBuffer(GraphicsProfile.HiDef, IndexElementSize.ThirtyTwoBits, this.GetIndexCount(), BufferUsage.WriteOnly);
            }
        }
        
        protected override void Frozen()
        {
        }
        
        private void WriteVertices()
        {
        }
        
        private void AddIndex(ushort index)
        {
        }
    }
}
