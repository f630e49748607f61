/*
 * Builds lit triangle vertices that carry normals, from sources that supply normals, and draws
 * them as a solid pass, a wireframe pass, or both. Add stores the face and line colors, then
 * AddTriangles walks the triangles. For each one it sends the triangle to the optional octree
 * composer, writes positions and normals through ref arguments into three caller locals, and a
 * callback appends those three vertices. Draw picks its passes per viewport from the layer's
 * switches and from whether each color is transparent. Add and Draw take the same SyncRoot lock,
 * and Frozen empties the local vertex list.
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
    using Alrinor.Sprout.Math;
    using Extensions;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;
    using Utility;


    internal sealed class XnaFacesPositionNormal : XnaMultiBufferedDrawable<VertexPositionNormal>, IXnaFaces
    {
        private static readonly VertexInputLayout VertexInputLayout;
        private readonly XnaCollection<VertexPositionNormal> vertices;
        private readonly XnaGeometryLayer geometryLayer;
        /// <summary>
        /// Both colors are replaced on every Add, so the last call decides the colors of all stored
        /// triangles.
        /// </summary>
        private Vector4 faceColor;
        /// <summary>
        /// Used for the wireframe pass. It comes from the options' wireframe color when that is
        /// set, otherwise from the style's vertex color.
        /// </summary>
        private Vector4 vertexColor;

        static XnaFacesPositionNormal()
        {
            VertexInputLayout = VertexInputLayout.New<VertexPositionNormal>(0);
        }

        public XnaFacesPositionNormal(XnaGeometryLayer geometryLayer)
        {
            this.vertices = new XnaCollection<VertexPositionNormal>(4096);
            if (geometryLayer is null)
            {
                throw new ArgumentNullException(nameof(geometryLayer));
            }
            this.geometryLayer = geometryLayer;
        }

        public XnaGeometryLayer GeometryLayer => this.geometryLayer;

        protected override IEnumerable<XnaCollection<VertexPositionNormal>> Vertices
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
                this.vertexColor = options.WireframeColor ?? style.VertexColor.ToVector4();
                this.faceColor = style.FaceColor.ToVector4();
                VertexPositionNormal vertexA = new VertexPositionNormal();
                VertexPositionNormal vertexB = new VertexPositionNormal();
                VertexPositionNormal vertexC = new VertexPositionNormal();
                // The refs point into the same locals the lambda appends, so each callback sees
                // the triangle that was just written. A source without normals adds nothing.
                XnaFacesPositionNormal.AddTriangles(this.GeometryLayer.DrawTransformation, options.OctreeComposer.Value, true, containsTriangles is TinMesh, containsTriangles, ref vertexA.Position, ref vertexA.Normal, ref vertexB.Position, ref vertexB.Normal, ref vertexC.Position, ref vertexC.Normal, triangle =>
                {
                    this.vertices.Add(vertexA);
                    this.vertices.Add(vertexB);
                    this.vertices.Add(vertexC);
                });
                // IsDirty tracks whether any vertices are held, so adding a source without normals
                // to an empty list leaves it false.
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
                    // A pass runs only when its color is not transparent and the geometry layer
                    // enables it for this viewport. With neither pass, nothing is bound or drawn.
                    bool withWireframe = !XnaExtensions.IsTransparent(this.vertexColor) && this.GeometryLayer.IsWireframeEnabled(renderViewport);
                    bool withFaces = !XnaExtensions.IsTransparent(this.faceColor) && this.GeometryLayer.IsSolidEnabled(renderViewport);
                    if (withWireframe || withFaces)
                    {
                        effect.VertexColorEnabled = false;
                        effect.TextureEnabled = false;
                        graphicsDevice.SetVertexInputLayout(XnaFacesPositionNormal.VertexInputLayout);
                        // Faces draw first with lighting on, which uses the stored normals.
                        // Lighting is then switched off, so the wireframe pass that follows is
                        // unlit.
                        if (withFaces)
                        {
                            effect.Material.SetDiffuseColor(this.faceColor);
                            effect.Lighting.Enable(renderViewport);
                            effect.Apply();
                            // Culling is off, so triangles show from both sides whatever their
                            // winding.
                            graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                            foreach (Buffer<VertexPositionNormal> vertexBuffer in this.VertexBuffers)
                            {
                                graphicsDevice.SetVertexBuffer(vertexBuffer);
                                renderViewport.Draw(PrimitiveType.TriangleList, vertexBuffer.ElementCount, 0);
                            }
                            effect.Lighting.LightingEnabled = false;
                            effect.Material.RestoreDiffuseColor();
                        }
                        if (withWireframe)
                        {
                            // The line color replaces the face color and is restored after this
                            // pass.
                            effect.Material.SetDiffuseColor(this.vertexColor);
                            effect.Apply();
                            graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
                            foreach (Buffer<VertexPositionNormal> vertexBuffer in this.VertexBuffers)
                            {
                                graphicsDevice.SetVertexBuffer(vertexBuffer);
                                renderViewport.Draw(PrimitiveType.TriangleList, vertexBuffer.ElementCount, 0);
                            }
                            effect.Material.RestoreDiffuseColor();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each complete triangle's three positions and normals through the ref arguments,
        /// then calls triangleAction. It returns at once, skipping the composer as well, when the
        /// source does not implement IContainsNormals. The source's normal calculation method
        /// decides where the normals come from.
        /// </summary>
        internal static void AddTriangles(XnaDrawTransformation transformation, OctreeComposer<StyledShape> composer, bool includeWireframe, bool includeFaces, IContainsTriangles containsTriangles, ref Vector3 positionA, ref Vector3 normalA, ref Vector3 positionB, ref Vector3 normalB, ref Vector3 positionC, ref Vector3 normalC, Action<Triangle> triangleAction)
        {
            IContainsNormals containsNormals = containsTriangles as IContainsNormals;
            if (containsNormals is null)
            {
                return;
            }
            MeshNormalCalculationMethod normalCalculationMethod = containsNormals.EstablishNormalCalculationMethod();
            // Edged: there is one normal per source triangle, looked up by the triangle's position
            // in GetTriangles.
            if (normalCalculationMethod == MeshNormalCalculationMethod.Edged)
            {
                int index = 0;
                IList<Vector3D> normals = containsNormals.GetNormals();
                foreach (Triangle triangle in containsTriangles.GetTriangles())
                {
                    if (!(triangle.A is null) && !(triangle.B is null) && !(triangle.C is null))
                    {
                        XnaFacesPosition.Compose(composer, includeWireframe, includeFaces, triangle);
                        triangle.ToVector3(transformation, normals[index], ref positionA, ref normalA, ref positionB, ref normalB, ref positionC, ref normalC);
                        triangleAction(triangle);
                    }
                    // The index also advances for skipped triangles, which keeps the normals
                    // aligned. For three triangles where the second has a null corner, the first
                    // uses normals[0] and the third uses normals[2].
                    ++index;
                }
            }
            else if (normalCalculationMethod == MeshNormalCalculationMethod.Averaged)
            {
                // Averaged: each triangle has an IndexedTriangle that gives a normal index for
                // each corner.
                int triangleIndex = 0;
                IList<Vector3D> normals = containsNormals.GetNormals();
                List<IndexedTriangle> normalFaces = containsNormals.GetNormalFaces().ToList();
                foreach (Triangle triangle in containsTriangles.GetTriangles())
                {
                    if (!(triangle.A is null) && !(triangle.B is null) && !(triangle.C is null))
                    {
                        XnaFacesPosition.Compose(composer, includeWireframe, includeFaces, triangle);
                        // For example, if normalFaces[2] holds 5, 7 and 9, corners A, B and C of
                        // the third triangle get normals[5], normals[7] and normals[9].
                        IndexedTriangle normalIndex = normalFaces[triangleIndex];
                        triangle.ToVector3(transformation, normals[normalIndex.A], normals[normalIndex.B], normals[normalIndex.C], ref positionA, ref normalA, ref positionB, ref normalB, ref positionC, ref normalC);
                        triangleAction(triangle);
                    }
                    // As in the edged branch, this counts every source triangle, so normalFaces
                    // stays aligned with GetTriangles.
                    ++triangleIndex;
                }
            }
            else
            {
                // Any other method uses the ToVector3 overload that takes no supplied normals.
                // Incomplete triangles can be filtered out first because there is no index to keep
                // aligned.
                foreach (Triangle triangle in containsTriangles.GetTriangles().Where(t => !(t.A is null) && !(t.B is null) && !(t.C is null)))
                {
                    XnaFacesPosition.Compose(composer, includeWireframe, includeFaces, triangle);
                    triangle.ToVector3(transformation, ref positionA, ref normalA, ref positionB, ref normalB, ref positionC, ref normalC);
                    triangleAction(triangle);
                }
            }
        }

        /// <summary>
        /// Drops only the CPU-side vertex list.
        /// </summary>
        protected override void Frozen()
        {
            this.vertices.Clear();
        }
    }
}
