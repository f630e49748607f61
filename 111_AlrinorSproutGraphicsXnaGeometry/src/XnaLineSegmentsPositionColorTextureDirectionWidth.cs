/*
 * Collects line segments as vertices that carry position, color, texture coordinate, direction and
 * width, and draws them with a stroke-pattern texture. Add holds the shared SyncRoot lock while it
 * works. It transforms each segment through the geometry layer's draw transformation and chooses
 * the end colors. It then passes both ends, with the style's line thickness, to
 * VertexPositionColorTextureDirectionWidth.Append, which writes the vertices and advances the
 * running distance z. Draw, under the same lock, picks the stroke texture, sets up the viewport's
 * effect and draws each base vertex buffer with the primitive type the vertex type declares.
 * Frozen empties the vertex collection.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;

using Alrinor.Sprout.Utility.Collections;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    /// <summary>
    ///   Provides a drawable representing collection of line segments (<see cref = "LineSegment" />).
    /// </summary>
    internal sealed class XnaLineSegmentsPositionColorTextureDirectionWidth : XnaMultiBufferedDrawable<VertexPositionColorTextureDirectionWidth>, IXnaLineSegments
    {
        #region Fields

        /// <summary>
        /// Created by the static constructor at the end of the class and set on the device before
        /// the buffers are drawn.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout;
        /// <summary>
        /// Holds vertices in the layout Append produces; Append, not this class, decides how many
        /// vertices each segment adds.
        /// </summary>
        private readonly XnaCollection<VertexPositionColorTextureDirectionWidth> vertices;

        /// <summary>
        /// Every Add call overwrites these stroke fields, so the whole collection is drawn with the
        /// pattern of the last style added.
        /// </summary>
        private int strokePattern;
        private string strokePatternDefinition;

        #endregion

        private readonly XnaGeometryLayer geometryLayer;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "XnaLineSegmentsPositionColorTextureDirectionWidth" /> class.
        /// </summary>
        /// <param name = "geometryLayer">The geometry layer.</param>
        public XnaLineSegmentsPositionColorTextureDirectionWidth(XnaGeometryLayer geometryLayer)
            : this(geometryLayer, 4096)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref = "XnaLineSegmentsPositionColorTextureDirectionWidth" /> class.
        /// </summary>
        /// <param name = "geometryLayer">The geometry layer.</param>
        /// <param name = "chunkSizeVertices">The number of vertices, each chunk of the underlying collection may contain.</param>
        public XnaLineSegmentsPositionColorTextureDirectionWidth(XnaGeometryLayer geometryLayer, Int32 chunkSizeVertices)
        {
            // Checked before the collection is created, so a null layer throws without allocating
            // it.
            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
            // chunkSizeVertices is passed unchanged to the collection; the one-argument
            // constructor supplies 4096.
            this.vertices = new XnaCollection<VertexPositionColorTextureDirectionWidth>(chunkSizeVertices);
        }

        #region IXnaGraphicsLineSegmentCollection Members

        /// <summary>
        ///   Gets the drawing layer, this object belongs to. May not be <c>null</c>.
        /// </summary>
        /// <value>The drawing layer.</value>
        public XnaGeometryLayer GeometryLayer
        {
            get
            {
                return this.geometryLayer;
            }
        }

        /// <summary>
        /// When set, Draw skips this drawable for any viewport where the geometry layer reports
        /// wireframe as disabled.
        /// </summary>
        public bool IsWireframe { get; set; }

        #endregion

        #region IXnaLineSegmentCollection Members

        /// <summary>
        ///   Adds lines to the collection.
        /// </summary>
        /// <param name = "lineSegments">The line segments which to add.</param>
        /// <param name = "style">The style, in which the lines where drawn.</param>
        /// <param name = "options">The options, which apply for line segment caching.</param>
        public void Add(IEnumerable<LineSegment> lineSegments, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (lineSegments == null)
            {
                throw new ArgumentNullException("lineSegments");
            }

            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Holding SyncRoot keeps Add from changing the vertices and stroke state while Draw
            // reads them.
            lock (this.SyncRoot)
            {
                // A null composer only skips spatial indexing; otherwise each segment is handed to
                // it as it is added.
                var octreeComposer = options.OctreeComposer.Value;

                // Reused for every segment, because ToVector3 overwrites both with the transformed
                // start and end.
                Vector3 start0 = new Vector3();
                Vector3 start1 = new Vector3();

                var drawTransformation = this.GeometryLayer.DrawTransformation;

                // The same thickness is given to both ends of every segment in this call.
                var w = style.LineThickness;

                // Running length for this call, starting at 0. It is passed by reference, so each
                // Append continues from where the previous one stopped and the stroke pattern
                // carries on across segments, even unconnected ones.
                var z = 0f;
                this.strokePattern = style.StrokePattern;
                this.strokePatternDefinition = style.StrokePatternDefinition;

                if (options.CheckForColoredItems)
                {
                    // Both ends start at the style color and are reset to it after each segment.
                    Color color0 = style.VertexColor;
                    Color color1 = style.VertexColor;

                    {
                        foreach (LineSegment item in lineSegments)
                        {
                            if (octreeComposer != null)
                            {
                                octreeComposer.Add(item);
                            }

                            item.ToVector3(drawTransformation, ref start0, ref start1);

                            // A colored segment takes precedence over colored endpoints: with one
                            // color or fewer, GetColor() colors both ends; otherwise colors 0 and
                            // 1 go to start and end.
                            var colored = item as IColored;
                            if (colored != null)
                            {
                                if (colored.ColorCount <= 1)
                                {
                                    color0 = color1 = colored.GetColor().ToColor();
                                }
                                else
                                {
                                    color0 = colored.GetColor(0).ToColor();
                                    color1 = colored.GetColor(1).ToColor();
                                }
                            }
                            else
                            {
                                // With no colored segment, each endpoint may color its own end,
                                // and an uncolored endpoint keeps the style color.
                                colored = item.Start as IColored;
                                if (colored != null)
                                {
                                    color0 = colored.GetColor().ToColor();
                                }

                                colored = item.End as IColored;
                                if (colored != null)
                                {
                                    color1 = colored.GetColor().ToColor();
                                }
                            }

                            // Per-end overload: each end gets its own color, and both get width w.
                            VertexPositionColorTextureDirectionWidth.Append(start0, color0, w, start1, color1, w, ref z, this.vertices);

                            // Reset so that one colored item's colors do not carry over to the
                            // next, uncolored one.
                            color1 = color0 = style.VertexColor;
                        }
                    }
                }
                else
                {
                    // Without color checks, one style color serves every segment through the
                    // overload that takes a single color.
                    var color = style.VertexColor;

                    foreach (LineSegment item in lineSegments)
                    {
                        if (octreeComposer != null)
                        {
                            octreeComposer.Add(item);
                        }

                        item.ToVector3(drawTransformation, ref start0, ref start1);

                        VertexPositionColorTextureDirectionWidth.Append(start0, start1, color, w, ref z, this.vertices);
                    }
                }

                // Marks the drawable dirty whenever the collection holds anything, including
                // vertices from earlier calls when this call added none.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        #endregion

        #region XnaMultiBufferedDrawable<VertexPositionColorTextureDirectionWidth> Members

        /// <summary>
        ///   Override used to provide the vertices.
        /// </summary>
        protected override IEnumerable<XnaCollection<VertexPositionColorTextureDirectionWidth>> Vertices
        {
            get
            {
                yield return this.vertices;
            }
        }

        /// <summary>
        ///   Override used to draw the vertices.
        /// </summary>
        /// <param name = "renderViewport">The render viewport.</param>
        /// <param name = "graphicsDevice">The graphics device to use.</param>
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
                // Nothing is drawn when the base reports empty, or when this is wireframe geometry
                // and the layer has wireframe turned off for this viewport.
                if (this.Empty || (this.IsWireframe && !this.GeometryLayer.IsWireframeEnabled(renderViewport)))
                {
                    return;
                }

                IXnaRenderEffect renderEffect = renderViewport.Effect;

                try
                {
                    Texture2D texture = null;

                    // A non-empty definition string takes precedence over the numeric pattern.
                    if (string.IsNullOrEmpty(this.strokePatternDefinition))
                    {
                        texture = XnaStrokePatternTextures.Instance.FromStrokePattern(this.strokePattern);
                    }
                    else
                    {
                        texture = XnaStrokePatternTextures.Instance.FromStrokePatternDefinition(this.strokePatternDefinition);
                    }

                    renderEffect.VertexColorEnabled = true;
                    renderEffect.TextureEnabled = true;

                    renderEffect.Texture = texture;
                    renderEffect.TextureSampler = XnaStrokePatternTextures.Instance.Sampler(graphicsDevice);
                    // The scale is derived from the texture and the viewport and applies on top of
                    // the length-based coordinates advanced by Append.
                    renderEffect.TextureScale = texture.ToTextureScale(renderViewport);

                    renderEffect.Apply(RenderEffectTechnique.Line);

                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                    
                    foreach (Buffer<VertexPositionColorTextureDirectionWidth> vertexBuffer in this.VertexBuffers)
                    {
                        graphicsDevice.SetVertexBuffer(vertexBuffer, 0);
                        // The primitive type is taken from the vertex type instead of the fixed
                        // LineList used by the plain line drawable; the buffer's element count is
                        // the vertex count.
                        renderViewport.Draw(VertexPositionColorTextureDirectionWidth.PrimitiveType, vertexBuffer.ElementCount, 0);
                    }
                }
                finally
                {
                    // Texturing is turned off even if drawing throws, so the viewport's shared
                    // effect is not left textured for the next drawable.
                    renderEffect.TextureEnabled = false;
                }
            }
        }

        /// <summary>
        ///   Override used to clean up resource, that are not needed anymore.
        /// </summary>
        protected override void Frozen()
        {
            // Drops the collected vertices, so a later Add starts from an empty collection.
            this.vertices.Clear();
        }

        #endregion

        /// <summary>
        ///   Initializes static members of the <see cref = "XnaLineSegmentsPositionColorTextureDirectionWidth" /> class.
        /// </summary>
        static XnaLineSegmentsPositionColorTextureDirectionWidth()
        {
            // Built once for the type: it describes the direction-width vertex in input slot 0 and
            // is shared by all instances.
            VertexInputLayout = VertexInputLayout.New<VertexPositionColorTextureDirectionWidth>(0);
        }
    }
}
