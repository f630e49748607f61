/*
 * Collects textured triangle-mesh geometry into vertex and index lists and draws it as a textured
 * or colored solid, plus an optional wireframe. Add turns a shape's points into transformed
 * vertices that carry normals and texture coordinates. At the same time it builds face indices and
 * wireframe data and gets the GPU texture, running these four jobs in parallel. All of this
 * happens under SyncRoot, which Draw also holds while it reads the colors, the texture and the
 * buffers. The overridden Indicies32 and Vertices properties return array snapshots of the two
 * lists, and Frozen clears them. Uninitialize gives the shared texture reference back to
 * XnaTextures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Buffer = SharpDX.Toolkit.Graphics.Buffer;


namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaIndexedFacesPositionNormalTexture : XnaIndexedDrawable<VertexPositionNormalTexture>, IXnaIndexedFaces
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Built once for the vertex type and shared by every instance; Draw binds it together with
        /// the vertex buffer.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionNormalTexture>(0);
        private readonly XnaCollection<int> indicies;
        private readonly XnaCollection<VertexPositionNormalTexture> vertices;
        /// <summary>
        /// Each Add sets this from the style, so the last Add decides the untextured solid color;
        /// when fully transparent, the solid pass runs only if a texture exists.
        /// </summary>
        private Vector4 faceColor;
        /// <summary>
        /// Each Add replaces this with the value from XnaTextures; when non-null, Draw takes the
        /// textured solid path instead of using faceColor.
        /// </summary>
        private Texture2D texture2D;
        /// <summary>
        /// Taken from options.WireframeColor when that is set, otherwise from the style's vertex
        /// color; a transparent value turns off the wireframe pass.
        /// </summary>
        private Vector4 vertexColor;
        private readonly XnaGeometryLayer geometryLayer;
        private readonly Texture texture;

        public XnaIndexedFacesPositionNormalTexture(XnaGeometryLayer geometryLayer, Texture texture)
        {
            // Both lists start with room for 4096 entries and grow as Add appends to them.
            indicies = new XnaCollection<int>(4096);
            vertices = new XnaCollection<VertexPositionNormalTexture>(4096);
            if (geometryLayer == null)
            {
                throw new ArgumentNullException(@"geometryLayer");
            }

            if (texture == null)
            {
                throw new ArgumentNullException(@"texture");
            }

            this.geometryLayer = geometryLayer;
            this.texture = texture;
        }

        public XnaGeometryLayer GeometryLayer
        {
            get
            {
                return geometryLayer;
            }
        }

        public Texture Texture
        {
            get
            {
                return texture;
            }
        }

        protected override int[] Indicies32
        {
            get
            {
                // Returns null instead of an empty array when nothing has been added or after
                // Frozen has cleared the list; otherwise returns a fresh copy of the current
                // contents.
                return indicies.Count <= 0 ? null : indicies.ToArray();
            }
        }

        protected override VertexPositionNormalTexture[] Vertices
        {
            get
            {
                // Follows the same null-on-empty rule as Indicies32.
                return vertices.Count <= 0 ? null : vertices.ToArray();
            }
        }

        public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (containsFaces == null)
            {
                throw new ArgumentNullException(@"containsFaces");
            }

            if (style == null)
            {
                throw new ArgumentNullException(@"style");
            }

            if (options == null)
            {
                throw new ArgumentNullException(@"options");
            }

            // Both sequences are turned into lists because the parallel tasks below read them by
            // index at the same time.
            var vertexPositions = XnaGeometryLayerImpl.AsList<IPoint3>(containsFaces.GetVertices());
            var triangles = XnaGeometryLayerImpl.AsList<IndexedTriangle>(containsFaces.GetFaces());
            // When the shape has no points or no triangles, nothing is added and IsDirty stays
            // unchanged.
            if (vertexPositions.Count == 0 || triangles.Count == 0)
            {
                return;
            }

            var imageTransform = Texture.TextureTransform;
            // Without a texture transform or an image source, no texture coordinates can be
            // computed, so the shape is skipped entirely rather than drawn untextured.
            if (imageTransform == null || Texture.Source == null)
            {
                return;
            }

            // Held while all four tasks run, so Draw never sees half-filled lists or a texture2D
            // that does not belong to the latest Add.
            lock (SyncRoot)
            {
                vertexColor = options.WireframeColor ?? style.VertexColor.ToVector4();
                faceColor = style.FaceColor.ToVector4();

                var containsWireframe = containsFaces as IContainsIndexedWireframe;
                var containsNormals = containsFaces as IContainsNormals;
                // Only TinMesh sources ask AddFaces to include faces; the flag before it is true
                // when the source has no indexed wireframe of its own.
                var includeFaces = containsFaces is TinMesh;

                // Sources without normals fall back to Undefined, which AddVertices handles in its
                // default branch.
                var normalCalculationMethod = containsNormals?.EstablishNormalCalculationMethod() ??
                                              MeshNormalCalculationMethod.Undefined;

                try
                {
                    Parallel.Invoke(
                        () =>
                        {
                            // One vertex is reused for every point. AddVertices writes its
                            // position and normal through the refs, and the callback then fills
                            // the texture coordinate from the original point and appends the
                            // vertex.
                            var vertex = new VertexPositionNormalTexture();

                            AddVertices(GeometryLayer.DrawTransformation, containsFaces, containsNormals,
                                normalCalculationMethod, vertexPositions, triangles, ref vertex.Position,
                                ref vertex.Normal, p =>
                                {
                                    p.ToTexture(imageTransform, ref vertex.TextureCoordinate);
                                    vertices.Add(vertex);
                                });
                        },
                        () =>
                        {
                            // This task receives indicies but not vertices, so the index list is
                            // built from the triangles independently of the vertex task.
                            XnaIndexedFacesPositionNormal.AddFaces(options.OctreeComposer.Value,
                                containsWireframe == null, includeFaces, normalCalculationMethod,
                                vertexPositions, triangles, indicies);
                        },
                        () =>
                        {
                            // Only the octree composer, the source's wireframe and the positions
                            // are passed in, so this task writes to neither of this object's
                            // lists.
                            XnaIndexedFacesPosition.AddWireframe(options.OctreeComposer.Value, containsWireframe,
                                vertexPositions);
                        },
                        () => { texture2D = XnaTextures.Create(Texture); });
                }
                catch (AggregateException ex)
                {
                    // A failure in one task does not stop the others and is only logged, so Add
                    // can finish with partial geometry.
                    foreach (var e in ex.Flatten().InnerExceptions)
                    {
                        Logger.Error(e);
                    }
                }
            }

            // Marks the object dirty only when vertices exist, which also covers the case where
            // the vertex task failed.
            IsDirty = vertices.Count > 0;
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            // Parameter validation
            if (renderViewport == null)
            {
                throw new ArgumentNullException(@"renderViewport");
            }

            // Parameter validation
            if (graphicsDevice == null)
            {
                throw new ArgumentNullException(@"graphicsDevice");
            }

            lock (SyncRoot)
            {
                // Returns before the effect is touched when no vertex buffer exists yet.
                if (VertexBuffer == null)
                {
                    return;
                }

                var renderEffect = renderViewport.Effect;
                try
                {
                    // Each pass needs both a visible color and the layer's switch for this
                    // viewport.
                    var anyWireframeEnabled = !vertexColor.IsTransparent() && GeometryLayer.IsWireframeEnabled(renderViewport);
                    // A texture alone is enough to make the solid pass visible, even when
                    // faceColor is transparent.
                    var anySolidEnabled = (!faceColor.IsTransparent() || texture2D != null) && GeometryLayer.IsSolidEnabled(renderViewport);

                    if (!(anyWireframeEnabled || anySolidEnabled))
                    {
                        return;
                    }

                    // Per-vertex color is off for every pass; color comes from the texture or from
                    // the material's diffuse color instead.
                    renderEffect.VertexColorEnabled = false;

                    graphicsDevice.SetVertexBuffer(VertexBuffer);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                    // The index buffer is bound as 32-bit, matching the int list exposed by
                    // Indicies32.
                    graphicsDevice.SetIndexBuffer(IndexBuffer, true);

                    if (anySolidEnabled)
                    {
                        if (texture2D != null)
                        {
                            // The depth offset applies to the textured draw only; it is reset
                            // right after that draw and again in finally.
                            renderEffect.SetFillModeSolidDepthOffset();

                            renderEffect.TextureEnabled = true;
                            renderEffect.Texture = texture2D;
                            // The texture is looked up with point sampling and clamping, at a
                            // scale of 1.
                            renderEffect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
                            renderEffect.TextureScale = 1;
                            renderEffect.Apply();

                            // The textured draw uses the default blend state, and AlphaBlend is
                            // set right after it, so the device is left with alpha blending.
                            graphicsDevice.SetBlendState(graphicsDevice.BlendStates.Default);
                            graphicsDevice.SetRasterizerState(
                                XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                            renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0, 0);
                            graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);

                            renderEffect.ResetDepthOffset();
                        }
                        else
                        {
                            renderEffect.TextureEnabled = false;
                            renderEffect.Material.SetDiffuseColor(faceColor);

                            // Lighting is on only for the untextured solid and is turned off after
                            // the draw, so the wireframe pass is unlit.
                            renderEffect.Lighting.Enable(renderViewport);

                            renderEffect.Apply();

                            graphicsDevice.SetRasterizerState(
                                XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                            renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0, 0);

                            renderEffect.Lighting.LightingEnabled = false;
                            renderEffect.Material.RestoreDiffuseColor();
                        }
                    }

                    if (anyWireframeEnabled)
                    {
                        renderEffect.TextureEnabled = false;
                        renderEffect.Material.SetDiffuseColor(vertexColor);
                        renderEffect.Apply();

                        graphicsDevice.SetRasterizerState(
                            XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
                        // Uses the same index buffer as the solid pass; the wireframe rasterizer
                        // state draws the triangles as edges.
                        renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0, 0);
                        renderEffect.Material.RestoreDiffuseColor();
                    }
                }
                finally
                {
                    // Runs even after the early return or a failed draw, so the shared effect
                    // never keeps this drawable's depth offset or diffuse color.
                    renderEffect.ResetDepthOffset();

                    renderEffect.Material.RestoreDiffuseColor();
                }
            }
        }

        public override void Uninitialize(GraphicsDevice graphicsDevice)
        {
            // Drops this instance's reference to the shared texture; Release ignores null.
            XnaTextures.Release(texture2D);

            base.Uninitialize(graphicsDevice);
        }

        /// <summary>
        /// For every vertex it produces, writes the transformed position and normal into the
        /// caller's refs and then calls vertexAction with the source point. Edged emits three
        /// vertices per complete triangle, while the other methods emit one per point, so the
        /// vertex count depends on the method.
        /// </summary>
        internal static void AddVertices(XnaDrawTransformation transformation, IContainsIndexedFaces containsFaces, IContainsNormals containsNormals, MeshNormalCalculationMethod normalCalculationMethod,
            IList<IPoint3> vertexPositions, IList<IndexedTriangle> triangles, ref Vector3 position, ref Vector3 normal, Action<IPoint3> vertexAction)
        {
            switch (normalCalculationMethod)
            {
                // Three vertices per triangle, all sharing that triangle's normal. normals must
                // hold one entry per triangle; containsNormals must be non-null here and for
                // Averaged.
                case MeshNormalCalculationMethod.Edged:
                {
                    var index = 0;

                    var normals = containsNormals.GetNormals();

                    foreach (var triangle in triangles)
                    {
                        // A triangle with any null corner emits no vertices.
                        if (vertexPositions[triangle.A] != null && vertexPositions[triangle.B] != null && vertexPositions[triangle.C] != null)
                        {
                            vertexPositions[triangle.A].ToVector3(transformation, normals[index], ref position, ref normal);
                            vertexAction(vertexPositions[triangle.A]);

                            vertexPositions[triangle.B].ToVector3(transformation, normals[index], ref position, ref normal);
                            vertexAction(vertexPositions[triangle.B]);

                            vertexPositions[triangle.C].ToVector3(transformation, normals[index], ref position, ref normal);
                            vertexAction(vertexPositions[triangle.C]);
                        }

                        // The index advances even for skipped triangles so normals stay aligned;
                        // for example, if triangle 0 is skipped, triangle 1 still uses normals[1].
                        index++;
                    }

                }
                    break;
                // Emits one vertex per point, each with its own normal, so normals needs at least
                // as many entries as vertexPositions.
                case MeshNormalCalculationMethod.Averaged:
                    {
                        var index = 0;

                        var normals = containsNormals.GetNormals();

                        foreach (var p in vertexPositions)
                        {
                            p.ToVector3(transformation, normals[index++], ref position, ref normal);
                            vertexAction(p);
                        }
                    }
                    break;

                // Covers Undefined and any other method: the normal comes from the ToVector3
                // overload that takes no normal argument.
                default:
                    {
                        foreach (var p in vertexPositions)
                        {
                            p.ToVector3(transformation, ref position, ref normal);
                            vertexAction(p);
                        }
                    }
                    break;
            }
        }

        protected override void Frozen()
        {
            // Drops the CPU-side copies; after this, Indicies32 and Vertices return null.
            vertices.Clear();
            indicies.Clear();
        }
    }
}
