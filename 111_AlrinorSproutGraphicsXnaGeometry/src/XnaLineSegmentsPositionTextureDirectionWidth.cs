/*
 * Collects line segments as vertices that carry a position, texture coordinates, a direction and a
 * width, and draws them in one diffuse color with a stroke pattern texture. Add runs each segment
 * through the layer's draw transformation, registers it with an optional octree composer, and
 * appends its vertices while a running line length is carried from segment to segment. It also
 * stores the style's stroke pattern, which Draw uses to choose a texture, a sampler and a texture
 * scale for the shared effect before drawing each vertex buffer. Add and Draw both lock SyncRoot,
 * and Frozen clears the CPU-side vertices.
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
    internal sealed class XnaLineSegmentsPositionTextureDirectionWidth : XnaMultiBufferedDrawable<VertexPositionTextureDirectionWidth>,
                                                                         IXnaLineSegments
    {
        /// <summary>
        /// Built once in the static constructor and bound by Draw before the buffers are drawn.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout;

        private readonly Vector4 diffuseColor;

        private readonly XnaCollection<VertexPositionTextureDirectionWidth> vertices = new XnaCollection<VertexPositionTextureDirectionWidth>(4096);

        /// <summary>
        /// Overwritten by every Add call, so the whole drawable is drawn with the pattern of the
        /// most recent style.
        /// </summary>
        private int strokePattern;

        /// <summary>
        /// When non-empty, this takes precedence over strokePattern in Draw.
        /// </summary>
        private string strokePatternDefinition;

        public XnaLineSegmentsPositionTextureDirectionWidth(XnaGeometryLayer geometryLayer, Color color)
        {
            if(geometryLayer == null) throw new ArgumentNullException(nameof(geometryLayer));

            this.GeometryLayer = geometryLayer;

            this.diffuseColor = color.ToVector4();
        }

        public XnaGeometryLayer GeometryLayer { get; }

        public bool IsWireframe { get; set; }

        protected override IEnumerable<XnaCollection<VertexPositionTextureDirectionWidth>> Vertices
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

            lock (this.SyncRoot)
            {
                // The composer is optional: when Value is null, segments are only turned into
                // vertices.
                var octreeComposer = options.OctreeComposer.Value;

                var start = new Vector3();
                var end = new Vector3();

                var drawTransformation = this.GeometryLayer.DrawTransformation;

                var lineThickness = style.LineThickness;
                // Running length passed by ref to every Append; it starts at zero on each Add
                // call, so the value carries across the segments of one call but not between
                // calls.
                var lengthOfApproximatedLine = 0.0f;

                this.strokePattern = style.StrokePattern;
                this.strokePatternDefinition = style.StrokePatternDefinition;

                foreach (var lineSegment in lineSegments)
                {
                    octreeComposer?.Add(lineSegment);

                    // start and end are reused on every pass and filled by ref with the
                    // transformed endpoints.
                    lineSegment.ToVector3(drawTransformation, ref start, ref end);

                    VertexPositionTextureDirectionWidth.Append(start, end, lineThickness, ref lengthOfApproximatedLine, this.vertices);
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
                    // A null or empty definition string falls back to the numeric pattern;
                    // otherwise the definition chooses the texture.
                    var strokePatternTexture2D = string.IsNullOrEmpty(this.strokePatternDefinition) ? XnaStrokePatternTextures.Instance.FromStrokePattern(this.strokePattern) : XnaStrokePatternTextures.Instance.FromStrokePatternDefinition(this.strokePatternDefinition);

                    renderEffect.Material.SetDiffuseColor(this.diffuseColor);
                    renderEffect.VertexColorEnabled = false;
                    renderEffect.TextureEnabled = true;
                    renderEffect.Texture = strokePatternTexture2D;
                    renderEffect.TextureSampler = XnaStrokePatternTextures.Instance.Sampler(graphicsDevice);
                    // The scale depends on the texture and the current viewport, so it is computed
                    // again on every draw.
                    renderEffect.TextureScale = strokePatternTexture2D.ToTextureScale(renderViewport);
                    renderEffect.Apply(RenderEffectTechnique.Line);

                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                    
                    foreach (var vertexBuffer in this.VertexBuffers)
                    {
                        graphicsDevice.SetVertexBuffer(vertexBuffer);

                        renderViewport.Draw(VertexPositionTextureDirectionWidth.PrimitiveType, vertexBuffer.ElementCount, 0);
                    }
                }
                finally
                {
                    // The effect is shared with other drawables, so the color is restored and
                    // texturing is turned off even when a draw call throws; otherwise later
                    // untextured drawables would pick up this stroke texture.
                    renderEffect.Material.RestoreDiffuseColor();
                    renderEffect.TextureEnabled = false;
                }
            }
        }

        protected override void Frozen()
        {
            // Only the CPU-side vertex list is cleared here; VertexBuffers is left as it is.
            vertices.Clear();
        }

        static XnaLineSegmentsPositionTextureDirectionWidth()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPositionTextureDirectionWidth>();
        }
    }
}
