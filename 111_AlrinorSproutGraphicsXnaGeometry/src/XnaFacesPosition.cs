/*
 * Turns triangle sources into a flat list of position-only vertices and draws them as a triangle
 * list in one diffuse color. Add takes each triangle whose three corners are all set, moves it
 * through the layer's draw transformation into three consecutive vertices, and also hands it to an
 * optional octree composer. Draw renders the buffers exposed by VertexBuffers, with an optional
 * wireframe overlay pass before the main pass. Add and Draw both lock SyncRoot, so they never
 * overlap on one instance, and Frozen empties the local vertex list.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Extensions;
    using SharpDX;
    using SharpDX.Direct3D11;
    using SharpDX.Toolkit.Graphics;
    using Utility;
    using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;


    internal sealed class XnaFacesPosition : XnaMultiBufferedDrawable<VertexPosition>, IXnaFaces
    {
        /// <summary>
        /// One input layout for VertexPosition in slot 0, built once by the static constructor and
        /// shared by every instance.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout;
        private readonly Vector4 diffuseColor;
        private readonly RasterizerState rasterizerState;
        private readonly XnaCollection<VertexPosition> vertices;
        private readonly XnaGeometryLayer geometryLayer;
        /// <summary>
        /// Null until an Add call supplies a wireframe color. A later call without one keeps the
        /// earlier color, so once set, the overlay stays on.
        /// </summary>
        private Vector4? wireframeColor;

        static XnaFacesPosition()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPosition>(0);
        }

        /// <summary>
        /// The color becomes a vector here and is used for every solid pass. The rasterizer state
        /// sets the main pass's fill and culling, and it decides whether the extra wireframe pass
        /// is needed.
        /// </summary>
        public XnaFacesPosition(XnaGeometryLayer geometryLayer, Color color, RasterizerState rasterizerState)
        {
            this.vertices = new XnaCollection<VertexPosition>(4096);
            if (geometryLayer is null)
            {
                throw new ArgumentNullException(nameof(geometryLayer));
            }
            if (rasterizerState is null)
            {
                throw new ArgumentNullException(nameof(rasterizerState));
            }
            this.geometryLayer = geometryLayer;
            this.diffuseColor = color.ToVector4();
            this.rasterizerState = rasterizerState;
        }

        public XnaGeometryLayer GeometryLayer => this.geometryLayer;

        protected override IEnumerable<XnaCollection<VertexPosition>> Vertices
        {
            get
            {
                yield return this.vertices;
            }
        }

        public void Add(IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (containsTriangles is null)
            {
                throw new ArgumentNullException(nameof(containsTriangles));
            }
            if (style is null)
            {
                throw new ArgumentNullException(nameof(style));
            }
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            lock (this.SyncRoot)
            {
                if (options.WireframeColor != null)
                {
                    this.wireframeColor = options.WireframeColor;
                }
                // The composer may be null, and Compose then records nothing.
                var octreeComposer = options.OctreeComposer.Value;
                // Only a TinMesh gives its whole triangles to the composer; other sources give
                // just their edges.
                bool includeFaces = containsTriangles is TinMesh;
                // These three vertices are refilled by ref for each triangle and then appended, so
                // there are three entries per triangle, in corner order A, B, C.
                VertexPosition vertexA = new VertexPosition();
                VertexPosition vertexB = new VertexPosition();
                VertexPosition vertexC = new VertexPosition();
                XnaDrawTransformation transformation = this.GeometryLayer.DrawTransformation;
                // A triangle with any null corner is skipped entirely, neither composed nor
                // stored. For example, 10 triangles with one incomplete give 27 vertices.
                foreach (Triangle triangle in containsTriangles.GetTriangles().Where(t => !(t.A is null) && !(t.B is null) && !(t.C is null)))
                {
                    XnaFacesPosition.Compose(octreeComposer, true, includeFaces, triangle);
                    triangle.ToVector3(transformation, ref vertexA.Position, ref vertexB.Position, ref vertexC.Position);
                    this.vertices.Add(vertexA);
                    this.vertices.Add(vertexB);
                    this.vertices.Add(vertexC);
                }
                // IsDirty becomes true whenever the list holds vertices and false when it is
                // empty, even if it was true before.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport is null)
            {
                throw new ArgumentNullException(nameof(renderViewport));
            }
            if (graphicsDevice is null)
            {
                throw new ArgumentNullException(nameof(graphicsDevice));
            }
            lock (this.SyncRoot)
            {
                if (!this.Empty)
                {
                    IXnaRenderEffect effect = renderViewport.Effect;
                    try
                    {
                        graphicsDevice.SetVertexInputLayout(XnaFacesPosition.VertexInputLayout);
                        effect.VertexColorEnabled = false;
                        effect.TextureEnabled = false;
                        // The overlay runs only when a wireframe color is set and the main
                        // rasterizer state is not already wireframe, since the main pass would
                        // then draw the same lines.
                        if (this.wireframeColor.HasValue && rasterizerState.Description.FillMode != FillMode.Wireframe)
                        {
                            try
                            {
                                effect.Material.SetDiffuseColor(this.wireframeColor.Value);
                                effect.Apply();
                                // The same buffers are drawn again in wireframe with no culling,
                                // so every triangle edge is outlined in the overlay color.
                                graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
                                foreach (Buffer<VertexPosition> vertexBuffer in this.VertexBuffers)
                                {
                                    graphicsDevice.SetVertexBuffer(vertexBuffer);
                                    // ElementCount counts vertices, three per triangle, so a
                                    // buffer of 300 vertices draws 100 triangles.
                                    renderViewport.Draw(PrimitiveType.TriangleList, vertexBuffer.ElementCount, 0);
                                }
                            }
                            finally
                            {
                                // This puts the material back before the solid pass sets its own
                                // color, even if the overlay throws.
                                effect.Material.RestoreDiffuseColor();
                            }
                        }
                        // This adjusts the effect for the solid pass based on the rasterizer
                        // state. The outer finally resets the depth offset whatever happens.
                        XnaExtensions.SetFillModeSolidDepthOffset(effect, rasterizerState);
                        effect.Material.SetDiffuseColor(this.diffuseColor);
                        effect.Apply();
                        graphicsDevice.SetRasterizerState(rasterizerState);
                        foreach (Buffer<VertexPosition> vertexBuffer in this.VertexBuffers)
                        {
                            graphicsDevice.SetVertexBuffer(vertexBuffer);
                            renderViewport.Draw(PrimitiveType.TriangleList, vertexBuffer.ElementCount, 0);
                        }
                    }
                    finally
                    {
                        XnaExtensions.ResetDepthOffset(effect);
                        effect.Material.RestoreDiffuseColor();
                    }
                }
            }
        }

        /// <summary>
        /// Records a triangle for the octree: the whole triangle when includeFaces is set, and each
        /// of its line segments when includeWireframe is set. With a null composer, or with both
        /// flags false, nothing is added.
        /// </summary>
        internal static void Compose(OctreeComposer<StyledShape> composer, bool includeWireframe, bool includeFaces, Triangle triangle)
        {
            if (composer != null)
            {
                if (includeFaces)
                {
                    composer.Add(triangle);
                }
                if (includeWireframe)
                {
                    foreach (LineSegment lineSegment in triangle.GetLineSegments())
                    {
                        composer.Add(lineSegment);
                    }
                }
            }
        }

        /// <summary>
        /// Drops only the CPU-side vertex list; the buffers exposed by VertexBuffers are not
        /// touched here.
        /// </summary>
        protected override void Frozen()
        {
            this.vertices.Clear();
        }
    }
}
