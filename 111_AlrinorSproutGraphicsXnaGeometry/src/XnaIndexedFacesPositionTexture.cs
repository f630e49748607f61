/*
 * Collects textured triangle meshes into shared vertex and index lists and draws them with the
 * effect of a render viewport. Add reads each shape's vertices and faces and drops empty or
 * untextured input. Under SyncRoot it then runs four steps in parallel: vertex filling, index
 * building, wireframe building and texture creation. The lists reach the base class as arrays
 * through Vertices and Indicies32, and Frozen clears them. Draw takes the same lock and uses the
 * base VertexBuffer and IndexBuffer, drawing textured when a texture was created and otherwise
 * solid with an optional wireframe pass.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Math;
    using NLog;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;

    /// <summary>
    /// 带纹理贴图的索引⾯
    /// </summary>
    internal sealed class XnaIndexedFacesPositionTexture : XnaIndexedDrawable<VertexPositionTexture>, IXnaIndexedFaces
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// VertexInputLayout
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionTexture>(0);

        /// <summary>
        /// diffuseColor
        /// </summary>
        private readonly Vector4 diffuseColor;

        /// <summary>
        /// indicies
        /// </summary>
        private readonly XnaCollection<int> indicies = new XnaCollection<int>(4096);

        /// <summary>
        /// rasterizerState
        /// </summary>
        private readonly RasterizerState rasterizerState;

        /// <summary>
        /// vertices
        /// </summary>
        private readonly XnaCollection<VertexPositionTexture> vertices = new XnaCollection<VertexPositionTexture>(4096);

        /// <summary>
        /// geometryLayer
        /// </summary>
        private readonly XnaGeometryLayer geometryLayer;

        /// <summary>
        /// texture
        /// </summary>
        private readonly Alrinor.Sprout.Geometry.Texture texture;

        /// <summary>
        /// texture2D
        /// </summary>
        private Texture2D texture2D;

        /// <summary>
        /// wireframeColor
        /// </summary>
        private Vector4? wireframeColor;

        /// <summary>
        /// 初始化 <see cref="XnaIndexedFacesPositionTexture"/> 类的新实例
        /// </summary>
        /// <param name="geometryLayer">几何⼩图层</param>
        /// <param name="color">颜⾊值</param>
        /// <param name="rasterizerState">栅格化描述</param>
        /// <param name="texture">纹理贴图</param>
        public XnaIndexedFacesPositionTexture(XnaGeometryLayer geometryLayer, Color color, RasterizerState rasterizerState, Alrinor.Sprout.Geometry.Texture texture)
        {
            // All three reference arguments are required, and a null one throws before any field
            // is set; the color is turned into a Vector4 once and is used only by the untextured
            // draw path.
            if (geometryLayer == null)
            {
                throw new ArgumentNullException(nameof(geometryLayer));
            }

            if (rasterizerState == null)
            {
                throw new ArgumentNullException(nameof(rasterizerState));
            }

            if (texture == null)
            {
                throw new ArgumentNullException(nameof(texture));
            }

            this.geometryLayer = geometryLayer;
            this.diffuseColor = color.ToVector4();
            this.rasterizerState = rasterizerState;
            this.texture = texture;
        }

        /// <summary>
        /// 获取几何⼩图层
        /// </summary>
        public XnaGeometryLayer GeometryLayer
        {
            [DebuggerStepThrough]
            get { return this.geometryLayer; }
        }

        /// <summary>
        /// 获取纹理贴图
        /// </summary>
        public Alrinor.Sprout.Geometry.Texture Texture
        {
            [DebuggerStepThrough]
            get { return this.texture; }
        }

        /// <summary>
        /// 获取索引列表
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override int[] Indicies32
        {
            // Yields null rather than an empty array while no index has been added, so callers
            // must handle null as well as data.
            [DebuggerStepThrough]
            get { return this.indicies.Count > 0 ? this.indicies.ToArray() : null; }
        }

        /// <summary>
        /// 获取点列表
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override VertexPositionTexture[] Vertices
        {
            // Same rule as Indicies32: null when no vertex is held, which includes the time after
            // Frozen has cleared the list.
            [DebuggerStepThrough]
            get { return this.vertices.Count > 0 ? this.vertices.ToArray() : null; }
        }

        /// <summary>
        /// 将多个⾯添加到⼩图层.
        /// </summary>
        /// <param name="containsFaces">带有基础⾯和顶点的图形集合.</param>
        /// <param name="style">ShapeStyle.</param>
        /// <param name="options">XnaDrawableOptions.</param>
        public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options)
        {
            // Every argument is checked before any data is read, so a null throws without touching
            // the shared lists or the wireframe color.
            if (containsFaces == null)
            {
                throw new ArgumentNullException(nameof(containsFaces));
            }

            if (style == null)
            {
                throw new ArgumentNullException(nameof(style));
            }

            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            // ==========================================================================================
            // 初始坐标加载 START
            // ==========================================================================================
            IList<IPoint3> vertexPositions = XnaGeometryLayerImpl.AsList(containsFaces.GetVertices());
            IList<IndexedTriangle> triangles = XnaGeometryLayerImpl.AsList(containsFaces.GetFaces());
            // A shape with no vertices or no faces adds nothing; this return comes before the
            // lock, so wireframeColor and IsDirty keep their earlier values.
            if (vertexPositions.Count == 0 || triangles.Count == 0)
            {
                return;
            }

            // shapes with texture
            Func<IPoint2, Vector2D> imageTransform = this.Texture.TextureTransform;
            // A shape is skipped completely when there is no transform from 2D points to texture
            // coordinates or no source image; this method has no untextured fallback.
            if (imageTransform == null || this.Texture.Source == null)
            {
                return;
            }
            // ==========================================================================================
            // 初始坐标加载 END
            // ==========================================================================================

            // adding to shared collections
            // all readonly things or functions should be run outside the lock
            // we shield the drawing from changes / reads while beeing drawn
            lock (SyncRoot)
            {
                // Only a set WireframeColor overwrites the field, so a later Add without one keeps
                // the color from an earlier Add; the single field applies to every shape held.
                if (options.WireframeColor.HasValue)
                {
                    this.wireframeColor = options.WireframeColor;
                }

                // containsWireframe is null when the shape offers no wireframe, and AddFaces gets
                // that null test as a flag; includeFaces is true only for a TinMesh.
                IContainsIndexedWireframe containsWireframe = containsFaces as IContainsIndexedWireframe;
                bool includeFaces = containsFaces is TinMesh;
                // The composer is read once here, before the parallel steps start, so the index
                // and wireframe steps both use the same instance.
                OctreeComposer<StyledShape> composer = options.OctreeComposer.Value;

                // ==========================================================================================
                // 构建出坐标数据集的STEP 1/4
                // ==========================================================================================

                #region Fill data creation
                Action fillDataCreationAction = () =>
                {
                    // ADDING
                    // fillDataCreation
                    XnaDrawTransformation drawTransformation = this.GeometryLayer.DrawTransformation;
                    // One struct is reused for all vertices; ToVector3 and ToTexture write its
                    // position and texture coordinate by ref, and each Add stores a copy because
                    // VertexPositionTexture is a value type.
                    VertexPositionTexture vertexPositionTexture = default(VertexPositionTexture);
                    foreach (IPoint3 vertexPosition in vertexPositions)
                    {
                        vertexPosition.ToVector3(drawTransformation, ref vertexPositionTexture.Position);
                        vertexPosition.ToTexture(imageTransform, ref vertexPositionTexture.TextureCoordinate);
                        // Vertices are appended in the order of vertexPositions, which is the
                        // order the face indices refer to.
                        this.vertices.Add(vertexPositionTexture);
                    }
                };
                #endregion

                // ==========================================================================================
                // 构建出坐标数据集的STEP 2/4
                // ==========================================================================================

                #region Texture creation
                Action textureCreationAction = () =>
                {
                    // ADDING
                    // textureCreation
                    this.texture2D = XnaTextures.Create(this.Texture);
                };
                #endregion

                // ==========================================================================================
                // 构建出坐标数据集的STEP 3/4
                // ==========================================================================================

                #region Indicies data creation
                Action indiciesDataCreationFacesAction = () =>
                {
                    // ADDING
                    // indiciesDataCreationFaces
                    XnaIndexedFacesPosition.AddFaces(composer, containsWireframe == null, includeFaces, vertexPositions, triangles, this.indicies);
                };
                #endregion

                // ==========================================================================================
                // 构建出坐标数据集的STEP 4/4
                // ==========================================================================================

                #region Wireframe creation
                Action wireframeDataCreationAction = () =>
                {
                    // ADDING
                    // wireframeDataCreation
                    XnaIndexedFacesPosition.AddWireframe(composer, containsWireframe, vertexPositions);
                };
                #endregion

                try
                {
                    // The four steps run concurrently, and each writes a different target: the
                    // vertex list, the index list, the texture2D field, or the composer through
                    // AddWireframe.
                    Parallel.Invoke(fillDataCreationAction, indiciesDataCreationFacesAction, wireframeDataCreationAction, textureCreationAction);
                }
                catch (AggregateException aggregateException)
                {
                    // Flatten unwraps nested aggregates, so each failure is logged on its own;
                    // nothing is rethrown, and whatever the other steps added stays in the lists.
                    foreach (Exception ex in aggregateException.Flatten().InnerExceptions)
                    {
                        // in case of exception
                        Logger.Error(ex, "XnaIndexedFacesPositionTexture.Add:");
                    }
                }

                // The count covers vertices from all earlier Add calls still held. A failed fill
                // step therefore still leaves IsDirty true if earlier data remains, and false only
                // when the list is empty.
                this.IsDirty = this.vertices.Count > 0;
            }
        }

        /// <summary>
        /// 将当前信息回送到图形设备
        /// </summary>
        /// <param name="renderViewport">渲染窗显示对象 - 例如用于应⽤特定于渲染窗显示的效果</param>
        /// <param name="graphicsDevice">XNA图形设备对象</param>
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
        {
            if (renderViewport == null)
            {
                throw new ArgumentNullException(nameof(renderViewport));
            }

            if (graphicsDevice == null)
            {
                throw new ArgumentNullException(nameof(graphicsDevice));
            }

            // Uses the same lock as Add, so buffer use and effect setup do not overlap an Add that
            // is running.
            lock (SyncRoot)
            {
                // Nothing is drawn until the base class has a vertex buffer.
                if (this.VertexBuffer != null)
                {
                    IXnaRenderEffect renderEffect = renderViewport.Effect;
                    try
                    {
                        // Vertex colors stay off because VertexPositionTexture carries only
                        // position and texture coordinate.
                        renderEffect.VertexColorEnabled = false;
                        graphicsDevice.SetVertexBuffer(this.VertexBuffer);
                        graphicsDevice.SetVertexInputLayout(VertexInputLayout);
                        // The true flag marks the index buffer as 32-bit, which matches the int
                        // indices exposed through Indicies32.
                        graphicsDevice.SetIndexBuffer(this.IndexBuffer, true);
                        // Textured path: point-clamp sampling, default blend and the cull-none
                        // solid rasterizer state; diffuseColor, wireframeColor and the
                        // rasterizerState from the constructor are not used here.
                        if (this.texture2D != null)
                        {
                            renderEffect.SetFillModeSolidDepthOffset();
                            renderEffect.TextureEnabled = true;
                            renderEffect.Texture = this.texture2D;
                            renderEffect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
                            renderEffect.TextureScale = 1.0f;
                            renderEffect.Apply();
                            graphicsDevice.SetBlendState(graphicsDevice.BlendStates.Default);
                            graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                            renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
                            // After the textured draw the device is left in AlphaBlend blend state
                            // for later draws.
                            graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
                        }
                        else
                        {
                            // Untextured path: an optional wireframe pass, then a solid pass in
                            // diffuseColor with the rasterizer state from the constructor.
                            renderEffect.TextureEnabled = false;

                            // if any - draw wire frame
                            if (this.wireframeColor != null && this.rasterizerState.Description.FillMode != SharpDX.Direct3D11.FillMode.Wireframe)
                            {
                                renderEffect.Material.SetDiffuseColor(this.wireframeColor.Value);
                                renderEffect.Apply();
                                graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
                                renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
                                // The diffuse color is restored before the solid pass sets its
                                // own.
                                renderEffect.Material.RestoreDiffuseColor();
                            }

                            // The depth offset is chosen from the configured rasterizer state; the
                            // finally block resets it.
                            renderEffect.SetFillModeSolidDepthOffset(this.rasterizerState);
                            renderEffect.Material.SetDiffuseColor(this.diffuseColor);
                            renderEffect.Apply();
                            graphicsDevice.SetRasterizerState(this.rasterizerState);
                            renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
                        }
                    }
                    finally
                    {
                        // Runs even when a draw throws, so the shared effect does not keep this
                        // mesh's depth offset or diffuse color.
                        renderEffect.ResetDepthOffset();
                        renderEffect.Material.RestoreDiffuseColor();
                    }
                }
            }
        }

        /// <summary>
        /// 反初始化借助图形设备
        /// </summary>
        /// <param name="graphicsDevice">图形设备</param>
        public override void Uninitialize(GraphicsDevice graphicsDevice)
        {
            // The created texture is released before the base class takes down its own device
            // resources.
            XnaTextures.Release(this.texture2D);
            base.Uninitialize(graphicsDevice);
        }

        /// <summary>
        /// 释放数据
        /// </summary>
        protected override void Frozen()
        {
            // Clears only the lists used to build the arrays; the buffers and texture are kept, so
            // Draw can still work after this call.
            this.vertices.Clear();
            this.indicies.Clear();
        }
    }
}
