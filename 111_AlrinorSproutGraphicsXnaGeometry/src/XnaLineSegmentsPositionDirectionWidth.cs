/*
 * Collects line segments as vertices that carry a position, a direction and a width, and draws
 * them in one flat diffuse color with the Line technique. Add runs each segment through the
 * layer's draw transformation, registers it with an optional octree composer and appends its
 * vertices to one collection, which the Vertices property hands to the multi-buffered base class.
 * Draw then sets up the viewport's shared effect, binds the vertex layout and draws every vertex
 * buffer in VertexBuffers. Add and Draw both lock SyncRoot, and Frozen clears the CPU-side
 * vertices.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Utility.Collections;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Buffer = SharpDX.Toolkit.Graphics.Buffer;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaLineSegmentsPositionDirectionWidth : XnaMultiBufferedDrawable<VertexPositionDirectionWidth>,
                                                                  IXnaLineSegments
    {
        /// <summary>
        /// Built once in the static constructor from the vertex type and shared by all instances;
        /// Draw binds it before drawing the buffers.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout;

        private readonly Vector4 diffuseColor;

        /// <summary>
        /// CPU-side vertex store with an initial capacity of 4096; Add appends to it and Frozen
        /// clears it.
        /// </summary>
        private readonly XnaCollection<VertexPositionDirectionWidth> vertices = new XnaCollection<VertexPositionDirectionWidth>(4096);

        public XnaLineSegmentsPositionDirectionWidth(XnaGeometryLayer geometryLayer, Color color)
        {
            if(geometryLayer == null) throw new ArgumentNullException(nameof(geometryLayer));

            this.GeometryLayer = geometryLayer;

            // Converted once here; Draw hands it to the shared effect as the diffuse color.
            this.diffuseColor = color.ToVector4();
        }

        public XnaGeometryLayer GeometryLayer { get; }

        public bool IsWireframe { get; set; }

        protected override IEnumerable<XnaCollection<VertexPositionDirectionWidth>> Vertices
        {
            get
            {
                yield return this.vertices;
            }
        }

        public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if(lineSegments == null) throw new ArgumentNullException(nameof(lineSegments));
            if(style == null) throw new ArgumentNullException(nameof(style));
            if(options == null) throw new ArgumentNullException(nameof(options));

            // Draw takes the same lock, so vertices are not appended while a draw is running.
            lock (this.SyncRoot)
            {
                var octreeComposer = options.OctreeComposer.Value;

                var start = new Vector3();
                var end = new Vector3();

                var drawTransformation = this.GeometryLayer.DrawTransformation;

                var lineThickness = style.LineThickness;

                foreach (var lineSegment in lineSegments)
                {
                    // The composer is optional: when Value is null, segments are only turned into
                    // vertices.
                    octreeComposer?.Add(lineSegment);

                    // start and end are reused on every pass and filled by ref with the segment's
                    // endpoints mapped through the layer's draw transformation.
                    lineSegment.ToVector3(drawTransformation, ref start, ref end);

                    VertexPositionDirectionWidth.Append(start, end, lineThickness, this.vertices);
                }

                // Stays false while the collection is empty, for example after an empty segment
                // sequence on a new instance.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if(renderViewport == null) throw new ArgumentNullException(nameof(renderViewport));
            if(graphicsDevice == null) throw new ArgumentNullException(nameof(graphicsDevice));

            lock (this.SyncRoot)
            {
                if (this.Empty) return;

                // Drawables marked as wireframe are skipped in viewports where the layer has
                // wireframe switched off.
                if (this.IsWireframe && !this.GeometryLayer.IsWireframeEnabled(renderViewport)) return;

                var renderEffect = renderViewport.Effect;

                try
                {
                    renderEffect.Material.SetDiffuseColor(this.diffuseColor);
                    // Per-vertex color and texturing are turned off so the single diffuse color
                    // paints every segment.
                    renderEffect.VertexColorEnabled = false;
                    renderEffect.TextureEnabled = false;
                    renderEffect.Apply(RenderEffectTechnique.Line);

                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);

                    foreach (var vertexBuffer in this.VertexBuffers)
                    {
                        graphicsDevice.SetVertexBuffer(vertexBuffer);

                        renderViewport.Draw(VertexPositionDirectionWidth.PrimitiveType, vertexBuffer.ElementCount, 0);
                    }
                }
                finally
                {
                    // The effect belongs to the viewport and is shared with other drawables, so
                    // the color is restored even when a draw call throws.
                    renderEffect.Material.RestoreDiffuseColor();
                }
            }
        }

        protected override void Frozen()
        {
            // Only the CPU-side vertex list is cleared here; VertexBuffers is left as it is.
            this.vertices.Clear();
        }

        static XnaLineSegmentsPositionDirectionWidth()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPositionDirectionWidth>();
        }
    }
}
