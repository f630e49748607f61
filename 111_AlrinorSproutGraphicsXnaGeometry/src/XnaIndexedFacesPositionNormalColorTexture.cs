using System;
using System.Diagnostics.CodeAnalysis;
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
  /// Implements a XNA graphics object that renders a collection of textured planes using the position, normal and
  /// texture vertex format.
  /// </summary>
  internal sealed class XnaIndexedFacesPositionNormalColorTexture : XnaIndexedDrawable<VertexPositionNormalColorTexture>
    , IXnaIndexedFaces
  {
    #region Private Constants
    // The normal color texture vertex input layout.
    private static readonly VertexInputLayout VertexInputLayout = VertexInputLayout.New<VertexPositionNormalColorTexture>
      (0);

    // The logger for this type.
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    #endregion

    #region Private Fields
    // The collection of vertex indicies.
    private readonly XnaCollection<Int32> indicies;

    // The collection of normal color texture vertices.
    private readonly XnaCollection<VertexPositionNormalColorTexture> vertices;

    // The local texture.
    private Texture2D texture2D;
    #endregion

    #region Public Constructors
    /// <summary>
    /// Initializes a new XnaIndexedFacesPositionNormalColorTexture from the given geometry layer and local texture.
    /// </summary>
    /// <param name="geometryLayer">
    /// The XNA geometry layer.
    /// </param>
    /// <param name="texture">
    /// The local texture.
    /// </param>
    public XnaIndexedFacesPositionNormalColorTexture(XnaGeometryLayer geometryLayer, Texture texture)
    {
      // The collections are created before the argument check, so they exist even when the
      // constructor throws.
      this.indicies = new XnaCollection<Int32>(XnaCollectionCapacity.C04096);
      this.vertices = new XnaCollection<VertexPositionNormalColorTexture>(XnaCollectionCapacity.C04096);

      if (geometryLayer == null)
      {
        throw new ArgumentNullException("geometryLayer");
      }

      this.GeometryLayer = geometryLayer;
      // The texture is not null-checked here, but Add reads Texture.TextureTransform, so a null
      // texture makes Add throw NullReferenceException.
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
    protected override VertexPositionNormalColorTexture[] Vertices
    {
      get
      {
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
    [SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1000:KeywordsMustBeSpacedCorrectly", Justification =
      "Using default")]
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

      if (vertexPositions.Count == 0 || triangles.Count == 0)
      {
        return;
      }

      // A shape is skipped completely when there is no texture transform or image source, so there
      // is no lit vertex-colour or wireframe output either.
      var imageTransform = this.Texture.TextureTransform;

      if (imageTransform == null || this.Texture.Source == null)
      {
        return;
      }

      lock (this.SyncRoot)
      {
        var containsWireframe = containsFaces as IContainsIndexedWireframe;
        var includeFaces = containsFaces is TinMesh;
        // A transparent vertex colour falls back to the face colour so that untextured faces stay
        // visible.
        var color = style.VertexColor.IsTransparent() ? style.FaceColor : style.VertexColor;
        var containsNormals = containsFaces as IContainsNormals;
        // Shapes that don't report normals default to Undefined (normals from the points). The same method goes to both
        // AddVertices and AddFaces so that the vertex layout and the index layout agree.
        var normalCalculationMethod = containsNormals?.EstablishNormalCalculationMethod() ?? MeshNormalCalculationMethod.Undefined;
        try
        {
          // The builders run in parallel on disjoint state; the SyncRoot lock keeps Draw and
          // Frozen out until all of them finish.
          Parallel.Invoke(() =>
            {
              // A single struct is reused: AddVertices writes Position and Normal into it by ref,
              // and the action sets colour and texture coordinate before each copy is added.
              var vertex = new VertexPositionNormalColorTexture { Color = color };
              var action = options.CheckForColoredItems ? new Action<IPoint3>(v =>
                {
                  var colored = v as IColored;
                  if (colored != null)
                  {
                    vertex.Color = colored.GetColor().ToColor();
                  }

                  v.ToTexture(imageTransform, ref vertex.TextureCoordinate);
                  this.vertices.Add(vertex);

                  if (colored != null)
                  {
                    // A per-point colour applies only to this vertex; the default is restored so
                    // the next point doesn't inherit it.
                    vertex.Color = color;
                  }
                }) : new Action<IPoint3>(v =>
                  {
                    v.ToTexture(imageTransform, ref vertex.TextureCoordinate);
                    this.vertices.Add(vertex);
                  });

              XnaIndexedFacesPositionNormal.AddVertices(this.GeometryLayer.DrawTransformation, containsFaces,
                containsNormals, normalCalculationMethod, vertexPositions, triangles, ref vertex.Position,
                ref vertex.Normal, action);
            },

            () => XnaIndexedFacesPositionNormal.AddFaces(options.OctreeComposer.Value, containsWireframe == null,
              includeFaces, normalCalculationMethod, vertexPositions, triangles, this.indicies),

            () => XnaIndexedFacesPosition.AddWireframe(options.OctreeComposer.Value, containsWireframe, vertexPositions),

            () => this.texture2D = XnaTextures.Create(this.Texture));
        }

        catch (AggregateException aggregateException)
        {
          // Errors are logged and swallowed; partial output remains, and IsDirty is set from
          // whatever vertex count was reached.
          foreach (var innerException in aggregateException.Flatten().InnerExceptions)
          {
            Logger.Error(innerException, "Error constructing the combined indexed face drawable analysis results.");
          }
        }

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
        if (this.VertexBuffer != null)
        {
          var effect = renderViewport.Effect;

          try
          {
            var isWireframeEnabled = this.GeometryLayer.IsWireframeEnabled(renderViewport);
            var isSolidEnabled = this.GeometryLayer.IsSolidEnabled(renderViewport);

            // When the layer disables both solid and wireframe for this viewport, no device state
            // is touched at all.
            if (isWireframeEnabled || isSolidEnabled)
            {
              graphicsDevice.SetVertexBuffer(this.VertexBuffer);
              graphicsDevice.SetVertexInputLayout(VertexInputLayout);
              graphicsDevice.SetIndexBuffer(this.IndexBuffer, true);

              if (isSolidEnabled)
              {
                if (this.texture2D != null)
                {
                  // This depth offset pushes solid faces back so that a wireframe pass drawn over
                  // the same triangles is not hidden by depth fighting.
                  effect.SetFillModeSolidDepthOffset();
                  effect.VertexColorEnabled = false;
                  effect.TextureEnabled = true;
                  effect.Texture = this.texture2D;
                  effect.TextureSampler = graphicsDevice.SamplerStates.PointClamp;
                  effect.TextureScale = 1.0F;
                  effect.Apply();

                  graphicsDevice.SetBlendState(graphicsDevice.BlendStates.Default);
                  graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                  renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
                  graphicsDevice.SetBlendState(graphicsDevice.BlendStates.AlphaBlend);
                  // The offset is reset right after the textured pass so the wireframe pass draws
                  // without it; the finally block resets it again.
                  effect.ResetDepthOffset();
                }

                else
                {
                  effect.VertexColorEnabled = true;
                  effect.TextureEnabled = false;
                  // Lit vertex-colour faces use a diffuse of 0.85 with alpha 1, which dims the
                  // colours slightly under lighting; the material is restored after the draw.
                  effect.Material.SetDiffuseColor(new XnaVector4(0.85F) { W = 1.0F });
                  effect.Lighting.Enable(renderViewport);
                  effect.Apply();

                  graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneSolid);
                  renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
                  // Lighting is turned off before the wireframe pass so that lines keep their flat
                  // vertex colours.
                  effect.Lighting.LightingEnabled = false;
                  effect.Material.RestoreDiffuseColor();
                }
              }

              if (isWireframeEnabled)
              {
                effect.VertexColorEnabled = true;
                effect.TextureEnabled = false;
                effect.Apply();

                graphicsDevice.SetRasterizerState(XnaGraphicsDeviceService.Instance.RasterizerStateCullNoneWireFrame);
                // The wireframe pass reuses the same triangle indices, drawn with a wireframe
                // rasterizer rather than a separate line buffer.
                renderViewport.DrawIndexed(PrimitiveType.TriangleList, this.IndexBuffer.ElementCount);
              }
            }
          }

          finally
          {
            // Cleans up the depth offset even if a draw throws partway.
            effect.ResetDepthOffset();
          }
        }
      }
    } 
    #endregion

    #region Protected Methods
    /// <summary>
    /// Clears the vertex and index collections when this XNA drawable is frozen.
    /// </summary>
    protected override void Frozen()
    {
      // After freezing, the GPU buffers hold the data, so the CPU-side collections are emptied.
      this.vertices.Clear();
      this.indicies.Clear();
    } 
    #endregion
  }
}
