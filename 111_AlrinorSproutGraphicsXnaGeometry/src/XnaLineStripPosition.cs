/*
 * Builds line strips from point sequences and draws each run as a separate LineStrip in one
 * diffuse colour. Every Add call starts a new run, and a sequence is split again wherever the
 * transformed Z crosses Single.MaxValue, so no drawn segment joins points on either side of that
 * boundary. The octree composer, when set, still gets every consecutive segment and the closing
 * one. Add and Draw lock SyncRoot.
 */
using System;
using System.Collections.Generic;
using SharpDX;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaLineStripPosition : 
        XnaMultiBufferedDrawable<VertexPosition>, IXnaLineStrip
    {
        private static readonly VertexInputLayout VertexInputLayout;
        private readonly Vector4 diffuseColor;
        /// <summary>
        /// Holds one vertex collection per run, each exposed through Vertices.
        /// </summary>
        private readonly List<XnaCollection<VertexPosition>> multipleVertices;
        private readonly XnaGeometryLayer geometryLayer;
        
        static XnaLineStripPosition()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPosition>(0);
        }
        
        public XnaLineStripPosition(XnaGeometryLayer geometryLayer, Color color)
        {
            this.multipleVertices = new List<XnaCollection<VertexPosition>>();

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

        protected override IEnumerable<XnaCollection<VertexPosition>> Vertices
        {
            get { return this.multipleVertices; }
        }

        public void Add(IEnumerable<IPoint3> points, bool close, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            if (style == null)
            {
                throw new ArgumentNullException("style");
            }

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            lock (this.SyncRoot)
            {
                var octreeComposer = options.OctreeComposer.Value;
                var vertex = default(VertexPosition);
                var drawTransformation = this.GeometryLayer.DrawTransformation;

                // The sequence is enumerated by hand so the first point can be kept as p0, both
                // for closing and to start the first run; an empty sequence adds nothing.
                var enumerator = points.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    var vertices = new XnaCollection<VertexPosition>(4096);
                    this.multipleVertices.Add(vertices);

                    var p0 = enumerator.Current;
                    p0.ToVector3(drawTransformation, ref vertex.Position);
                    vertices.Add(vertex);

                    var prev = p0;
                    // Tracks whether the current run lies at or beyond Single.MaxValue in Z, which
                    // includes positive infinity.
                    var w = vertex.Position.Z >= Single.MaxValue;

                    while (enumerator.MoveNext())
                    {
                        var item = enumerator.Current;
                        item.ToVector3(drawTransformation, ref vertex.Position);

                        var current = vertex.Position.Z >= Single.MaxValue;

                        // When Z changes side, a new run starts with the current vertex alone,
                        // without repeating the previous vertex. With P1 finite, P2 at
                        // Single.MaxValue and P3 finite, this gives three one-vertex runs with
                        // nothing drawn between them, while the octree still receives P1-P2 and
                        // P2-P3.
                        if (w != current)
                        {
                            vertices = new XnaCollection<VertexPosition>(4096);
                            this.multipleVertices.Add(vertices);
                            w = current;
                        }

                        vertices.Add(vertex);

                        // The octree receives the untransformed input points, not the transformed
                        // vertices.
                        if (octreeComposer != null)
                        {
                            octreeComposer.Add(
                                new LineSegment(prev, item, DimensionKind.XYZ));
                        }

                        prev = item;
                    }

                    // Closing appends the first point again to the last run, so A, B, C becomes A,
                    // B, C, A; if the last point already equals the first, nothing is added. After
                    // a split, the last run may not hold p0.
                    if (close && p0.Equals(prev) == false)
                    {
                        p0.ToVector3(drawTransformation, ref vertex.Position);
                        vertices.Add(vertex);

                        if (octreeComposer != null)
                        {
                            octreeComposer.Add(
                                new LineSegment(prev, p0, DimensionKind.XYZ));
                        }
                    }
                }

                // Counts all runs held, not just the ones from this call, so the drawable is
                // marked dirty whenever any run exists.
                this.IsDirty = this.multipleVertices.Count > 0;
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
                if (this.Empty == false)
                {
                    var renderEffect = renderViewport.Effect;

                    try
                    {
                        // Vertex colouring is turned off and the constructor colour is used as
                        // diffuse; the finally block restores the material even if a draw throws.
                        renderEffect.Material.SetDiffuseColor(this.diffuseColor);
                        renderEffect.VertexColorEnabled = false;
                        renderEffect.TextureEnabled = false;
                        renderEffect.Apply(RenderEffectTechnique.Line);

                        graphicsDevice.SetRasterizerState(
                            XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                        graphicsDevice.SetVertexInputLayout(XnaLineStripPosition.VertexInputLayout);
                        
                        foreach (var vertexBuffer in this.VertexBuffers)
                        {
                            graphicsDevice.SetVertexBuffer(vertexBuffer);
                            // A LineStrip joins each vertex in a buffer to the next, so separate
                            // buffers stay unconnected.
                            renderViewport.Draw(
                                PrimitiveType.LineStrip, vertexBuffer.ElementCount, 0);
                        }
                    }
                    finally
                    {
                        renderEffect.Material.RestoreDiffuseColor();
                    }
                }
            }
        }

        protected override void Frozen()
        {
            // Freezing clears every run; Draw reads only VertexBuffers.
            this.multipleVertices.Clear();
        }
    }
}
