/*
 * Keeps one GPU vertex buffer for a drawable whose subclass supplies the vertex array through
 * Vertices. CreateResources uploads that array into a default-usage vertex buffer that subclasses
 * read through VertexBuffer. DestroyResources disposes the buffer and clears the field, so a later
 * CreateResources can build it again.
 */
using SharpDX;
using SharpDX.Toolkit.Graphics;
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;


namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    abstract class XnaBufferedDrawable<TVertex> : XnaBufferedDrawableBase
        where TVertex:struct
    {
        SharpDX.Toolkit.Graphics.Buffer<TVertex> vertexBuffer;


        protected abstract TVertex[] Vertices { get; }


        protected SharpDX.Toolkit.Graphics.Buffer<TVertex> VertexBuffer => vertexBuffer;


        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            TVertex[] vertices = Vertices;
            // A null or empty array creates nothing and leaves VertexBuffer null.
            if (vertices == null || vertices.Length == 0) return;
            vertexBuffer = SharpDX.Toolkit.Graphics.Buffer.New(
                graphicsDevice, vertices, BufferFlags.VertexBuffer,
                SharpDX.Direct3D11.ResourceUsage.Default);
        }


        protected override void DestroyResources(GraphicsDevice graphicsDevice)
        {
            if (vertexBuffer != null)
            {
                vertexBuffer.Dispose();
                vertexBuffer = null;
            }
        }
    }
}
