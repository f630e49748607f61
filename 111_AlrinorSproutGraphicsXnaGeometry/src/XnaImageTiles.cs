/*
 * Collects textured image tiles into one shared vertex list and one shared index list, and records
 * for each tile its texture, base vertex and index range. Add builds a tile's vertices either as a
 * four-corner quad or as a triangulated grid, and can pass the same triangles to an octree
 * composer. CreateResources copies both lists into GPU buffers, DestroyResources and Clear dispose
 * them, and Clear also releases the textures and empties the lists. Draw issues one indexed draw
 * per stored tile, and all list and buffer access happens under SyncRoot.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Buffer = SharpDX.Toolkit.Graphics.Buffer;
using System;
using System.Collections.Generic;
using RenderEffectTechnique = Alrinor.Sprout.Graphics.Xna.Contracts.RenderEffectTechnique;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaImageTiles : XnaBufferedDrawableBase, IXnaImageTiles, IXnaLazyBufferedDrawables
    {
        /// <summary>
        /// The two triangles of a quad whose corners are stored NW, NE, SW, SE (0..3): NW-SW-NE and
        /// SW-SE-NE. The constructor seeds these six values at the start of indices, and Clear
        /// seeds them again, so every quad tile can draw them from StartIndex 0 with its own
        /// StartVertex as base.
        /// </summary>
        private static readonly int[] Indices;
        private static readonly VertexInputLayout VertexInputLayout;

        /// <summary>
        /// Shared by all tiles. Grid tiles append indices that count from their own first vertex,
        /// not from the start of the whole vertex list.
        /// </summary>
        private readonly XnaCollection<int> indices;
        private readonly List<IndexedTexture> textures;
        private readonly XnaCollection<VertexPositionTexture> vertices;
        /// <summary>
        /// Stay null until CreateResources runs with at least one vertex, and become null again
        /// after Clear or DestroyResources.
        /// </summary>
        private Buffer<int> indexBuffer;
        private Buffer<VertexPositionTexture> vertexBuffer;

        static XnaImageTiles()
        {
            Indices = new[] { 0, 2, 1, 2, 3, 1 };
            VertexInputLayout = VertexInputLayout.New<VertexPositionTexture>(0);
        }

        internal XnaImageTiles([NotNull] XnaGeometryLayer geometryLayer)
        {
            indices = new XnaCollection<int>(512, Indices);
            textures = new List<IndexedTexture>();
            vertices = new XnaCollection<VertexPositionTexture>(512);

            if (geometryLayer == null)
                throw new ArgumentNullException(@"geometryLayer");

            GeometryLayer = geometryLayer;
        }

        //
        // Summary:
        //     Gets the number of textures indexed by this instance.
        //
        // Remarks:
        //     The returned positive value is unsigned.  The type is signed for CLS compliance.
        public Int32 Count
        {
            get { lock (SyncRoot) return textures.Count; }
        }

        //
        // Summary:
        //     The geometry layer hosting this drawable.
        [NotNull]
        internal XnaGeometryLayer GeometryLayer { get; }

        #region IXnaImageTiles Member

        //
        // Summary:
        //     Adds an image tile to be drawn to the layer.
        //
        // Parameters:
        //   imageTile:
        //     The image tile to be added.
        //   options:
        //     Options used during drawable creation.
        public void Add([NotNull] ImageTile imageTile, [NotNull] XnaDrawableOptions options)
        {
            // When no texture is returned, the tile is ignored and no vertices, indices or texture
            // entry are added.
            var texture = XnaTextures.Create(imageTile?.Texture);
            if (texture != null)
            {
                // The composer may be null, in which case AddVertices builds only the render
                // geometry.
                var composer = options.OctreeComposer.Value;
                lock (SyncRoot)
                {
                    // IndexedTexture is a struct, so this returned copy gets its texture before it
                    // is stored in textures.
                    var indexedTexture = AddVertices(imageTile, composer);
                    indexedTexture.Texture = texture;
                    textures.Add(indexedTexture);
                    // Marks the lists as changed since the GPU buffers were last built from them.
                    IsDirty = true;
                }
            }
        }

        #endregion

        #region IXnaDrawables Member

        //
        // Summary:
        //     Binds this instance to the specified drawable.
        //
        // Parameters:
        //   drawable:
        //     A reference to the drawable.
        public void Bind([NotNull] IXnaDrawable drawable)
        {
            // this is currently a NOP
        }

        //
        // Summary:
        //     Release render resources and clear all contained drawable bindings.
        public void Clear()
        {
            lock (SyncRoot)
            {
                if (vertexBuffer != null)
                {
                    vertexBuffer.Dispose();
                    vertexBuffer = null;
                }
                if (indexBuffer != null)
                {
                    indexBuffer.Dispose();
                    indexBuffer = null;
                }
                // Each tile's texture goes back to XnaTextures, matching the Create call in Add.
                textures.ForEach(t => XnaTextures.Release(t.Texture));
                textures.Clear();
                vertices.Clear();
                indices.Clear();
                // Restores the six shared quad indices so that quad tiles added later can still
                // draw from StartIndex 0.
                indices.AddRange(Indices);
            }
        }

        //
        // Summary:
        //     Release render resources and clear all contained drawable bindings and dispose
        //     those disposable whose last binding is removed by this operation.
        public void ClearAndDispose()
        {
            // Has the same effect as Clear, because this instance keeps no drawable bindings.
            Clear();
        }

        //
        // Summary:
        //     Clear all contained drawable bindings and release render resources.
        public void ClearAndUnbind()
        {
            Clear();
        }

        //
        // Summary:
        //     Performs application-defined tasks associated with freeing, releasing, or resetting
        //     unmanaged resources.
        public void Dispose()
        {
            Clear();
        }

        #endregion

        #region Methods

        //
        // Summary:
        //     Draws this instance, possibly using a device-specific a pipeline
        //
        // Parameters:
        //   renderViewport:
        //     Device independent canvas description.
        //   graphicsDevice:
        //     A reference to the device.
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
                throw new ArgumentNullException(@"renderViewport");

            if (graphicsDevice == null)
                throw new ArgumentNullException(@"graphicsDevice");

            lock (SyncRoot)
            {
                // Nothing is drawn before CreateResources has produced an index buffer.
                if (textures.Count > 0 && indexBuffer != null)
                {
                    var effect = renderViewport.Effect;
                    // Culling is off so tiles show from either side. Point-clamp sampling, a
                    // texture scale of 1 and a white diffuse color keep the texture untinted.
                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                    try
                    {
                        effect.SetFillModeSolidDepthOffset();
                        effect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
                        effect.TextureScale = 1f;
                        effect.Material.SetDiffuseColor(Vector4.One);
                        graphicsDevice.SetBlendState(graphicsDevice.BlendStates.Default);
                        graphicsDevice.SetVertexBuffer(vertexBuffer);
                        graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                        // The second argument selects 32-bit indices, which matches Buffer<int>.
                        graphicsDevice.SetIndexBuffer(indexBuffer, true);

                        for (var i = 0; i < textures.Count; ++i)
                            if (textures[i].Texture != null)
                            {
                                effect.Texture = textures[i].Texture;
                                effect.Apply(RenderEffectTechnique.Mesh);
                                // Draws IndexCount indices from StartIndex, each offset by
                                // StartVertex. For example, a quad tile added after another quad
                                // tile draws indices 0..5 with base vertex 4, which reaches
                                // vertices 4..7.
                                renderViewport.DrawIndexed(
                                    PrimitiveType.TriangleList, textures[i].IndexCount, textures[i].StartIndex,
                                    textures[i].StartVertex);
                            }
                    }
                    finally
                    {
                        // Runs even when drawing throws: it resets the depth offset and diffuse
                        // color and sets the alpha blend state.
                        effect.ResetDepthOffset();
                        effect.Material.RestoreDiffuseColor();
                        graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
                    }
                }
            }
        }

        //
        // Summary:
        //     Unbinds the specified drawable from this instance.
        //
        // Parameters:
        //   drawable:
        //     Drawable to unbind.
        //
        // Returns:
        //     true if the specified drawable was used by this instance, otherwise false.
        public Boolean Unbind(IXnaDrawable drawable)
        {
            // this is currently a NOP
            return false;
        }

        /// <summary>
        /// Tiles are not tracked as drawables, so every remove variant returns false.
        /// </summary>
        Boolean IXnaDrawables.Remove(IXnaDrawable drawable)
        {
            return false;
        }

        Boolean IXnaDrawables.RemoveAndDispose(IXnaDrawable drawable)
        {
            return false;
        }

        Boolean IXnaDrawables.RemoveAndUnbind(IXnaDrawable drawable)
        {
            return false;
        }

        protected override void CreateResources([NotNull] GraphicsDevice graphicsDevice)
        {
            // Without vertices no buffers are made, and Draw then skips because indexBuffer stays
            // null. The index array always includes the seeded quad indices.
            if (vertices.Count > 0)
            {
                indexBuffer = Buffer.New(graphicsDevice, indices.ToArray(), BufferFlags.IndexBuffer);
                vertexBuffer = Buffer.New(graphicsDevice, vertices.ToArray(), BufferFlags.VertexBuffer);
            }
        }

        /// <summary>
        /// Only the GPU buffers are released. Vertices, indices and textures stay, so
        /// CreateResources can rebuild the same buffers.
        /// </summary>
        protected override void DestroyResources([NotNull] GraphicsDevice graphicsDevice)
        {
            if (vertexBuffer != null)
            {
                vertexBuffer.Dispose();
                vertexBuffer = null;
            }
            if (indexBuffer != null)
            {
                indexBuffer.Dispose();
                indexBuffer = null;
            }
        }

        /// <summary>
        /// Does nothing on freezing, so the CPU-side vertex and index lists are kept.
        /// </summary>
        protected override void Frozen()
        {
        }

        /// <summary>
        /// Appends one tile's vertices and returns its draw range without a texture. StartVertex is
        /// the vertex count before the append, and the tile's indices number its vertices from 0.
        /// </summary>
        private IndexedTexture AddVertices(ImageTile imageTile, OctreeComposer<StyledShape> composer)
        {
            var indexedTexture = new IndexedTexture();
            indexedTexture.StartVertex = vertices.Count;

            var point = new Vector3();
            var grid = imageTile.Grid;
            // The grid path needs at least two rows, at least two columns and more than four
            // points. A 2x2 grid therefore uses the corner path, while a 3x2 grid (6 points) takes
            // this one.
            if (grid != null && grid.GetLength(0) > 1 && grid.GetLength(1) > 1 && grid.GetLength(0)*grid.GetLength(1) > 4)
            {
                // Grid indices are appended after all existing ones, so this tile's range starts
                // at the current count.
                indexedTexture.StartIndex = indices.Count;

                var width = grid.GetLength(1);
                var height = grid.GetLength(0);
                // Texture coordinates run from 0 to 1 across the grid. For example, width 3 gives
                // dx 0.5 and U values 0, 0.5 and 1 in each row.
                var dx = 1f/(width - 1);
                var dy = 1f/(height - 1);
                var texturePoint = new Vector2(0, 0);
                var vertexCount = 0;
                var geometryList = new List<IPoint3>(width*height);
                var indexedTriangleList = new List<IndexedTriangle>(width*height/2);
                for (var j = 0; j < height; ++j)
                {
                    for (var i = 0; i < width; ++i)
                    {
                        // Keeps the untransformed grid points in the same row-major order as the
                        // vertex numbers, so composer triangles refer to matching points.
                        geometryList.Add(grid[j, i]);

                        grid[j, i].ToVector3(GeometryLayer.DrawTransformation, ref point);
                        // Every grid point gets a vertex, even one whose Z is NaN, so a point's
                        // vertex number is always j*width + i.
                        vertices.Add(new VertexPositionTexture(point, texturePoint));
                        texturePoint.X += dx;

                        // Each cell's top-left point emits up to two triangles. The last row and
                        // the last column have no cell below or to the right of them.
                        if (j < height - 1 && i < width - 1)
                        {
                            // A triangle is kept only if none of its three corners has a NaN Z.
                            // The corner order (top-left, below, right) matches the quad pattern
                            // in Indices. With width 4, cell (0,0) uses vertices 0, 4, 1 and then
                            // 4, 5, 1.
                            if (!double.IsNaN(grid[j, i].GetZ()) && !double.IsNaN(grid[j + 1, i].GetZ()) &&
                                !double.IsNaN(grid[j, i + 1].GetZ()))
                            {
                                indices.Add(vertexCount);
                                indices.Add(vertexCount + width);
                                indices.Add(vertexCount + 1);
                                indexedTriangleList.Add(new IndexedTriangle(vertexCount, vertexCount + width,
                                    vertexCount + 1));
                            }
                            if (!double.IsNaN(grid[j + 1, i].GetZ()) && !double.IsNaN(grid[j + 1, i + 1].GetZ()) &&
                                !double.IsNaN(grid[j, i + 1].GetZ()))
                            {
                                indices.Add(vertexCount + width);
                                indices.Add(vertexCount + width + 1);
                                indices.Add(vertexCount + 1);
                                indexedTriangleList.Add(new IndexedTriangle(vertexCount + width,
                                    vertexCount + width + 1, vertexCount + 1));
                            }
                        }
                        ++vertexCount;
                    }
                    // U goes back to 0 at the start of each row, and V advances by dy.
                    texturePoint.X = 0f;
                    texturePoint.Y += dy;
                }
                // The composer receives the same triangles, paired with the untransformed grid
                // points.
                if (composer != null)
                {
                    foreach (var triangle in indexedTriangleList)
                        composer.Add(geometryList, triangle);
                }
                // Counts only the indices appended for this tile. If every triangle was dropped
                // because of NaN, the count is 0 and the tile draws nothing.
                indexedTexture.IndexCount = indices.Count - indexedTexture.StartIndex;
            }
            else
            {
                // On the corner path, vertices are stored NW, NE, SW, SE with texture corners
                // (0,0), (1,0), (0,1), (1,1), which is the order Indices expects.
                imageTile.NW.ToVector3(GeometryLayer.DrawTransformation, ref point);
                vertices.Add(new VertexPositionTexture(point, new Vector2(0, 0)));
                imageTile.NE.ToVector3(GeometryLayer.DrawTransformation, ref point);
                vertices.Add(new VertexPositionTexture(point, new Vector2(1, 0)));
                imageTile.SW.ToVector3(GeometryLayer.DrawTransformation, ref point);
                vertices.Add(new VertexPositionTexture(point, new Vector2(0, 1)));
                imageTile.SE.ToVector3(GeometryLayer.DrawTransformation, ref point);
                vertices.Add(new VertexPositionTexture(point, new Vector2(1, 1)));
                if (composer != null)
                {
                    var geometryList = new List<IPoint3> { imageTile.NW, imageTile.NE, imageTile.SW, imageTile.SE };
                    var indexedTriangleList = new List<IndexedTriangle>();
                    // The composer triangles reuse the Indices pattern against the untransformed
                    // corners.
                    indexedTriangleList.Add(new IndexedTriangle(Indices[0], Indices[1], Indices[2]));
                    indexedTriangleList.Add(new IndexedTriangle(Indices[3], Indices[4], Indices[5]));
                    foreach (var triangle in indexedTriangleList)
                        composer.Add(geometryList, triangle);
                }
                // No indices are appended here; the tile uses the six shared quad indices at the
                // start of the index list.
                indexedTexture.StartIndex = 0;
                indexedTexture.IndexCount = 6;
            }
            return indexedTexture;
        }

        #endregion Methods

        #region Nested types

        /// <summary>
        /// Draw range of one tile: IndexCount indices starting at StartIndex, read relative to the
        /// base vertex StartVertex.
        /// </summary>
        private struct IndexedTexture
        {
            public Texture2D Texture;
            public Int32 IndexCount;
            public Int32 StartIndex;
            public Int32 StartVertex;
        }

        #endregion
    }
}
