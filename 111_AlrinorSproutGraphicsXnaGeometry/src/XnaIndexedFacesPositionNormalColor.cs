/*
 * Builds and draws indexed triangle meshes like the position-and-normal drawable, but stores a
 * color in every vertex, so faces and edges take their colors from the vertices. Add picks one
 * base color from the style and can let points that carry their own color override it vertex by
 * vertex. It reuses AddVertices and AddFaces from XnaIndexedFacesPositionNormal and
 * XnaIndexedFacesPosition.AddWireframe in parallel. Draw turns vertex colors on and renders a lit
 * solid pass and a wireframe pass from the same index buffer, holding SyncRoot throughout.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using NLog;

using SharpDX;
using SharpDX.Toolkit.Graphics;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Graphics.Xna.Geometry {
  internal sealed class XnaIndexedFacesPositionNormalColor : XnaIndexedDrawable<VertexPositionNormalColor>, IXnaIndexedFaces {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionNormalColor>(0);

    private readonly XnaCollection<int> indicies;
    private readonly XnaCollection<VertexPositionNormalColor> vertices;

    private readonly XnaGeometryLayer geometryLayer;
    public XnaIndexedFacesPositionNormalColor(XnaGeometryLayer geometryLayer) {
      indicies = new XnaCollection<int>(4096);
      vertices = new XnaCollection<VertexPositionNormalColor>(4096);

      if(geometryLayer == null) {
        throw new ArgumentNullException(nameof(geometryLayer));
      }

      this.geometryLayer = geometryLayer;
    }

    public XnaGeometryLayer GeometryLayer {
      get {
        return geometryLayer;
      }
    }

    protected override int[] Indicies32 {
      get {
        // An empty list gives null, not an empty array.
        if(indicies.Count <= 0) {
          return null;
        }

        return indicies.ToArray();
      }
    }

    protected override VertexPositionNormalColor[] Vertices {
      get {
        if(vertices.Count <= 0) {
          return null;
        }

        return vertices.ToArray();
      }
    }

    public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options) {
      if(containsFaces == null) {
        throw new ArgumentNullException(nameof(containsFaces));
      }

      if(style == null) {
        throw new ArgumentNullException(nameof(style));
      }

      if(options == null) {
        throw new ArgumentNullException(nameof(options));
      }

      var vertexPositions = XnaGeometryLayerImpl.AsList(containsFaces.GetVertices());
      var triangles = XnaGeometryLayerImpl.AsList(containsFaces.GetFaces());

      // With no vertices or no faces, Add returns before taking the lock and leaves IsDirty as it
      // was.
      if(vertexPositions.Count == 0 || triangles.Count == 0) {
        return;
      }

      lock(SyncRoot) {
        var containsWireframe = containsFaces as IContainsIndexedWireframe;
        var includeFaces = containsFaces is TinMesh;

        // The vertex color wins unless it is fully transparent, and then every vertex gets the
        // face color instead.
        var color = !style.VertexColor.IsTransparent() ? style.VertexColor : style.FaceColor;
        var containsNormals = containsFaces as IContainsNormals;
        // Sources without normals fall back to Undefined, so AddVertices never asks them for
        // normals.
        var normalCalculationMethod = containsNormals?.EstablishNormalCalculationMethod()
                                      ?? MeshNormalCalculationMethod.Undefined;

        try {
          // Vertices, indices with composer entries, and wireframe edges are produced at the same
          // time. A failure in one job is logged below while the others still finish.
          Parallel.Invoke(() => {
            // Color is set once here. AddVertices overwrites only Position and Normal through the
            // refs, so the base color carries over from vertex to vertex.
            var vertex = new VertexPositionNormalColor {
                                                         Color = color,
                                                       };

            // With CheckForColoredItems set, a point that reports its own color is stored with
            // that color. The base color is put back right after, so the next vertex does not
            // inherit it.
            Action<IPoint3> vertexAction = options.CheckForColoredItems
                                             ? v => {
                                                      var colored = v as IColored;
                                                      if(colored != null) {
                                                        vertex.Color = colored.GetColor()
                                                                              .ToColor();
                                                      }

                                                      vertices.Add(vertex);

                                                      if(colored != null) {
                                                        vertex.Color = color;
                                                      }
                                                    }
                                             : (Action<IPoint3>)(v => vertices.Add(vertex));

            XnaIndexedFacesPositionNormal.AddVertices(
              GeometryLayer.DrawTransformation, containsFaces, containsNormals, normalCalculationMethod, vertexPositions, triangles,
              ref vertex.Position, ref vertex.Normal, vertexAction);
          }, () => XnaIndexedFacesPositionNormal.AddFaces(options.OctreeComposer.Value, containsWireframe == null, includeFaces, normalCalculationMethod, vertexPositions, triangles, indicies),
          () => XnaIndexedFacesPosition.AddWireframe(options.OctreeComposer.Value, containsWireframe, vertexPositions));
        }
        catch (AggregateException ex) {
          // Errors are logged, not rethrown, so IsDirty reflects whatever vertices were stored.
          foreach (var e in ex.Flatten().InnerExceptions) {
            Logger.Error(e, "Parallel.Invoke");
          }
        }

        // Set inside the lock, and true only when at least one vertex was stored.
        IsDirty = vertices.Count > 0;
      }
    }

    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
      if(renderViewport == null) {
        throw new ArgumentNullException(nameof(renderViewport));
      }

      if(graphicsDevice == null) {
        throw new ArgumentNullException(nameof(graphicsDevice));
      }

      lock(SyncRoot) {
        if(VertexBuffer == null) {
          return;
        }

        var renderEffect = renderViewport.Effect;
        // No transparency check applies here because colors live in the vertices; only the layer's
        // mode switches decide which passes run.
        var isDrawWireframe = GeometryLayer.IsWireframeEnabled(renderViewport);
        var isDrawSolid = GeometryLayer.IsSolidEnabled(renderViewport);
        if(!isDrawWireframe && !isDrawSolid) {
          return;
        }

        // The effect takes its color from each vertex.
        renderEffect.VertexColorEnabled = true;
        renderEffect.TextureEnabled = false;

        graphicsDevice.SetVertexBuffer(VertexBuffer);
        graphicsDevice.SetVertexInputLayout(VertexInputLayout);
        graphicsDevice.SetIndexBuffer(IndexBuffer, true);

        if(isDrawSolid) {
          // The solid pass sets a diffuse of 0.85 in red, green and blue with alpha 1 and turns
          // lighting on, and both are undone after the draw.
          renderEffect.Material.SetDiffuseColor(new Vector4(0.85f) { W = 1f });
          renderEffect.Lighting.Enable(renderViewport);
          renderEffect.Apply();
          graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
          renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);
          renderEffect.Lighting.LightingEnabled = false;
          renderEffect.Material.RestoreDiffuseColor();
        }

        if(isDrawWireframe) {
          // The wireframe pass draws the same triangles with the wireframe rasterizer state and no
          // diffuse override, so the edges show the vertex colors.
          renderEffect.Apply();
          graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
          renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);
        }
      }
    }

    protected override void Frozen() {
      // After the lists are emptied, Vertices and Indicies32 return null.
      vertices.Clear();
      indicies.Clear();
    }
  }
}
