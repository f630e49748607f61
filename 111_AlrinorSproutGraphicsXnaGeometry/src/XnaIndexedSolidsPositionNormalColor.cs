/*
 * Collects one or more solids into shared CPU-side lists of vertices, face indices and wireframe
 * indices, and draws them with vertex colors as a lit triangle list and an unlit line list. Add
 * shifts each solid's local indices by the number of vertices already held and fills the three
 * lists in parallel. It can also pass triangles and segments to an octree composer. Wireframes
 * wider than one pixel go to a separate line-segment drawable. CreateResources adds a wireframe
 * index buffer, Frozen discards the CPU lists, and both Add and Draw work under SyncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using NLog;
using SharpDX;
using SharpDX.Toolkit.Graphics;
using Color = SharpDX.Color;

namespace Alrinor.Sprout.Graphics.Xna.Geometry {
	internal sealed class XnaIndexedSolidsPositionNormalColor : XnaIndexedDrawable<VertexPositionNormalColor>, IXnaIndexedSolids {
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// A single input layout for this vertex type, shared by all instances and bound in Draw.
		/// </summary>
		private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionNormalColor>(0);

		private readonly XnaCollection<int> faceIndicies = new XnaCollection<int>(512);

		private readonly XnaCollection<VertexPositionNormalColor> vertices = new XnaCollection<VertexPositionNormalColor>(512);

		private readonly XnaCollection<int> wireframeIndicies = new XnaCollection<int>(512);

		/// <summary>
		/// Multiplier used for the face pass. It stays white unless Add finds that the face color
		/// differs from the vertex color, and each Add overwrites it, so the last solid added
		/// decides it for the whole drawable.
		/// </summary>
		private Vector4 diffuseColor = Vector4.One;

		/// <summary>
		/// Set to true only in Add, for opaque faces on a surface reported as closed; Draw uses it
		/// to choose between the back-culling and no-culling rasterizer states.
		/// </summary>
		private bool enableBackFaceCulling;

		/// <summary>
		/// Created on demand in Add for styles whose lines are wider than one pixel; it draws those
		/// thick wireframe segments and receives the commit, initialize and draw calls.
		/// </summary>
		private XnaLineSegmentsPositionColorDirectionWidth lineSegments;

		private Buffer<int> wireframeIndexBuffer;

		public XnaIndexedSolidsPositionNormalColor(XnaGeometryLayer geometryLayer) {
			if (geometryLayer == null)
				throw new ArgumentNullException("geometryLayer");
			this.GeometryLayer = geometryLayer;
		}

		/// <summary>
		/// Mean vertex position, after DrawTransformation, of the most recently added solid; the
		/// back-to-front sort uses it.
		/// </summary>
		public Vector3 Center { get; private set; }

		public XnaGeometryLayer GeometryLayer { get; }

		/// <summary>
		/// Returns null instead of an empty array when there are no face indices, which includes
		/// the time after Frozen has cleared them.
		/// </summary>
		protected override int[] Indicies32 => this.faceIndicies.Count > 0 ? this.faceIndicies.ToArray() : null;

		protected override VertexPositionNormalColor[] Vertices => this.vertices.ToArray();

		public void Add(ISolid solid, XnaShapeStyle style, XnaDrawableOptions options) {
			if (solid == null)
				throw new ArgumentNullException(nameof(solid));
			if (style == null)
				throw new ArgumentNullException(nameof(style));
			if (options == null)
				throw new ArgumentNullException(nameof(options));
			lock (this.SyncRoot) {
				var composer = options.OctreeComposer.Value;
				var containsColoredFaces = solid.GetHasColoredFaces();
				// Face-derived vertex colors are used only when the option is on and the solid
				// actually has colored faces.
				var checkForColoredItems = options.CheckForColoredItems && containsColoredFaces;
				var vertexIsTransparent = style.VertexColor.IsTransparent();
				// Colored faces still have to be filled even when the style's face color is
				// transparent.
				var faceIsTransparent = style.FaceColor.IsTransparent() && !containsColoredFaces;
				var faceKind = solid.GetFaceKind();
				// Faces are filled unless the solid is wireframe-only or there is nothing visible
				// to fill; edges are drawn unless the solid is solid-only or the vertex color is
				// invisible.
				var hasFaces = faceKind != FaceKind.Wireframe && !faceIsTransparent;
				var hasWireframe = faceKind != FaceKind.Solid && !vertexIsTransparent;
				var vertexColor = style.VertexColor;

				if (!checkForColoredItems) {
					if (style.FaceColor != vertexColor) {
						// Each channel of the divisor is raised to at least 1 so the division
						// never divides by zero; a transparent vertex color gets alpha 255 so the
						// face alpha passes through unchanged.
						vertexColor.A = vertexIsTransparent ? (byte) 255 : System.Math.Max(vertexColor.A, (byte) 1);
						vertexColor.R = System.Math.Max(vertexColor.R, (byte) 1);
						vertexColor.G = System.Math.Max(vertexColor.G, (byte) 1);
						vertexColor.B = System.Math.Max(vertexColor.B, (byte) 1);
						// Example: face (128,0,0,255) and vertex (255,0,0,255). The vertex is
						// clamped to (255,1,1,255) and the ratio comes out near (0.5,0,0,1), so
						// multiplying the clamped vertex color by it gives back the face color.
						this.diffuseColor = style.FaceColor.ToVector4() / vertexColor.ToVector4();
					}

					if (hasFaces && style.FaceColor.A == 255) {
						var closed = solid.GetIsSurfaceClosed();
						// A null answer about closedness leaves culling off, because back faces
						// may only be skipped on a closed, opaque surface.
						this.enableBackFaceCulling = closed.HasValue && closed.Value;
					}
				}

				var faces = solid.GetFaces();
				var wireframe = solid.GetWireframe();
				var vertexPositions = AsList(solid.GetVertices());
				var isOnePixelLine = style.IsOnePixelLine;

				// Thick lines need the separate segment drawable, which is created with room for
				// this solid's vertex count.
				if (!isOnePixelLine && this.lineSegments == null)
					this.lineSegments = new XnaLineSegmentsPositionColorDirectionWidth(this.GeometryLayer, vertexPositions.Count);

				// The solid's indices start at zero, so each one is shifted by the vertices
				// already stored: with 100 vertices present, face (0,1,2) becomes (100,101,102).
				var offset = this.vertices.Count;
				try {
					// For each of the solid's vertices, this holds the sum of the colors from
					// colored faces and how many faces contributed to that sum.
					KeyValuePair<Vector4, int>[] vertexColors = checkForColoredItems ? new KeyValuePair<Vector4, int>[vertexPositions.Count] : null;

					// Three actions run in parallel: vertices, face indices and wireframe. Each
					// appends to its own list, and the offset was read before any of them starts.
					Parallel.Invoke(() => {
						var center = Vector3.Zero;

						var transformation = this.GeometryLayer.DrawTransformation;
						var vertex = new VertexPositionNormalColor {Color = vertexColor};
						// This tests only the option, so vertices that implement IColored get
						// their own color even when the faces carry no colors.
						if (options.CheckForColoredItems) {
							foreach (var p in vertexPositions) {
								var c = p as IColored;
								if (c != null)
									vertex.Color = c.GetColor().ToColor();
								p.ToVector3(transformation, ref vertex.Position, ref vertex.Normal);
								this.vertices.Add(vertex);
								// The vertex struct is reused across iterations, so the style
								// color is restored here to keep the next plain vertex from taking
								// this one's color.
								if (c != null)
									vertex.Color = vertexColor;
								center.X += vertex.Position.X;
								center.Y += vertex.Position.Y;
								center.Z += vertex.Position.Z;
							}
						} else {
							foreach (var p in vertexPositions) {
								p.ToVector3(transformation, ref vertex.Position, ref vertex.Normal);
								this.vertices.Add(vertex);
								center.X += vertex.Position.X;
								center.Y += vertex.Position.Y;
								center.Z += vertex.Position.Z;
							}
						}

						this.Center = center / vertexPositions.Count;
					}, () => {
						if (hasFaces) {
							foreach (var face in faces) {
								this.faceIndicies.Add(face.A + offset);
								this.faceIndicies.Add(face.B + offset);
								this.faceIndicies.Add(face.C + offset);
								if (vertexColors != null) {
									var c = face as IColored;
									if (c != null)
										if (c.ColorCount <= 1) {
											var fc = c.GetColor().ToColor().ToVector4();
											var v = vertexColors[face.A];
											vertexColors[face.A] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
											v = vertexColors[face.B];
											vertexColors[face.B] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
											v = vertexColors[face.C];
											vertexColors[face.C] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
										} else {
											var fc = c.GetColor(0).ToColor().ToVector4();
											var v = vertexColors[face.A];
											vertexColors[face.A] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
											fc = c.GetColor(1).ToColor().ToVector4();
											v = vertexColors[face.B];
											vertexColors[face.B] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
											fc = c.GetColor(2).ToColor().ToVector4();
											v = vertexColors[face.C];
											vertexColors[face.C] = new KeyValuePair<Vector4, int>(v.Key + fc, v.Value + 1);
										}
								}
								// When a composer is given, the triangle it receives is built from
								// the solid's own positions, not from the transformed vertices.
								composer?.Add(Triangle.FromIndexedTriangle(face, vertexPositions));
							}
						}
					}, () => {
						// Line-list indices are stored only for visible one-pixel lines, and
						// hidden wireframes still send their segments to the composer. Visible
						// thick lines go entirely to the segment drawable.
						if (isOnePixelLine || !hasWireframe)
							foreach (var lineSegment in wireframe) {
								if (hasWireframe) {
									this.wireframeIndicies.Add(lineSegment.Start + offset);
									this.wireframeIndicies.Add(lineSegment.End + offset);
								}
								composer?.Add(LineSegment.FromIndexedLineSegment(lineSegment, vertexPositions));
							}
						else
							this.lineSegments.Add(wireframe.Select(lineSegment => LineSegment.FromIndexedLineSegment(lineSegment, vertexPositions)),
							                      style, options);
					});

					// Averages the collected colors. A vertex shared by a red face (1,0,0,1) and a
					// blue face (0,0,1,1) sums to (1,0,1,2) with a count of 2 and becomes
					// (0.5,0,0.5,1). Vertices that no colored face touched keep their color.
					if (vertexColors != null)
						for (var i = 0; i < vertexColors.Length; i++) {
							var count = vertexColors[i].Value;
							if (count > 0) {
								var v = this.vertices[i];
								v.Color = new Color(vertexColors[i].Key / count);
								this.vertices[i] = v;
							}
						}
				} catch (AggregateException ae) {
					// Errors from any of the parallel actions are logged and dropped, so the lists
					// can still hold whatever the other actions appended.
					foreach (var e in ae.Flatten().InnerExceptions)
						Logger.Error(e, "Exception in first-chance combination code path swallowed");
				}
				// The drawable is marked dirty only when it holds at least one vertex.
				this.IsDirty = this.vertices.Count > 0;
			}
		}

		public override void Commit() {
			base.Commit();
			this.lineSegments?.Commit();
		}

		public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
			if (renderViewport == null)
				throw new ArgumentNullException(nameof(renderViewport));
			if (graphicsDevice == null)
				throw new ArgumentNullException(nameof(graphicsDevice));

			lock (this.SyncRoot) {
				// The buffer passes run only once the vertex buffer exists; the thick-line
				// drawable below is drawn either way.
				if (this.VertexBuffer != null) {
					var drawWireframe = this.GeometryLayer.IsWireframeEnabled(renderViewport);
					var drawSolids = this.GeometryLayer.IsSolidEnabled(renderViewport);
					if (drawWireframe || drawSolids) {
						var effect = renderViewport.Effect;
						try {
							effect.VertexColorEnabled = true;
							effect.TextureEnabled = false;

							graphicsDevice.SetRasterizerState(this.enableBackFaceCulling
								                                  ? XnaGraphicsDeviceService.Instance.RasterizerStateCullBackSolid
								                                  : XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);

							graphicsDevice.SetVertexBuffer(this.VertexBuffer, 0);
							graphicsDevice.SetVertexInputLayout(VertexInputLayout);

							// Edges are drawn first, with the effect as it stands, before the face
							// pass changes the diffuse color and turns lighting on.
							if (drawWireframe)
								if (this.wireframeIndexBuffer != null) {
									effect.Apply(RenderEffectTechnique.Basic);
									graphicsDevice.SetIndexBuffer(this.wireframeIndexBuffer, true, 0);
									renderViewport.DrawIndexed(PrimitiveType.LineList, this.wireframeIndexBuffer.ElementCount, 0, 0);
								}

							if (drawSolids && this.IndexBuffer != null) {
								// Faces are lit and tinted by diffuseColor, and the material's
								// previous diffuse color is restored afterwards for the next
								// drawable.
								effect.Material.SetDiffuseColor(this.diffuseColor);
								effect.Lighting.Enable(renderViewport);

								effect.Apply(RenderEffectTechnique.Basic);
								graphicsDevice.SetIndexBuffer(this.IndexBuffer, true, 0);
								renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount, 0, 0);
								effect.Material.RestoreDiffuseColor();
							}
						} finally {
							// Lighting is turned off even if drawing throws, so later users of
							// this viewport's effect start unlit.
							effect.Lighting.LightingEnabled = false;
						}
					}
				}
				this.lineSegments?.Draw(renderViewport, graphicsDevice);
			}
		}

		public override void Initialize(GraphicsDevice graphicsDevice) {
			base.Initialize(graphicsDevice);
			this.lineSegments?.Initialize(graphicsDevice);
		}

		public override void Uninitialize(GraphicsDevice graphicsDevice) {
			base.Uninitialize(graphicsDevice);
			this.lineSegments?.Uninitialize(graphicsDevice);
		}

		/// <summary>
		/// The wireframe buffer is built only when line indices exist; once Frozen has cleared the
		/// list, none is created.
		/// </summary>
		protected override void CreateResources(GraphicsDevice graphicsDevice) {
			base.CreateResources(graphicsDevice);
			if (this.wireframeIndicies.Count > 0)
				this.wireframeIndexBuffer = SharpDX.Toolkit.Graphics.Buffer.New(graphicsDevice, this.wireframeIndicies.ToArray(), BufferFlags.IndexBuffer);
		}

		/// <summary>
		/// Disposes the wireframe buffer and clears the field before the base class releases its
		/// own resources.
		/// </summary>
		protected override void DestroyResources(GraphicsDevice graphicsDevice) {
			if (this.wireframeIndexBuffer != null) {
				this.wireframeIndexBuffer.Dispose();
				this.wireframeIndexBuffer = null;
			}
			base.DestroyResources(graphicsDevice);
		}

		/// <summary>
		/// Drops the CPU-side copies, after which Vertices returns an empty array and Indicies32
		/// returns null.
		/// </summary>
		protected override void Frozen() {
			this.vertices.Clear();
			this.faceIndicies.Clear();
			this.wireframeIndicies.Clear();
		}

		/// <summary>
		/// Reuses the sequence when it is already a list, so Count and indexing in Add work without
		/// a copy.
		/// </summary>
		private static IList<T> AsList<T>(IEnumerable<T> enumerable) {
			if (enumerable == null)
				return null;
			var list = enumerable as IList<T>;
			return list ?? new List<T>(enumerable);
		}
	}
}
