/*
 * Collects 3D points as colored vertices and renders them as point lists on the GPU. Add overloads
 * transform each point by the layer's draw transformation and append it to a pending list. A
 * pending list that reaches 32766 vertices is sealed into a batch array. CreateResources later
 * turns every sealed batch, and any pending remainder, into a vertex buffer, and Draw issues one
 * point-list draw per buffer. Adds and draws synchronize on SyncRoot. After freezing, the CPU-side
 * vertex lists are released, and only the GPU buffers remain.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility.Collections;
using SharpDX.Direct3D11;
using SharpDX.Toolkit.Graphics;
using Buffer = SharpDX.Toolkit.Graphics.Buffer;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    internal sealed class XnaPointsPositionColor : XnaBufferedDrawableBase, IXnaPoints
    {
        #region Statische Felder

        /// <summary>
        /// One layout for VertexPositionColor, shared by all instances and set on the device before
        /// drawing.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionColor>();

        #endregion Statische Felder

        #region Felder

        /// <summary>
        /// GPU buffers built so far. Draw iterates these, and DestroyResources disposes and empties
        /// them.
        /// </summary>
        private readonly List<Buffer<VertexPositionColor>> vertexBuffers = new List<Buffer<VertexPositionColor>>();
        /// <summary>
        /// Pending vertices not yet sealed into a batch, with an initial capacity of 4096.
        /// </summary>
        private readonly XnaCollection<VertexPositionColor> vertices = new XnaCollection<VertexPositionColor>(4096);
        /// <summary>
        /// Sealed batches awaiting upload. Each batch is a separate array snapshot of at most 32766
        /// vertices.
        /// </summary>
        private readonly HashSet<VertexPositionColor[]> verticesCollection = new HashSet<VertexPositionColor[]>();
        private readonly XnaGeometryLayer geometryLayer;

        #endregion Felder

        #region Konstruktoren

        public XnaPointsPositionColor(XnaGeometryLayer geometryLayer)
        {
            if (geometryLayer == null)
                throw new ArgumentNullException(nameof(geometryLayer));

            this.geometryLayer = geometryLayer;
        }

        #endregion Konstruktoren

        #region Öffentliche Eigenschaften

        public XnaGeometryLayer GeometryLayer
        {
            get { return geometryLayer; }
        }

        #endregion Öffentliche Eigenschaften

        #region Öffentliche Methoden

        /// <summary>
        /// Every point overload follows the same order: feed the optional octree, build the vertex
        /// with its color and transformed position, append it, and seal the batch at the size
        /// limit.
        /// </summary>
        public void Add(IPoint3 point, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            lock (SyncRoot)
            {
                // Optional Octree berechnen
                options.OctreeComposer.Value?.Add(point);

                var vertex = new VertexPositionColor
                {
                    Color = style.VertexColor
                };

                point.ToVector3(GeometryLayer.DrawTransformation, ref vertex.Position);

                vertices.Add(vertex);

                // Seals the batch at 32766 vertices and starts an empty pending list. For example,
                // adding 70000 points in one call leaves two sealed batches of 32766 and 4468
                // pending vertices.
                if (vertices.Count >= 32766)
                {
                    verticesCollection.Add(vertices.ToArray());
                    vertices.Clear();
                }

                // Stays true after a seal because the sealed batch is counted even though the
                // pending list is then empty.
                IsDirty = vertices.Count > 0 || verticesCollection.Count > 0;
            }
        }

        public void Add(IEnumerable<IPoint3> points, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            lock (SyncRoot)
            {
                var octreeComposer = options.OctreeComposer.Value;

                // One vertex struct is reused for the whole sequence. Each Add receives a copy, so
                // only Position has to be rewritten per point, and the style's color is set once.
                var vertex = new VertexPositionColor
                {
                    Color = style.VertexColor
                };

                // The transformation and octree composer are read once before the loop rather than
                // per point.
                var drawTransformation = GeometryLayer.DrawTransformation;

                foreach (var point in points)
                {
                    if (octreeComposer != null)
                        octreeComposer.Add(point);

                    point.ToVector3(drawTransformation, ref vertex.Position);

                    vertices.Add(vertex);

                    if (vertices.Count >= 32766)
                    {
                        verticesCollection.Add(vertices.ToArray());
                        vertices.Clear();
                    }
                }

                IsDirty = vertices.Count > 0 || verticesCollection.Count > 0;
            }
        }

        public void Add(IColoredPoint3 point, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (point == null)
                throw new ArgumentNullException(nameof(point));

            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            lock (SyncRoot)
            {
                // Optional Octree berechnen
                options.OctreeComposer.Value?.Add(point);

                // Here the color comes from each point itself, and the style's color is not used.
                var vertex = new VertexPositionColor();

                point.ToColor(ref vertex.Color);

                point.ToVector3(GeometryLayer.DrawTransformation, ref vertex.Position);

                vertices.Add(vertex);

                if (vertices.Count >= 32766)
                {
                    verticesCollection.Add(vertices.ToArray());
                    vertices.Clear();
                }

                IsDirty = vertices.Count > 0 || verticesCollection.Count > 0;
            }
        }

        public void Add(IEnumerable<IColoredPoint3> points, XnaShapeStyle style, XnaDrawableOptions options)
        {
            if (points == null)
                throw new ArgumentNullException(nameof(points));

            if (style == null)
                throw new ArgumentNullException(nameof(style));

            if (options == null)
                throw new ArgumentNullException(nameof(options));

            lock (SyncRoot)
            {
                var octreeComposer = options.OctreeComposer.Value;

                var vertex = new VertexPositionColor();

                var drawTransformation = GeometryLayer.DrawTransformation;

                foreach (var point in points)
                {
                    if (octreeComposer != null)
                        octreeComposer.Add(point);

                    point.ToColor(ref vertex.Color);

                    point.ToVector3(drawTransformation, ref vertex.Position);

                    vertices.Add(vertex);

                    if (vertices.Count >= 32766)
                    {
                        verticesCollection.Add(vertices.ToArray());
                        vertices.Clear();
                    }
                }

                IsDirty = vertices.Count > 0 || verticesCollection.Count > 0;
            }
        }

        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
                throw new ArgumentNullException(nameof(renderViewport));

            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            lock (SyncRoot)
            {
                // Nothing is drawn until CreateResources has produced at least one buffer.
                if (vertexBuffers.Count > 0)
                {
                    var renderEffect = renderViewport.Effect;

                    renderEffect.VertexColorEnabled = true;
                    renderEffect.TextureEnabled = false;
                    // Vertex colors are on and texturing is off, matching the position-plus-color
                    // layout.
                    renderEffect.Apply(RenderEffectTechnique.Point);

                    graphicsDevice.SetVertexInputLayout(VertexInputLayout);

                    foreach (var vertexBuffer in vertexBuffers)
                    {
                        graphicsDevice.SetVertexBuffer(vertexBuffer);
                        renderViewport.Draw(PrimitiveType.PointList, vertexBuffer.ElementCount);
                    }
                }
            }
        }

        #endregion Öffentliche Methoden

        #region Geschützte Methoden

        protected override void CreateResources(GraphicsDevice graphicsDevice)
        {
            // Once frozen, no more points arrive, so the pending remainder is sealed too, which
            // lets Frozen discard the CPU copies.
            if (IsFrozen && vertices.Count > 0)
            {
                verticesCollection.Add(vertices.ToArray());
                vertices.Clear();
            }

            if (verticesCollection.Count > 0)
            {
                // All sealed batches are uploaded and then forgotten, so each batch becomes
                // exactly one buffer.
                verticesCollection.ForEach(v => CreateVertexBuffer(graphicsDevice, v));
                verticesCollection.Clear();
            }

            // While not frozen, the pending vertices are uploaded as a snapshot but kept in the
            // list, so later adds can keep filling the same batch.
            if (vertices.Count > 0)
                CreateVertexBuffer(graphicsDevice, vertices.ToArray());
        }

        protected override void DestroyResources(GraphicsDevice graphicsDevice)
        {
            foreach (var buffer in vertexBuffers)
                buffer.Dispose();

            vertexBuffers.Clear();
        }

        /// <summary>
        /// After freezing, the CPU-side vertex data is dropped, and the vertex buffers built by
        /// CreateResources are what Draw renders.
        /// </summary>
        protected override void Frozen()
        {
            verticesCollection.Clear();
            vertices.Clear();
        }

        #endregion Geschützte Methoden

        private void CreateVertexBuffer(GraphicsDevice graphicsDevice, VertexPositionColor[] vertices)
        {
            vertexBuffers.Add(Buffer.New(graphicsDevice, vertices, BufferFlags.VertexBuffer));
        }
    }
}
