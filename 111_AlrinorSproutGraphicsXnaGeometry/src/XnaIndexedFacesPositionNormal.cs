/*
 * Turns indexed triangle meshes into position-and-normal vertices and 32-bit indices, then draws
 * them as a lit solid pass and a wireframe pass, each in one flat color. Add reads a mesh's
 * vertices and faces. It then fills the vertex list, the index list and the octree composer in
 * parallel through the static AddVertices and AddFaces helpers, which the per-vertex-color
 * drawable also calls. The lists reach the base class through the Vertices and Indicies32
 * overrides, and Frozen empties them. Draw renders from VertexBuffer and IndexBuffer, and both Add
 * and Draw hold the shared SyncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NLog;

using SharpDX;
using SharpDX.Toolkit.Graphics;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Graphics.Xna.Geometry {
  internal sealed class XnaIndexedFacesPositionNormal : XnaIndexedDrawable<VertexPositionNormal>, IXnaIndexedFaces {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionNormal>(0);

    private readonly XnaCollection<int> indicies;
    private readonly XnaCollection<VertexPositionNormal> vertices;

    /// <summary>
    /// Every Add overwrites both colors, so Draw uses the colors of the most recent call, and a
    /// fully transparent color makes Draw skip that pass.
    /// </summary>
    private Vector4 faceColor;
    private Vector4 vertexColor;

    private readonly XnaGeometryLayer geometryLayer;
    public XnaIndexedFacesPositionNormal(XnaGeometryLayer geometryLayer) {
      indicies = new XnaCollection<int>(4096);
      vertices = new XnaCollection<VertexPositionNormal>(4096);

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
        // An empty list yields null rather than an empty array.
        if(indicies.Count <= 0) {
          return null;
        }

        return indicies.ToArray();
      }
    }

    protected override VertexPositionNormal[] Vertices {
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

      // A mesh with no vertices or no faces adds nothing and leaves IsDirty unchanged.
      if(vertexPositions.Count == 0 || triangles.Count == 0) {
        return;
      }

      lock(SyncRoot) {
        // When the options set a wireframe color, it replaces the style's vertex color for the
        // wireframe pass.
        vertexColor = options.WireframeColor ?? style.VertexColor.ToVector4();
        faceColor = style.FaceColor.ToVector4();

        var containsWireframe = containsFaces as IContainsIndexedWireframe;
        var containsNormals = containsFaces as IContainsNormals;
        // Only TinMesh sources set includeFaces, which is handed to Compose for every kept
        // triangle.
        var includeFaces = containsFaces is TinMesh;
        // When the source has no normals this falls back to Undefined. The
        // branches in AddVertices that read containsNormals are therefore reached only when it is
        // non-null.
        var normalCalculationMethod = containsNormals?.EstablishNormalCalculationMethod()
                                      ?? MeshNormalCalculationMethod.Undefined;

        try {
          // The three jobs run at the same time: vertices, then indices with composer entries,
          // then wireframe edges. AddFaces gets includeWireframe true only when the source has no
          // wireframe of its own.
          Parallel.Invoke(() => {
            // The Add callback captures vertex, so it sees the same variable whose Position and
            // Normal fields AddVertices writes through the refs. Each Add then stores a copy of
            // the filled struct.
            var vertex = default(VertexPositionNormal);

            XnaIndexedFacesPositionNormal.AddVertices(
              GeometryLayer.DrawTransformation, containsFaces, containsNormals, normalCalculationMethod, vertexPositions, triangles,
              ref vertex.Position, ref vertex.Normal, v => vertices.Add(vertex));
          }, () => XnaIndexedFacesPositionNormal.AddFaces(options.OctreeComposer.Value, containsWireframe == null, includeFaces, normalCalculationMethod, vertexPositions, triangles, indicies),
          () => XnaIndexedFacesPosition.AddWireframe(options.OctreeComposer.Value, containsWireframe, vertexPositions));
        }
        catch (AggregateException ex) {
          // A failing job is logged and swallowed, so Add keeps whatever the other jobs produced.
          foreach (var e in ex.Flatten().InnerExceptions) {
            Logger.Error(e, "Parallel.Invoke");
          }
        }
      }

      // Becomes true only when at least one vertex was collected.
      IsDirty = vertices.Count > 0;
    }

    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice) {
      if(renderViewport == null) {
        throw new ArgumentNullException(nameof(renderViewport));
      }

      if(graphicsDevice == null) {
        throw new ArgumentNullException(nameof(graphicsDevice));
      }

      lock(SyncRoot) {
        // Nothing is drawn until VertexBuffer exists.
        if(VertexBuffer == null) {
          return;
        }

        var renderEffect = renderViewport.Effect;
        // A pass runs only when its color is not transparent and the layer enables that mode for
        // this viewport.
        var isDrawWireframe = !vertexColor.IsTransparent() && GeometryLayer.IsWireframeEnabled(renderViewport);
        var isDrawSolid = !faceColor.IsTransparent() && GeometryLayer.IsSolidEnabled(renderViewport);
        if(!isDrawWireframe && !isDrawSolid) {
          return;
        }

        // Color comes from the material's diffuse, not from the vertices or a texture.
        renderEffect.VertexColorEnabled = false;
        renderEffect.TextureEnabled = false;

        graphicsDevice.SetVertexBuffer(VertexBuffer);
        graphicsDevice.SetVertexInputLayout(VertexInputLayout);
        // The true flag marks the index buffer as 32-bit, which matches the int indices.
        graphicsDevice.SetIndexBuffer(IndexBuffer, true);

        // The solid pass is lit, drawn in faceColor and uses no culling, so both sides of each
        // face show. Lighting and diffuse are reset afterwards, so the wireframe pass draws unlit
        // in its own color.
        if(isDrawSolid) {
          renderEffect.Material.SetDiffuseColor(faceColor);
          renderEffect.Lighting.Enable(renderViewport);
          renderEffect.Apply();
          graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
          renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);
          renderEffect.Lighting.LightingEnabled = false;
          renderEffect.Material.RestoreDiffuseColor();
        }

        if(isDrawWireframe) {
          renderEffect.Material.SetDiffuseColor(vertexColor);
          renderEffect.Apply();
          // The same triangle list is drawn again with the wireframe rasterizer state, which
          // outlines the edges in vertexColor.
          graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
          renderViewport.DrawIndexed(PrimitiveType.TriangleList, IndexBuffer.ElementCount, 0);
          renderEffect.Material.RestoreDiffuseColor();
        }
      }
    }

    internal static void AddFaces(OctreeComposer<StyledShape> composer, bool includeWireframe, bool includeFaces, MeshNormalCalculationMethod normalCalculationMethod, IList<IPoint3> vertexPositions,
                                  IList<IndexedTriangle> triangles, XnaCollection<int> indicies) {
      // In Edged mode each kept triangle gets three vertices of its own, in triangle order, so the
      // indices simply count 0, 1, 2 and up. For example, three triangles where one has a null
      // corner give emittedCount 6 and indices 0 to 5.
      if(normalCalculationMethod == MeshNormalCalculationMethod.Edged) {
        var emittedCount = 3 * triangles.Count(t => vertexPositions[t.A] != null && vertexPositions[t.B] != null && vertexPositions[t.C] != null);
        for(var i = 0; i < emittedCount; ) {
          indicies.Add(i++);
          indicies.Add(i++);
          indicies.Add(i++);
        }

        foreach(var t in triangles.Where(t => vertexPositions[t.A] != null && vertexPositions[t.B] != null && vertexPositions[t.C] != null)) {
          XnaIndexedFacesPosition.Compose(composer, includeWireframe, includeFaces, vertexPositions, t);
        }
      }
      else {
        // In the other modes triangles share the source vertices, so their original corner indices
        // are kept. A triangle with any null corner is dropped from both the composer and the
        // index list.
        foreach(var t in triangles.Where(t => vertexPositions[t.A] != null && vertexPositions[t.B] != null && vertexPositions[t.C] != null)) {
          XnaIndexedFacesPosition.Compose(composer, includeWireframe, includeFaces, vertexPositions, t);

          indicies.Add(t.A);
          indicies.Add(t.B);
          indicies.Add(t.C);
        }
      }
    }

    internal static void AddVertices(XnaDrawTransformation transformation, IContainsIndexedFaces containsFaces, IContainsNormals containsNormals, MeshNormalCalculationMethod normalCalculationMethod,
                                     IList<IPoint3> vertexPositions, IList<IndexedTriangle> triangles, ref Vector3 position, ref Vector3 normal, Action<IPoint3> vertexAction) {
      // In Edged mode the normals hold one entry per face. Only triangles with three non-null
      // corners emit vertices, which is the same test AddFaces uses.
      if(normalCalculationMethod == MeshNormalCalculationMethod.Edged) {
        var index = 0;
        var normals = containsNormals.GetNormals();

        foreach(var t in triangles) {
          if(vertexPositions[t.A] != null && vertexPositions[t.B] != null && vertexPositions[t.C] != null) {
            // ToVector3 writes the transformed position and the face normal through the refs
            // before vertexAction stores the vertex.
            vertexPositions[t.A].ToVector3(transformation, normals[index], ref position, ref normal);
            vertexAction(vertexPositions[t.A]);

            vertexPositions[t.B].ToVector3(transformation, normals[index], ref position, ref normal);
            vertexAction(vertexPositions[t.B]);

            vertexPositions[t.C].ToVector3(transformation, normals[index], ref position, ref normal);
            vertexAction(vertexPositions[t.C]);
          }

          // The index advances even for a skipped triangle, so normals[index] stays aligned with
          // the face order.
          ++index;
        }
      }
      else if(normalCalculationMethod == MeshNormalCalculationMethod.Averaged) {
        // In Averaged mode there is one normal per vertex, read in vertex order.
        var index = 0;
        var normals = containsNormals.GetNormals();

        foreach(var v in vertexPositions) {
          v.ToVector3(transformation, normals[index++], ref position, ref normal);
          vertexAction(v);
        }
      }
      else {
        // Undefined and any other method use the ToVector3 overload that takes no supplied normal.
        foreach(var v in vertexPositions) {
          v.ToVector3(transformation, ref position, ref normal);
          vertexAction(v);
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
