/*
 * Turns line segments into pairs of position-texture vertices and draws them as a line list
 * textured with a stroke pattern, with the U coordinate holding distance along the segments. Add
 * transforms each segment by the layer's draw transformation, stores the running length in U and
 * can also pass the segment to an octree composer. The single vertex collection is exposed through
 * Vertices, and Draw iterates the inherited VertexBuffers. The color is fixed at construction,
 * while the stroke pattern comes from the style of the latest Add call.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using System;
using System.Collections.Generic;
using RenderEffectTechnique = Alrinor.Sprout.Graphics.Xna.Contracts.RenderEffectTechnique;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaLineSegmentsPositionTexture : XnaMultiBufferedDrawable<VertexPositionTexture>,
        IXnaLineSegments
    {
        private static readonly VertexInputLayout VertexInputLayout;
        /// <summary>
        /// Converted once in the constructor. Draw sets it as the diffuse color and restores the
        /// previous color afterwards.
        /// </summary>
        private readonly Vector4 diffuseColor;

        private readonly XnaCollection<VertexPositionTexture> vertices;
        /// <summary>
        /// Overwritten by each Add call, so one stroke pattern applies to every segment held.
        /// </summary>
        private Int32 strokePattern;
        private String strokePatternDefinition;

        static XnaLineSegmentsPositionTexture()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPositionTexture>(0);
        }

        public XnaLineSegmentsPositionTexture([NotNull] XnaGeometryLayer geometryLayer, Color color)
        {
            vertices = new XnaCollection<VertexPositionTexture>(4096);

            if (geometryLayer == null)
                throw new ArgumentNullException(@"geometryLayer");

            GeometryLayer = geometryLayer;

            diffuseColor = color.ToVector4();
        }

        //
        // Summary:
        //     The geometry layer hosting this drawable.
        [NotNull]
        public XnaGeometryLayer GeometryLayer { get; }

        /// <summary>
        /// When true, Draw shows the segments only if the layer reports wireframe as enabled for
        /// the viewport.
        /// </summary>
        public Boolean IsWireframe { get; set; }

        protected override IEnumerable<XnaCollection<VertexPositionTexture>> Vertices
        {
            get
            {
                yield return vertices;
            }
        }

        #region IXnaLineSegments Member

        //
        // Summary:
        //     Adds a collection of line segments to be drawn to the layer.
        //
        // Parameters:
        //   lineSegments:
        //     The line segments to be added.
        //   style:
        //     The style to be applied to the line segments.
        //   options:
        //     Options used during drawable creation.
        public void Add([NotNull] IEnumerable<LineSegment> lineSegments, [NotNull] XnaShapeStyle style,
            [NotNull] XnaDrawableOptions options)
        {
            if (lineSegments == null)
                throw new ArgumentNullException(@"lineSegments");
            if (style == null)
                throw new ArgumentNullException(@"style");

            lock (SyncRoot)
            {
                // A null composer means the segments are only stored for rendering and not added
                // to the octree.
                var composer = options.OctreeComposer.Value;
                var vertex0 = new VertexPositionTexture();
                var vertex1 = new VertexPositionTexture();
                var transformation = GeometryLayer.DrawTransformation;
                // Running length, which starts again at 0 on every Add call. For example, segments
                // of length 3 and 4 get U values 0, 3 and then 3, 7, so the pattern continues from
                // one segment to the next in order.
                var x = 0f;

                strokePattern = style.StrokePattern;
                strokePatternDefinition = style.StrokePatternDefinition;

                foreach (var lineSegment in lineSegments)
                {
                    if (composer != null)
                        composer.Add(lineSegment);
                    // Both endpoints are written into the two reused vertex structs, and since Add
                    // stores structs by value each pair is copied into the collection.
                    lineSegment.ToVector3(transformation, ref vertex0.Position, ref vertex1.Position);
                    vertex0.TextureCoordinate.X = x;
                    vertices.Add(vertex0);
                    // The length is measured after transformation, so U is in drawing units.
                    x += (vertex1.Position - vertex0.Position).Length();
                    vertex1.TextureCoordinate.X = x;
                    vertices.Add(vertex1);
                }
                // Requests a rebuild only when the collection holds vertices.
                IsDirty = vertices.Count > 0;
            }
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
                if (!Empty && (!IsWireframe || GeometryLayer.IsWireframeEnabled(renderViewport)))
                {
                    var effect = renderViewport.Effect;
                    try
                    {
                        // A non-empty pattern definition takes priority over the numeric stroke
                        // pattern.
                        var strokeTexture = String.IsNullOrEmpty(strokePatternDefinition)
                            ? XnaStrokePatternTextures.Instance.FromStrokePattern(strokePattern)
                            : XnaStrokePatternTextures.Instance.FromStrokePatternDefinition(strokePatternDefinition);
                        effect.Material.SetDiffuseColor(diffuseColor);
                        effect.VertexColorEnabled = false;
                        effect.TextureEnabled = true;
                        effect.Texture = strokeTexture;
                        effect.TextureSampler = XnaStrokePatternTextures.Instance.Sampler(graphicsDevice);
                        // The scale comes from the stroke texture and the viewport, and is applied
                        // to the length-based U values.
                        effect.TextureScale = strokeTexture.ToTextureScale(renderViewport);
                        effect.Apply();

                        graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                        graphicsDevice.SetVertexInputLayout(VertexInputLayout);

                        // Each buffer is drawn as a line list of ElementCount vertices, two for
                        // each segment.
                        foreach (var buffer in VertexBuffers)
                        {
                            graphicsDevice.SetVertexBuffer(buffer);
                            renderViewport.Draw(PrimitiveType.LineList, buffer.ElementCount);
                        }
                    }
                    finally
                    {
                        // Restores the color and turns texturing off even if drawing throws.
                        effect.Material.RestoreDiffuseColor();
                        effect.TextureEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the collection yielded by Vertices when the base class calls Frozen; the buffers
        /// in VertexBuffers are not touched here.
        /// </summary>
        protected override void Frozen()
        {
            vertices.Clear();
        }

        #endregion
    }
}
