/*
 * Base class for drawables that build indexed geometry in batches and turn each batch into its own
 * vertex and index buffer. Subclasses call AddVertices with a vertex array and indices local to
 * that array. The method appends them to the current batch, shifting the indices by the batch's
 * existing vertex count, and starts a new batch when the index or vertex limit would be exceeded.
 * CreateResources later builds one vertex buffer and one index buffer for each batch, and
 * DestroyResources disposes them. Frozen drops the CPU-side batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX.Toolkit.Graphics;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Buffer = SharpDX.Toolkit.Graphics.Buffer;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal abstract class XnaMultiBufferedIndexedDrawable<TVertex> : XnaBufferedDrawableBase where TVertex : unmanaged
    {
        /// <summary>
        /// The four lists pair by position: batch i's vertices and indices become VertexBuffers[i]
        /// and IndexBuffers[i].
        /// </summary>
        private readonly List<Buffer<int>> indexBuffers = new List<Buffer<int>>();
        private readonly List<XnaCollection<int>> indicesCollection = new List<XnaCollection<int>>();
        private readonly List<Buffer<TVertex>> vertexBuffers = new List<Buffer<TVertex>>();
        private readonly List<XnaCollection<TVertex>> verticesCollection = new List<XnaCollection<TVertex>>();

        /// <summary>
        /// The batch that receives the next AddVertices call; null means the matching getter
        /// creates a new batch on first access.
        /// </summary>
        private XnaCollection<int> currentIndices;
        private XnaCollection<TVertex> currentVertices;

        /// <summary>
        ///     The <see cref="XnaMultiBufferedIndexedDrawable{TVertex}" />
        ///     contains no buffer.
        /// </summary>
        protected bool Empty => vertexBuffers.Count == 0;

        protected IList<Buffer<int>> IndexBuffers => indexBuffers;

        /// <summary>
        ///     Default is to use indicies, set to
        ///     <see langword="false" /> to skip usage.
        /// </summary>
        protected bool UseIndicies => true;

        protected IList<Buffer<TVertex>> VertexBuffers => vertexBuffers;

        private XnaCollection<int> CurrentIndices
        {
            get
            {
                // Creating a batch also registers it in indicesCollection, so resetting the field
                // to null is enough to start a new batch.
                if (currentIndices == null)
                {
                    currentIndices = new XnaCollection<int>(4096);
                    indicesCollection.Add(currentIndices);
                }

                return currentIndices;
            }
        }

        private XnaCollection<TVertex> CurrentVertices
        {
            get
            {
                if (currentVertices == null)
                {
                    currentVertices = new XnaCollection<TVertex>(4096);
                    verticesCollection.Add(currentVertices);
                }

                return currentVertices;
            }
        }

        protected void AddVertices(TVertex[] vertices, int[] indices)
        {
            var verticesCount = vertices.Length;
            var indicesCount = indices.Length;

            // A new batch starts only when the limits would be exceeded and the current batch
            // already holds data. An oversized add into an empty batch is kept whole; for example,
            // 40000 vertices added to an empty batch stay together.
            if ((CurrentIndices.Count + indicesCount > 131072 ||
                 CurrentVertices.Count + verticesCount > 32766) &&
                (CurrentIndices.Count > 0 || CurrentVertices.Count > 0))
            {
                currentVertices = null;
                currentIndices = null;
            }

            // Indices are local to the passed array, so they are shifted by the batch's current
            // size: with 100 vertices already in the batch, indices 0, 1, 2 are stored as 100,
            // 101, 102.
            var offset = CurrentVertices.Count;

            for (var i = 0; i < verticesCount; i++)
            {
                CurrentVertices.Add(vertices[i]);
            }

            for (var i = 0; i < indicesCount; i++)
            {
                CurrentIndices.Add(indices[i] + offset);
            }

            // Stays true while any batch holds vertices, even when this call added nothing.
            IsDirty = verticesCount > 0 || indicesCount > 0 || verticesCollection.Any(v => v.Count > 0);
        }

        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            // Buffers are built in vertex and index pairs, so both lists must hold the same number
            // of batches.
            if (indicesCollection.Count != verticesCollection.Count)
                throw new InvalidOperationException("count of indicies and vertices don't fit");

            // With no batches, no buffers are created and Empty stays true.
            if (indicesCollection.Count > 0)
            {
                if (UseIndicies)
                {
                    // Each batch becomes its own vertex and index buffer at the same position in
                    // VertexBuffers and IndexBuffers.
                    for (var i = 0; i < verticesCollection.Count; i++)
                    {
                        var vertices = verticesCollection[i];
                        var indices = indicesCollection[i];

                        var vertexBuffer = Buffer.New(graphicsDevice, vertices.ToArray(), BufferFlags.VertexBuffer);

                        vertexBuffers.Add(vertexBuffer);

                        var indexBuffer = Buffer.New(graphicsDevice, indices.ToArray(), BufferFlags.IndexBuffer);

                        indexBuffers.Add(indexBuffer);
                    }
                }
                else
                {
                    using (var allVertices = new XnaCollection<TVertex>(32766))
                    {
                        for (var i = 0; i < verticesCollection.Count; i++)
                        {
                            var vertices = verticesCollection[i];

                            indicesCollection[i].ForEach(index => { allVertices.Add(vertices[index]); });
                        }

                        allVertices.ProcessBuffers(32766, (va, length) =>
                        {
                            var vertexBuffer = XnaHelper.CreateBuffer(graphicsDevice, va, length, BufferFlags.VertexBuffer);

                            vertexBuffers.Add(vertexBuffer);
                        });
                    }
                }
            }
        }

        protected override void DestroyResources(GraphicsDevice graphicsDevice)
        {
            // Both lists are emptied after disposal so the next CreateResources starts from empty
            // lists.
            foreach (var buffer in vertexBuffers) buffer.Dispose();
            vertexBuffers.Clear();

            foreach (var buffer in indexBuffers) buffer.Dispose();
            indexBuffers.Clear();
        }

        protected override void Frozen()
        {
            // Clearing the batches and the current pointers makes the next AddVertices start a new
            // batch; the buffers are not touched here.
            verticesCollection.Clear();
            currentVertices = null;

            indicesCollection.Clear();
            currentIndices = null;
        }
    }
}
