/*
 * Collects independent line segments as pairs of transformed vertex positions and draws them as a
 * line list in one diffuse colour. When marked wireframe, it draws only if the layer enables
 * wireframe for the viewport. Add and Draw both lock SyncRoot, so filling and drawing never
 * overlap, and each segment is also offered to the octree composer from the options when one is
 * set. Frozen empties the vertex collection that the base class reads through Vertices.
 */
using System;
using System.Collections.Generic;
using SharpDX;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaLineSegmentsPosition :
        XnaMultiBufferedDrawable<VertexPosition>, IXnaLineSegments
    {
        /// <summary>
        /// Built once per type for VertexPosition in input slot 0 and shared by every instance.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout;
        /// <summary>
        /// The colour comes from the constructor rather than from the vertices, because Draw turns
        /// vertex colouring off.
        /// </summary>
        private readonly Vector4 diffuseColor;
        private readonly XnaCollection<VertexPosition> vertices;
        private readonly XnaGeometryLayer geometryLayer;
        /// <summary>
        /// When set, Draw skips this drawable unless the geometry layer enables wireframe for the
        /// viewport being drawn.
        /// </summary>
        private bool isWireframe;
        
        static XnaLineSegmentsPosition()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPosition>(0);
        }
        
        public XnaLineSegmentsPosition(XnaGeometryLayer geometryLayer, Color color)
        {
            this.vertices = new XnaCollection<VertexPosition>(4096);

            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
            this.diffuseColor = color.ToVector4();
        }

        public XnaGeometryLayer GeometryLayer
        {
            get { return this.geometryLayer; }
        }

        public bool IsWireframe
        {
            get { return this.isWireframe; }
            set { this.isWireframe = value; }
        }

        protected override IEnumerable<XnaCollection<VertexPosition>> Vertices
        {
            // The single vertex collection is the only source this drawable exposes to the base
            // class.
            get { yield return this.vertices; }
        }

        public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style,
                        XnaDrawableOptions options)
        {
            if (lineSegments == null)
            {
                throw new ArgumentNullException("lineSegment");
            }

            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            lock (this.SyncRoot)
            {
                var octreeComposer = options.OctreeComposer.Value;
                // These two vertices are reused for every segment, with their positions
                // overwritten through ref before each is added.
                var start = default(VertexPosition);
                var end = default(VertexPosition);
                var drawTransformation = this.GeometryLayer.DrawTransformation;

                foreach (var lineSegment in lineSegments)
                {
                    if (octreeComposer != null)
                    {
                        octreeComposer.Add(lineSegment);
                    }

                    // Both endpoints are transformed by the layer's DrawTransformation, which is
                    // read once before the loop.
                    lineSegment.ToVector3(drawTransformation, ref start.Position, ref end.Position);

                    // Start and end are appended back to back, so vertices 2n and 2n+1 form
                    // segment n of the line list; three segments give six vertices.
                    this.vertices.Add(start);
                    this.vertices.Add(end);
                }

                // A call that adds nothing to an empty collection leaves the drawable clean.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
            {
                throw new ArgumentNullException("renderViewport");
            }

            if (graphicsDevice == null)
            {
                throw new ArgumentNullException("graphicsDevice");
            }

            lock (this.SyncRoot)
            {
                // Nothing is drawn when the drawable is empty, or when it is marked wireframe and
                // the layer disables wireframe for this viewport.
                if (this.Empty == false &&
                    (this.IsWireframe == false || this.GeometryLayer.IsWireframeEnabled(renderViewport)))
                {
                    var renderEffect = renderViewport.Effect;

                    try
                    {
                        // The effect comes from the viewport, so its diffuse colour is overridden
                        // here and restored in the finally block even if a draw call throws.
                        renderEffect.Material.SetDiffuseColor(this.diffuseColor);
                        renderEffect.VertexColorEnabled = false;
                        renderEffect.TextureEnabled = false;
                        renderEffect.Apply(RenderEffectTechnique.Line);

                        graphicsDevice.SetRasterizerState(
                            XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                        graphicsDevice.SetVertexInputLayout(XnaLineSegmentsPosition.VertexInputLayout);
                        
                        foreach (var vertexBuffer in this.VertexBuffers)
                        {
                            graphicsDevice.SetVertexBuffer(vertexBuffer);
                            // Each buffer is drawn as a LineList over all of its elements,
                            // starting at vertex 0.
                            renderViewport.Draw(
                                PrimitiveType.LineList, vertexBuffer.ElementCount, 0);
                        }
                    }
                    finally
                    {
                        renderEffect.Material.RestoreDiffuseColor();
                    }
                }
            }
        }

        /// <summary>
        /// Freezing empties this collection; Draw reads only VertexBuffers, not this collection.
        /// </summary>
        protected override void Frozen()
        {
            this.vertices.Clear();
        }
    }
}
