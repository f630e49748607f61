using System;
using System.Threading.Tasks;

using NLog;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;

using SharpDX.Toolkit.Graphics;
using Texture = Alrinor.Sprout.Geometry.Texture;
using XnaColor = SharpDX.Color;
using XnaMatrix = SharpDX.Matrix;
using XnaVector2 = SharpDX.Vector2;
using XnaVector3 = SharpDX.Vector3;
using XnaVector4 = SharpDX.Vector4;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
  /// <summary>
  /// Implements a XNA graphics object that renders a collection of textured planes using the position and color
  /// vertex format.
  /// </summary>
  internal sealed class XnaIndexedFacesPositionColorTexture : XnaIndexedDrawable<VertexPositionColorTexture>, IXnaIndexedFaces
  {
    #region Private Constants
    // The logger for this type.
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    // The normal color texture vertex input layout.
    private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionColorTexture>
      (0);
    #endregion

    #region Private Fields
    // The collection of vertex indicies.
    private readonly XnaCollection<Int32> indicies;

    // The normal color vertex rasterizer state.
    private readonly RasterizerState rasterizerState;

    // The collection of normal color texture vertices.
    private readonly XnaCollection<VertexPositionColorTexture> vertices;

    // The texture.
    private Texture2D texture2D;
    #endregion

    #region Public Constructors
    /// <summary>
    /// Initializes a new XnaIndexedFacesPositionColorTexture from the given geometry layer, rasterizer state, and
    /// local texture.
    /// </summary>
    /// <param name="geometryLayer">
    /// The XNA geometry layer.
    /// </param>
    /// <param name="rasterizerState">
    /// The rasterizer state.
    /// </param>
    /// <param name="texture">
    /// The local texture.
    /// </param>
    public XnaIndexedFacesPositionColorTexture(XnaGeometryLayer geometryLayer, RasterizerState rasterizerState, Texture
      texture)
    {
      // The collections are created before the argument checks, so they exist even when the
      // constructor throws partway through.
      this.indicies = new XnaCollection<Int32>(XnaCollectionCapacity.C04096);
      this.vertices = new XnaCollection<VertexPositionColorTexture>(XnaCollectionCapacity.C04096);

      if (geometryLayer == null)
      {
        throw new ArgumentNullException("geometryLayer");
      }

      if (rasterizerState == null)
      {
        throw new ArgumentNullException("rasterizerState");
      }

      if (texture == null)
      {
        throw new ArgumentNullException("texture");
      }

      this.GeometryLayer = geometryLayer;
      this.rasterizerState = rasterizerState;
      // All three arguments are required here, unlike the normal variant, because Add reads
      // Texture without a null check.
      this.Texture = texture;
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets the XNA graphics geometry layer.
    /// </summary>
    public XnaGeometryLayer GeometryLayer { get; private set; }

    /// <summary>
    /// Gets the local texture.
    /// </summary>
    public Texture Texture { get; private set; }
    #endregion

    #region Protected Properties
    /// <summary>
    /// Gets the 32bit indices to render if any.
    /// </summary>
    protected override Int32[] Indicies32
    {
      get
      {
        // Returning null instead of an empty array signals that there is nothing to upload;
        // comparing against the zero capacity constant means "any entries at all".
        if (this.indicies.Count > XnaCollectionCapacity.C00000)
        {
          return this.indicies.ToArray();
        }

        return null;
      }
    }

    /// <summary>
    /// Gets the array of vertices to render if any.
    /// </summary>
    protected override VertexPositionColorTexture[] Vertices
    {
      get
      {
        // Null rather than an empty array when no vertices were added, matching Indicies32.
        if (this.vertices.Count > XnaCollectionCapacity.C00000)
        {
          return this.vertices.ToArray();
        }

        return null;
      }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Adds the faces to this XNA drawable.
    /// </summary>
    /// <param name="containsFaces">
    /// The set of faces to add.
    /// </param>
    /// <param name="style">
    /// The style for these faces.
    /// </param>
    /// <param name="options">
    /// The options.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// containsFaces is null.
    /// -or-
    /// style is null.
    /// -or-
    /// options is null.
    /// </exception>
    public void Add(IContainsIndexedFaces containsFaces, XnaShapeStyle style, XnaDrawableOptions options)
    {
      if (containsFaces == null)
      {
        throw new ArgumentNullException("containsFaces");
      }

      if (style == null)
      {
        throw new ArgumentNullException("style");
      }

      if (options == null)
      {
        throw new ArgumentNullException("options");
      }

      var vertexPositions = XnaGeometryLayerImpl.AsList(containsFaces.GetVertices());
      var triangles = XnaGeometryLayerImpl.AsList(containsFaces.GetFaces());

      // A mesh with no vertices or no faces adds nothing and leaves IsDirty unchanged.
      if (vertexPositions.Count == 0 || triangles.Count == 0)
      {
        return;
      }

      var imageTransform = this.Texture.TextureTransform;

      // Without a texture transform or an image source no texture coordinates can be computed, so
      // the whole shape is skipped, including its untextured colours and wireframe.
      if (imageTransform == null || this.Texture.Source == null)
      {
        return;
      }

      // The four builders below fill the shared vertex and index collections, so Draw and Frozen
      // must not run at the same time.
      lock (this.SyncRoot)
      {
        var containsWireframe = containsFaces as IContainsIndexedWireframe;
        var composer = options.OctreeComposer.Value;
        // A solid rasterizer takes the face colour; any other fill mode, such as wireframe, takes
        // the vertex colour.
        var color = this.rasterizerState.Description.FillMode == SharpDX.Direct3D11.FillMode.Solid ? style.FaceColor :
          style.VertexColor;
        // Only TinMesh shapes pass includeFaces, which changes how AddFaces emits triangles.
        var includeFaces = containsFaces is TinMesh;
        try
        {
          // The four actions run concurrently and touch separate state: vertices, indices,
          // wireframe output and the texture. Vertices and indices still line up, because each
          // action walks its list in its own fixed order.
          Parallel.Invoke(() =>
            {
              var transform = this.GeometryLayer.DrawTransformation;
              // One vertex struct is reused for every point; Add stores a copy, so later changes
              // to it do not touch stored entries.
              var vertex = new VertexPositionColorTexture(XnaVector3.Zero, color, XnaVector2.Zero);

              if (options.CheckForColoredItems)
              {
                foreach (var vertexPosition in vertexPositions)
                {
                  var colored = vertexPosition as IColored;
                  if (colored != null)
                  {
                    // A per-point colour overrides the style colour only for this vertex; the
                    // style colour is restored after the add so it does not carry over to the next
                    // point.
                    vertex.Color = colored.GetColor().ToColor();
                  }

                  vertexPosition.ToVector3(transform, ref vertex.Position);
                  vertexPosition.ToTexture(imageTransform, ref vertex.TextureCoordinate);
                  this.vertices.Add(vertex);

                  if (colored != null)
                  {
                    vertex.Color = color;
                  }
                }
              }

              else
              {
                foreach (var vertexPosition in vertexPositions)
                {
                  vertexPosition.ToVector3(transform, ref vertex.Position);
                  vertexPosition.ToTexture(imageTransform, ref vertex.TextureCoordinate);
                  this.vertices.Add(vertex);
                }
              }
            },

            () => XnaIndexedFacesPosition.AddFaces(composer, containsWireframe == null, includeFaces, vertexPositions,
              triangles, this.indicies),

            () => XnaIndexedFacesPosition.AddWireframe(composer, containsWireframe, vertexPositions),

            () => this.texture2D = XnaTextures.Create(this.Texture));
        }

        catch (AggregateException aggregateException)
        {
          // A failure in one action is logged, not rethrown, so the others' partial output stays
          // and IsDirty is still set from whatever vertices were added.
          foreach (var innerException in aggregateException.Flatten().InnerExceptions)
          {
            Logger.Error(innerException, "Error constructing the combined indexed face drawable analysis results.");
          }
        }

        // Marks the drawable for a buffer rebuild only when some vertices exist; an empty result
        // leaves it clean.
        this.IsDirty = this.vertices.Count > XnaCollectionCapacity.C00000;
      }
    }

    /// <summary>
    /// Draws this XNA drawable.
    /// </summary>
    /// <param name="renderViewport">
    /// The render viewport.
    /// </param>
    /// <param name="graphicsDevice">
    /// The graphics device.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// renderViewport is null.
    /// -or-
    /// graphicsDevice is null.
    /// </exception>
    public override void Draw(IXnaRenderViewport renderViewport, GraphicsDevice graphicsDevice)
    {
      if (renderViewport == null)
      {
        throw new ArgumentNullException("renderViewport");
      }

      if (graphicsDevice == null)
      {
        throw new ArgumentNullException("graphicsDevice");
      }

      lock (this.SyncRoot)
      {
        // Nothing is drawn until a vertex buffer exists, that is, until a dirty rebuild has
        // uploaded the collections.
        if (this.VertexBuffer != null)
        {
          var effect = renderViewport.Effect;

          try
          {
            graphicsDevice.SetVertexBuffer(this.VertexBuffer);
            graphicsDevice.SetVertexInputLayout(VertexInputLayout);
            graphicsDevice.SetIndexBuffer(this.IndexBuffer, true);

            // If texture creation failed or returned null, drawing falls back to vertex colours
            // under the caller's rasterizer state.
            if (this.texture2D != null)
            {
              effect.SetFillModeSolidDepthOffset();
              effect.VertexColorEnabled = false;
              effect.TextureEnabled = true;
              effect.Texture = this.texture2D;
              effect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
              effect.TextureScale = 1.0F;
              effect.Apply();

              // Textured faces are drawn opaque with culling off, so both sides of a surface show;
              // alpha blending is switched back on afterwards for later drawables.
              graphicsDevice.SetBlendState(graphicsDevice.BlendStates.Default);
              graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
              renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
              graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
            }

            else
            {
              effect.SetFillModeSolidDepthOffset(this.rasterizerState);
              effect.VertexColorEnabled = true;
              effect.TextureEnabled = false;
              effect.Apply();

              graphicsDevice.SetRasterizerState(this.rasterizerState);
              renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
            }
          }

          finally
          {
            // Always clears the depth offset set by SetFillModeSolidDepthOffset, even when a draw
            // throws, so later drawables are not offset.
            effect.ResetDepthOffset();
          }
        }
      }
    }

    /// <summary>
    /// Unloads all resources from this XNA drawable.
    /// </summary>
    /// <param name="graphicsDevice">
    /// The graphics device.
    /// </param>
    public override void Uninitialize(GraphicsDevice graphicsDevice)
    {
      // Releases the texture before the base class frees the buffers.
      XnaTextures.Release(this.texture2D);
      base.Uninitialize(graphicsDevice);
    } 
    #endregion

    #region Protected Methods
    /// <summary>
    /// Clears the vertex and index collections when this XNA drawable is frozen.
    /// </summary>
    protected override void Frozen()
    {
      // Once frozen, the data lives in GPU buffers, so the CPU copies are dropped; a later Add
      // starts from empty collections.
      this.vertices.Clear();
      this.indicies.Clear();
    } 
    #endregion
  }
}
