/*
 * Collects line segments as pairs of position-color-texture vertices and draws them as a line
 * list, textured with a stroke pattern. Add holds the shared SyncRoot lock while it works. It
 * transforms each segment through the geometry layer's draw transformation, picks a color for each
 * end, writes the running distance into the texture X coordinate and marks the drawable dirty.
 * Vertices hands the collection to the base class, and Draw, under the same lock, picks the stroke
 * texture, sets up the viewport's effect and issues one draw per base VertexBuffer. Frozen empties
 * the vertex collection.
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
    internal sealed class XnaLineSegmentsPositionColorTexture : XnaMultiBufferedDrawable<VertexPositionColorTexture>, IXnaLineSegments
    {
        /// <summary>
        ///   Initializes static members of the <see cref = "XnaLineSegmentsPositionColorTexture" /> class.
        /// </summary>
        static XnaLineSegmentsPositionColorTexture()
        {
            // Built once for the type: it describes VertexPositionColorTexture in input slot 0, is
            // shared by all instances, and is set on the device in Draw before the buffers are
            // drawn.
            VertexInputLayout = VertexInputLayout.New<VertexPositionColorTexture>(0);
        }

        #region Fields

        private static readonly VertexInputLayout VertexInputLayout;
        /// <summary>
        /// Holds two vertices per added segment, start then end, which is the pairing the LineList
        /// draw consumes.
        /// </summary>
        private readonly XnaCollection<VertexPositionColorTexture> vertices;

        /// <summary>
        /// Every Add call overwrites these stroke fields, so after several calls with different
        /// styles the whole collection is drawn with the last style's pattern.
        /// </summary>
        private int strokePattern;
        private string strokePatternDefinition;

        #endregion

        private readonly XnaGeometryLayer geometryLayer;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "XnaLineSegmentsPositionColorTexture" /> class.
        /// </summary>
        /// <param name = "geometryLayer">The geometry layer.</param>
        public XnaLineSegmentsPositionColorTexture(XnaGeometryLayer geometryLayer)
        {
            vertices = new XnaCollection<VertexPositionColorTexture>(4096);

            if (geometryLayer == null)
            {
                throw new ArgumentNullException("geometryLayer");
            }

            this.geometryLayer = geometryLayer;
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
        /// <param name = "lineSegments">The line segments which to add. May not be <c>null</c>.</param>
        /// <param name = "style">The style, in which the lines where drawn. May not be <c>null</c>.</param>
        /// <param name = "options">The options, which apply for line segment caching. May not be <c>null</c>.</param>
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

                var v0 = new VertexPositionColorTexture();
                var v1 = new VertexPositionColorTexture();

                // Default color for both ends: the colored branch restores it after each segment,
                // and the plain branch never changes it.
                v1.Color = v0.Color = style.VertexColor;
                
                var drawTransformation = this.GeometryLayer.DrawTransformation;

                // z is the running length along the transformed segments of this call only and
                // starts at 0 on every Add. It becomes the texture X coordinate so the stroke
                // pattern advances continuously. Example: segments (0,0,0)-(3,4,0) then
                // (10,0,0)-(10,2,0) give X values 0,5 then 5,7; the second segment continues at 5
                // although it is not connected to the first.
                var z = 0f;
                this.strokePattern = style.StrokePattern;
                this.strokePatternDefinition = style.StrokePatternDefinition;

                if (options.CheckForColoredItems)
                {
                    foreach (LineSegment item in lineSegments)
                    {
                        if (octreeComposer != null)
                        {
                            octreeComposer.Add(item);
                        }

                        // A colored segment takes precedence over colored endpoints: with one
                        // color or fewer, GetColor() colors both ends; otherwise colors 0 and 1 go
                        // to start and end.
                        var colored = item as IColored;
                        if (colored != null)
                        {
                            if (colored.ColorCount <= 1)
                            {
                                v1.Color = v0.Color = colored.GetColor().ToColor();
                            }
                            else
                            {
                                v0.Color = colored.GetColor(0).ToColor();
                                v1.Color = colored.GetColor(1).ToColor();
                            }
                        }
                        else
                        {
                            // With no colored segment, each endpoint may color its own vertex, and
                            // an uncolored endpoint keeps the style color.
                            colored = item.Start as IColored;
                            if (colored != null)
                            {
                                v0.Color = colored.GetColor().ToColor();
                            }

                            colored = item.End as IColored;
                            if (colored != null)
                            {
                                v1.Color = colored.GetColor().ToColor();
                            }
                        }

                        // Writes the transformed start and end directly into the two vertices'
                        // positions.
                        item.ToVector3(drawTransformation, ref v0.Position, ref v1.Position);

                        v0.TextureCoordinate.X = z;
                        this.vertices.Add(v0);

                        z += (v1.Position - v0.Position).Length();
                        v1.TextureCoordinate.X = z;
                        this.vertices.Add(v1);

                        // Reset so that one colored item's colors do not carry over to the next,
                        // uncolored one.
                        v1.Color = v0.Color = style.VertexColor;
                    }
                }
                else
                {
                    // Same geometry and distance steps as above, and every vertex keeps the style
                    // color.
                    foreach (LineSegment item in lineSegments)
                    {
                        if (octreeComposer != null)
                        {
                            octreeComposer.Add(item);
                        }

                        item.ToVector3(drawTransformation, ref v0.Position, ref v1.Position);

                        v0.TextureCoordinate.X = z;
                        this.vertices.Add(v0);

                        z += (v1.Position - v0.Position).Length();
                        v1.TextureCoordinate.X = z;
                        this.vertices.Add(v1);
                    }
                }

                // Marks the drawable dirty whenever the collection holds anything, including
                // vertices from earlier calls when this call added none.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        #endregion

        #region XnaMultiBufferedDrawable<VertexPositionColorTexture> Members

        /// <summary>
        ///   Override used to provide the vertices.
        /// </summary>
        protected override IEnumerable<XnaCollection<VertexPositionColorTexture>> Vertices
        {
            get
            {
                yield return this.vertices;
            }
        }

        /// <summary>
        ///   Override used to draw the vertices.
        /// </summary>
        /// <param name = "renderViewport">The render viewport. May not be <c>null</c>.</param>
        /// <param name = "graphicsDevice">The graphics device to use. May not be <c>null</c>.</param>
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
                    // the length-based X coordinates written by Add.
                    renderEffect.TextureScale = texture.ToTextureScale(renderViewport);

                    renderEffect.Apply(RenderEffectTechnique.Line);

                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                    
                    // One LineList draw per buffer, with the buffer's element count used as the
                    // vertex count.
                    foreach (Buffer<VertexPositionColorTexture> vertexBuffer in this.VertexBuffers)
                    {
                        graphicsDevice.SetVertexBuffer(vertexBuffer, 0);
                        renderViewport.Draw(PrimitiveType.LineList, vertexBuffer.ElementCount, 0);
                    }
                }
                finally
                {
                    // Texturing is turned off even if drawing throws, so the viewport's shared
                    // effect is not left textured for the next drawable; VertexColorEnabled stays
                    // set.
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
    }
}
