/*
 * Collects line segments as pairs of position-colored vertices and draws them as a line list. Add
 * converts each segment through the layer's draw transformation and picks colors from the segment,
 * its end points or the style. It appends both vertices to one shared collection and marks the
 * drawable dirty. Vertices hands that collection to the multi-buffer base, and Draw iterates the
 * base's VertexBuffers. Add and Draw both hold SyncRoot, and Frozen empties the CPU-side
 * collection.
 */
using System;
using System.Collections.Generic;
using SharpDX.Toolkit.Graphics;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media.Contracts;
using LineSegment = Alrinor.Sprout.Geometry.Shapes.LineSegment;
using RectangleF = System.Drawing.RectangleF;
using Color = SharpDX.Color;
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    sealed class
        XnaLineSegmentsPositionColor : XnaMultiBufferedDrawable<
            VertexPositionColor>, IXnaLineSegments
    {
        /// <summary>
        /// Built once for the vertex type and shared by every instance.
        /// </summary>
        static readonly VertexInputLayout VertexInputLayout =
            VertexInputLayout.New<VertexPositionColor>(0);

        readonly XnaGeometryLayer geometryLayer;

        readonly XnaCollection<VertexPositionColor>
            vertices = new XnaCollection<VertexPositionColor>(4*1024);


        public XnaLineSegmentsPositionColor(XnaGeometryLayer geometryLayer)
        {
            if (geometryLayer == null)
                throw new ArgumentNullException(nameof(geometryLayer));
            this.geometryLayer = geometryLayer;
        }


        public XnaGeometryLayer GeometryLayer => geometryLayer;

        /// <summary>
        /// When this is set, Draw skips the drawable unless wireframe is enabled for the layer in
        /// the viewport.
        /// </summary>
        public bool IsWireframe { get; set; }


        protected override IEnumerable<
            XnaCollection<VertexPositionColor>> Vertices
        {
            // All vertices live in this one collection, so the base class sees a single vertex
            // set.
            get { yield return vertices; }
        }


        public void Add(IEnumerable<LineSegment> lineSegments,
            XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (lineSegments == null)
                throw new ArgumentNullException(nameof(lineSegments));
            if (style == null)
                throw new ArgumentNullException(nameof(style));
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            // Holds SyncRoot while appending, the same lock Draw takes, so a draw never runs in
            // the middle of an Add.
            lock (SyncRoot)
            {
                // The octree is optional. When present, each segment is added to it before
                // conversion.
                var octree = options.OctreeComposer.Value;
                var v1 = new VertexPositionColor();
                // Both vertices start with the style's stroke color.
                var v2 = new VertexPositionColor {Color = v1.Color = style.VertexColor};
                var drawTransformation = GeometryLayer.DrawTransformation;
                if (options.CheckForColoredItems)
                    foreach (var lineSegment in lineSegments)
                    {
                        if (octree != null)
                            octree.Add(lineSegment);
                        IColored colored = lineSegment as IColored;
                        // A colored segment takes priority over its end points. With one color,
                        // both ends get it; otherwise colors 0 and 1 go to Start and End.
                        if (colored != null)
                            if (colored.ColorCount <= 1)
                                v2.Color = v1.Color = colored.GetColor().ToColor();
                            else
                            {
                                v1.Color = colored.GetColor(0).ToColor();
                                v2.Color = colored.GetColor(1).ToColor();
                            }
                        else
                        {
                            // An uncolored segment takes each end point's own color where it has
                            // one and keeps the style color for the other end.
                            colored = lineSegment.Start as IColored;
                            if (colored != null)
                                v1.Color = colored.GetColor().ToColor();
                            colored = lineSegment.End as IColored;
                            if (colored != null)
                                v2.Color = colored.GetColor().ToColor();
                        }
                        lineSegment.ToVector3(drawTransformation,
                            ref v1.Position, ref v2.Position);
                        // Vertices are appended as start, end pairs, which the line-list draw
                        // joins into segments. Flagged ends are appended as well.
                        vertices.Add(v1);
                        vertices.Add(v2);
                        // Resetting here stops the next segment from inheriting this segment's
                        // colors.
                        v2.Color = v1.Color = style.VertexColor;
                    }
                else
                    foreach (var lineSegment in lineSegments)
                    {
                        if (octree != null)
                            octree.Add(lineSegment);
                        // Without the color check, every vertex keeps the style color set above.
                        lineSegment.ToVector3(drawTransformation,
                            ref v1.Position, ref v2.Position);
                        vertices.Add(v1);
                        vertices.Add(v2);
                    }
                // The count includes vertices from earlier calls, so an Add with no segments still
                // sets IsDirty when earlier data is present.
                IsDirty = vertices.Count > 0;
            }
        }


        public override void Draw(IXnaRenderViewport renderViewport,
            GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
                throw new ArgumentNullException(nameof(renderViewport));
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));
            lock (SyncRoot)
            {
                // Nothing is drawn when the base reports Empty, or for a wireframe drawable while
                // the layer or camera turns wireframe off.
                if (Empty || (IsWireframe && !GeometryLayer.IsWireframeEnabled(renderViewport)))
                    return;
                var renderEffect = renderViewport.Effect;
                renderEffect.VertexColorEnabled = true;
                renderEffect.TextureEnabled = false;
                renderEffect.Apply(RenderEffectTechnique.Line);
                // Culling is off with solid fill, and this is set before the layout and buffers.
                graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                // Each buffer is drawn on its own, using its element count as the vertex count at
                // two vertices per segment.
                foreach (var vertexBuffer in VertexBuffers)
                {
                    graphicsDevice.SetVertexBuffer(vertexBuffer, 0);
                    renderViewport.Draw(PrimitiveType.LineList,
                        vertexBuffer.ElementCount, 0);
                }
            }
        }


        /// <summary>
        /// Drops the CPU-side vertices, so later Add calls fill an empty collection.
        /// </summary>
        protected override void Frozen() => vertices.Clear();
    }
}
