/*
 * Builds textured quads for symbols and draws them using the symbol atlas texture. Add turns each
 * symbol into four vertices and six indices, which it appends through AddVertices. The quad either
 * lies flat in the symbol's plane or is four copies of the centre point with corner offsets for
 * billboarding. Draw sets up the shared render effect for mesh or billboard rendering, then issues
 * one indexed draw per vertex/index buffer pair held by the base class. Both methods hold
 * SyncRoot, so buffers are not drawn while a symbol is being added.
 */
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  internal sealed class XnaIndexedSymbols : XnaMultiBufferedIndexedDrawable<VertexPositionColorTexture2>, IXnaSymbols
  {
    /// <summary>
    /// Shared by every symbol: two triangles, 0-1-2 and 1-3-2, over corners ordered top-left,
    /// top-right, bottom-left, bottom-right.
    /// </summary>
    private static readonly int[] SymbolIndices;
    private static readonly VertexInputLayout VertexInputLayout;
    /// <summary>
    /// Chooses the draw technique for the whole instance. Add branches on each symbol's own
    /// BillboardKind instead, so vertices and technique match only when the symbols carry this same
    /// kind.
    /// </summary>
    private readonly Alrinor.Sprout.Graphics.Xna.Contracts.BillboardKind billboardKind;
    private readonly XnaGeometryLayer geometryLayer;
    /// <summary>
    /// Reference axis crossed with a tilted normal to find the quad's horizontal edge; it is a
    /// field because Vector3.Cross takes it by ref.
    /// </summary>
    private Vector3 up;

    internal XnaIndexedSymbols(XnaGeometryLayer geometryLayer, Alrinor.Sprout.Graphics.Xna.Contracts.BillboardKind billboardKind)
    {
      this.up = Vector3.Up;
      if(geometryLayer == null)
        throw new ArgumentNullException("geometryLayer");
      this.billboardKind = billboardKind;
      this.geometryLayer = geometryLayer;
    }

    internal XnaGeometryLayer GeometryLayer
    {
      get
      {
        return this.geometryLayer;
      }
    }

    public void Add(Alrinor.Sprout.Geometry.Shapes.Symbol symbol, XnaShapeStyle style)
    {
      if(symbol == null)
        throw new ArgumentNullException("symbol");
      if(style == null)
        throw new ArgumentNullException("style");
      lock(this.SyncRoot)
      {
        Vector3 position = new Vector3();
        // The position is mapped through the layer's draw transformation, so every corner computed
        // below is in draw space.
        symbol.Position.ToVector3(GeometryLayer.DrawTransformation, ref position);
        Vector2 texturePosition;
        Vector2 texturePosition2;
        // The two outputs are opposite corners of the symbol's cell in the atlas; the four texture
        // coordinates below mix their X and Y to cover that cell.
        XnaSymbolsTexture.GetSymbolTexturePosition(symbol.SymbolKind, out texturePosition, out texturePosition2);
        VertexPositionColorTexture2[] vertices;
        if(symbol.BillboardKind == Alrinor.Sprout.Geometry.Contracts.BillboardKind.None)
        {
          // Half the size: for Size 10 at (0,0,0) with a +Z normal, the corners are (-5,5,0),
          // (5,5,0), (-5,-5,0) and (5,-5,0).
          float num = symbol.Size / 2f;
          Vector3 vector;
          Vector3 vector2;
          Vector3 vector3;
          Vector3 vector4;
          // A +Z normal needs no basis, so the quad stays axis-aligned in the XY plane at the
          // symbol's Z.
          if(((PlaneShape) symbol).Normal == Vector3D.UnitZ)
          {
            vector = new Vector3(position.X - num, position.Y + num, position.Z);
            vector2 = new Vector3(position.X + num, position.Y + num, position.Z);
            vector3 = new Vector3(position.X - num, position.Y - num, position.Z);
            vector4 = new Vector3(position.X + num, position.Y - num, position.Z);
          }
          else
          {
            Vector3D normal = ((PlaneShape) symbol).Normal;
            Vector3 u = new Vector3((float) normal.X, (float) normal.Y, (float) normal.Z);
            Vector3 result1;
            // result1 = up × normal lies in the symbol's plane and serves as the quad's horizontal
            // edge direction.
            Vector3.Cross(ref this.up, ref u, out result1);
            if(result1.LengthSquared() < SharpDX.MathUtil.ZeroTolerance)
            {
              // The normal is parallel to up, so another reference axis gives the horizontal.
              Vector3 alternate = Vector3.UnitZ;
              Vector3.Cross(ref alternate, ref u, out result1);
            }
            Vector3 result2;
            // normal × result1 gives the in-plane vertical direction; normalising afterwards does
            // not change that direction.
            Vector3.Cross(ref u, ref result1, out result2);
            result1.Normalize();
            result2.Normalize();
            Vector3.Multiply(ref result1, num, out result1);
            Vector3.Multiply(ref result2, num, out result2);
            // Corners are position ∓ result1 ± result2, keeping the top-left, top-right,
            // bottom-left, bottom-right order the indices expect.
            Vector3.Subtract(ref position, ref result1, out vector);
            Vector3.Add(ref vector, ref result2, out vector);
            Vector3.Add(ref position, ref result1, out vector2);
            Vector3.Add(ref vector2, ref result2, out vector2);
            Vector3.Subtract(ref position, ref result1, out vector3);
            Vector3.Subtract(ref vector3, ref result2, out vector3);
            Vector3.Add(ref position, ref result1, out vector4);
            Vector3.Subtract(ref vector4, ref result2, out vector4);
          }
          vertices = new VertexPositionColorTexture2[4]
          {
            new VertexPositionColorTexture2(vector, style.VertexColor, texturePosition),
            new VertexPositionColorTexture2(vector2, style.VertexColor, new Vector2(texturePosition2.X, texturePosition.Y)),
            new VertexPositionColorTexture2(vector3, style.VertexColor, new Vector2(texturePosition.X, texturePosition2.Y)),
            new VertexPositionColorTexture2(vector4, style.VertexColor, texturePosition2)
          };
        }
        else
        {
          // All four vertices stay at the symbol centre and carry their corner as a 2D offset of
          // half the size, so the effect, not the position, places each corner.
          float num = symbol.Size / 2f;
          Vector2 vector1 = new Vector2(-num, num);
          Vector2 vector2 = new Vector2(num, num);
          Vector2 vector3 = new Vector2(-num, -num);
          Vector2 vector4 = new Vector2(num, -num);
          vertices = new VertexPositionColorTexture2[4]
          {
            new VertexPositionColorTexture2(position, style.VertexColor, texturePosition, vector1),
            new VertexPositionColorTexture2(position, style.VertexColor, new Vector2(texturePosition2.X, texturePosition.Y), vector2),
            new VertexPositionColorTexture2(position, style.VertexColor, new Vector2(texturePosition.X, texturePosition2.Y), vector3),
            new VertexPositionColorTexture2(position, style.VertexColor, texturePosition2, vector4)
          };
        }
        // Every symbol supplies four vertices and the same six indices.
        this.AddVertices(vertices, XnaIndexedSymbols.SymbolIndices);
      }
    }

    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
      if(renderViewport == null)
        throw new ArgumentNullException("renderViewport");
      if(graphicsDevice == null)
        throw new ArgumentNullException("graphicsDevice");
      lock(this.SyncRoot)
      {
        // Nothing has been added, so no effect state is touched.
        if(this.Empty)
          return;
        IXnaRenderEffect effect = renderViewport.Effect;
        effect.VertexColorEnabled = true;
        effect.TextureEnabled = true;
        effect.Camera.LookAt = renderViewport.RenderCamera.LookAt.AsVector3();
        effect.Texture = XnaSymbolsTexture.Instance.Texture;
        // Point sampling with clamping reads atlas texels directly instead of filtering them.
        effect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
        effect.TextureScale = 1f;
        if(this.billboardKind == Alrinor.Sprout.Graphics.Xna.Contracts.BillboardKind.None)
        {
          effect.Billboard.BillboardKind = Alrinor.Sprout.Graphics.Xna.Contracts.BillboardKind.None;
          effect.Apply(RenderEffectTechnique.Mesh);
        }
        else
        {
          // Auto scaling is enabled only for orthographic cameras.
          effect.Billboard.AutoScale = renderViewport.RenderCamera.ProjectionType == ProjectionType.Orthographic;
          // In2DPlane billboards use an axis computed from the camera; other kinds use the
          // camera's up direction.
          effect.Billboard.BillboardVector = this.billboardKind == Alrinor.Sprout.Graphics.Xna.Contracts.BillboardKind.In2DPlane ? XnaHelper.CalculateBillboardAxis(renderViewport.RenderCamera) : renderViewport.RenderCamera.UpDirection.AsVector3();
          effect.Billboard.BillboardKind = this.billboardKind;
          effect.Apply(RenderEffectTechnique.Billboard);
        }
        // Culling is off, so quads show from both sides whichever way their plane normal faces the
        // camera.
        graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
        graphicsDevice.SetVertexInputLayout(XnaIndexedSymbols.VertexInputLayout);
        // VertexBuffers and IndexBuffers are paired by index, and a slot without an index buffer
        // is skipped.
        for(int index = 0; index < this.VertexBuffers.Count; ++index)
        {
          Buffer<VertexPositionColorTexture2> vertexBuffer = this.VertexBuffers[index];
          graphicsDevice.SetVertexBuffer(vertexBuffer);
          Buffer<int> indexBuffer = this.IndexBuffers[index];
          if(indexBuffer != null)
          {
            graphicsDevice.SetIndexBuffer(indexBuffer, true);
            renderViewport.DrawIndexed(PrimitiveType.TriangleList, indexBuffer.ElementCount, 0);
          }
        }
      }
    }

    static XnaIndexedSymbols()
    {
      XnaIndexedSymbols.SymbolIndices = new int[6]{ 0, 1, 2, 1, 3, 2 };
      XnaIndexedSymbols.VertexInputLayout = VertexInputLayout.New<VertexPositionColorTexture2>(0);
    }
  }
}
