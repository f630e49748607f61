/*
 * Gathers triangles into one chunked list of position, normal and colour vertices, and draws them
 * as triangle lists in a lit solid pass, a wireframe pass, or both. Add lets
 * XnaFacesPositionNormal.AddTriangles write positions and normals into three local vertices by
 * reference. For each triangle, AddTriangles then invokes a callback that sets the colours and
 * appends the three vertices. Vertices exposes the single collection to the base class, Draw
 * iterates the base class's VertexBuffers, and Frozen clears the collection. Add and Draw both
 * hold SyncRoot, so filling and drawing never interleave.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry {
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Media.Contracts;
    using SharpDX;
    using SharpDX.Toolkit.Graphics;
    using PrimitiveType = SharpDX.Toolkit.Graphics.PrimitiveType;


    internal sealed class XnaFacesPositionNormalColor : XnaMultiBufferedDrawable<VertexPositionNormalColor>,
                                                        IXnaFaces {
        #region Static Fields

        /// <summary>
        /// A single layout is shared by all instances and bound to the device at the start of each
        /// Draw.
        /// </summary>
        private static readonly VertexInputLayout VertexInputLayout =
            VertexInputLayout.New<VertexPositionNormalColor>();

        #endregion

        #region Instance Fields

        private readonly XnaGeometryLayer geometryLayer;
        /// <summary>
        /// Chunks of 4096 vertices. Each triangle contributes three consecutive entries in A, B, C
        /// order.
        /// </summary>
        private readonly XnaCollection<VertexPositionNormalColor> vertices = new(4096);

        /// <summary>
        /// Both passes are on by default. Draw also requires the layer to enable the same mode for
        /// the viewport.
        /// </summary>
        private Boolean isSolidEnabled = true;
        private Boolean isWireframeEnabled = true;

        #endregion

        #region Constructors and Destructors
        public XnaFacesPositionNormalColor(XnaGeometryLayer geometryLayer) {
            if (geometryLayer is null) { throw new ArgumentNullException(paramName: "geometryLayer"); }

            this.geometryLayer = geometryLayer;
        }

        #endregion

        #region Public Properties
        public XnaGeometryLayer GeometryLayer => geometryLayer;

        public Boolean IsSolidEnabled {
            get => isSolidEnabled;
            set => isSolidEnabled = value;
        }

        public Boolean IsWireframeEnabled {
            get => isWireframeEnabled;
            set => isWireframeEnabled = value;
        }

        #endregion

        #region Overriden Properties

        /// <summary>
        /// Exactly one collection is yielded.
        /// </summary>
        protected override IEnumerable<XnaCollection<VertexPositionNormalColor>> Vertices {
            get { yield return vertices; }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Throws ArgumentNullException for any null argument before taking the lock.
        /// </summary>
        public void Add(IContainsTriangles containsTriangles, XnaShapeStyle style, XnaDrawableOptions options) {
            if (containsTriangles is null) { throw new ArgumentNullException(paramName: "containsTriangles"); }
            if (style is null) { throw new ArgumentNullException(paramName: "style"); }
            if (options is null) { throw new ArgumentNullException(paramName: "options"); }

            lock (SyncRoot) {
                // A transparent vertex colour falls back to the face colour, so triangles without
                // their own colour get a visible base colour.
                var color = !style.VertexColor.IsTransparent() ? style.VertexColor : style.FaceColor;

                // These locals are passed by reference into AddTriangles. Their positions and
                // normals are rewritten for each triangle before the callback runs. Their colours
                // persist from one triangle to the next unless the callback changes them.
                VertexPositionNormalColor vertexA = default;
                VertexPositionNormalColor vertexB = default;
                VertexPositionNormalColor vertexC = default;

                vertexA.Color = vertexB.Color = vertexC.Color = color;

                Boolean isTin = containsTriangles is TinMesh;

                // Only this branch inspects shapes for their own colours. The other branch keeps
                // one colour for every triangle.
                if (options.CheckForColoredItems) {
                    XnaFacesPositionNormal.AddTriangles(GeometryLayer.DrawTransformation,
                                                        options.OctreeComposer.Value,
                                                        true,
                                                        isTin,
                                                        containsTriangles,
                                                        ref vertexA.Position,
                                                        ref vertexA.Normal,
                                                        ref vertexB.Position,
                                                        ref vertexB.Normal,
                                                        ref vertexC.Position,
                                                        ref vertexC.Normal,
                                                        triangle => {
                                                            // A triangle with at most one colour paints all
                                                            // three vertices with it. Otherwise, colours 0, 1
                                                            // and 2 go to A, B and C. For example, a
                                                            // three-colour triangle gives each corner its own
                                                            // colour.
                                                            if (triangle is IColored shapeAsColored) {
                                                                if (shapeAsColored.ColorCount <= 1) {
                                                                    vertexA.Color = vertexB.Color =
                                                                            vertexC.Color = shapeAsColored.GetColor()
                                                                                   .ToColor();
                                                                } else {
                                                                    vertexA.Color = shapeAsColored.GetColor(0).ToColor();
                                                                    vertexB.Color = shapeAsColored.GetColor(1).ToColor();
                                                                    vertexC.Color = shapeAsColored.GetColor(2).ToColor();
                                                                }
                                                            } else {
                                                                // A corner that is not colored keeps the colour it
                                                                // already has, which is normally the base colour
                                                                // because of the reset below.
                                                                if (triangle.A is IColored vertexAAsColored) {
                                                                    vertexA.Color = vertexAAsColored.GetColor().ToColor();
                                                                }

                                                                if (triangle.B is IColored vertexBAsColored) {
                                                                    vertexB.Color = vertexBAsColored.GetColor().ToColor();
                                                                }

                                                                if (triangle.C is IColored vertexCAsColored) {
                                                                    vertexC.Color = vertexCAsColored.GetColor().ToColor();
                                                                }
                                                            }

                                                            // The A, B, C append order must match the
                                                            // triangle-list topology used in Draw.
                                                            vertices.Add(vertexA);
                                                            vertices.Add(vertexB);
                                                            vertices.Add(vertexC);

                                                            // Once any colour has been applied, all three
                                                            // vertices go back to the base colour. Without this
                                                            // reset, a red triangle followed by an uncoloured
                                                            // one would leave the second triangle red.
                                                            if (triangle is IColored || triangle.A is IColored ||
                                                                triangle.B is IColored || triangle.C is IColored) {
                                                                vertexA.Color = vertexB.Color = vertexC.Color = color;
                                                            }
                                                        });
                } else {
                    XnaFacesPositionNormal.AddTriangles(GeometryLayer.DrawTransformation,
                                                        options.OctreeComposer.Value,
                                                        true,
                                                        isTin,
                                                        containsTriangles,
                                                        ref vertexA.Position,
                                                        ref vertexA.Normal,
                                                        ref vertexB.Position,
                                                        ref vertexB.Normal,
                                                        ref vertexC.Position,
                                                        ref vertexC.Normal,
                                                        _ => {
                                                            // The colour stays fixed here, so only the positions
                                                            // and normals written by AddTriangles vary between
                                                            // appended triangles.
                                                            vertices.Add(vertexA);
                                                            vertices.Add(vertexB);
                                                            vertices.Add(vertexC);
                                                        });
                }

                // This is an assignment, so an Add on an empty collection that yields no triangles
                // leaves IsDirty false.
                IsDirty = vertices.Count > 0;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null viewport or device. Otherwise, Draw does nothing
        /// when there is no data or when neither pass is enabled for this viewport.
        /// </summary>
        public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
            if (renderViewport is null) { throw new ArgumentNullException(paramName: "renderViewport"); }

            if (graphicsDevice is null) { throw new ArgumentNullException(paramName: "graphicsDevice"); }

            lock (SyncRoot) {
                if (Empty) { return; }

                Boolean drawWireframe = IsWireframeEnabled && GeometryLayer.IsWireframeEnabled(renderViewport);
                Boolean drawSolid = IsSolidEnabled && GeometryLayer.IsSolidEnabled(renderViewport);

                if (!drawWireframe && !drawSolid) { return; }

                IXnaRenderEffect renderEffect = renderViewport.Effect;

                // The vertices carry colours and no texture coordinates, so vertex colour is
                // enabled and texturing is disabled on the shared effect.
                renderEffect.VertexColorEnabled = true;
                renderEffect.TextureEnabled = false;

                graphicsDevice.SetVertexInputLayout(VertexInputLayout);

                if (drawSolid) {
                    // The solid pass lights a grey diffuse of 0.85 with alpha 1 before Apply.
                    // Lighting is turned off and the diffuse colour restored afterwards, so the
                    // wireframe pass and any later users of the viewport's effect are left unlit
                    // with their own material.
                    renderEffect.Material.SetDiffuseColor(new Vector4(0.85f) {W = 1});
                    renderEffect.Lighting.Enable(renderViewport);
                    renderEffect.Apply();
                    graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);

                    foreach (var buffer in VertexBuffers) {
                        graphicsDevice.SetVertexBuffer(buffer);

                        // ElementCount vertices per buffer are drawn, which is three per triangle
                        // in a triangle list.
                        renderViewport.Draw(PrimitiveType.TriangleList, buffer.ElementCount);
                    }

                    renderEffect.Lighting.LightingEnabled = false;
                    renderEffect.Material.RestoreDiffuseColor();
                }

                if (!drawWireframe) { return; }

                // The effect is applied again because lighting and material changed after the
                // solid pass. The wireframe pass is therefore drawn unlit, using only the vertex
                // colours.
                renderEffect.Apply();
                graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);

                foreach (var buffer in VertexBuffers) {
                    graphicsDevice.SetVertexBuffer(buffer);

                    renderViewport.Draw(PrimitiveType.TriangleList, buffer.ElementCount);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Freezing empties the vertex collection, so vertices.Count becomes zero.
        /// </summary>
        protected override void Frozen() => vertices.Clear();

        #endregion
    }
}
