/*
 * Collects a mesh's vertices and triangle indices into growable collections for one indexed
 * triangle-list drawable, and draws them as solid faces with an optional wireframe overlay. Add
 * transforms each source point through the geometry layer's draw transformation. In parallel it
 * copies the triangle indices and feeds faces or edges to the octree composer taken from the
 * options. Indicies32 and Vertices expose array snapshots of those collections, and Frozen empties
 * them. Add and Draw both take the SyncRoot lock, so a batch being added and a draw never overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using FillMode = SharpDX.Direct3D11.FillMode;
using PrimitiveType = SharpDX.Toolkit.Graphics.PrimitiveType;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaIndexedFacesPosition :
        XnaIndexedDrawable<VertexPosition>, IXnaIndexedFaces
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built once for the VertexPosition layout in slot 0 and shared by every instance; Draw
        /// binds it next to the vertex buffer.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPosition>(0);

        private readonly Vector4 diffuseColor;

        private readonly XnaCollection<int> indicies;

        private readonly RasterizerState rasterizerState;

        private readonly XnaCollection<VertexPosition> vertices;

        /// <summary>
        /// Stays null until an Add supplies a wireframe color. Later Adds without one keep the last
        /// color, and a non-null value turns on the overlay pass in Draw.
        /// </summary>
        private Vector4? wireframeColor;

        public XnaIndexedFacesPosition(
            XnaGeometryLayer geometryLayer, Color color, RasterizerState rasterizerState)
        {
            this.indicies = new XnaCollection<int>(4096);
            this.vertices = new XnaCollection<VertexPosition>(4096);
            this.GeometryLayer =
                geometryLayer ?? throw new ArgumentNullException(nameof(geometryLayer));
            // The color is converted once here and becomes the diffuse color of the solid pass in
            // Draw.
            this.diffuseColor = color.ToVector4();
            this.rasterizerState =
                rasterizerState ?? throw new ArgumentNullException(nameof(rasterizerState));
        }

        public XnaGeometryLayer GeometryLayer { get; }

        /// <summary>
        /// Each read copies the collection into a new array, and returns null rather than an empty
        /// array when nothing has been added.
        /// </summary>
        protected override int[] Indicies32 =>
            indicies.Count <= 0 ? null : indicies.ToArray();

        protected override VertexPosition[] Vertices =>
            vertices.Count <= 0 ? null : vertices.ToArray();

        public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (containsFaces == null)
            {
                throw new ArgumentNullException(nameof(containsFaces));
            }

            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            var vertexPositions =
                XnaGeometryLayerImpl.AsList(containsFaces.GetVertices());

            var triangles = XnaGeometryLayerImpl.AsList(containsFaces.GetFaces());

            // A mesh with no vertices or no faces leaves all state untouched, including the
            // wireframe color and IsDirty.
            if (vertexPositions.Count == 0 || triangles.Count == 0)
            {
                return;
            }

            lock (SyncRoot)
            {
                if (options.WireframeColor != null)
                {
                    wireframeColor = options.WireframeColor;
                }

                var containsWireframe = containsFaces as IContainsIndexedWireframe;

                var composer = options.OctreeComposer.Value;

                // Only a TinMesh has its triangles passed to the composer as faces; other meshes
                // give the composer only line segments.
                var includeFaces = containsFaces is TinMesh;

                try
                {
                    // The three actions run concurrently: one fills vertices, one fills indicies
                    // and composes faces or triangle edges, and one composes explicit wireframe
                    // segments. Triangle edges are used only when the mesh has no wireframe of its
                    // own, so the same outline is not composed from both sources.
                    Parallel.Invoke(
                        () =>
                        {
                            var drawTransformation = GeometryLayer.DrawTransformation;
                            // One struct is reused: ToVector3 writes its Position by ref and Add
                            // stores the current value, so each stored element keeps its own
                            // position.
                            var vertexPosition = new VertexPosition();
                            foreach (var point3 in vertexPositions)
                            {
                                point3.ToVector3(drawTransformation, ref vertexPosition.Position);
                                vertices.Add(vertexPosition);
                            }
                        },
                        () => AddFaces(
                            composer,
                            containsWireframe == null,
                            includeFaces,
                            vertexPositions,
                            triangles,
                            indicies),
                        () => AddWireframe(composer, containsWireframe, vertexPositions));
                }
                catch (AggregateException ae)
                {
                    // Failures from any of the three actions are logged one by one and not
                    // rethrown, so Add still returns and sets IsDirty from whatever vertices were
                    // stored.
                    foreach (var exception in ae.Flatten().InnerExceptions)
                    {
                        Logger.Error(
                            exception,
                            $"{exception.GetType().FullName} occurred while calculating transformed vertices.");
                    }
                }
            }

            // Set outside the lock, and true whenever the collection holds any vertex, including
            // vertices from earlier Adds.
            this.IsDirty = vertices.Count > 0;
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
            {
                throw new ArgumentNullException(nameof(renderViewport));
            }

            if (graphicsDevice == null)
            {
                throw new ArgumentNullException(nameof(graphicsDevice));
            }

            lock (SyncRoot)
            {
                // Without a vertex buffer there is nothing to draw, and the effect state is left
                // untouched.
                if (VertexBuffer == null)
                {
                    return;
                }

                var renderEffect = renderViewport.Effect;
                try
                {
                    graphicsDevice.SetVertexBuffer(VertexBuffer);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                    graphicsDevice.SetIndexBuffer(IndexBuffer, true);

                    renderEffect.VertexColorEnabled = false;
                    renderEffect.TextureEnabled = false;

                    // Apply wireframe.

                    if (wireframeColor != null && this.rasterizerState.Description.FillMode != FillMode.Wireframe)
                    {
                        // The overlay pass runs first, with culling off and in the wireframe
                        // color. It is skipped when this drawable's own rasterizer already uses
                        // wireframe fill, because the solid pass would then draw the same lines.
                        renderEffect.Material.SetDiffuseColor(wireframeColor.Value);

                        renderEffect.Apply();

                        graphicsDevice.SetRasterizerState(
                            XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);

                        renderViewport.DrawIndexed(
                            PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);

                        renderEffect.Material.RestoreDiffuseColor();
                    }

                    // Draw faces.

                    renderEffect.SetFillModeSolidDepthOffset(this.rasterizerState);
                    // The solid pass uses a depth offset set from this drawable's rasterizer
                    // state, together with its own diffuse color.
                    renderEffect.Material.SetDiffuseColor(this.diffuseColor);

                    renderEffect.Apply();

                    graphicsDevice.SetRasterizerState(this.rasterizerState);

                    renderViewport.DrawIndexed(
                        PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);
                }
                finally
                {
                    // These run even if a draw call throws, so the shared viewport effect never
                    // keeps this drawable's depth offset or color.
                    renderEffect.ResetDepthOffset();
                    renderEffect.Material.RestoreDiffuseColor();
                }
            }
        }

        internal static void AddFaces(
            OctreeComposer<StyledShape> composer, bool includeWireframe, bool includeFaces,
            IList<IPoint3> vertexPositions, IList<IndexedTriangle> triangles,
            XnaCollection<int> indicies)
        {
            // A triangle that touches a null vertex is skipped entirely: none of its three indices
            // is added and nothing goes to the composer. Indices are copied unchanged, so they
            // stay relative to this mesh's vertex list.
            foreach (var indexedTriangle in triangles.Where(
                t =>
                    vertexPositions[t.A] != null &&
                    vertexPositions[t.B] != null &&
                    vertexPositions[t.C] != null))
            {
                indicies.Add(indexedTriangle.A);
                indicies.Add(indexedTriangle.B);
                indicies.Add(indexedTriangle.C);

                Compose(composer, includeWireframe, includeFaces, vertexPositions, indexedTriangle);
            }
        }

        /// <summary>
        /// Adds each explicit wireframe segment whose two end vertices are both non-null. When the
        /// mesh has no wireframe source, nothing is added.
        /// </summary>
        internal static void AddWireframe(
            OctreeComposer<StyledShape> composer, IContainsIndexedWireframe containsWireframe,
            IList<IPoint3> vertexPositions)
        {
            if (containsWireframe != null)
            {
                foreach (var indexedLineSegment in containsWireframe.GetWireframe())
                {
                    var startVertex = vertexPositions[indexedLineSegment.Start];

                    var endVertex = vertexPositions[indexedLineSegment.End];

                    if (startVertex != null && endVertex != null)
                    {
                        composer.Add(new LineSegment(startVertex, endVertex));
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a composer. With includeWireframe, a triangle A,B,C yields the
        /// segments A-B, B-C and C-A, so an edge shared by two triangles is added once for each
        /// triangle.
        /// </summary>
        internal static void Compose(
            OctreeComposer<StyledShape> composer, bool includeWireframe, bool includeFaces, IList<IPoint3> vertices,
            IndexedTriangle triangle)
        {
            if (composer != null)
            {
                if (includeFaces)
                {
                    composer.Add(vertices, triangle);
                }

                if (includeWireframe)
                {
                    var vertexA = vertices[triangle.A];

                    var vertexB = vertices[triangle.B];

                    var vertexC = vertices[triangle.C];

                    composer.Add(new LineSegment(vertexA, vertexB));

                    composer.Add(new LineSegment(vertexB, vertexC));

                    composer.Add(new LineSegment(vertexC, vertexA));
                }
            }
        }

        /// <summary>
        /// Drops the CPU-side copies; after this, Indicies32 and Vertices return null.
        /// </summary>
        protected override void Frozen()
        {
            vertices.Clear();
            indicies.Clear();
        }
    }
}
