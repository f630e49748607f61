/*
 * Collects colored triangles from shapes and draws them as a non-indexed triangle list. Add runs
 * under SyncRoot and turns every triangle with three non-null corners into three
 * VertexPositionColor entries in one growing CPU-side list. Each vertex gets the style color or,
 * when enabled, a per-triangle or per-corner color. The base class receives that list through
 * Vertices, and Draw binds each resulting vertex buffer with this layer's rasterizer state. Frozen
 * empties the list, so later Add calls start from zero.
 */
namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using global::Alrinor.Sprout.Extensions;
  using global::Alrinor.Sprout.Geometry;
  using global::Alrinor.Sprout.Geometry.Contracts;
  using global::Alrinor.Sprout.Graphics.Xna.Contracts;
  using global::Alrinor.Sprout.Media.Contracts;
  using RasterizerState = SharpDX.Toolkit.Graphics.RasterizerState;
  using SharpDX;
  using SharpDX.Direct3D11;
  using SharpDX.Toolkit.Graphics;

  internal sealed class XnaFacesPositionColor :
    XnaMultiBufferedDrawable<VertexPositionColor>,
    IXnaFaces
  {
    private static readonly VertexInputLayout VertexInputLayout =
      VertexInputLayout.New<VertexPositionColor>();

    /// <summary>
    /// Drives both the color choice in Add and the device state in Draw.
    /// </summary>
    private readonly RasterizerState rasterizerState;
    private readonly XnaCollection<VertexPositionColor> vertices;
    private readonly XnaGeometryLayer geometryLayer;

    public XnaFacesPositionColor(
      XnaGeometryLayer geometryLayer, RasterizerState rasterizerState)
    {
      // The list starts with room for 4096 vertices and grows across successive Add calls until
      // Frozen clears it.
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

    protected override IEnumerable<XnaCollection<VertexPositionColor>> Vertices
    {
      get
      {
        yield return this.vertices;
      }
    }

    public void Add(
      IContainsTriangles containsTriangles,
      XnaShapeStyle style, XnaDrawableOptions options)
    {
      if (containsTriangles == null)
        throw new ArgumentNullException("containsTriangles");

      if (style == null)
        throw new ArgumentNullException("style");

      if (options == null)
        throw new ArgumentNullException("options");

      // Draw takes the same lock, so a draw never sees a half-appended triangle.
      lock (this.SyncRoot)
      {
        var composer =
          options.OctreeComposer.Value;

        // Only TinMesh sources pass true here, which changes how XnaFacesPosition.Compose treats
        // the triangle.
        var includeFaces =
          containsTriangles is global::Alrinor.Sprout.Geometry.Shapes.TinMesh;

        // Solid fill takes the face color, and any other fill mode takes the vertex color.
        var color =
          this.rasterizerState.Description.FillMode == FillMode.Solid
            ? style.FaceColor
            : style.VertexColor;

        // The three vertex structs are reused for every triangle: positions are written through
        // ref, and each Add stores a copy of the struct's current value.
        var vertex0 =
          new VertexPositionColor(Vector3.Zero, color);

        var vertex1 =
          new VertexPositionColor(Vector3.Zero, color);

        var vertex2 =
          new VertexPositionColor(Vector3.Zero, color);

        var transformation =
          this.GeometryLayer.DrawTransformation;

        // Triangles with any null corner are dropped before composing or emitting vertices.
        Func<global::Alrinor.Sprout.Geometry.Shapes.Triangle, bool> filter = t => t.A != null && t.B != null && t.C != null;

        if (options.CheckForColoredItems)
        {
          foreach (var t in containsTriangles.GetTriangles().Where(filter))
          {
            XnaFacesPosition.Compose(composer, true, includeFaces, t);
            t.ToVector3(transformation, ref vertex0.Position, ref vertex1.Position, ref vertex2.Position);

            var colored =
              t as IColored;

            if (colored != null)
            {
              // A triangle with zero or one color paints all three corners with GetColor(). With
              // more colors, indices 0, 1 and 2 go to the A, B and C corners.
              if (colored.ColorCount <= 1)
              {
                vertex2.Color = vertex1.Color = vertex0.Color = colored.GetColor().ToColor();
              }
              else
              {
                vertex0.Color = colored.GetColor(0).ToColor();
                vertex1.Color = colored.GetColor(1).ToColor();
                vertex2.Color = colored.GetColor(2).ToColor();
              }
            }
            else
            {
              // Without a triangle color, each corner that implements IColored overrides only its
              // own vertex color.
              colored = t.A as IColored;

              if (colored != null)
                vertex0.Color = colored.GetColor().ToColor();

              colored = t.B as IColored;

              if (colored != null)
                vertex1.Color = colored.GetColor().ToColor();

              colored = t.C as IColored;

              if (colored != null)
                vertex2.Color = colored.GetColor().ToColor();
            }

            this.vertices.Add(vertex0);
            this.vertices.Add(vertex1);
            this.vertices.Add(vertex2);

            // Because the structs are reused, this puts all three back to the style color for the
            // next triangle whenever colored is non-null at this point.
            if (colored != null)
              vertex2.Color = vertex1.Color = vertex0.Color = color;
          }
        }
        else
        {
          foreach (var t in containsTriangles.GetTriangles().Where(filter))
          {
            XnaFacesPosition.Compose(composer, true, includeFaces, t);
            t.ToVector3(transformation, ref vertex0.Position, ref vertex1.Position, ref vertex2.Position);
            this.vertices.Add(vertex0);
            this.vertices.Add(vertex1);
            this.vertices.Add(vertex2);
          }
        }

        // This counts everything accumulated since the last Frozen, not just this call. For
        // example, two triangles give six vertices and set IsDirty.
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
        // With nothing built, no effect or device state is touched.
        if (this.Empty)
          return;

        var effect =
          renderViewport.Effect;

        try
        {
          // The effect is set up for colored, untextured mesh drawing before the device states are
          // bound.
          effect.SetFillModeSolidDepthOffset(this.rasterizerState);
          effect.VertexColorEnabled = true;
          effect.TextureEnabled = false;
          effect.Apply(RenderEffectTechnique.Mesh);

          graphicsDevice.SetRasterizerState(this.rasterizerState);
          graphicsDevice.SetVertexInputLayout(VertexInputLayout);

          // Each buffer is drawn as a triangle list of ElementCount vertices, so 6 vertices yield
          // 2 triangles.
          foreach (var vertexBuffer in this.VertexBuffers)
          {
            graphicsDevice.SetVertexBuffer(vertexBuffer);
            renderViewport.Draw(
              PrimitiveType.TriangleList,
              vertexBuffer.ElementCount, 0);
          }
        }
        finally
        {
          // The finally block restores the depth offset even if binding or drawing throws, so the
          // shared effect isn't left offset for later drawables.
          effect.ResetDepthOffset();
        }
      }
    }

    protected override void Frozen()
    {
      // Only the CPU-side list is cleared here.
      this.vertices.Clear();
    }
  }
}
