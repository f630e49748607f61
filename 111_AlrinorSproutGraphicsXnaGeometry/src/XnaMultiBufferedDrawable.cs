/*
 * Base for drawables whose vertices come as several collections and so need several vertex
 * buffers. CreateResources walks the Vertices collections, hands each one to ProcessBuffers with
 * 32766, and creates one vertex buffer per callback, appending it to a shared list.
 * DestroyResources disposes every buffer in that list and empties it. CreateResources appends
 * without clearing, so creating again without destroying first would keep the old buffers next to
 * the new ones.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal abstract class XnaMultiBufferedDrawable<TVertex> : XnaBufferedDrawableBase
        where TVertex : unmanaged
    {
        private readonly List<Buffer<TVertex>> vertexBuffers;

        protected XnaMultiBufferedDrawable()
        {
            vertexBuffers = new List<Buffer<TVertex>>();
        }

        protected abstract IEnumerable<XnaCollection<TVertex>> Vertices { get; }

        /// <summary>
        /// True until CreateResources produces at least one buffer, and true again after
        /// DestroyResources.
        /// </summary>
        protected bool Empty => vertexBuffers.Count == 0;

        protected IEnumerable<Buffer<TVertex>> VertexBuffers => vertexBuffers;

        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            var verticies = Vertices;
            if (verticies != null)
            {
                foreach (var vertexCollection in verticies)
                {
                    // Null collections and collections with fewer than two vertices produce no
                    // buffer.
                    if (vertexCollection != null && vertexCollection.Count > 1)
                    {
                        vertexCollection.ProcessBuffers(
                            32766,
                            (va, length) =>
                            {
                                var buffer = XnaHelper.CreateBuffer(graphicsDevice, va, length, BufferFlags.VertexBuffer);
                                vertexBuffers.Add(buffer);
                            });
                    }
                }
            }
        }

        protected override void DestroyResources(GraphicsDevice graphicsDevice)
        {
            foreach (var vertexBuffer in vertexBuffers)
            {
                vertexBuffer.Dispose();
            }

            // Clearing after disposal keeps Empty accurate and means disposed buffers are not
            // handed out through VertexBuffers.
            vertexBuffers.Clear();
        }
    }
}
