/*
 * Collects colored vertices and triangle indices from indexed shapes and draws them as one indexed
 * triangle list. Add reads a shape's vertices and faces into lists, then runs three jobs in
 * parallel under SyncRoot: one fills the colored vertex list, one fills the index list through
 * XnaIndexedFacesPosition.AddFaces, and one calls AddWireframe. The base class builds the vertex
 * buffer from Vertices, and XnaIndexedDrawable builds the index buffer from Indicies32. Draw binds
 * both with this layer's rasterizer state. Frozen empties both lists.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using global::Alrinor.Sprout.Extensions;
  using global::Alrinor.Sprout.Geometry;
  using global::Alrinor.Sprout.Geometry.Contracts;
  using global::Alrinor.Sprout.Graphics.Xna.Contracts;
  using global::Alrinor.Sprout.Media.Contracts;
  using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;

  using NLog;

  using SharpDX;
  using SharpDX.Direct3D11;
  using SharpDX.Toolkit.Graphics;

  internal sealed class XnaIndexedFacesPositionColor :
    XnaIndexedDrawable<VertexPositionColor>,
    IXnaIndexedFaces
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly VertexInputLayout VertexInputLayout =
      VertexInputLayout.New<VertexPositionColor>();

    private readonly XnaCollection<int> indicies;
    private readonly RasterizerState rasterizerState;
    private readonly XnaCollection<VertexPositionColor> vertices;
    private readonly XnaGeometryLayer geometryLayer;

    public XnaIndexedFacesPositionColor(
      XnaGeometryLayer geometryLayer, RasterizerState rasterizerState)
    {
      this.indicies = new XnaCollection<int>(4096);
      this.vertices = new XnaCollection<VertexPositionColor>(4096);

      if (geometryLayer == null)
        throw new ArgumentNullException("geometryLayer");

      if (rasterizerState == null)
        throw new ArgumentNullException("rasterizerState");

      this.geometryLayer = geometryLayer;
      this.rasterizerState = rasterizerState;
    }

    public XnaGeometryLayer GeometryLayer
    {
      get
      {
        return this.geometryLayer;
      }
    }

    /// <summary>
    /// Returns null when the list is empty, so XnaIndexedDrawable skips creating an index buffer.
    /// Each read builds a fresh array copy.
    /// </summary>
    protected override int[] Indicies32
    {
      get
      {
        return this.indicies.Count > 0 ? this.indicies.ToArray() : null;
      }
    }

    protected override VertexPositionColor[] Vertices
    {
      get
      {
        return this.vertices.Count > 0 ? this.vertices.ToArray() : null;
      }
    }

    public void Add(
      IContainsIndexedFaces containsFaces,
      XnaShapeStyle style,
      XnaDrawableOptions options)
    {
      if (containsFaces == null)
        throw new ArgumentNullException("containsFaces");

      if (style == null)
        throw new ArgumentNullException("style");

      if (options == null)
        throw new ArgumentNullException("options");

      var vertexPositions =
        XnaGeometryLayerImpl.AsList(containsFaces.GetVertices());

      var triangles =
        XnaGeometryLayerImpl.AsList(containsFaces.GetFaces());

      // A shape with no vertices or no faces returns here, before the lock, and leaves all state
      // unchanged.
      if (vertexPositions.Count == 0 || triangles.Count == 0)
        return;

      lock (this.SyncRoot)
      {
        var containsWireframe =
          containsFaces as IContainsIndexedWireframe;

        var composer =
          options.OctreeComposer.Value;

        // Only TinMesh sources set this flag for AddFaces.
        var includeFaces =
          containsFaces is global::Alrinor.Sprout.Geometry.Shapes.TinMesh;

        var color =
          this.rasterizerState.Description.FillMode == FillMode.Solid
            ? style.FaceColor
            : style.VertexColor;

        // Each collection is written by only one job: the first fills vertices, and AddFaces fills
        // indicies. The shared vertexPositions and triangles lists are only passed around
        // concurrently.
        var tasks =
          new Action[]
          {
            () =>
            {
              var transformation =
                this.GeometryLayer.DrawTransformation;

              // One struct is reused for every point. Each Add stores a copy, so overwriting its
              // position for the next point doesn't alter earlier entries.
              var vertex =
                new VertexPositionColor(
                  Vector3.Zero, color);

              if (options.CheckForColoredItems)
              {
                foreach (var p in vertexPositions)
                {
                  var colored =
                    p as IColored;

                  // A point's own color applies to just that vertex. It is reset to the style
                  // color right after the vertex is stored.
                  if (colored != null)
                    vertex.Color = colored.GetColor().ToColor();

                  p.ToVector3(transformation, ref vertex.Position);
                  this.vertices.Add(vertex);

                  if (colored != null)
                    vertex.Color = color;
                }
              }
              else
              {
                foreach (var p in vertexPositions)
                {
                  p.ToVector3(transformation, ref vertex.Position);
                  this.vertices.Add(vertex);
                }
              }
            },

            () => XnaIndexedFacesPosition.AddFaces(
              composer, containsWireframe == null,
              includeFaces, vertexPositions, triangles, this.indicies),

            () => XnaIndexedFacesPosition.AddWireframe(
              composer, containsWireframe, vertexPositions)
          };

          // Failures from any job are logged one by one and not rethrown. IsDirty is still updated
          // from whatever vertices were added.
          try
          {
            Parallel.Invoke(tasks);
          }
          catch (AggregateException ex)
          {
            foreach (var e in ex.Flatten().InnerExceptions)
              Logger.Error(e, "Aggregate");
          }

        this.IsDirty = this.vertices.Count > 0;
      }
    }

    public override void Draw(
      IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
      if (renderViewport == null)
        throw new ArgumentNullException("renderViewport");

      if (graphicsDevice == null)
        throw new ArgumentNullException("graphicsDevice");

      lock (this.SyncRoot)
      {
        // Drawing is skipped until the base class has created a vertex buffer.
        if (this.VertexBuffer == null)
          return;

        var effect =
          renderViewport.Effect;

        try
        {
          effect.SetFillModeSolidDepthOffset(this.rasterizerState);
          effect.VertexColorEnabled = true;
          effect.TextureEnabled = false;
          effect.Apply(RenderEffectTechnique.Mesh);

          graphicsDevice.SetRasterizerState(this.rasterizerState);
          graphicsDevice.SetVertexBuffer(this.VertexBuffer);
          graphicsDevice.SetVertexInputLayout(VertexInputLayout);
          // The true argument marks the index buffer as 32-bit, matching the int indices built
          // from Indicies32.
          graphicsDevice.SetIndexBuffer(this.IndexBuffer, true);

          // For example, a quad stored as 4 vertices and 6 indices draws as 2 triangles, starting
          // at index 0 with no base vertex offset.
          renderViewport.DrawIndexed(
            PrimitiveType.TriangleList,
            this.IndexBuffer.ElementCount, 0, 0);
        }
        finally
        {
          // The finally block restores the shared effect's depth offset even if drawing throws.
          effect.ResetDepthOffset();
        }
      }
    }

    protected override void Frozen()
    {
      // Both lists are cleared together so that later Add calls rebuild vertices and indices from
      // empty.
      this.vertices.Clear();
      this.indicies.Clear();
    }
  }
}
